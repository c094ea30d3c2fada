using UnityEngine;

[System.Serializable]
public class GUIElements : MonoBehaviour
{
	public GameObject myScript;
	public float native_width = 1280.0f;
	//here we store the computer display resolution width

	public float native_height = 800.0f;
	//here we store the computer display resolution height

	public Texture Coins;
	//this variable hold the coin icon texture

	public Texture Score;
	//this variable hold the score icon texture
	public static string Speed = "Speed";
	public static string CoinsAmount = "Coins";
	public static string ScoreAmount = "123456789";
	public Texture HUD;
	public Texture Fuel_Texture;
	public Texture NOS_Texture;
	public Texture Health_Texture;
	public Texture Sheild_Texture;
	public Texture Grid_Bar;
	public Texture Grid_Bar_BG;

	public GUIStyle guiStyle_Fuel_Bar;
	//stylize the bar component by assigning new texture on normal,hover and active state

	public GUIStyle guiStyle_NOS_Bar;
	//stylize the bar component by assigning new texture on normal,hover and active state

	public GUIStyle guiStyle_Health_Bar;
	//stylize the bar component by assigning new texture on normal,hover and active state
	
	public GUIStyle guiStyle_Sheild_Bar;
	//stylize the bar component by assigning new texture on normal,hover and active state
	
	public GUISkin guiSkin;
	//Style about the default font of the game


	public float NOS = 0;
	public float Fuel = 0;
	public float Health = 165;
	public float Sheild = 165;
	public float DamageToApply = 10;



	private bool blink;
	private int counter;
	private int blinkSpeed = 2;
	

	public static bool StaticBlink;
	public static bool DisableMe;

	public void Start()
	{
		Health=165;
		ScoreAmount = PlayerPrefs.GetInt("TotalScore").ToString();
		DisableMe = false;
	}
	
	// Update is called once per frame
	public void Update () 
	{

		NOS = PlayerCar_Script1.BoostValue;
		Fuel = PlayerCar_Script1.FuelValue;
		Health = PlayerCar_Script1.Health;
		Sheild = PlayerCar_Script1.Sheild;




if (DisableMe)
{
	this.enabled = false;
}


		if (!(Fuel >=50))
		{
			if (counter ==blinkSpeed )
			{
				blink =true;
				counter=0;
			}
			else
			{
				blink =false;
			}
			
			counter++;	
		}

		if (StaticBlink)
		{
			blink =false;
			StaticBlink = false;

		}


		
	}
	
	public void OnGUI()
	{
		float  rx = Screen.width/ native_width;
		float  ry = Screen.height  / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0) , Quaternion.identity, new Vector3(rx , ry , 1)); 
		
		GUI.DrawTexture(new Rect(native_width- native_width,0,250,50), Coins, ScaleMode.ScaleToFit, true, 0);
		GUI.Label(new Rect(native_width - 1200,10,250,50),CoinsAmount,guiSkin.customStyles[1]);

		if(Application.loadedLevelName == "buildings")
		{

		GUI.DrawTexture(new Rect(native_width- native_width,native_height -170,206,156), HUD, ScaleMode.StretchToFill, true, 0);
		GUI.DrawTexture(new Rect(1045,20,60,60), NOS_Texture);
		GUI.DrawTexture(new Rect(1110,35, 164, 30),Grid_Bar_BG);
	
		GUI.Box(new Rect(1110,35, NOS, 30), "", guiStyle_NOS_Bar);
		GUI.DrawTexture(new Rect(1110,35,164,30), Grid_Bar);

		GUI.DrawTexture(new Rect(1045,85,60,60), Sheild_Texture);
		GUI.DrawTexture(new Rect(1110,100, 164, 30),Grid_Bar_BG);
		GUI.Box(new Rect(1110,100, Sheild, 30), "", guiStyle_Sheild_Bar);
		GUI.DrawTexture(new Rect(1110,100,164,30), Grid_Bar);
		
		
		GUI.DrawTexture(new Rect(215,670,60,60), Fuel_Texture);
		GUI.DrawTexture(new Rect(280,685, 164, 30),Grid_Bar_BG);
		if (!blink)
		{
			GUI.Box(new Rect(280,685, Fuel, 30), "", guiStyle_Fuel_Bar);
		}
		
		GUI.DrawTexture(new Rect(280,685,164,30), Grid_Bar);
		
		GUI.DrawTexture(new Rect(215,735,60,60), Health_Texture);
		GUI.DrawTexture(new Rect(280,755, 164, 30),Grid_Bar_BG);
		GUI.Box(new Rect(280,755, Health, 30), "", guiStyle_Health_Bar);
		GUI.DrawTexture(new Rect(280,755,164,30), Grid_Bar);



		GUI.Label(new Rect(native_width - native_width+90,native_height -80,400,219),Speed,guiSkin.customStyles[0]);
		}
	}	
}
