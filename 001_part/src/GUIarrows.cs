using UnityEngine;

[System.Serializable]
public class GUIarrows : MonoBehaviour 
{
	public float native_width = 1280.0f;
	//here we store the computer display resolution width
	
	public float native_height = 800.0f;

	public Texture2D myButton;
	public Texture2D myButton2;
	public Texture2D NOSButton;
	//cache the customized buttons UI

	public GUIStyle guiSkin;
	//Style about the default font of the game

	public GameObject carManager;






	public int NOSBuyAmount;

	public int TotalCoinsValue;
	public int TotalScore;

	// Use this for initialization
	public void Start () 
	{
		TotalCoinsValue = PlayerPrefs.GetInt("TotalCoins");
		TotalScore = PlayerPrefs.GetInt("TotalScore");
		PlayerPrefs.SetInt("Boost",0);
	}
	
	// Update is called once per frame
	public void Update () 
	{
				
	}
	
	public void OnGUI()
	{
		float  rx = Screen.width/ native_width;
		float  ry = Screen.height  / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0) , Quaternion.identity, new Vector3(rx , ry , 1));  
		
		
		
		if(GUI.Button(new Rect(native_width - 300 ,  native_height - 500,100,100), myButton, guiSkin)) 
		{
			carManager.SendMessage("fwd");

		}
		if(GUI.Button(new Rect(native_width - native_width + 250 ,  native_height - 500 ,100,100), myButton2, guiSkin)) 
		{
			carManager.SendMessage("Back");

		}
		if(GUI.Button(new Rect(native_width - 150 ,  native_height - 300,150,110), NOSButton, guiSkin) && PlayerPrefs.GetInt("Boost") == 0 && PlayerPrefs.GetInt("TotalCoins") >= NOSBuyAmount) 
		{

			int coinsLeft= PlayerPrefs.GetInt("TotalCoins") - NOSBuyAmount;
			PlayerCar_Script1.BoostValue = 10;
			PlayerPrefs.SetInt("TotalCoins",coinsLeft);
			PlayerPrefs.SetInt("Boost",10);

		}

	}
}
