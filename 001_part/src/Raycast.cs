/*
 * Raycasts from the main camera through the mouse and moves moveThis to the hit point. While the
 * left button is held, it spawns the selected createThis prefab there. Space, Up and Down change
 * the selection, and writeThis shows the selected index.
 */
using UnityEngine;

public class Raycast : MonoBehaviour {

	public GameObject moveThis;
	public RaycastHit hit;
	
	public GameObject[] createThis;
	
	public float cooldown;
	public float changeCooldown;
	public int selected;
	public GUIText writeThis;
	private float rndNr;
	
	
	public void Start () {
		writeThis.text = selected.ToString();		
	}
	
	public void Update () {
		
		
		// Both cooldowns count down in seconds. The 0.1-second spawn cooldown allows about ten
		// spawns per second.
		if (cooldown > 0)
			cooldown -= Time.deltaTime;

		if(changeCooldown > 0)
			changeCooldown -= Time.deltaTime;

		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit))
		{	
			this.moveThis.transform.position = hit.point;
				
			if(Input.GetMouseButton(0) && cooldown <= 0)
			{
				Instantiate(createThis[selected], this.moveThis.transform.position, this.moveThis.transform.rotation);
				cooldown = 0.1f;
			}
		}
		

		
		if(Input.GetKeyDown("space") && changeCooldown <= 0)
		{
			selected++;
			// Moving past the last prefab wraps the selection back to index 0.
			if (selected > createThis.Length-1)
				selected = 0;
			writeThis.text = selected.ToString();
			changeCooldown = 0.1f;
		}
		
		if (Input.GetKeyDown(KeyCode.UpArrow) && changeCooldown <= 0 )  
		{
			selected++;
			if (selected > createThis.Length-1)
				selected = 0;
			writeThis.text = selected.ToString();
			changeCooldown = 0.1f;
					
		}
		
		if (Input.GetKeyDown(KeyCode.DownArrow) && changeCooldown <= 0) 
		{
			selected--;
			// Moving below index 0 wraps the selection to the last prefab.
			if (selected < 0)
				selected = createThis.Length-1;
			writeThis.text = selected.ToString();
			changeCooldown = 0.1f;
			
		}	
		
	}
}
