/*
 * Checks the race world around the player: the HUD, the pause menu, the follow camera, road pieces
 * and their triggers, the disposers, the coin, boost and traffic spawners, the other car scripts,
 * the wheel scripts and the visual effects. Most tests build a few objects inside Host.Build,
 * wiring fields in the callback given to Add, then advance simulated time and compare positions,
 * angles, counts and static values. Templates made with Host.Prefab are counted after spawning
 * with Clones. Timings use the 0.02 s step, so one second is 50 steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The race's HUD, pause, camera, road, spawners, other drivers, wheels and effects.</summary>
public class WorldTests : HostTest
{
    [Fact]
    public void HudFollowsTheCarBlinksLowFuelAndTurnsOff()
    {
        GUIElements hud = null;
        // The HUD needs a GUI skin; a TotalCoins object is added beside it, and the saved bank of
        // 250 is expected in CoinsAmount.
        Host.Build(() => { hud = Add<GUIElements>(Make("HUD"), g => g.guiSkin = new GUISkin()); Add<TotalCoins>(Make("Coins")); });
        PlayerPrefs.SetInt("TotalCoins", 250);
        PlayerCar_Script1.BoostValue = 30; PlayerCar_Script1.FuelValue = 40; PlayerCar_Script1.Health = 100; PlayerCar_Script1.Sheild = 50;
        // blink is private, so it is read by reflection after each step to record its pattern.
        FieldInfo blink = typeof(GUIElements).GetField("blink", BindingFlags.NonPublic | BindingFlags.Instance);
        var seen = new List<bool>();
        // Six steps at 40 fuel: off for two steps, then on every second step.
        for (int i = 0; i < 6; i++) { Host.Step(); seen.Add((bool)blink.GetValue(hud)); }
        // The HUD copies the car's static boost, fuel, health and shield values.
        Assert.Equal(new[] { 30f, 40f, 100f, 50f }, new[] { hud.NOS, hud.Fuel, hud.Health, hud.Sheild });
        Assert.Equal(new[] { false, false, true, false, true, false }, seen);
        Assert.Equal("250", GUIElements.CoinsAmount);
        // At 60 fuel the blink is off after three steps.
        PlayerCar_Script1.FuelValue = 60;
        Host.Step(); Host.Step(); Host.Step();
        Assert.False((bool)blink.GetValue(hud));
        // DisableMe turns the HUD off on the next step.
        GUIElements.DisableMe = true;
        Host.Step();
        Assert.False(hud.enabled);
    }

    [Fact]
    public void PauseMenuPausesResumesRestartsAndLeavesWithAds()
    {
        PauseMenu pause = null;
        // race2 is a scene set up on the host; loading it builds the pause menu with its button,
        // panel, sound and ad manager.
        Host.Scene("race2", () =>
        {
            GameObject button = Make("BtnPause"), panel = Make("PausePanel");
            panel.SetActive(false);
            pause = Add<PauseMenu>(Make("Pause"), p => { p.BtnPause = button; p.PausePanel = panel; p.MyAudioSource = Add<AudioSource>(button); });
            pause.Admanager = AdManagerObject();
        });
        Host.Load("race2");
        // Escape is both held and pressed in this frame.
        Input.keys.Add("escape"); Input.keysDown.Add("escape");
        string output = Output(() => Host.Step());
        // Pausing freezes time, hides the pause button, shows the panel and shows an interstitial.
        Assert.Equal(0f, Time.timeScale);
        Assert.False(pause.BtnPause.activeSelf);
        Assert.True(pause.PausePanel.activeSelf);
        Assert.Contains("AppLovin showed an interstitial", output);
        // The key still held on the next frame pauses no second time.
        Assert.DoesNotContain("Show Ads Here", Output(() => Host.Step()));
        Input.keys.Clear();
        // Resume restores time and swaps the button and panel back.
        pause.OnClick_BtnResume();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(pause.BtnPause.activeSelf && !pause.PausePanel.activeSelf);
        // Restart shows a Chartboost ad and reloads race2 on the next step.
        Assert.Contains("Chartboost showed an interstitial", Output(() => pause.OnClick_BtnRestart()));
        Host.Step();
        Assert.Equal("race2", Application.loadedLevelName);
        // Main menu shows an AdMob ad, asks for the main menu and loads scene 0 on the next step.
        Assert.Contains("AdMob showed an interstitial", Output(() => pause.OnClick_BtnMainMenu()));
        Assert.Equal("MainMenu", PlayerPrefs.GetString("MenuToOpenis"));
        Host.Step();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void CameraFollowsBehindAndAboveAndFindsANewPlayer()
    {
        GameObject player = null, cam = null;
        Host.Build(() =>
        {
            // The Player tag is what the camera follows.
            player = Make("Car", null, "Player");
            cam = Make("Main Camera");
            cam.transform.position = new Vector3(0, 10, -30);
            // A distance of 10 and a height of 5 put the camera 10 behind and 5 above the car.
            Add<SmoothFollow>(cam, s => { s.distance = 10; s.height = 5; });
            Add<CameraMove>(Make("Drifter"));
        });
        Host.Step();
        // The distance is applied at once, while the height eases from 10 toward 5, so after one
        // step y lies between them.
        Assert.Equal(-10f, cam.transform.position.z, 3);
        Assert.InRange(cam.transform.position.y, 5.1f, 9.99f);
        // Five seconds later the height has settled at 5 and the camera looks down at the car
        // along (0, -5, 10).
        Steps(5);
        Assert.Equal(5f, cam.transform.position.y, 2);
        Assert.Equal(new Vector3(0, -5, 10).normalized.y, cam.transform.forward.y, 2);
        // CameraMove drifts its object forward 3 units a second: 5.02 s gives 15.06.
        Assert.Equal(15.06f, GameObject.Find("Drifter").transform.position.z, 3);
        // With the player destroyed, a new Player-tagged car is made and the camera moves to its x
        // of 100.
        UnityEngine.Object.Destroy(player);
        Host.Step();
        Host.Build(() => Make("Car2", null, "Player").transform.position = new Vector3(100, 0, 0));
        Host.Step();
        Assert.Equal(100f, cam.transform.position.x, 3);
    }

    [Fact]
    public void RoadPiecesComeInOrderThenAtRandomAndScore()
    {
        string[] order = { "Road_Start", "Road_Bridge", "Road_2", "Road_3", "Road_4", "Road_5", "Road_6", "Road_7", "Road_8", "Road_9", "Road_10" };
        GameObject road = null, end = null;
        Host.Build(() =>
        {
            road = Make("Road"); Add<Dispose>(road);
            end = Make("End", road.transform);
            Add<RoadSpawnTrigger>(end, t =>
            {
                // Each name in order is also a public field of RoadSpawnTrigger, set by reflection
                // to a template of the same name.
                foreach (string name in order) typeof(RoadSpawnTrigger).GetField(name).SetValue(t, Host.Prefab(Make(name)));
                t.pos = road.transform;
            });
        });
        Host.Step();
        // The saved road and the score are reset so the order and the count start from the
        // beginning.
        PlayerPrefs.SetString("Road", "Road_Start");
        ScoreSystem.myScore = 0;
        Collider player = Add<Collider>(Make("Car", null, "Player"));
        // A traffic collider spawns nothing.
        Host.Trigger(end, Add<Collider>(Make("Traffic")));
        // Each player trigger spawns exactly one copy of the next piece in order.
        foreach (string name in order)
        {
            Assert.Equal(0, Clones(name));
            Host.Trigger(end, player);
            Assert.Equal(1, Clones(name));
        }
        // After the fixed order the next piece is picked at random from Road_2 to Road_9, and the
        // pick is saved in "Road".
        string next = PlayerPrefs.GetString("Road");
        Assert.Contains(next, order.Skip(2).Take(8));
        Host.Trigger(end, player);
        // The next trigger spawns the saved pick, giving it a second copy.
        Assert.Equal(2, Clones(next));
        // One point per player trigger: eleven in order plus one at random, 12.
        Assert.Equal(12, ScoreSystem.myScore);
        // Dispose removes the road at about 22 s after it was built: it is still there at 21.9 s
        // and gone 0.2 s later.
        Steps(21.9f, 0.1f);
        Assert.True(road);
        Steps(0.2f, 0.1f);
        Assert.False(road);
    }

    [Fact]
    public void SpawnCheckLaysItsRoadOnceWhenTheCameraComesNear()
    {
        GameObject cam = null, segment = null;
        Host.Build(() =>
        {
            cam = Make("Main Camera");
            segment = Make("Segment"); Add<Dispose>(segment);
            GameObject check = Make("Check");
            // The check is 300 ahead of the camera at the origin; nothing spawns at that distance.
            check.transform.position = new Vector3(0, 0, 300);
            Add<SpawnCheck>(check, s => { s.Road = segment; s.pos = check.transform; });
        });
        Host.Step();
        Assert.Equal(0, Clones("Segment"));
        // At z 60 the camera is 240 away; over two steps the segment is laid only once.
        cam.transform.position = new Vector3(0, 0, 60);
        Host.Step(); Host.Step();
        Assert.Equal(1, Clones("Segment"));
        // The segment template carries Dispose and is gone by 22.5 s.
        Steps(22.5f, 0.5f);
        Assert.False(segment);
    }

    [Fact]
    public void DisposersRemoveWhatEntersOrTheirObjectInTime()
    {
        GameObject dispose = null, destroyMe = null, delayed = null, timed = null;
        Host.Build(() =>
        {
            dispose = Make("Dispose"); Add<TriggerDispose>(dispose);
            destroyMe = Make("DestroyMe"); Add<DestroyMe>(destroyMe);
            delayed = Make("Delayed"); Add<DelayDestroy>(delayed);
            timed = Make("Timed"); Add<destroyThisTimed>(timed);
        });
        Collider anything = Add<Collider>(Make("Anything")), car = Add<Collider>(Make("Car")), traffic = Add<Collider>(Make("Traffic", null, "TrafficCar"));
        // TriggerDispose removes anything that enters; DestroyMe removes only the
        // TrafficCar-tagged car.
        Host.Trigger(dispose, anything);
        Host.Trigger(destroyMe, car);
        Host.Trigger(destroyMe, traffic);
        // destroyThisTimed removes its object between 4.9 and 5.1 s; DelayDestroy outlives it and
        // is gone by 10.1 s.
        Steps(4.9f);
        Assert.False(anything || traffic);
        Assert.True(car && timed);
        Steps(0.2f);
        Assert.False(timed);
        Assert.True(delayed);
        Steps(5);
        Assert.False(delayed);
    }

    [Fact]
    public void SpawnersPlaceCoinsNosAndCarsAtDistinctPoints()
    {
        // Makes n points in a row at x 0 to n - 1, so objects at distinct points have distinct x.
        List<Transform> Points(int n) { return Enumerable.Range(0, n).Select(i => { var t = Make("P" + i).transform; t.position = new Vector3(i, 0, 0); return t; }).ToList(); }
        // Seed 7 is set, one draw from 1 to 9 is taken to learn it, then the seed is set again so
        // the spawner starts from the same sequence.
        Random.seed = 7;
        int draw = Random.Range(1, 10);
        Random.seed = 7;
        CoinSpawner coins = null; SpawnCars cars = null;
        Host.Build(() =>
        {
            Add<NOSspawner>(Make("NOS"), n => { n.NOSPrefab = Host.Prefab(Make("Nitro")); n.amountNOS = 2; n.spawnPoints = Points(3); });
            coins = Add<CoinSpawner>(Make("Coins"), c => { c.CoinPrefab = Host.Prefab(Make("Coin")); c.spawnPoints = Points(3); });
            cars = Add<SpawnCars>(Make("Cars"), c => { c.CarPrefab = new[] { Host.Prefab(Make("Van")), Host.Prefab(Make("Bus")) }; c.spawnPoints = Points(5); });
        });
        Host.Step();
        // The boost spawner places its 2 boosts only when the draw is 3, 5 or 9.
        Assert.Equal(draw == 3 || draw == 5 || draw == 9 ? 2 : 0, Clones("Nitro"));
        Steps(1.9f);
        // Nothing is spawned in the first two seconds.
        Assert.Equal(0, Clones("Coin") + Clones("Van") + Clones("Bus"));
        Steps(18);
        Assert.InRange(coins.amountCoin, 1, 2);
        Assert.Equal(coins.amountCoin, Clones("Coin"));
        // Each coin placed takes its point out of spawnPoints, so used points and coins together
        // stay 3.
        Assert.Equal(3 - coins.amountCoin, coins.spawnPoints.Count);
        Assert.InRange(cars.amountCar, 2, 4);
        // Only the Van and Bus copies are counted among untagged objects.
        GameObject[] spawned = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "Van(Clone)" || g.name == "Bus(Clone)").ToArray();
        Assert.Equal(cars.amountCar, spawned.Length);
        // No two cars share a point.
        Assert.Equal(spawned.Length, spawned.Select(g => g.transform.position.x).Distinct().Count());
    }

    /// <summary>A traffic car in lane 1, its three gears set.</summary>
    static AICar_Script AiCar()
    {
        // At z 2, level with the objects placed beside it.
        GameObject car = Make("AI");
        car.transform.position = new Vector3(0, 0, 2);
        Add<Rigidbody>(car);
        WheelCollider[] w = Wheels(car);
        return Add<AICar_Script>(car, a =>
        {
            a.FrontLeftWheel = w[0]; a.FrontRightWheel = w[1]; a.BackLeftWheel = w[2]; a.BackRightWheel = w[3];
            // Three gear ratios and full throttle.
            a.GearRatio = new[] { 3f, 2f, 1f }; a.inputTorque = 1;
        });
    }

    [Fact]
    public void AiCarSeesTrafficBesideItPicksItsLaneAndDrives()
    {
        AICar_Script ai = null;
        Host.Build(() =>
        {
            ai = AiCar();
            // A TrafficCar at x -3 and a Colliders object at x 3 sit to the left and right of the
            // car.
            Add<Collider>(Make("Truck", null, "TrafficCar")).transform.position = new Vector3(-3, 0, 2);
            Add<Collider>(Make("Wall", null, "Colliders")).transform.position = new Vector3(3, 0, 2);
        });
        // The seed keeps the lane choice repeatable.
        Random.seed = 3;
        Host.Step();
        // With both sides blocked the car stays in lane 1, at lanePos 4.
        Assert.True(ai.isOnLeft && ai.isOnRight);
        Assert.Equal(1, ai.lane);
        Assert.Equal(4f, ai.lanePos);
        // Full throttle in gear 0 drives front and back wheels with -600 / 3 * 3.1 = -620.
        Assert.Equal(-600 / 3f * 3.1f, ai.FrontLeftWheel.motorTorque, 2);
        Assert.Equal(ai.FrontLeftWheel.motorTorque, ai.BackLeftWheel.motorTorque);
        // Untagging the truck and moving the wall away clears both sides.
        GameObject.Find("Truck").tag = "Untagged";
        GameObject.Find("Wall").transform.position = new Vector3(30, 0, 2);
        Host.Step();
        Assert.False(ai.isOnLeft || ai.isOnRight);
        // At 400 rpm the car shifts up to gear 1.
        ai.FrontLeftWheel.rpm = ai.FrontRightWheel.rpm = ai.BackLeftWheel.rpm = 400;
        Host.Step();
        Assert.Equal(1, ai.CurrentGear);
        // Over three seconds free of neighbours the car turns away from a heading of 0.
        Steps(3);
        Assert.NotEqual(0f, ai.transform.eulerAngles.y);
    }

    [Fact]
    public void AiCarChangesOneLaneAtATime()
    {
        AICar_Script ai = null;
        Host.Build(() => ai = AiCar());
        // Seed 4 leads to a lane change within the first second.
        Random.seed = 4;
        Steps(1);
        // A lane change from lane 1 turns the car 10 degrees a second for one frame, then waits 1 s.
        Assert.Equal(0.2f, ai.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void WaypointDriverTakesItsPointsInTurnAndWraps()
    {
        PlayerCar_Script2 driver = null;
        Host.Build(() =>
        {
            GameObject path = Make("Path");
            // A at (0, 0, 100), then B at (100, 0, 100); the driver aims at them in child order.
            Make("A", path.transform).transform.localPosition = new Vector3(0, 0, 100);
            Make("B", path.transform).transform.localPosition = new Vector3(100, 0, 100);
            GameObject car = Make("Car");
            Add<Rigidbody>(car); Add<AudioSource>(car);
            WheelCollider[] w = Wheels(car);
            driver = Add<PlayerCar_Script2>(car, d =>
            {
                d.FrontLeftWheel = w[0]; d.FrontRightWheel = w[1]; d.BackLeftWheel = w[2]; d.BackRightWheel = w[3];
                d.GearRatio = new[] { 3f, 2f }; d.waypointContainer = path;
            });
        });
        Host.Step();
        // At the origin A is straight ahead: no steering, and -930 torque in gear 0.
        Assert.Equal(0f, driver.inputSteer);
        Assert.Equal(-600 / 2f * 3.1f, driver.BackLeftWheel.motorTorque, 2);
        // Near A the driver moves on to B, which lies to its right, and steers above 0.9.
        driver.transform.position = new Vector3(0, 0, 90);
        Host.Step(); Host.Step();
        Assert.True(driver.inputSteer > 0.9f);
        // Near B it wraps to A, behind and to its left: full left steer and no torque.
        driver.transform.position = new Vector3(95, 0, 100);
        Host.Step(); Host.Step(); Host.Step(); Host.Step();
        Assert.Equal(-1f, driver.inputSteer, 3);
        Assert.Equal(0f, driver.inputTorque);
        // Forward drive turns the wheels backwards: 3720 rpm in gear 0 shifts up, 930 in gear 1 down.
        driver.CurrentGear = 0;
        driver.BackLeftWheel.rpm = driver.BackRightWheel.rpm = -400;
        Host.Step();
        Assert.Equal(1, driver.CurrentGear);
        driver.BackLeftWheel.rpm = driver.BackRightWheel.rpm = -150;
        Host.Step();
        Assert.Equal(0, driver.CurrentGear);
        // Escape quits the application.
        Input.keys.Add("escape");
        Assert.Contains("Application.Quit", Output(() => Host.Step()));
    }

    [Fact]
    public void TiltCarSteersAndQuitsOnBackAndMenuCarDrives()
    {
        PlayerCar_Script tilt = null; MenuTraffic menuCar = null;
        Host.Build(() =>
        {
            GameObject car = Make("Tilt");
            Add<Rigidbody>(car); Add<AudioSource>(car);
            WheelCollider[] w = Wheels(car);
            tilt = Add<PlayerCar_Script>(car, p => { p.FrontLeftWheel = w[0]; p.FrontRightWheel = w[1]; p.BackLeftWheel = w[2]; p.BackRightWheel = w[3]; p.GearRatio = new[] { 2f, 1f }; });
            GameObject other = Make("Menu");
            Add<Rigidbody>(other);
            WheelCollider[] m = Wheels(other);
            menuCar = Add<MenuTraffic>(other, p => { p.FrontLeftWheel = m[0]; p.FrontRightWheel = m[1]; p.BackLeftWheel = m[2]; p.BackRightWheel = m[3]; p.GearRatio = new[] { 2f }; p.inputTorque = 1; });
        });
        // A tilt of -0.5 steers the front wheels -10 degrees.
        Input.acceleration = new Vector3(-0.5f, 0, 0);
        Host.Step();
        Assert.Equal(-10f, tilt.FrontLeftWheel.steerAngle);
        // The script sets a lowered, forward centre of mass.
        Assert.Equal(new Vector3(0, -0.2f, 0.5f), tilt.rigidbody.centerOfMass);
        // The torque in gear 0 is -600 * 2 * 3.21 * 100 = -385200.
        Assert.Equal(-600 * 2 * 3.21f * 100, tilt.BackLeftWheel.motorTorque, 0);
        // The menu car drives like the traffic car: -600 / 2 * 3.1 = -930.
        Assert.Equal(-600 / 2f * 3.1f, menuCar.BackRightWheel.motorTorque, 2);
        // 1200 rpm gives 7704 engine rpm in gear 0, held at MaxEngineRPM: it shifts up.
        tilt.FrontLeftWheel.rpm = tilt.FrontRightWheel.rpm = tilt.BackLeftWheel.rpm = tilt.BackRightWheel.rpm = 1200;
        Host.Step();
        Assert.Equal(1, tilt.CurrentGear);
        // Escape quits here too.
        Input.keys.Add("escape");
        Input.acceleration = Vector3.zero;
        Assert.Contains("Application.Quit", Output(() => Host.Step()));
        Assert.Equal(-10f, tilt.FrontLeftWheel.steerAngle);
    }

    [Fact]
    public void WheelsSitOnTheGroundSpinLeaveSlipMarksAndResistRoll()
    {
        WheelCollider wheel = null, right = null; GameObject mesh = null, ground = null;
        Host.Build(() =>
        {
            GameObject car = Make("Car");
            Add<Rigidbody>(car);
            GameObject w = Make("Wheel", car.transform);
            // The wheel hangs at y 1 with a radius and suspension of 0.5 each.
            w.transform.localPosition = new Vector3(-1, 1, 0);
            wheel = Add<WheelCollider>(w, c => { c.radius = 0.5f; c.suspensionDistance = 0.5f; });
            right = Add<WheelCollider>(Make("Right", car.transform), c => { c.radius = 0.5f; c.suspensionDistance = 0.5f; });
            mesh = Make("Mesh");
            Add<WheelAlignment_Script>(mesh, a => { a.CorrespondingCollider = wheel; a.SlipPrefab = Host.Prefab(Make("Skid")); });
            Add<WheelAntiRoll_Script>(car, a => { a.WheelL = wheel; a.WheelR = right; });
            // The same two colliders fill all four suspension slots.
            WheelCollider[] all = { wheel, right, wheel, right };
            Add<WheelSuspension_Script>(car, s => { s.FrontLeftWheel = all[0]; s.FrontRightWheel = all[1]; s.BackLeftWheel = all[2]; s.BackRightWheel = all[3]; s.springForceRear = 5500; s.wheelRadius = 0.5f; s.springLength = 0.5f; });
            ground = Make("Ground");
            ground.transform.localScale = new Vector3(10, 1, 10);
            Add<Collider>(ground);
        });
        // With the ground 10 below, the suspension is fully extended and the mesh sits at 1 - 0.5
        // = 0.5.
        ground.transform.position = new Vector3(0, -10, 0);
        Host.Step();
        Assert.Equal(new Vector3(-1, 0.5f, 0), mesh.transform.position);
        // The suspension script sets the spring from springForceRear, with a damper of 50.
        Assert.Equal(new JointSpring { spring = 5500, damper = 50 }, wheel.suspensionSpring);
        // Ground and contact raise the wheel, and the mesh then sits at 0.7.
        ground.transform.position = new Vector3(0, -0.3f, 0);
        wheel.rpm = 100;
        wheel.contact = new WheelHit { point = new Vector3(-1, 0.4f, 0), sidewaysSlip = 3 };
        Host.Step();
        Assert.Equal(new Vector3(-1, 0.7f, 0), mesh.transform.position);
        // A sideways slip of 3 leaves one skid mark.
        Assert.Equal(1, Clones("Skid"));
        Host.Step();
        Assert.Equal(12f, mesh.transform.eulerAngles.x, 2);
        // Only the left wheel is down, compressed to travel 0.2: it is pushed up by (1 - 0.2) * 5000.
        Assert.Equal(2 * 4000 * 0.02f, wheel.transform.root.GetComponent<Rigidbody>().velocity.y, 1);
    }

    [Fact]
    public void EffectsAnimateMoveSpinShowAndScale()
    {
        GameObject o = null, target = null;
        Host.Build(() =>
        {
            Add<Renderer>(Make("Anim")); Add<AnimateTexture>(GameObject.Find("Anim"));
            var emitter = Add<ParticleEmitter>(Make("Sparks"), e => e.maxSize = 2);
            // ParticleScale multiplies the emitter's maxSize by its scale: 2 * 3 = 6.
            Add<ParticleScale>(emitter.gameObject, p => p.particleScale = 3);
            Add<moveThis>(Make("Move"));
            Add<moveThisAdvanced>(Make("MoveAdvanced"));
            Add<rotateThis>(Make("Rotate"), r => r.rotationSpeedX = 45);
            Add<Rotation360>(Make("Turn"), r => r.speed = 90);
            Add<CarRotate>(Make("Roll"));
            target = Make("Late"); target.SetActive(false);
            Add<activateWithDelay>(Make("Activator"), a => a.activateThis = target);
            o = Make("Grow");
            // After a 1 s delay the object grows from 1 to 3 in 1 s, stays 1 s, then shrinks back
            // in 1 s.
            Add<scaleThisTimed>(o, s => { s.scale = 3; s.delayBeforeBegin = 1; s.scaleUpTime = 1; s.remainScaled = 1; s.scaleDownTime = 1; });
        });
        Steps(0.06f);
        Assert.Equal(0.75f, GameObject.Find("Anim").GetComponent<Renderer>().material.mainTextureScale.y);
        Assert.Equal(6f, GameObject.Find("Sparks").GetComponent<ParticleEmitter>().maxSize);
        // At 1.5 s the object is halfway up, at 2, and the other objects have moved or turned for
        // 1.5 s.
        Steps(1.44f);
        Assert.Equal(2f, o.transform.localScale.x, 1);
        // Move rises 1 a second; Rotate turns 45, Turn 90 and Roll -45 degrees a second, giving
        // 67.5, 135 and 292.5.
        Assert.Equal(1.5f, GameObject.Find("Move").transform.position.y, 2);
        Assert.Equal(67.5f, GameObject.Find("Rotate").transform.eulerAngles.x, 1);
        Assert.Equal(135f, GameObject.Find("Turn").transform.eulerAngles.y, 1);
        Assert.Equal(360 - 67.5f, GameObject.Find("Roll").transform.eulerAngles.z, 1);
        Assert.False(target.activeSelf);
        // The target is switched on between 1.5 and 2.5 s.
        Steps(1);
        Assert.True(target.activeSelf);
        // Fully grown at 2.5 s, halfway down at 3.5 s, back to 1 at 4.5 s.
        Assert.Equal(3f, o.transform.localScale.x, 1);
        Steps(1);
        Assert.Equal(2f, o.transform.localScale.x, 1);
        Steps(1);
        Assert.Equal(1f, o.transform.localScale.x, 2);
        // 225 frames of falling at -10 per second squared, with the upward drift of 1 per second.
        Assert.Equal(4.5f - 0.002f * 225 * 226, GameObject.Find("MoveAdvanced").transform.position.y, 1);
    }
}
