/*
 * Draws Play and Garage image buttons in a 1280×800 layout scaled to the screen, and forwards each
 * press by message name to the Player-tagged object.
 */
using UnityEngine;

[System.Serializable]
public class MenuGUI : MonoBehaviour
{
    public float native_width = 1280f;
    public float native_height = 800f;
    public Texture2D Play;
    public Rect r1 = new Rect(100f, 100f, 256f, 256f);
    public Rect r2 = new Rect(930f, 100f, 256f, 256f);
    public Texture2D Garage;
    public GameObject PlayerCar;
    public GUIStyle guiSkin;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        PlayerCar = GameObject.FindWithTag("Player");
    }

    public virtual void OnGUI()
    {
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        // On a 1920×1200 screen, rx and ry are both 1.5, so r1 at x=100 is drawn at x=150.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(rx, ry, 1));

        if (GUI.Button(r1, Play, guiSkin))
            PlayerCar.SendMessage("GoPlay");
        if (GUI.Button(r2, Garage, guiSkin))
            PlayerCar.SendMessage("GoGarage");
    }
    public virtual void Main()
    {
    }
} 
