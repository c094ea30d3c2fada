using UnityEngine;

// The start: plays the engine's part for one race on the stand-ins of stubs/. The car is left to
// burn its fuel; the race ends and the score board banks the run.
Host.Reset();
Host.Scene("menu", null);
Host.Scene("buildings", Scenes.Race);
Host.Load("buildings");
Host.StepUntil(() => Time.timeScale == 0);
System.Console.WriteLine("Race over after " + Time.time.ToString("F1") + " s: TotalCoins = " + PlayerPrefs.GetInt("TotalCoins")
    + ", TotalScore = " + PlayerPrefs.GetInt("TotalScore"));
