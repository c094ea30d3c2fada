/*
 * A trigger on a road piece. When the player enters it, the score rises, the next road prefab is
 * placed at pos, and DisposeMe is sent to this object and its parents. The next prefab is kept in
 * the PlayerPrefs key Road, so the sequence carries across pieces and sessions. The order is
 * Start, Bridge, then 2 to 10, then a jump back to a random piece from 2 to 9.
 */
using UnityEngine;

[System.Serializable]
public class RoadSpawnTrigger : MonoBehaviour {

	public GameObject Road_Start ;
	public GameObject Road_Bridge ;
	public GameObject Road_2 ;
	public GameObject Road_3 ;
	public GameObject Road_4 ;
	public GameObject Road_5 ;
	public GameObject Road_6 ;
	public GameObject Road_7 ;
	public GameObject Road_8 ;
	public GameObject Road_9 ;
	public GameObject Road_10 ;
	public Transform pos;
	public int Score;
	/// <summary>
	/// The integer Random.Range excludes 10, so this is 2 to 9.
	/// </summary>
	public int Randomnumber = 2;
	
	public virtual void Start (  )  {
		Randomnumber = Random.Range(2,10);
		Debug.Log ("Randomly Selected Number Of Road is : " + Randomnumber);
	}
	
	
	
	public virtual void Update (  )  {
		Score = ScoreSystem.myScore;
	}
	
	
	
	public virtual void OnTriggerEnter ( Collider other  )  {
		if (other.collider.tag == "Player") {
			ScoreSystem.myScore++;
			Now ();
			SendMessageUpwards("DisposeMe");
			Debug.LogError("Now Spawn ");
		}
	}
	
	
	
	public virtual void Now (  )  {
		// A stored value that matches no case, including an unset key, spawns nothing and leaves
		// the key unchanged.
		string currentRoad = PlayerPrefs.GetString("Road");
		switch( currentRoad) {
			case "Road_Start"  :
				Instantiate( Road_Start , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_Bridge");
				break;
			case "Road_Bridge"  :
				Instantiate( Road_Bridge , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_2");
				break;
			case "Road_2"  :
				Instantiate( Road_2 , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_3");
				break;
			case "Road_3" :
				Instantiate( Road_3 , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_4");
				break;
			case "Road_4" :
				Instantiate( Road_4 , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_5");
				break;
			case "Road_5" :
				Instantiate( Road_5 , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_6");
				break;
			case "Road_6" :
				Instantiate( Road_6 , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_7");
				break;
			case "Road_7" :
				Instantiate( Road_7 , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_8");
				break;
			case "Road_8" :
				Instantiate( Road_8 , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_9");
				break;
			case "Road_9" :
				Instantiate( Road_9 , pos.position, pos.rotation);
				PlayerPrefs.SetString("Road" , "Road_10");
				break;
			case "Road_10" :
				Instantiate( Road_10 , pos.position, pos.rotation);
				// The key ends as Road_ plus the draw below, from 2 to 9. A draw of 5 makes the
				// next piece Road_5, and the cycle runs on from there to Road_10.
				PlayerPrefs.SetString("Road" , "Road_3");
				Randomnumber = Random.Range(2,10);
				Debug.Log("Randomly Selected Number Of Road is : " + Randomnumber);
				PlayerPrefs.SetString("Road" , "Road_"+ Randomnumber);
				break;
		}
		
	}
	
}
