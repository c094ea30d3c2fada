// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, coroutines): the members the game calls, run by the frame loop of
// Host.cs. A destroyed object compares equal to null and is false as a bool, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) return !a && !b;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && !this; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static void Destroy(Object obj) { Host.Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The cast throws InvalidCastException for anything that is not a GameObject, while
            // Unity also accepts a component and clones it together with its object.
            return Host.Instantiate((GameObject)original, position, rotation);
        }
        /// <summary>
        /// Only a GameObject is accepted here, and a component throws InvalidCastException, whereas
        /// Unity also takes a component and keeps the object it belongs to.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
        public static Object FindObjectOfType(Type type)
        {
            return Host.Live().Select(go => go.GetComponent(type)).FirstOrDefault(c => c != null);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, prefab;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.Register(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            if (value) Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Host.Wake(this);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }

        /// <summary>Itself first, then its active children, depth first.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>(components.OfType<T>());
            foreach (Transform child in transform.children)
                if (child.gameObject.activeInHierarchy) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public void SendMessage(string methodName) { Host.Send(this, methodName, null, true); }

        public static GameObject Find(string name) { return Host.Live().FirstOrDefault(go => go.name == name); }
        public static GameObject FindWithTag(string tag) { return Host.Live().FirstOrDefault(go => go.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(go => go.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessageUpwards(string methodName)
        {
            bool found = false;
            for (Transform t = transform; t != null; t = t.parent)
                found |= Host.Send(t.gameObject, methodName, null, false);
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // The Unity 4 shortcuts.
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wakeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum Space { World, Self }

    public sealed class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>Setting it keeps the local position, rotation and scale (how the host builds a hierarchy).</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform root { get { return parent == null ? this : parent.root; } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        /// <summary>
        /// This can only be read in this stub, while Unity's Transform.eulerAngles can also be set.
        /// </summary>
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parent == null ? local : parent.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parent != null) p = parent.InverseTransformPoint(p);
            Vector3 q = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
