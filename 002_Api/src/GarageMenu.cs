using UnityEngine;

/// <summary>
/// Unity calls Start and Update only while this component is enabled.
/// </summary>
public class GarageMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
