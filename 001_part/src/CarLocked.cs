/*
 * Shows the selection screen for the car named CarName. Start reads its lock state from
 * PlayerPrefs, and OnGUI draws a GUI scaled from 1280x800. OnGUI also spends saved coins to unlock
 * the car. The Go and back buttons set Indexer.index before loading another scene.
 */
using UnityEngine;

public class CarLocked : MonoBehaviour {
	
	public bool locked = true;
	public string CarName = string.Empty;
	public float native_width = 1280;
	public float native_height = 800;
	public Rect r1 = new Rect(590, 236, 150, 150);
	public Rect r2 = new Rect(1136, 650, 150, 150);
	public Rect r3 = new Rect(0, 650, 150, 150);
	
	public Texture2D Locked;
	public Texture2D Go;
	public Texture2D Specs;
	public Texture2D GoBack;
	public int CarPrice;
	public GUIStyle guiSkin;
	public int TotalCoinsValue;
	public bool show;
	public int carIndex;

	
	public void Start () {		

        // GTR35 is marked unlocked before the lookups below, so the Unlocked branch always runs
        // for that car.
        if (CarName == "GTR35") 			
	    PlayerPrefs.SetString (CarName, "Unlocked");
	
		// Coins are read here for this screen; the unlock below reads the saved coins again.
		TotalCoinsValue = PlayerPrefs.GetInt("TotalCoins");
		
		if (PlayerPrefs.GetString(CarName) == null)
		{
			PlayerPrefs.SetString (CarName, "Locked");
			locked = true;
			show = true;
		}

		else if (PlayerPrefs.GetString(CarName) == "Locked")
		{
			locked = true;
			show = true;
		}

		else if (PlayerPrefs.GetString(CarName) == "Unlocked")
		{
			locked = false;
			show = false;
		}
	}
	
	public void Update () {
	
	   // show tracks the inverse of locked every frame, so after a purchase in OnGUI the unlock
	   // button disappears.
	   if (locked) show = true;
	   if (!locked) show = false;
	}

	public void OnGUI () {
		
		 // On a 1920x1080 screen rx is 1.5 and ry is 1.35, so r1 at 590,236 is drawn at 885,318.6.
		 float rx = Screen.width / native_width;
		 float ry = Screen.height / native_height; 
		 GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); 
		 
		// The specs image sits at x 0 and y native_height minus 700, which is 100 with the default
		// height.
		GUI.DrawTexture (new Rect (native_width - native_width, native_height - 700, 200, 110), Specs, ScaleMode.ScaleToFit, true, 0);	 
	 
		// Unlocking needs at least the price in saved coins, so 500 coins buy a 500-coin car.
		if (show)
			if (GUI.Button (r1, Locked, guiSkin) && PlayerPrefs.GetInt("TotalCoins") >= CarPrice)
            if (locked)
            {
                PlayerPrefs.SetString(CarName, "Unlocked");

                // The price comes off the coins saved right now, so 800 coins and a price of 500
                // leave 300.
                int coinsLeft = PlayerPrefs.GetInt("TotalCoins") - CarPrice;
                PlayerPrefs.SetInt("TotalCoins", coinsLeft);
                locked = false;
            }

		if (GUI.Button (r2, Go, guiSkin) && !locked) 
		{				
            Indexer.index = carIndex;
			Application.LoadLevel("buildings");	
		}

		if (GUI.Button (r3, GoBack, guiSkin))
		{
			// Leaving from an unlocked car keeps this car's index, while leaving from a locked one
			// resets the index to 0.
			if (!locked) Indexer.index = carIndex;

            if (locked) Indexer.index = 0;

			Application.LoadLevel("menu2");
		}
	}
}
