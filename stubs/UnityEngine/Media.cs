// Stand-in for UnityEngine's renderer, sound, particle and GUI-element types: they keep the values
// the game sets and play or draw nothing.
namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }

    public class Material
    {
        public Vector2 mainTextureScale = new Vector2(1, 1);
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleEmitter : Component
    {
        public float minSize = 0.1f, maxSize = 0.1f, angularVelocity, rndAngularVelocity;
        public Vector3 worldVelocity, localVelocity, rndVelocity;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        /// <summary>The screen rect: the object's position as a fraction of the screen, plus this inset in pixels.</summary>
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position;
            var r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            return r.Contains(screenPosition);
        }
    }

    public class GUIStyle { }

    public class GUISkin
    {
        public GUIStyle[] customStyles = { new GUIStyle(), new GUIStyle() };
    }
}
