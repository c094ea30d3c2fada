// Stand-in for UnityEngine's physics, not simulated: a Collider is the box of its object's
// position and localScale, Physics.Raycast finds the nearest one, Rigidbody and WheelCollider keep
// their values (the host sets a wheel's ground contact), Camera gives 60-degree rays, and
// NavMeshAgent keeps its destination.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour { }

    public struct JointSpring
    {
        public float spring, damper;
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public class WheelCollider : Collider
    {
        public float rpm, motorTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.1f;
        public JointSpring suspensionSpring;
        public Vector3 center;
        /// <summary>Host hook: the ground contact, or null in the air.</summary>
        public WheelHit? contact;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = contact ?? default(WheelHit);
            return contact.HasValue;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        public float drag;
        /// <summary>Changes the velocity as a unit mass would; the position does not matter here.</summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity += force * Time.deltaTime; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = direction.normalized;
            foreach (Collider c in Host.Live().SelectMany(go => go.components.OfType<Collider>()))
            {
                Vector3 center = c.transform.position, half = c.transform.localScale / 2, o = origin - center;
                // As in Unity, wheels and colliders the ray starts inside are not hit.
                if (c is WheelCollider || !c.enabled || (Math.Abs(o.x) <= half.x && Math.Abs(o.y) <= half.y && Math.Abs(o.z) <= half.z)) continue;
                float near = 0, far = maxDistance;
                if (Slab(origin.x, d.x, center.x - half.x, center.x + half.x, ref near, ref far)
                    && Slab(origin.y, d.y, center.y - half.y, center.y + half.y, ref near, ref far)
                    && Slab(origin.z, d.z, center.z - half.z, center.z + half.z, ref near, ref far)
                    && near < hit.distance)
                    hit = new RaycastHit { distance = near, point = origin + d * near, collider = c };
            }
            return hit.collider != null;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-6f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Host.Live().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(30 * Mathf.Deg2Rad);
            float x = (2 * position.x / Screen.width - 1) * tan * Screen.width / Screen.height;
            float y = (2 * position.y / Screen.height - 1) * tan;
            return new Ray(transform.position, transform.TransformDirection(new Vector3(x, y, 1)));
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
    }
}
