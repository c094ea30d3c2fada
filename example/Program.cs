using UnityEngine;

// The start: plays the engine's part for one race on the stand-ins of stubs/. The car passes the
// end of the first road piece and takes the first coin that spawns (the triggers that physics
// would report), then is left to burn its fuel; the race ends and the score board banks the run.
Host.Reset();
Host.Scene("menu", null);
Host.Scene("buildings", Scenes.Race);
Host.Load("buildings");
Collider car = GameObject.FindWithTag("Player").GetComponent<Collider>();
Host.Step();
Host.Trigger(GameObject.Find("RoadEnd"), car);
Host.StepUntil(() => GameObject.Find("Coin(Clone)") != null);
Host.Trigger(GameObject.Find("Coin(Clone)"), car);
Host.StepUntil(() => Time.timeScale == 0);
System.Console.WriteLine("Race over after " + Time.time.ToString("F1") + " s: TotalCoins = " + PlayerPrefs.GetInt("TotalCoins")
    + ", TotalScore = " + PlayerPrefs.GetInt("TotalScore"));
