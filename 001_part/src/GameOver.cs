/*
 * Shows the end-of-run menu and freezes play. A game over caused by health arrives through the
 * "GameOverByHealth" preference, which Update polls and clears. GameOverNow is the message the
 * off-road trigger sends to the main camera. Both paths stop the camera follow, turn on the blur
 * and set the time scale to zero. The menu is drawn only while the static show flag is true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class GameOver : MonoBehaviour 
{
	public static bool isBoost = false;
	public float native_width = 1280.0f;
	//here we store the computer display resolution width
	
	public float native_height = 800.0f;
	//here we store the computer display resolution height

	public Texture2D PlayAgainButton;
	public Texture2D ExitButton;
	public Texture2D background;
	//cache the customized buttons UI
	private Rect playAgainRect = new Rect(537 , 615 , 189 , 50);
	private Rect exitRect = new Rect(537 , 698 , 189 , 50);

	public GUIStyle guiSkin;
	//Style about the default font of the game

	public static bool show;
	public string MenuLevel = "";
	public string MissionLevel = "";





	public void Start()
	{
		PlayerPrefs.SetString("GameOverByHealth","NO");
		Debug.LogError("GameOverByHealth " + PlayerPrefs.GetString("GameOverByHealth"));
		show = false;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if (PlayerPrefs.GetString("GameOverByHealth") == "YES")
		{
			// Clearing the flag before starting the coroutine keeps later frames from starting it
			// again.
			PlayerPrefs.SetString("GameOverByHealth","NO");
			Debug.LogError("GameOverByHealth " + PlayerPrefs.GetString("GameOverByHealth"));
			StartCoroutine(GameOverReasonHealth());
		}
	}




	public IEnumerator GameOverReasonHealth()
	{
Debug.LogError("GameOer Reason Health Zero");
		GetComponent<SmoothFollow>().enabled = false;
		// WaitForSeconds counts scaled time, so this pause has to finish before the time scale
		// drops to zero.
		yield return new WaitForSeconds(1);
		GetComponent<BlurEffect>().enabled = true;
		Time.timeScale =0;
	}





	
	
	public IEnumerator GameOverNow()
	{
		Debug.LogError("Camers SmoothFollow Diabled");
		yield return new WaitForSeconds(5);
		GetComponent<SmoothFollow>().enabled = false;
		yield return new WaitForSeconds(1);
		
		GetComponent<BlurEffect>().enabled = true;
		Time.timeScale =0;
		
		
	}
	
	public void OnGUI()
	{
		
	
	
		if (show == true )
		{
			float  rx = Screen.width/ native_width;
			float  ry = Screen.height  / native_height;
			GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0) , Quaternion.identity, new Vector3(rx , ry , 1));  
		
			GUI.DrawTexture (new Rect (0,0,native_width,native_height), background, ScaleMode.ScaleToFit, true,0 );
			if(GUI.Button(playAgainRect, PlayAgainButton, guiSkin)) 
			{
		PlayerPrefs.SetString("MenuToOpenis","Garage");
            // Time scale carries over between scene loads, so it is reset to one before scene 0
            // loads, and MenuToOpenis tells that scene which menu to open.
            Time.timeScale =1;
            Application.LoadLevel(0);
			} 

       	if(GUI.Button(exitRect, ExitButton, guiSkin)) 
			{
            PlayerPrefs.SetString("MenuToOpenis","MainMenu");
       		Time.timeScale =1;
           	Application.LoadLevel(0);
			} 
		}
		
}
}
