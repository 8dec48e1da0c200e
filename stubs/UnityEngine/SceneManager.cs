// Plain stand-in for the Unity engine: the host that holds the scene and steps its frames, for the example and tests.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int nextId;
        internal static int frameCount;
        static bool playing;

        /// <summary>How many exceptions the scripts' callbacks threw.</summary>
        public static int exceptionCount;

        /// <summary>Empties the scene and the engine's static state.</summary>
        public static void NewScene()
        {
            gameObjects.Clear();
            components.Clear();
            destroyQueue.Clear();
            contacts.Clear();
            frameCount = 0;
            playing = false;
            exceptionCount = 0;
            Time.timeScale = 1;
            Time.unscaledDeltaTime = 0;
            Input.EndFrame();
            Input.mouseHeld = false;
            Input.mousePosition = Vector3.zero;
            PlayerPrefs.DeleteAll();
            Application.loadedLevelName = null;
            Application.levelToLoad = null;
            Application.quitCalled = false;
            Handheld.vibrateCount = 0;
            Random.generator = new System.Random(0);
        }

        /// <summary>Host: a GameObject kept out of the scene until Instantiate clones it.</summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name) { isPrefab = true };
        }

        /// <summary>Runs one frame of the given length, 60 frames a second unless said otherwise.</summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            playing = true;
            frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Activated();
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour b) || !b.awoken || b.started || !Active(b)) continue;
                b.started = true;
                Call(b, "Start", null);
            }
            Contacts();
            // FixedUpdate is never sent here, unlike Unity, which calls it on the fixed timestep
            // before physics, so a script's FixedUpdate body does not run in this host.
            Each("Update");
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour b) || !b.started || b.coroutines.Count == 0) continue;
                if (!Active(b)) { b.coroutines.Clear(); continue; }
                foreach (Coroutine co in b.coroutines.ToArray())
                    if (!Run(b, co.Tick)) b.coroutines.Remove(co);
            }
            Each("LateUpdate");
            foreach (Component c in components.ToArray())
                if (c is NavMeshAgent agent && !agent.destroyed) agent.Move();
            // OnGUI is called once a frame here, while Unity calls it at least twice a frame, for
            // the layout event and for each repaint or input event.
            Each("OnGUI");
            foreach (Object o in destroyQueue.ToArray()) Remove(o);
            destroyQueue.Clear();
            // A requested level only changes the recorded name here, while a Unity level load also
            // replaces the scene's objects, which this stub keeps.
            if (Application.levelToLoad != null) Application.loadedLevelName = Application.levelToLoad;
            Application.levelToLoad = null;
            Input.EndFrame();
        }

        /// <summary>Awake (and OnEnable) of every newly active behaviour, in the order they were added; Start waits for the next frame.</summary>
        internal static void Activated()
        {
            if (!playing) return;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) continue;
                b.awoken = true;
                Call(b, "Awake", null);
                if (b.enabled) Call(b, "OnEnable", null);
            }
        }

        static bool Active(Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

        static void Each(string message)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && b.started && Active(b)) Call(b, message, null);
        }

        /// <summary>Trigger and collision messages for boxes that began, go on or stopped overlapping.</summary>
        static void Contacts()
        {
            var colliders = new List<Collider>();
            foreach (Component c in components)
                if (c is Collider col && col.InScene) colliders.Add(col);
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (a.gameObject == b.gameObject || (ra == null && rb == null) || ra == rb || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                }
            foreach (var pair in now)
            {
                Collider a = pair.Item1, b = pair.Item2;
                bool trigger = a.isTrigger || b.isTrigger;
                if (contacts.Contains(pair))
                {
                    if (trigger) { Send(a, "OnTriggerStay", b); Send(b, "OnTriggerStay", a); }
                }
                else if (trigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
                else
                {
                    // Solid contacts only get OnCollisionEnter in this stub, while Unity also
                    // sends OnCollisionStay while they touch and OnCollisionExit when they part.
                    Send(a, "OnCollisionEnter", new Collision { collider = b });
                    Send(b, "OnCollisionEnter", new Collision { collider = a });
                }
            }
            foreach (var pair in contacts)
            {
                Collider a = pair.Item1, b = pair.Item2;
                if (now.Contains(pair) || !(a.isTrigger || b.isTrigger) || !a.InScene || !b.InScene) continue;
                Send(a, "OnTriggerExit", b);
                Send(b, "OnTriggerExit", a);
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Send(Collider to, string message, object other)
        {
            if (!to.InScene) return;
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour b && b.started && Active(b)) Call(b, message, other);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message by name, whatever its access, with or without its parameter; an exception is written and counted.</summary>
        internal static void Call(Component target, string name, object value)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return;
            Run(target, () =>
            {
                object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
                if (result is System.Collections.IEnumerator e && target is MonoBehaviour b) b.StartCoroutine(e);
                return true;
            });
        }

        static bool Run(Component target, Func<bool> call)
        {
            try { return call(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                exceptionCount++;
                Console.Error.WriteLine(target.GetType().Name + " on " + target.name + ": " + e);
                return false;
            }
        }

        /// <summary>Points a clone's references into the original hierarchy at the clones.</summary>
        internal static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                    else if (v is Array a && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var clone = (Array)a.Clone();
                        for (int i = 0; i < clone.Length; i++)
                            if (clone.GetValue(i) is Object e && map.TryGetValue(e, out Object ec)) clone.SetValue(ec, i);
                        f.SetValue(c, clone);
                    }
                }
        }

        static void Remove(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                g.transform.SetParent(null);
                g.MarkDestroyed();
                gameObjects.RemoveAll(x => x.destroyed);
                components.RemoveAll(x => x.destroyed);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                components.Remove(c);
            }
            else o.destroyed = true;
        }
    }
}
