using UnityEngine;

[System.Serializable]

public class GameOverOffRoad : MonoBehaviour 
{



	// Use this for initialization
	public void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	public void Update () 
	{
	
	
	
	}
	
	
	
	
	public void OnTriggerEnter(Collider other)
	{
		
		if (other.collider.tag == "Player")
		{
			ScoreSystem.GameEnd =true;
			Camera.main.SendMessage("GameOverNow");
		}
		
		
		
		
		
	}
	
}
