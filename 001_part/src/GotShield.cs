/*
 * Spins the pickup around Y at 270 degrees per second. When a Player-tagged collider enters, it
 * sends EnabledSheild to that collider's root object and destroys itself.
 */
using UnityEngine;
 
[System.Serializable]
public class GotShield : MonoBehaviour
{

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.Rotate(0f, 90 * Time.deltaTime * 3, 0f);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "Player")
        {
            Debug.Log("Access Shield");
            other.transform.root.SendMessage("EnabledSheild");
            Destroy(gameObject, 0f);
        }
    }

    public virtual void Main()
    {
    }
}
