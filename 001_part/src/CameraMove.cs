/// Moves the camera in angle in the start direction
using UnityEngine;

public class CameraMove : MonoBehaviour {
    public int moveSpeed = 3;

    public void Start() {    
    }
        
    public void Update() {
          // Moves along the camera's own facing at moveSpeed units per second.
          transform.position += transform.forward * moveSpeed * Time.deltaTime;
    }
}
