/*
 * Animates the material texture by cycling its vertical scale every frame.
 */
using UnityEngine;


[System.Serializable]
public class AnimateTexture : MonoBehaviour
{
    public Renderer rend;
    public float scaleX;
    public virtual void Start()

    {
        rend = GetComponent<Renderer>();
    }

    public virtual void Update()
    {
        scaleX = (scaleX + 0.25f);
        
        // Starting from 1, the scale steps through 1.25, 1.5, 1.75 and 2; the next step, 2.25,
        // resets it to 1.
        if (scaleX > 2)
        {
            scaleX = 1;
        }
        rend.material.mainTextureScale = new Vector2(1, scaleX);
    }

    public virtual void Main()
    {
    }
}
