/*
 * At Start, if first is set, places one randomly chosen car prefab at the spawn point, then clears
 * first.
 */
using UnityEngine;


[System.Serializable]
public class MenuTrafficSpawn : MonoBehaviour
{
    public Transform spawnPoints;
    public GameObject[] CarPrefab;
    
    public bool first=false;
    

    public virtual void Start()
    {
        if (first)
            Spawn();
        first = false;
    }
    public  virtual void Update()
    {
    }
    public virtual void Spawn()
    {
        // The upper bound is exclusive for integers, so any prefab index can be picked.
        GameObject instance = CarPrefab[Random.Range(0, CarPrefab.Length)];
        Instantiate(instance, spawnPoints.position, spawnPoints.rotation);
    }    
    
    public virtual void Main()
    {
    }
} 
