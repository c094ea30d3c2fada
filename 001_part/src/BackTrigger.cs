/// This script is attached to an object with a
/// collider trigger. The player hitting the trigger
/// or colliding with it, will send an upwards 
/// message which is called "Turn" in this case.
using UnityEngine;

public class BackTrigger : MonoBehaviour {
    public void Start() {    
    }
        
    public void Update() {    
    }
        
    /// <summary>
    /// Any Player-tagged collider entering sends Turn to this object and every parent.
    /// </summary>
    public void OnTriggerEnter(Collider other) {
        if (other.collider.tag == "Player")
            SendMessageUpwards("Turn");        
    }
}
