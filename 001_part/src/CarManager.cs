/*
 * Switches the shown car among CarInUse. fwd and Back deactivate the current car, step CarToSelect
 * with wrap-around, and activate the new one.
 */
using UnityEngine;

public class CarManager : MonoBehaviour {

    public GameObject[] CarInUse;
	public int CarToSelect;	
	public int setElement;
	public bool switchCar = false;

	public void Start () {
        CarToSelect = 0;
	}
	
	public void Update () {		
	}
	
    public void fwd ()
	{
		CarInUse[CarToSelect].SetActive(false);	
        // With three cars, index 2 wraps forward to 0.
        if (CarToSelect < (CarInUse.Length - 1))
			CarToSelect++;
        else
		   if (CarToSelect == (CarInUse.Length - 1))
            CarToSelect = 0;
        
         CarInUse[CarToSelect].SetActive(true);
	}

    public void Back ()
	{
        CarInUse[CarToSelect].SetActive(false);
		// Index 0 wraps back to the last car, so with three cars it goes to 2.
		if (CarToSelect > 0)
			CarToSelect--;
        else 
            if (CarToSelect == 0)
            CarToSelect = (CarInUse.Length - 1);
		
       CarInUse[CarToSelect].SetActive(true);
	}
}
