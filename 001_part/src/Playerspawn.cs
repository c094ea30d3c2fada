/*
 * On Awake, spawns the Cars entry at Indexer.index at this object's position and rotation; an
 * index outside the array throws.
 */
using UnityEngine;

[System.Serializable]
public class Playerspawn : MonoBehaviour {

	public GameObject[] Cars;
	public int index;

	public virtual void Awake (  )  {

		index = Indexer.index;
		Instantiate(Cars[ index] ,transform.position,transform.rotation );
	}




	public virtual void Update (  )  {
	}


}
