using UnityEngine;

public class Rotation360 : MonoBehaviour
{
    public float speed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is degrees per second about local Y; 90 turns once every 4 seconds.
        this.transform.Rotate(0, 1 * Time.deltaTime * speed, 0);
    }
}
