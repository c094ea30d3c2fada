/*
 * Replaces the current scene with the one named by the string passed to LoadScene.
 */
using UnityEngine;


public class ScreenChanger : MonoBehaviour
{
    public void LoadScene(string name)
    {
        Application.LoadLevel(name);
    }
}
