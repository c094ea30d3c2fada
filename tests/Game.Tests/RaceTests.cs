/*
 * Drives the race scene through a simulated host and checks a player's run from start to score:
 * fuel, boost, damage, shield, pickups, upgrades, the three ways a race ends and the menus after
 * it. Each test loads a scene or builds objects, advances time with Host.Step or Steps, then reads
 * back static game values, PlayerPrefs and scene objects. Much of the checked state sits in static
 * fields on PlayerCar_Script1, ScoreSystem and GUIElements, read directly after each step. The
 * worked values use the 0.02 s step that the fuel and boost checks show.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Host and the Make, Add, Steps, Output, Clones, LoadRace and AdManagerObject helpers are used
/// unqualified and come from HostTest.
/// </summary>
public class RaceTests : HostTest
{
    /// <summary>
    /// Pickup, barrier and trigger checks pass this collider as the entering object, so the scene
    /// must already hold an object tagged Player, as it does after the race loads.
    /// </summary>
    static Collider PlayerCollider() { return GameObject.FindWithTag("Player").GetComponent<Collider>(); }

    /// <summary>
    /// Regex.Escape makes the text match literally, so messages holding characters such as "=" are
    /// counted by the number of times they were written.
    /// </summary>
    static int Count(string output, string text) { return Regex.Matches(output, Regex.Escape(text)).Count; }

    [Fact]
    public void EmptyTankEndsTheRaceOnceAndBanksTheRun()
    {
        // The bank starts at 40 so the final total shows the run's 3 coins were added once: 40 + 3
        // = 43, not 46 or 40.
        PlayerPrefs.SetInt("TotalCoins", 40);
        Host.Load("buildings");
        Host.Step();
        ScoreSystem.currentCoins = 3;
        // Up to 5000 steps, 100 s of game time, waiting for time to be frozen; the test fails if
        // it never is.
        Assert.True(Host.StepUntil(() => Time.timeScale == 0, 5000));
        // 165 fuel at 4 per second falls under 10 after 38.75 s; the game stops 6 s later.
        Assert.InRange(Time.time, 44.7f, 44.9f);
        Assert.Equal(43, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("43", GameObject.Find("TotalCoins").GetComponent<Text>().text);
        // Ending on fuel shows the score board, blurs the camera and stops it following the car.
        Assert.True(GameObject.Find("ScoreBoardPanel").activeSelf);
        Assert.True(Camera.main.GetComponent<BlurEffect>().enabled);
        Assert.False(Camera.main.GetComponent<SmoothFollow>().enabled);
    }

    [Fact]
    public void CoinAndRoadPieceTakenInARunAreBanked()
    {
        PlayerCar_Script1 car = LoadRace();
        // A follow camera that starts after the car keeps the road order the car set.
        Host.Build(() => Add<SmoothFollow>(Make("Camera2")));
        Host.Step();
        // Reaching the road's end spawns the next piece; it is a copy of a spawned road, so
        // Instantiate's "(Clone)" suffix appears twice.
        Host.Trigger(GameObject.Find("RoadEnd"), PlayerCollider());
        Assert.NotNull(GameObject.Find("Road(Clone)(Clone)"));
        // Coins appear over time, so the test waits up to 300 steps, 6 s, for one.
        Assert.True(Host.StepUntil(() => GameObject.Find("Coin(Clone)") != null, 300));
        Host.Trigger(GameObject.Find("Coin(Clone)"), PlayerCollider());
        // A traffic car touching the same coin must not count again, which the totals of 1 below
        // confirm.
        Host.Trigger(GameObject.Find("Coin(Clone)"), new GameObject("Traffic").AddComponent<Collider>());
        Host.StepUntil(() => Time.timeScale == 0, 5000);
        // One coin banked, and the single road piece passed gives a score of 1.
        Assert.Equal(1, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void PlayerspawnPutsTheChosenCarAtItsPlace()
    {
        // Indexer.index is static and picks the entry of Cars to spawn; 1 selects CarB. It is put
        // back to 0 at the end so later tests get the first car.
        Indexer.index = 1;
        Host.Build(() =>
        {
            GameObject spawn = Make("Spawn");
            spawn.transform.position = new Vector3(5, 0, 7);
            Add<Playerspawn>(spawn, p => p.Cars = new[] { Host.Prefab(Make("CarA")), Host.Prefab(Make("CarB")) });
        });
        // Only the chosen car is instantiated, at the spawn's position.
        Assert.Null(GameObject.Find("CarA(Clone)"));
        Assert.Equal(new Vector3(5, 0, 7), GameObject.Find("CarB(Clone)").transform.position);
        Indexer.index = 0;
    }

    [Fact]
    public void CarDrivesOnTiltShiftsGearsAndShowsMph()
    {
        Host.Load("buildings");
        var car = GameObject.FindWithTag("Player").GetComponent<PlayerCar_Script1>();
        // A forward speed of 20 and both back wheels at 100 rpm feed the speed, gear and pitch
        // checks below.
        car.rigidbody.velocity = new Vector3(0, 0, 20);
        car.BackLeftWheel.rpm = car.BackRightWheel.rpm = 100;
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Host.Step();
        // One 0.02 s step at the base use of 4 per second: 165 - 0.08 = 164.92.
        Assert.Equal(165 - 4 * 0.02f, PlayerCar_Script1.FuelValue, 3);
        Assert.Equal(164f, PlayerCar_Script1.Health);
        Assert.Equal(0f, PlayerCar_Script1.Sheild);
        Assert.Equal(0f, PlayerCar_Script1.BoostValue);
        // A forward speed of 20 shows as "45"; 20 m/s is about 44.7 mph.
        Assert.Equal("45", GUIElements.Speed);
        Assert.Equal(400f, car.EngineTorque);
        // A sideways tilt of 0.5 steers the front wheels 7.5 degrees.
        Assert.Equal(7.5f, car.FrontLeftWheel.steerAngle);
        // 100 rpm in gear 1 gives 840 engine rpm: pitch 0.78, and a shift down to gear 0.
        Assert.Equal(0.78f, car.audio.pitch, 2);
        Assert.Equal(0, car.CurrentGear);
        car.BackLeftWheel.rpm = car.BackRightWheel.rpm = 1000;
        Host.Step();
        // At 1000 rpm the car climbs to gear 5 and the pitch reaches 1.5, against 0.78 at 100 rpm.
        Assert.Equal(5, car.CurrentGear);
        Assert.Equal(1.5f, car.audio.pitch);
    }

    [Theory]
    [InlineData(0, 400, 4, 12, 35)]
    [InlineData(1, 500, 3, 10, 30)]
    [InlineData(2, 600, 2, 8, 25)]
    [InlineData(3, 700, 1, 6, 20)]
    public void UpgradeLevelsSetTorqueFuelUseBoostDrainAndDamage(int level, float torque, float fuelUse, float boostUse, float damage)
    {
        // All four upgrades share one level; each row adds 100 torque and takes 1 off fuel use, 2
        // off boost use and 5 off the damage of a hit, so level 2 gives 600, 2, 8 and a hit to 164
        // - 25 = 139.
        foreach (string part in new[] { "EngineBarFill", "FuelTankBarFill", "N2OTankBarFill", "ArmorBarFill" })
            PlayerPrefs.SetInt(part, level);
        PlayerCar_Script1 car = LoadRace();
        // The upgrade number and the torque in use agree at the start of the race.
        Assert.Equal(torque, car.EngineUpGraderNumber);
        Assert.Equal(torque, car.EngineTorque);
        Assert.Equal(fuelUse, car.FuelUse);
        Assert.Equal(boostUse, car.BoostUse);
        car.SendMessage("ApplyDamage");
        Assert.Equal(164 - damage, PlayerCar_Script1.Health);
        // The garage's X wipes progress; the next race, at armour 0, takes 35 a hit again.
        PlayerPrefs.DeleteAll();
        LoadRace().SendMessage("ApplyDamage");
        Assert.Equal(164 - 35, PlayerCar_Script1.Health);
    }

    [Fact]
    public void SavedBoostOfTenStartsTheCarWithTen()
    {
        // The saved "Boost" is read into BoostValue when the race loads and 0 is written back.
        PlayerPrefs.SetInt("Boost", 10);
        LoadRace();
        Assert.Equal(10f, PlayerCar_Script1.BoostValue);
        Assert.Equal(0, PlayerPrefs.GetInt("Boost"));
        // The bought boost is used up: a restart from the pause menu starts with none.
        PauseMenu pause = null;
        // The pause menu is given an audio source and an ad manager before its restart button is
        // pressed.
        Host.Build(() => pause = Add<PauseMenu>(Make("Pause"), p => { p.MyAudioSource = Add<AudioSource>(Make("Sound")); p.Admanager = AdManagerObject(); }));
        pause.OnClick_BtnRestart();
        // Two steps let the restart reload the buildings scene before it is checked.
        Host.Step();
        Host.Step();
        Assert.Equal("buildings", Application.loadedLevelName);
        Assert.Equal(0f, PlayerCar_Script1.BoostValue);
    }

    [Fact]
    public void FuelUnder20HoldsTorqueAt100AndUnder10EndsTheGameOnce()
    {
        PlayerCar_Script1 car = LoadRace();
        // Under 20 fuel the engine is held at 100 torque; at 25 it goes back to 400; under 10 it
        // drops to 0.
        PlayerCar_Script1.FuelValue = 15;
        Host.Step();
        Assert.Equal(100f, car.EngineTorque);
        PlayerCar_Script1.FuelValue = 25;
        Host.Step();
        Assert.Equal(400f, car.EngineTorque);
        PlayerCar_Script1.FuelValue = 9;
        // Half a second is 25 steps under 10 fuel, yet each game-over message must appear only
        // once in the captured output.
        string output = Output(() => Steps(0.5f));
        Assert.Equal(0f, car.EngineTorque);
        Assert.Equal(1, Count(output, "Camers SmoothFollow Diabled"));
        Assert.Equal(1, Count(output, "GameOverCounter ="));
    }

    [Fact]
    public void HeldTouchBurnsBoostWithEffectsUntilReleasedOrEmpty()
    {
        PlayerCar_Script1 car = LoadRace();
        // NOSup fills the boost to 165 before a held touch starts burning it.
        car.SendMessage("NOSup");
        Input.touches = new[] { new Touch { phase = TouchPhase.Stationary } };
        Host.Step();
        // One step at the base boost use of 12 per second: 165 - 0.24 = 164.76.
        Assert.Equal(165 - 12 * 0.02f, PlayerCar_Script1.BoostValue, 3);
        Assert.Equal(20f, Camera.main.GetComponent<SmoothFollow>().distance);
        Assert.True(Camera.main.GetComponent<MotionBlur>().enabled);
        Assert.True(car.muzzleFlash.enabled && car.muzzleFlash2.enabled);
        // Two slip effects are spawned while boosting.
        Assert.Equal(2, Clones("Slip"));
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
        Host.Step();
        // Releasing the touch returns the follow distance from 20 to 12.5 and turns off the blur
        // and the flames.
        Assert.Equal(12.5f, Camera.main.GetComponent<SmoothFollow>().distance);
        Assert.False(Camera.main.GetComponent<MotionBlur>().enabled || car.muzzleFlash.enabled);

        Input.touches = new[] { new Touch { phase = TouchPhase.Stationary } };
        // 0.1 is less than one step's burn of 0.24, so boost ends at 0 and stops by running out
        // while the touch is still held.
        PlayerCar_Script1.BoostValue = 0.1f;
        Host.Step();
        Assert.Equal(0f, PlayerCar_Script1.BoostValue);
        Assert.False(car.isBoost || car.muzzleFlash.enabled);
        Assert.Equal(12.5f, Camera.main.GetComponent<SmoothFollow>().distance);
    }

    [Fact]
    public void PickupsSpinTakeOnlyThePlayerAndRemoveThemselves()
    {
        PlayerCar_Script1 car = LoadRace();
        GameObject fuel = null, nos = null, shield = null, coin = null;
        Host.Build(() =>
        {
            fuel = Make("Fuel"); Add<FuelRotate>(fuel);
            nos = Make("NOS"); Add<NOSRotate>(nos);
            shield = Make("Shield"); Add<GotShield>(shield);
            coin = Make("Coin"); Add<CoinRotate>(coin);
        });
        Host.Step();
        // One 0.02 s step turns the coin 5.4 degrees, 270 degrees a second.
        Assert.Equal(5.4f, coin.transform.eulerAngles.y, 2);
        Collider other = new GameObject("Traffic").AddComponent<Collider>();
        // A collider not tagged Player touches each pickup, and all four stay.
        foreach (GameObject pickup in new[] { fuel, nos, shield, coin }) Host.Trigger(pickup, other);
        Host.Step();
        Assert.True(fuel && nos && shield && coin);
        // The fuel pickup sets fuel to 164 rather than adding to 30, and starts the HUD blink.
        PlayerCar_Script1.FuelValue = 30;
        foreach (GameObject pickup in new[] { fuel, nos, shield, coin }) Host.Trigger(pickup, PlayerCollider());
        Assert.Equal(164f, PlayerCar_Script1.FuelValue);
        Assert.True(GUIElements.StaticBlink);
        Assert.Equal(165f, PlayerCar_Script1.BoostValue);
        Assert.Equal(164f, PlayerCar_Script1.Sheild);
        Assert.True(PlayerCar_Script1.SheildEnabled && car.SheildLayer.enabled);
        Assert.Equal(1, ScoreSystem.currentCoins);
        // The taken pickups are gone only after a further frame has run.
        Host.Step();
        Assert.False(fuel || nos || shield || coin);
        // The shield drains 7 per second.
        Steps(1);
        // The 1.02 s are the step after the pickups plus one second: 164 - 7.14 = 156.86.
        Assert.Equal(164 - 7 * 1.02f, PlayerCar_Script1.Sheild, 2);
    }

    [Fact]
    public void HitDamagesThePlayerOnceInHalfASecondAndNotWhileShielded()
    {
        PlayerCar_Script1 car = LoadRace();
        GameObject barrier = null, traffic = null, blast = null;
        Host.Build(() =>
        {
            barrier = Make("Barrier");
            Add<ColliderGameOver>(barrier);
            traffic = Make("Traffic", null, "TrafficCar");
            blast = Make("Blast", traffic.transform);
            blast.SetActive(false);
            // The blast starts inactive and is switched on by a hit; the car gets an audio source
            // to play on.
            Add<ColliderGameOver>(traffic, c => { c.BlastExplosion = blast; c.MyAudioSource = Add<AudioSource>(traffic); });
        });
        Host.Step();
        // Two hits in the same instant take 35 only once: 164 - 35 = 129.
        Host.Trigger(barrier, PlayerCollider());
        Host.Trigger(barrier, PlayerCollider());
        Assert.Equal(129f, PlayerCar_Script1.Health);
        // After 0.52 s the half-second guard has passed, so the next hit takes 35 again: 94.
        Steps(0.52f);
        Host.Trigger(barrier, PlayerCollider());
        Assert.Equal(94f, PlayerCar_Script1.Health);

        // Hitting a traffic car also takes 35 and shows its blast.
        Host.Trigger(traffic, PlayerCollider());
        Assert.Equal(59f, PlayerCar_Script1.Health);
        Assert.True(blast.activeSelf);
        // The traffic car is removed between 0.9 and 1.1 s after the hit.
        Steps(0.9f);
        Assert.True(traffic);
        Steps(0.2f);
        Assert.False(traffic);

        // With the shield on, a barrier hit leaves health at 59.
        car.SendMessage("EnabledSheild");
        Host.Trigger(barrier, PlayerCollider());
        Assert.Equal(59f, PlayerCar_Script1.Health);
    }

    [Fact]
    public void HealthGoneEndsTheGameByHealthOnce()
    {
        LoadRace();
        // ApplyDamage at zero health ends the game and records that it ended by health.
        PlayerCar_Script1.Health = 0;
        GameObject.FindWithTag("Player").SendMessage("ApplyDamage");
        Assert.True(ScoreSystem.GameEnd);
        Assert.Equal("YES", PlayerPrefs.GetString("GameOverByHealth"));
        Host.Step();
        // One step later the follow camera stops; blur and frozen time come about one second
        // after.
        Assert.False(Camera.main.GetComponent<SmoothFollow>().enabled);
        Assert.False(Camera.main.GetComponent<BlurEffect>().enabled);
        Steps(1.02f);
        Assert.True(Camera.main.GetComponent<BlurEffect>().enabled);
        Assert.Equal(0f, Time.timeScale);
        // With the flag set back and a second hit, it stays "NO", so the ending by health is
        // recorded once.
        PlayerPrefs.SetString("GameOverByHealth", "NO");
        GameObject.FindWithTag("Player").SendMessage("ApplyDamage");
        Assert.Equal("NO", PlayerPrefs.GetString("GameOverByHealth"));
    }

    [Fact]
    public void LeavingTheRoadStopsFollowAfterFiveSecondsAndTimeOneLater()
    {
        LoadRace();
        GameObject offRoad = Make("OffRoad");
        Add<GameOverOffRoad>(offRoad);
        // Only the player leaving the road ends the game; a traffic collider does not.
        Host.Trigger(offRoad, new GameObject("Traffic").AddComponent<Collider>());
        Assert.False(ScoreSystem.GameEnd);
        Host.Trigger(offRoad, PlayerCollider());
        Assert.True(ScoreSystem.GameEnd);
        // The follow stops between 4.9 and 5.1 s after leaving the road; blur and frozen time
        // follow one second later.
        Steps(4.9f);
        Assert.True(Camera.main.GetComponent<SmoothFollow>().enabled);
        Steps(0.2f);
        Assert.False(Camera.main.GetComponent<SmoothFollow>().enabled);
        Assert.False(Camera.main.GetComponent<BlurEffect>().enabled);
        Steps(1);
        Assert.True(Camera.main.GetComponent<BlurEffect>().enabled);
        Assert.Equal(0f, Time.timeScale);
    }

    [Theory]
    [InlineData(615, "Garage")]
    [InlineData(698, "MainMenu")]
    public void GameOverButtonsOpenTheMenuAndRunTime(float buttonTop, string menu)
    {
        // The screen size is set before loading so the game-over buttons are laid out for
        // 1920×1200.
        Screen.width = 1920; Screen.height = 1200;
        LoadRace();
        Time.timeScale = 0;
        GameOver.show = true;
        // Clicks at x 600 and 25 below the button's top, both times 1.5 for this screen size.
        Host.Click(1.5f * 600, 1.5f * (buttonTop + 25));
        Host.Step();
        Assert.Equal(menu, PlayerPrefs.GetString("MenuToOpenis"));
        // Leaving the game-over screen starts time again after it was frozen at 0.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void ScoreBoardBanksTheRunAndItsButtonsShowAdsAndCount()
    {
        // Banks of 100 coins and 50 score make the board's new, old and total columns all differ.
        PlayerPrefs.SetInt("TotalCoins", 100);
        PlayerPrefs.SetInt("TotalScore", 50);
        Host.Load("buildings");
        AdManagerObject();
        Host.Step();
        ScoreSystem.currentCoins = 2;
        ScoreSystem.myScore = 7;
        Host.Step();
        // Setting GameEnd directly brings up the board on the next step.
        ScoreSystem.GameEnd = true;
        Host.Step();
        string[] texts = { "NewCoins", "OldCoins", "TotalCoins", "NewScore", "OldScore", "TotalScore" };
        // New plus old gives the total: 2 + 100 = 102 coins and 7 + 50 = 57 score, both also
        // saved.
        Assert.Equal(new[] { "2", "100", "102", "7", "50", "57" }, texts.Select(t => GameObject.Find(t).GetComponent<Text>().text));
        Assert.Equal(102, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(57, PlayerPrefs.GetInt("TotalScore"));
        Assert.True(GameObject.Find("ScoreBoardPanel").activeSelf);
        Host.Step();
        // The HUD is switched off one step after the board appears.
        Assert.False(GameObject.Find("HUD").GetComponent<GUIElements>().enabled);

        var board = GameObject.Find("ScoreSystem").GetComponent<ScoreSystem>();
        // The three buttons are pressed in order; the rate button opens the store page for
        // MenuHandler.GameBundleID.
        string output = Output(() => { board.OnClick_BtnRateUs(); board.OnClick_BtnMainMenu(); board.OnClick_BtnPlayAgain(); });
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + MenuHandler.GameBundleID, output);
        Assert.Contains("AppLovin showed an interstitial", output);
        Assert.Contains("StartApp showed an ad", output);
        // Play again asks the menu scene to open the garage.
        Assert.Equal("Garage", PlayerPrefs.GetString("MenuToOpenis"));
        // The third ending shows the upgrade warning and starts the count again.
        Assert.Equal(3, PlayerPrefs.GetInt("GameOverCounter"));
        Host.Step();
        // One more step resets the count to 0, and the menu scene is loaded.
        Assert.Equal(0, PlayerPrefs.GetInt("GameOverCounter"));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void EveryThirdEndingShowsTheUpgradeWarningUntilClosed()
    {
        LoadRace();
        // A count of 2 keeps the warning hidden; 3 shows it and sets the count back to 0.
        PlayerPrefs.SetInt("GameOverCounter", 2);
        Host.Step();
        GameObject warning = GameObject.Find("ScoreSystem").GetComponent<ScoreSystem>().UpgradeWarning;
        Assert.False(warning.activeSelf);
        PlayerPrefs.SetInt("GameOverCounter", 3);
        Host.Step();
        Assert.True(warning.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("GameOverCounter"));
        // Closing the warning hides it again.
        GameObject.Find("ScoreSystem").GetComponent<ScoreSystem>().OnClick_BtncloseWarrning();
        Assert.False(warning.activeSelf);
    }
}
