// Stand-in for the Unity engine: bodies, box colliders, raycasts, lights, animators and sounds.
// No gravity and no collision response: the host sends OnCollisionEnter and OnTriggerEnter.
namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force / mass * (mode == ForceMode.Force ? Time.deltaTime : 1);

        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            AddForce(transform.TransformDirection(force), mode);
    }

    /// <summary>An axis-aligned box from its transform's position and localScale.</summary>
    public class Collider : Component
    {
        public bool isTrigger;

        /// <summary>The distance at which a ray from outside the box enters it, if it does.</summary>
        internal bool Entry(Vector3 origin, Vector3 direction, out float near)
        {
            near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = Axis(origin, axis), d = Axis(direction, axis);
                float center = Axis(transform.position, axis), half = System.Math.Abs(Axis(transform.localScale, axis)) / 2;
                if (d == 0)
                {
                    if (o < center - half || o > center + half) return false;
                    continue;
                }
                float t1 = (center - half - o) / d, t2 = (center + half - o) / d;
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            return near > 0 && near <= far;
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest box that the ray enters, passing over boxes that hold the origin and layers outside the mask.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            direction = direction / direction.magnitude;
            foreach (GameObject o in Engine.objects)
            {
                Collider box = o.GetComponent<Collider>();
                if (box == null || !o.activeInHierarchy || ((1 << o.layer) & layerMask) == 0) continue;
                if (box.Entry(origin, direction, out float distance) && distance <= maxDistance
                    && (hitInfo.transform == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { transform = o.transform, distance = distance };
            }
            return hitInfo.transform != null;
        }
    }

    public class Light : Component
    {
        public float range = 10;
    }

    /// <summary>Keeps the last trigger set.</summary>
    public class Animator : Component
    {
        public string lastTrigger;
        public void SetTrigger(string name) => lastTrigger = name;
    }

    /// <summary>Keeps that it played.</summary>
    public class AudioSource : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }
}
