using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code what the game's scenes hold, with the fields a scene sets.
/// </summary>
public static class Scenes
{
    public static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        return go;
    }

    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        if (set != null) set(c);
        return c;
    }

    /// <summary>The player's car as a prefab: tagged Player, with its wheels, rigidbody, sound, flames and shield.</summary>
    public static GameObject PlayerCar()
    {
        GameObject car = Make("PlayerCar", null, "Player");
        Add<Rigidbody>(car);
        Add<Collider>(car);
        AudioSource sound = Add<AudioSource>(car);
        WheelCollider[] wheels = new WheelCollider[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject wheel = Make("Wheel" + i, car.transform);
            // Even indexes go left (x -1) and the first two go front (z 1.5), so Wheel0 sits at
            // (-1, 0, 1.5) and Wheel3 at (1, 0, -1.5), which matches the slots below.
            wheel.transform.localPosition = new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f);
            wheels[i] = Add<WheelCollider>(wheel);
        }
        Renderer flame1 = Add<Renderer>(Make("Flame1", car.transform));
        Renderer flame2 = Add<Renderer>(Make("Flame2", car.transform));
        GameObject shield = Make("Shield", car.transform);
        Renderer shieldLayer = Add<Renderer>(shield);
        Add<AnimateTexture>(shield);
        // Slip is a prefab of its own, not a child of the car, so each instantiated car keeps a
        // reference to this same template.
        GameObject slip = Host.Prefab(Make("Slip"));
        Add<destroyThisTimed>(slip, d => d.destroyTime = 0.5f);
        Add<PlayerCar_Script1>(car, p =>
        {
            p.FrontLeftWheel = wheels[0]; p.FrontRightWheel = wheels[1];
            p.BackLeftWheel = wheels[2]; p.BackRightWheel = wheels[3];
            p.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
            p.muzzleFlash = flame1; p.muzzleFlash2 = flame2; p.SheildLayer = shieldLayer;
            p.MyAudioSource = sound; p.SlipPrefab = slip;
        });
        // Prefab also covers the wheels, flames and shield, and when the car is instantiated its
        // script's fields are remapped to the copy's own children.
        return Host.Prefab(car);
    }

    /// <summary>A road piece as a prefab: Dispose on it, and a RoadSpawnTrigger at its end that lays the next piece.</summary>
    public static GameObject RoadPiece()
    {
        GameObject road = Make("Road");
        Add<Dispose>(road);
        GameObject end = Make("RoadEnd", road.transform);
        // The end trigger sits 100 units along z from the piece's origin, and the next piece's
        // anchor is 20 units further on, at 120.
        end.transform.localPosition = new Vector3(0, 0, 100);
        Add<Collider>(end);
        Transform next = Make("NextRoad", road.transform).transform;
        next.localPosition = new Vector3(0, 0, 120);
        Add<RoadSpawnTrigger>(end, t =>
        {
            // Each slot holds the road's own root, so in an instantiated copy every slot is
            // remapped to that copy, and the next piece is cloned from the live one.
            t.Road_Start = t.Road_Bridge = t.Road_2 = t.Road_3 = t.Road_4 = t.Road_5 = road;
            t.Road_6 = t.Road_7 = t.Road_8 = t.Road_9 = t.Road_10 = road;
            t.pos = next;
        });
        return Host.Prefab(road);
    }

    /// <summary>A coin as a prefab: a trigger collider with its script.</summary>
    public static GameObject Coin()
    {
        GameObject coin = Make("Coin");
        Add<Collider>(coin);
        Add<CoinRotate>(coin);
        return Host.Prefab(coin);
    }

    /// <summary>The race level "buildings": camera, score board, HUD, the car's spawn point, the first road piece and a coin spawner.</summary>
    public static void Race()
    {
        GameObject cam = Make("Main Camera", null, "MainCamera");
        Add<Camera>(cam);
        Add<SmoothFollow>(cam);
        Add<GameOver>(cam);
        Add<BlurEffect>(cam, b => b.enabled = false);
        Add<MotionBlur>(cam, b => b.enabled = false);

        GameObject board = Make("ScoreSystem");
        Func<string, Text> text = n => Add<Text>(Make(n, board.transform));
        GameObject panel = Make("ScoreBoardPanel", board.transform);
        // The panel and the warning start inactive, so Host wakes and runs none of their scripts
        // until they are activated.
        panel.SetActive(false);
        GameObject warning = Make("UpgradeWarning", board.transform);
        warning.SetActive(false);
        Add<ScoreSystem>(board, s =>
        {
            s.NewCoinsText = text("NewCoins"); s.OldCoinsText = text("OldCoins"); s.TotalCoinsText = text("TotalCoins");
            s.NewScoreText = text("NewScore"); s.OldScoreText = text("OldScore"); s.TotalScoreText = text("TotalScore");
            s.ScoreBoardPanel = panel; s.UpgradeWarning = warning;
            s.MyAudioSource = Add<AudioSource>(board);
        });

        Add<GUIElements>(Make("HUD"), g => g.guiSkin = new GUISkin());
        // Each PlayerCar call builds a separate prefab, so the three cars share no objects.
        Add<Playerspawn>(Make("Playerspawn"), p => p.Cars = new[] { PlayerCar(), PlayerCar(), PlayerCar() });
        UnityEngine.Object.Instantiate(RoadPiece(), Vector3.zero, Quaternion.identity);
        GameObject spawner = Make("CoinSpawner");
        Add<CoinSpawner>(spawner, c =>
        {
            c.CoinPrefab = Coin();
            c.spawnPoints = new List<Transform> { Make("CoinPoint1", spawner.transform).transform, Make("CoinPoint2", spawner.transform).transform };
            // CoinPoint1 stays at the spawner's origin, and CoinPoint2 sits 4 units along x.
            c.spawnPoints[1].localPosition = new Vector3(4, 0, 0);
        });
    }
}
