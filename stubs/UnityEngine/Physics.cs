// Plain stand-in for the Unity engine: box colliders, rays, contacts and the navigation agent.
// No gravity and no collision response: where the engine would move a body, the host moves it.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>Half the box's world size; rotation is ignored.</summary>
        internal virtual Vector3 HalfSize
        {
            get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; }
        }

        internal bool InScene { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position, a = HalfSize, b = other.HalfSize;
            return Math.Abs(d.x) < a.x + b.x && Math.Abs(d.y) < a.y + b.y && Math.Abs(d.z) < a.z + b.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 HalfSize
        {
            get { Vector3 h = base.HalfSize; return new Vector3(h.x * size.x, h.y * size.y, h.z * size.z); }
        }
    }

    /// <summary>
    /// Checked here as the transform's scaled unit box, like a box collider of size one, whereas
    /// Unity's MeshCollider tests against its assigned mesh.
    /// </summary>
    public class MeshCollider : Collider { }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    public struct RaycastHit
    {
        /// <summary>
        /// Only the collider is filled in by this stub's Raycast, while Unity's hit also reports
        /// the point, normal and distance.
        /// </summary>
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest box along the ray nearer than the distance, triggers included, never one whose bounds, faces included, hold the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (Component c in SceneManager.components)
            {
                if (!(c is Collider col) || !col.InScene) continue;
                Vector3 p = col.transform.position, h = col.HalfSize;
                float[] o = { origin.x - p.x, origin.y - p.y, origin.z - p.z }, d = { dir.x, dir.y, dir.z }, e = { h.x, h.y, h.z };
                if (Math.Abs(o[0]) <= e[0] && Math.Abs(o[1]) <= e[1] && Math.Abs(o[2]) <= e[2]) continue;
                float tMin = 0, tMax = maxDistance;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(d[i]) < 1e-7f)
                    {
                        miss = Math.Abs(o[i]) > e[i];
                        continue;
                    }
                    float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
                    tMin = Math.Max(tMin, Math.Min(t1, t2));
                    tMax = Math.Min(tMax, Math.Max(t1, t2));
                    miss = tMin > tMax;
                }
                if (miss || tMin >= best) continue;
                best = tMin;
                hitInfo.collider = col;
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Moves straight toward its destination at speed; no path finding.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 m_Destination;
        internal bool hasDestination;

        public Vector3 destination
        {
            get { return m_Destination; }
            set { m_Destination = value; hasDestination = true; }
        }

        internal void Move()
        {
            if (!hasDestination || !enabled || !gameObject.activeInHierarchy) return;
            Vector3 to = m_Destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = to.magnitude <= step ? m_Destination : transform.position + to.normalized * step;
        }
    }
}
