// Plain stand-in for the Unity engine: objects, GameObjects, components, behaviours and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string m_Name;
        internal bool destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            return other is Object o && this == o;
        }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>Clones a GameObject with its children and components; references inside the clone point at the clone.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject or a Component can be cloned in this stub; any other Object, such
            // as a Material, fails this cast, unlike Unity, which copies it.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneInto(null, map);
            clone.name = source.name + "(Clone)";
            foreach (Object copy in map.Values)
                if (copy is Component c) SceneManager.Remap(c, map);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            SceneManager.Activated();
            return original is GameObject ? clone : map[original];
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) SceneManager.destroyQueue.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component c in SceneManager.components)
                if (c is T t && c.gameObject.activeInHierarchy) return t;
            return null;
        }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool isStatic;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        bool m_Active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            SceneManager.gameObjects.Add(this);
        }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_Active || destroyed) return false;
                Transform p = transform.parent;
                return p == null ? !isPrefab : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            if (value) SceneManager.Activated();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            if (c is Transform t)
            {
                // A RectTransform takes the place of the plain Transform, as on a UI object.
                Transform old = transform;
                t.localPosition = old.localPosition;
                t.localRotation = old.localRotation;
                t.localScale = old.localScale;
                t.SetParent(old.parent);
                old.SetParent(null);
                foreach (Transform child in old.children.ToArray()) child.SetParent(t);
                components[components.IndexOf(old)] = t;
                transform = t;
                t.gameObject = this;
                return c;
            }
            // Attaching only records the component here; no Awake or OnEnable is called inside
            // AddComponent, unlike Unity, which calls them before AddComponent returns.
            Attach(c);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (!(c is Transform)) SceneManager.components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        /// <summary>Finds an active object by name, or by a path of names from a root such as "Canvas/Ink_Cover".</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject g in SceneManager.gameObjects)
            {
                if (!g.activeInHierarchy || g.name != path[0]) continue;
                if (path.Length > 1 && g.transform.parent != null) continue;
                Transform t = g.transform;
                for (int i = 1; i < path.Length && t != null; i++)
                {
                    Transform next = t.FindChild(path[i]);
                    t = next != null && next.gameObject.activeSelf ? next : null;
                }
                if (t != null) return t.gameObject;
            }
            return null;
        }

        /// <summary>Calls the method of that name on every behaviour of this object.</summary>
        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) SceneManager.Call(c, methodName, value);
        }

        internal GameObject CloneInto(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(name) { tag = tag, isStatic = isStatic, m_Active = m_Active };
            map[this] = g;
            g.components.Clear();
            foreach (Component c in components)
            {
                if (c.destroyed) continue;
                Component copy = c.CloneFor(g);
                map[c] = copy;
                g.components.Add(copy);
                if (copy is Transform t) g.transform = t;
                else SceneManager.components.Add(copy);
            }
            g.transform.SetParent(parent);
            foreach (Transform child in transform.children)
                child.gameObject.CloneInto(g.transform, map);
            return g;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal int id = SceneManager.nextId++;

        public GameObject gameObject { get { return m_GameObject; } internal set { m_GameObject = value; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }

        /// <summary>Components of type T on this object and its active children; none for a type that is no component.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(transform, found, true);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found, bool self)
        {
            if (!self && !t.gameObject.activeSelf) return;
            foreach (Component c in t.gameObject.components)
                if (c is T x && !c.destroyed) found.Add(x);
            foreach (Transform child in t.children) Collect(child, found, false);
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.m_GameObject = owner;
            c.id = SceneManager.nextId++;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(routine);
            if (co.Advance()) coroutines.Add(co);
            return co;
        }

        /// <summary>Calls the named method; an IEnumerator it returns runs as a coroutine.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = SceneManager.FindMethod(GetType(), methodName);
            object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[1]);
            return result is IEnumerator e ? StartCoroutine(e) : null;
        }

        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)base.CloneFor(owner);
            c.awoken = false;
            c.started = false;
            c.coroutines = new List<Coroutine>();
            return c;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        float waitLeft;
        internal int yieldFrame;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        /// <summary>Runs to the next yield; false once the routine has ended.</summary>
        internal bool Advance()
        {
            if (!routine.MoveNext()) return false;
            // Any yield other than WaitForSeconds waits exactly one frame in this stub, so
            // yielding a nested Coroutine does not wait for it to finish, unlike Unity, which
            // resumes only after the nested routine ends.
            waitLeft = routine.Current is WaitForSeconds w ? w.seconds : 0;
            yieldFrame = SceneManager.frameCount;
            return true;
        }

        /// <summary>Called once a frame after Update; false once the routine has ended.</summary>
        internal bool Tick()
        {
            if (yieldFrame == SceneManager.frameCount) return true;
            if (waitLeft > 0)
            {
                waitLeft -= Time.deltaTime;
                if (waitLeft > 1e-6f) return true;
            }
            return Advance();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform m_Parent;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }

        /// <summary>Moves this transform under a new parent, keeping its local values.</summary>
        public void SetParent(Transform value)
        {
            // Unity's parent setter and one-argument SetParent keep the world position and
            // recompute the local values; this stub keeps the local values instead, so the world
            // position moves with the new parent.
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = value;
            if (value != null) value.children.Add(this);
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScale;
                for (Transform p = m_Parent; p != null; p = p.m_Parent)
                    s = new Vector3(s.x * p.localScale.x, s.y * p.localScale.y, s.z * p.localScale.z);
                return s;
            }
        }

        public Vector3 position
        {
            get
            {
                if (m_Parent == null) return localPosition;
                Vector3 s = m_Parent.lossyScale;
                return m_Parent.position + m_Parent.rotation * new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
            }
            set
            {
                if (m_Parent == null) { localPosition = value; return; }
                Vector3 s = m_Parent.lossyScale;
                Vector3 v = Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position);
                localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        /// <summary>A direct child of that name, active or not.</summary>
        public Transform FindChild(string name)
        {
            foreach (Transform child in children)
                if (child.gameObject.name == name) return child;
            return null;
        }

        internal override Component CloneFor(GameObject owner)
        {
            var t = (Transform)base.CloneFor(owner);
            t.m_Parent = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
