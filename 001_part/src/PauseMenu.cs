/*
 * Button handlers for the pause screen. Each plays a click sound and sets Time.timeScale; pause,
 * restart and main menu also send an ad message to the Admanager object. Pause freezes time with a
 * scale of 0 and swaps the pause button for the panel. Resume and the scene loaders put the scale
 * back to 1, because the global scale carries into a loaded scene.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour {

	public GameObject BtnPause;
	public GameObject PausePanel;
	public AudioClip MyClip;
	public AudioSource MyAudioSource;
	public GameObject Admanager;

	public virtual void OnClick_BtnPause (  )  {
		MyAudioSource.PlayOneShot(MyClip);
		Time.timeScale = 0;
		BtnPause.SetActive(false);
		PausePanel.SetActive(true);
		Debug.Log ("Show Ads Here   " );
		Admanager.SendMessage("showApplovinAds");

		Debug.Log ("Show Ads Here");
	}





	public virtual void OnClick_BtnRestart (  )  {
		MyAudioSource.PlayOneShot(MyClip);
		Time.timeScale = 1;
		
		// GetComponent by type name finds the AdManager component, and SendMessage on it reaches
		// every script on that object.
		var script = Admanager.GetComponent("AdManager");

		script.SendMessage("showChartboostAds");
		Debug.Log ("Show Ads Here" );

		Application.LoadLevel (Application.loadedLevel);
	}




	public virtual void OnClick_BtnResume (  )  {
		MyAudioSource.PlayOneShot(MyClip);
		Time.timeScale = 1;
		PausePanel.SetActive(false);
		BtnPause.SetActive(true);
	}




	public virtual void OnClick_BtnMainMenu (  )  {
		MyAudioSource.PlayOneShot(MyClip);

		Time.timeScale = 1;
		// Stored before loading scene 0; ScoreSystem writes Garage or MainMenu to the same key.
		PlayerPrefs.SetString("MenuToOpenis","MainMenu");



		Debug.Log ("Show Ads Here" );

		var script = Admanager.GetComponent("AdManager");
		script.SendMessage("ShowAdMobInterstitial");
		Debug.Log ("Show Ads Here" );
		Application.LoadLevel(0);
	}




	public virtual void Update (  )  {
		// Escape, which is also the Android back key, pauses the same way as the button.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			MyAudioSource.PlayOneShot(MyClip);
			OnClick_BtnPause (); 
		}
	}


}
