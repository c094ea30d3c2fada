/*
 * When a single touch begins on this object's GUITexture, the time scale goes back to one and the
 * scene named in Level loads. While button is true, each OnGUI call sets the GUI depth to 1.
 */
using UnityEngine;

[System.Serializable]
public class GameOverButton : MonoBehaviour 
{
	

	public string Level = "";
	
	
	public bool button = false ;

	// Use this for initialization
	public void Start () 
	{
		
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if (Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			
			if (touch.phase == TouchPhase.Began)
			{
				if(this.guiTexture.HitTest(touch.position))
				{
				Time.timeScale =1;
				Application.LoadLevel(Level);
				}
				
				
				
			}
		}
	}
	
	
	public void OnGUI()
	{
		if (button == true )
		{
		GUI.depth =1;	
		}
	}
	
}
