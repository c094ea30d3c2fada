/*
 * Tests for the menu, the garage, the car-choice screen, touch and key buttons, the object
 * painter, triggers and gizmos. Each test builds its objects inside Host.Build and runs frames
 * with Host.Step or Steps. Input arrives through Host.Click, Host.Trigger and the Input sets.
 * Results are read from component fields, PlayerPrefs and Application.loadedLevelName. Helpers
 * such as Menu, CarChoice and Garage first save the prefs a screen reads, then build it and run
 * one frame so its start-up code has run.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    /// <summary>
    /// Turn is private, so only a call by name reaches it, such as the functionname handed to
    /// PlayButton below. turns counts those calls.
    /// </summary>
    class TurnCounter : MonoBehaviour
    {
        public int turns;
        void Turn() { turns++; }
    }

    static MenuHandler Menu(string open)
    {
        // The panel name is saved before the build because the menu reads it on its first frame.
        PlayerPrefs.SetString("MenuToOpenis", open);
        MenuHandler menu = null;
        GameObject ads = AdManagerObject();
        Host.Build(() => menu = Add<MenuHandler>(Make("Menu"), m =>
        {
            m.MainMenuPanel = Make("MainMenuPanel"); m.GaragePanel = Make("GaragePanel");
            m.MyAudioSource = Add<AudioSource>(m.gameObject); m.Admanager = ads;
        }));
        Host.Step();
        return menu;
    }

    [Theory]
    [InlineData("MainMenu", true)]
    [InlineData("Garage", false)]
    public void MenuOpensTheSavedPanel(string open, bool main)
    {
        MenuHandler menu = Menu(open);
        Assert.Equal(main, menu.MainMenuPanel.activeSelf);
        Assert.Equal(!main, menu.GaragePanel.activeSelf);
    }

    [Fact]
    public void MenuButtonsSwitchPanelsShowAnAdAndOpenPages()
    {
        MenuHandler menu = Menu("");
        menu.OnClick_BtnPlay();
        Assert.True(menu.GaragePanel.activeSelf && !menu.MainMenuPanel.activeSelf);
        // Back also saves MainMenu as the panel to open next. The rate and more-games buttons show
        // up as OpenURL lines printed by the stub.
        string output = Output(() => { menu.OnClick_BtnBack(); menu.OnClick_BtnRateUS(); menu.OnClick_BtnMoreGame(); });
        Assert.True(menu.MainMenuPanel.activeSelf && !menu.GaragePanel.activeSelf);
        Assert.Equal("MainMenu", PlayerPrefs.GetString("MenuToOpenis"));
        Assert.Contains("Unity Ads showed an ad", output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + MenuHandler.GameBundleID, output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", output);
    }

    [Theory]
    [InlineData(114, "Play", "buildings")]
    [InlineData(529, "Garage", "garage")]
    public void MenuGuiSendsTheMenuCarToPlayOrGarage(float x, string goal, string level)
    {
        // On this 640 by 400 screen, clicks at y 114 with x 114 or 529 land on the Play and Garage
        // buttons.
        Screen.width = 640; Screen.height = 400;
        MenuTraffic car = null;
        Host.Build(() =>
        {
            Add<MenuGUI>(Make("MenuGUI"));
            Make("Play", null, "Play").transform.position = new Vector3(-20, 0, 0);
            Make("Garage", null, "Garage").transform.position = new Vector3(20, 0, 0);
            GameObject go = Make("MenuCar", null, "Player");
            Add<Rigidbody>(go);
            Add<NavMeshAgent>(go, a => a.enabled = false);
            WheelCollider[] w = Wheels(go);
            car = Add<MenuTraffic>(go, m => { m.FrontLeftWheel = w[0]; m.FrontRightWheel = w[1]; m.BackLeftWheel = w[2]; m.BackRightWheel = w[3]; m.GearRatio = new[] { 2f }; });
        });
        Host.Step();
        // The click is answered during the next Step. The agent is then switched on and aimed at
        // the tagged goal, and the input torque becomes 1.
        Host.Click(x, 114);
        Host.Step();
        var agent = car.GetComponent<NavMeshAgent>();
        Assert.True(agent.enabled);
        Assert.Equal(GameObject.FindWithTag(goal).transform.position, agent.destination);
        Assert.Equal(1f, car.inputTorque);
        Host.Step();
        // The expected torque is -600 / 2 * 3.1 = -930, compared to two decimal places.
        Assert.Equal(-600 / 2f * 3.1f, car.FrontLeftWheel.motorTorque, 2);
        // Math.Round(4.9 / 0.02) = 245 frames leave the level unloaded. Ten more frames, 5.1 s in
        // all, load the goal's level, so the load falls between those two times.
        Steps(4.9f);
        Assert.Equal("", Application.loadedLevelName);
        Steps(0.2f);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Fact]
    public void MenuTrafficSpawnsAtStartAndAgainForEachCarLeaving()
    {
        MenuTrafficSpawn spawn = null; GameObject trigger = null;
        Host.Build(() =>
        {
            GameObject point = Make("SpawnPoint");
            point.transform.position = new Vector3(0, 0, 50);
            // With first set to true, the spawner places a car at the spawn point on its first
            // frame and then clears the flag.
            spawn = Add<MenuTrafficSpawn>(point, s => { s.spawnPoints = point.transform; s.CarPrefab = new[] { Host.Prefab(Make("Taxi", null, "MenuTraffic")) }; s.first = true; });
            trigger = Make("End");
            Add<TriggerSpawn>(trigger, t => t.Spawnpoint = point);
        });
        Host.Step();
        GameObject taxi = GameObject.Find("Taxi(Clone)");
        Assert.Equal(new Vector3(0, 0, 50), taxi.transform.position);
        Assert.False(spawn.first);
        // The Player's collider leaves no trace. The taxi's makes the trigger destroy it and spawn
        // a replacement. Assert.False(taxi) uses Unity's object-to-bool conversion, which gives
        // false once an object is destroyed.
        Host.Trigger(trigger, Add<Collider>(Make("Player", null, "Player")));
        Host.Trigger(trigger, Add<Collider>(taxi));
        Host.Step();
        Assert.False(taxi);
        Assert.Single(GameObject.FindGameObjectsWithTag("MenuTraffic"));
    }

    [Fact]
    public void TouchesAndBackKeyPressButtonsAndLoadLevels()
    {
        TurnCounter receiver = null;
        Host.Build(() =>
        {
            Add<Camera>(Make("Camera", null, "MainCamera"));
            Add<Collider>(Make("PlayBox", null, "Button")).transform.position = new Vector3(0, 0, 10);
            receiver = Add<TurnCounter>(Make("Receiver"));
            Add<PlayButton>(Make("PlayButton"), p => { p.Button = "Button"; p.PlayerCar = receiver.gameObject; p.functionname = "Turn"; });
            GameObject over = Make("OverButton");
            over.transform.position = new Vector3(0.5f, 0.5f, 0);
            Add<GUITexture>(over, g => g.pixelInset = new Rect(-50, -20, 100, 40));
            Add<GameOverButton>(over, g => g.Level = "garage");
        });
        // A moving touch presses nothing.
        Input.touches = new[] { new Touch { position = new Vector2(640, 400), phase = TouchPhase.Moved } };
        Host.Step();
        Assert.Equal(0, receiver.turns);
        Time.timeScale = 0;
        // A Touch with no phase set has the enum's first value, Began. It sits at 640,400, the
        // centre of the default 1280 by 800 screen. That point lies over both the box straight
        // ahead of the camera and the GUITexture centred at viewport 0.5,0.5. So one frame turns
        // the receiver, restores timeScale from 0 to 1 and loads garage.
        Input.touches = new[] { new Touch { position = new Vector2(640, 400) } };
        Host.Step();
        Assert.Equal(1, receiver.turns);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("garage", Application.loadedLevelName);

        // Touches are cleared so later frames press nothing. Escape is held through keys, not
        // keysDown.
        Input.touches = new Touch[0];
        Host.Build(() => Add<backToMenu>(Make("Back"), b => b.Level = "menu"));
        Input.keys.Add("escape");
        Host.Step();
        Assert.Equal("menu", Application.loadedLevelName);
        // The changer is made outside Host.Build and used at once, and its load shows after the
        // next Step.
        new GameObject("Changer").AddComponent<ScreenChanger>().LoadScene("garage");
        Host.Step();
        Assert.Equal("garage", Application.loadedLevelName);
    }

    /// <summary>The car-choice screen: three cars, the arrows, and the first car's lock.</summary>
    static CarManager CarChoice(int coins, int price = 600, int nos = 400)
    {
        // Coins are saved before the build because the screen reads them on its first frame.
        // Muscle is the locked car at price. GTR35 has no price and starts unlocked.
        PlayerPrefs.SetInt("TotalCoins", coins);
        CarManager manager = null;
        Host.Build(() =>
        {
            Add<Indexer>(Make("Indexer"));
            GameObject[] cars = { Make("GTR35"), Make("Muscle"), Make("Rally") };
            cars[1].SetActive(false); cars[2].SetActive(false);
            Add<CarLocked>(cars[1], c => { c.CarName = "Muscle"; c.CarPrice = price; c.carIndex = 1; });
            Add<CarLocked>(cars[0], c => { c.CarName = "GTR35"; c.carIndex = 0; });
            manager = Add<CarManager>(Make("CarManager"), m => m.CarInUse = cars);
            Add<GUIarrows>(Make("Arrows"), a => { a.carManager = manager.gameObject; a.NOSBuyAmount = nos; });
        });
        Host.Step();
        return manager;
    }

    /// <summary>
    /// A click is answered only by the next frame's GUI pass, so each click is followed by a Step.
    /// </summary>
    static void Click(float x, float y) { Host.Click(x, y); Host.Step(); }

    [Fact]
    public void ArrowsWrapTheCarListBothWays()
    {
        // From car 0, the left arrow at 260 wraps to 2, the last of three. The right arrow at 990
        // then gives 0, then 1.
        CarManager manager = CarChoice(0);
        Click(260, 310);
        Assert.Equal(2, manager.CarToSelect);
        Assert.True(manager.CarInUse[2].activeSelf && !manager.CarInUse[0].activeSelf);
        Click(990, 310);
        Assert.Equal(0, manager.CarToSelect);
        Click(990, 310);
        Assert.Equal(1, manager.CarToSelect);
        Assert.True(manager.CarInUse[1].activeSelf);
    }

    [Fact]
    public void UnlockingACarThenBuyingNosPaysBothFromTheSavedCoins()
    {
        // 1000 - 600 for Muscle leaves 400. The NOS click at 1140,510 spends that last 400 for 10
        // boost, which is also copied to the static BoostValue.
        CarManager manager = CarChoice(1000);
        Click(990, 310);
        CarLocked car = manager.CarInUse[1].GetComponent<CarLocked>();
        Assert.True(car.locked);
        Click(600, 250);
        Assert.False(car.locked);
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Muscle"));
        Click(1140, 510);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(10, PlayerPrefs.GetInt("Boost"));
        Assert.Equal(10f, PlayerCar_Script1.BoostValue);
        // Paid once: a second click buys nothing more.
        PlayerPrefs.SetInt("TotalCoins", 1000);
        Click(600, 250); Click(1140, 510);
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
        // Play at 1140,660 saves the chosen index 1 and loads buildings, and the Indexer is still
        // found afterwards.
        Click(1140, 660);
        Assert.Equal(1, Indexer.index);
        Assert.Equal("buildings", Application.loadedLevelName);
        Assert.NotNull(Object.FindObjectOfType(typeof(Indexer)));
    }

    [Fact]
    public void LockedCarRefusesTooFewCoinsAndGoBackFallsToTheFirstCar()
    {
        Host.Scene("menu2", null);
        // 599 coins are one short of both the 600 price and the 600 NOS cost, so nothing is bought
        // and Boost stays 0.
        CarManager manager = CarChoice(599, 600, 600);
        Assert.False(manager.CarInUse[0].GetComponent<CarLocked>().locked);
        Click(990, 310);
        Click(600, 250);
        Click(1140, 510);
        Assert.True(manager.CarInUse[1].GetComponent<CarLocked>().locked);
        Assert.Equal(599, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Boost"));
        // Play loads nothing while the shown car is locked. The go-back click at 10,660 resets an
        // index of 2 to 0 and loads menu2.
        Click(1140, 660);
        Assert.Equal("", Application.loadedLevelName);
        Indexer.index = 2;
        Click(10, 660);
        Assert.Equal(0, Indexer.index);
        Assert.Equal("menu2", Application.loadedLevelName);
    }

    static InAppWithCoins Garage(int coins)
    {
        PlayerPrefs.SetInt("TotalCoins", coins);
        InAppWithCoins shop = null;
        GameObject ads = AdManagerObject();
        Host.Build(() => shop = Add<InAppWithCoins>(Make("Garage"), g =>
        {
            // Reflection fills every public Text and GameObject field with a new object named
            // after the field. This way the bars, windows and texts the code toggles all exist.
            foreach (FieldInfo f in typeof(InAppWithCoins).GetFields())
                if (f.FieldType == typeof(Text)) f.SetValue(g, Add<Text>(Make(f.Name)));
                else if (f.FieldType == typeof(GameObject)) f.SetValue(g, Make(f.Name));
            g.MyAudioSource = Add<AudioSource>(g.gameObject);
            g.Admanager = ads;
        }));
        Host.Step();
        return shop;
    }

    [Theory]
    [InlineData("BtnArmorUpgrade", "ArmorBarFill", 6000)]
    [InlineData("BtnEnigneUpgrade", "EngineBarFill", 1500)]
    [InlineData("BtnFuelUpgrade", "FuelTankBarFill", 2000)]
    [InlineData("BtnN2OUpgrade", "N2OTankBarFill", 4000)]
    [InlineData("BtnWheelUpgrade", "WheelPartBarFill", 1000)]
    public void GaragePartsUpgradeToThreeForTheirPrice(string button, string part, int price)
    {
        // For the engine at 1500: it starts with 4 * 1500 + 10 = 6010 coins. Three upgrades take
        // 4500 and leave 1510. The fourth click finds the part at 3 and charges nothing.
        InAppWithCoins shop = Garage(4 * price + 10);
        for (int i = 1; i <= 4; i++)
        {
            shop.OnClick_Which_Button_Cliked(button);
            shop.CheckCurrentCoinsCurrencyEnough(price);
            Host.Step();
        }
        Assert.Equal(3, PlayerPrefs.GetInt(part));
        Assert.Equal(price + 10, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal((price + 10).ToString(), shop.CoinsText.text);
        Assert.Contains("Fully Upgraded", shop.PurchasingText.text);
        // The part's third bar, found by field name such as EngineBarFill3, is active.
        Assert.True(((GameObject)typeof(InAppWithCoins).GetField(part + "3").GetValue(shop)).activeSelf);
    }

    [Fact]
    public void GarageRefusesWithoutCoinsAndOffersAVideoForCoins()
    {
        // A saved engine level of 2 shows the second bar and the 1500 price from the start.
        PlayerPrefs.SetInt("EngineBarFill", 2);
        InAppWithCoins shop = Garage(1499);
        Assert.Equal("1500", shop.EnginePartUpgradePriceText.text);
        Assert.True(shop.EngineBarFill2.activeSelf && !shop.EngineBarFill1.activeSelf);
        shop.OnClick_Which_Button_Cliked("BtnEnigneUpgrade");
        // 1499 coins are one short, so the level stays 2 and the purchase window offers the
        // rewarded video.
        shop.CheckCurrentCoinsCurrencyEnough(1500);
        Assert.Equal(2, PlayerPrefs.GetInt("EngineBarFill"));
        Assert.Contains("Not Enough Coins", shop.PurchasingText.text);
        Assert.True(shop.PurchaseWindow.activeSelf && shop.BtnRewardedVedio.activeSelf);
        shop.OnClick_BtnClose();
        Assert.False(shop.PurchaseWindow.activeSelf);
        // The rewarded video adds 200 coins, taking 1499 to 1699. The coin text shows the new
        // total after the next Step.
        Assert.Contains("AppLovin showed an interstitial", Output(() => shop.OnClick_BtnRewardedVedio()));
        Assert.Equal(1699, PlayerPrefs.GetInt("TotalCoins"));
        Host.Step();
        Assert.Equal("1699", shop.CoinsText.text);
        Assert.Contains("Chartboost showed an interstitial", Output(() => shop.OnClick_BtnBack()));
        // Pressing x resets the engine level to 0 and loads menu.
        Input.keysDown.Add("x");
        Host.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("EngineBarFill"));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void GarageNextLoadsLevelOne()
    {
        // Level one is garage, the second scene HostTest registers after menu.
        Garage(0).OnClick_BtnNext();
        Host.Step();
        Assert.Equal("garage", Application.loadedLevelName);
    }

    [Fact]
    public void PainterPlacesTheSelectionUnderTheCursorAtMostEveryTenthSecond()
    {
        Raycast painter = null;
        Host.Build(() =>
        {
            // The camera sits 10 up and is turned 90 degrees about x to look straight down, so the
            // screen centre looks onto the middle of the ground.
            Add<Camera>(Make("Camera", null, "MainCamera")).transform.position = new Vector3(0, 10, 0);
            GameObject.Find("Camera").transform.rotation = Quaternion.Euler(90, 0, 0);
            GameObject ground = Make("Ground");
            ground.transform.localScale = new Vector3(100, 1, 100);
            Add<Collider>(ground);
            painter = Add<Raycast>(Make("Painter"), r =>
            {
                r.moveThis = Make("Marker");
                r.createThis = new[] { Host.Prefab(Make("Tree")), Host.Prefab(Make("Rock")), Host.Prefab(Make("Cone")) };
                r.writeThis = Add<GUIText>(Make("Label"));
            });
        });
        Input.mousePosition = new Vector3(640, 400, 0);
        Host.Step();
        Assert.Equal(new Vector3(0, 0.5f, 0), painter.moveThis.transform.position);
        Assert.Equal("0", painter.writeThis.text);
        Input.mouseButtons.Add(0);
        // Holding the button for 0.2 s is 10 frames, yet only two trees appear, since placing
        // waits at least a tenth of a second between trees.
        Steps(0.2f);
        Assert.Equal(2, Clones("Tree"));
        Input.mouseButtons.Clear();
        Input.keysDown.Add("downarrow");
        // Down from selection 0 wraps to 2, the last of three prefabs.
        Host.Step();
        Assert.Equal("2", painter.writeThis.text);
        Steps(0.12f);
        Input.keysDown.Add("space");
        Input.keysDown.Add("uparrow");
        Host.Step();
        // After 0.12 s, up wraps 2 back to 0. An up press in the very next frame is ignored, and
        // only after another 0.1 s does up move the selection to 1.
        Assert.Equal("0", painter.writeThis.text);
        Input.keysDown.Add("uparrow");
        Host.Step();
        Assert.Equal("0", painter.writeThis.text);
        Steps(0.1f);
        Input.keysDown.Add("uparrow");
        Host.Step();
        Assert.Equal("1", painter.writeThis.text);
    }

    [Fact]
    public void BackTriggerSendsTurnUpFromAPlayerOnly()
    {
        GameObject road = null, trigger = null;
        Host.Build(() =>
        {
            road = Make("Road");
            Add<TurnCounter>(road);
            trigger = Make("Back", road.transform);
            Add<BackTrigger>(trigger);
        });
        // The untagged collider sends nothing. The Player-tagged one turns the counter on the
        // trigger's parent road once.
        Host.Trigger(trigger, Add<Collider>(Make("Traffic")));
        Host.Trigger(trigger, Add<Collider>(Make("Car", null, "Player")));
        Assert.Equal(1, road.GetComponent<TurnCounter>().turns);
    }

    [Fact]
    public void GizmosAreDrawnForWaypointsAndAiRays()
    {
        GameObject path = Make("Path");
        Make("A", path.transform);
        // OnDrawGizmos is not public, so it is called through reflection, on a path with one child
        // waypoint.
        typeof(DrawWaypointGizmos_Script).GetMethod("OnDrawGizmos", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(path.AddComponent<DrawWaypointGizmos_Script>(), null);
        new GameObject("AI").AddComponent<AICar_Script>().OnDrawGizmosSelected();
        // After both draws, the last gizmo colour set is red.
        Assert.Equal(Color.red, Gizmos.color);
    }
}
