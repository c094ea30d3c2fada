/*
 * Keeps the run's score and coins in statics that other scripts raise, and copies them into
 * GUIElements each frame. When the static GameEnd flag is set, it shows the scoreboard and adds
 * this run to the totals stored in PlayerPrefs. SaveScore clears GameEnd, so it runs once each
 * time the flag is set. End-screen buttons raise a GameOverCounter in PlayerPrefs, which shows an
 * upgrade warning when it reaches 3 and then resets to 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class ScoreSystem : MonoBehaviour
{
	public GameObject Admanager;
	public static int myScore;
	public int DelayTime = 10;
	public Text NewCoinsText;
	public Text OldCoinsText;
	public Text TotalCoinsText;
	public Text NewScoreText;
	public Text OldScoreText;
	public Text TotalScoreText;
	public GameObject ScoreBoardPanel;
	public GameObject UpgradeWarning;
	public AudioClip WinClip;
	public AudioClip MyClip;
	public AudioSource MyAudioSource;
	public int Score;
	public int CurrentCoins;
	public static int currentCoins;
	public static bool GameEnd;
	public int GrandScore;
	public int TotalCoins;
	public int OldCoins;
	public int TotalScore;
	public int OldScore;
	
	/// <summary>
	/// Zeroes both coin counters and the score for a new run, and keeps the stored totals as the
	/// old values shown on the scoreboard.
	/// </summary>
	public virtual void Start (  )  {

		Admanager =GameObject.FindWithTag("Admanager");
		currentCoins = 0;
		CurrentCoins = 0;
		GUIElements.CoinsAmount = CurrentCoins.ToString();
		myScore = 0;
		OldScore = PlayerPrefs.GetInt("TotalScore");
		OldCoins = PlayerPrefs.GetInt("TotalCoins");
	}



	public virtual void Update (  )  {
		// SaveScore runs before this frame's copy, so it uses CurrentCoins and Score from the
		// previous frame.
		if (true == ScoreSystem.GameEnd) {
			SaveScore ();
		}

		CurrentCoins = currentCoins;
		GUIElements.CoinsAmount = CurrentCoins.ToString ();
		Score = myScore;
		GUIElements.ScoreAmount = Score.ToString ();


		// Resetting to 0 here brings the warning back after every third end-screen button press.
		if (PlayerPrefs.GetInt ("GameOverCounter") == 3) 
		{
			PlayerPrefs.SetInt ("GameOverCounter", 0);
			Debug.Log ("Reset GameOverCounter = " + PlayerPrefs.GetInt ("GameOverCounter"));
			UpgradeWarning.SetActive (true);
		}
	}

	public virtual void SaveScore (  )  {


		Debug.Log ("GameOverCounter = " + PlayerPrefs.GetInt ("GameOverCounter"));
		
		//Disable Pause Button By Setting This True
		GUIElements.DisableMe = true;
		ScoreBoardPanel.SetActive(true);
		MyAudioSource.PlayOneShot(WinClip);
		// Totals are reread from PlayerPrefs, not taken from OldCoins, then written back. For
		// example, 120 stored plus 15 this run saves 135.
		TotalCoins = PlayerPrefs.GetInt("TotalCoins");
		TotalCoins += CurrentCoins;
		NewCoinsText.text = CurrentCoins.ToString();
		OldCoinsText.text = OldCoins.ToString();
		TotalCoinsText.text = TotalCoins.ToString();
		PlayerPrefs.SetInt("TotalCoins",TotalCoins);
		TotalScore = PlayerPrefs.GetInt("TotalScore");
		TotalScore += Score;
		NewScoreText.text = Score.ToString();
		OldScoreText.text = OldScore.ToString();
		TotalScoreText.text = TotalScore.ToString();
		PlayerPrefs.SetInt("TotalScore",TotalScore);
		ScoreSystem.GameEnd = false;
	}



	public virtual void OnClick_BtncloseWarrning (  )  {
		UpgradeWarning.SetActive (false);
	}


	public virtual void OnClick_BtnPlayAgain (  )  {


		// Each end-screen button raises the counter by one, and Update acts when it reaches 3.
		PlayerPrefs.SetInt ("GameOverCounter", PlayerPrefs.GetInt ("GameOverCounter") + 1);

		//Show Interstitial Ads () 
		Admanager.SendMessage ("ShowStartAppAds");
		MyAudioSource.PlayOneShot(MyClip);
		
		
		Debug.Log ("Show Ads Here" );
		// PauseMenu sets this same key to MainMenu; this button stores Garage before loading scene
		// 0.
		PlayerPrefs.SetString("MenuToOpenis","Garage");
		// Restored to 1 because pausing sets it to 0 and the value carries into the loaded scene.
		Time.timeScale = 1;
		Application.LoadLevel( 0 );
	}




	public virtual void OnClick_BtnMainMenu (  )  {

		PlayerPrefs.SetInt ("GameOverCounter", PlayerPrefs.GetInt ("GameOverCounter") + 1);
		
		
		MyAudioSource.PlayOneShot(MyClip);
		Admanager.SendMessage("showApplovinAds");
		Debug.Log ("Show Ads Here" );
		PlayerPrefs.SetString("MenuToOpenis","MainMenu");
		Time.timeScale = 1;
		Application.LoadLevel( 0 );
	}




	public virtual void OnClick_BtnRateUs (  )  {
		PlayerPrefs.SetInt ("GameOverCounter", PlayerPrefs.GetInt ("GameOverCounter") + 1);
		
		MyAudioSource.PlayOneShot(MyClip);
		// Opens the store page for the bundle id in MenuHandler.GameBundleID; the current scene
		// stays loaded.
		Application.OpenURL("https://play.google.com/store/apps/details?id="+MenuHandler.GameBundleID);
	}


}
