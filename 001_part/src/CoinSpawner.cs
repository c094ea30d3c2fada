/*
 * Spawns one or two CoinPrefab copies at random points in spawnPoints after random delays. Each
 * used point is removed, so no point gets a second coin.
 */
using UnityEngine;
using System.Collections;

public class CoinSpawner : MonoBehaviour {

	public System.Collections.Generic.List<Transform> spawnPoints;
	public GameObject CoinPrefab;	
	public int amountCoin;		
	public int yieldTimeMin = 2 , yieldTimeMax = 5 ;
	
	public void Start () {
		StartCoroutine(	Spawn ());	
	}
	
	public System.Collections.IEnumerator  Spawn () {
		
	   // Integer Random.Range excludes the upper bound, so this gives 1 or 2.
	   amountCoin = Random.Range(1,3);	
		
		for (int i=0; i<amountCoin; i++) {			
			// With the integer defaults, each wait is 2, 3 or 4 whole seconds.
			yield return new WaitForSeconds (Random.Range (yieldTimeMin, yieldTimeMax));
		   int index = Random.Range(0, spawnPoints.Count);
           Transform pos = spawnPoints[index];
		    Instantiate(CoinPrefab , pos.position , pos.rotation);	   
		    spawnPoints.RemoveAt(index);
		}
				
	}
}
