using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : HostTest
{
    [Fact]
    public void EmptyTankEndsTheRaceOnceAndBanksTheRun()
    {
        PlayerPrefs.SetInt("TotalCoins", 40);
        Host.Load("buildings");
        Host.Step();
        ScoreSystem.currentCoins = 3;
        Assert.True(Host.StepUntil(() => Time.timeScale == 0, 5000));
        // 165 fuel at 4 per second falls under 10 after 38.75 s; the game stops 6 s later.
        Assert.InRange(Time.time, 44.7f, 44.9f);
        Assert.Equal(43, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("43", GameObject.Find("TotalCoins").GetComponent<Text>().text);
        Assert.True(GameObject.Find("ScoreBoardPanel").activeSelf);
        Assert.True(Camera.main.GetComponent<BlurEffect>().enabled);
        Assert.False(Camera.main.GetComponent<SmoothFollow>().enabled);
    }
}
