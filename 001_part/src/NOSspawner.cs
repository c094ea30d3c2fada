/*
 * At start, with a one-in-three chance, places amountNOS copies of the prefab at spawn points
 * chosen at random, so two copies can share a point.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class NOSspawner : MonoBehaviour {
	
	public List<Transform> spawnPoints;
	public GameObject NOSPrefab ;
	public int amountNOS = 1;
	public int yieldTimeMin;
	public int yieldTimeMax = 1;
	private int random ;
	
	public virtual void Start (  )  {
		// The integer Random.Range excludes its top value, so random is 1 to 9, and three of those
		// nine values spawn.
		random = Random.Range(1,10);
		if (random ==9 || random ==5 || random ==3) {
			Spawn ();
		}
	}
	
	
	
	
	public virtual void Update (  )  {
	}
	
	
	
	
	public virtual void Spawn (  )  {
		for( int i= 0; i<amountNOS; i++) {
			int spawnPointIndex = Random.Range(0,spawnPoints.Count);
			Transform spawnPoint = spawnPoints[spawnPointIndex];
			Instantiate(NOSPrefab ,spawnPoint.position,NOSPrefab.transform.rotation );
		}
	}
	
	
}
