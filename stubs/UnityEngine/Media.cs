// Plain stand-in for the Unity engine: materials, renderers, animation and sound, with clips as named placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        Material m_Instance;

        /// <summary>A copy of the shared material made for this renderer on first use.</summary>
        public Material material
        {
            get
            {
                if (m_Instance == null && sharedMaterial != null) sharedMaterial = m_Instance = new Material(sharedMaterial);
                return m_Instance;
            }
            set { sharedMaterial = m_Instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
        public WrapMode wrapMode;
        internal AnimationClip clip;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        /// <summary>Host: gives the animation a clip of that name.</summary>
        public void AddClip(string name)
        {
            states[name] = new AnimationState { name = name, clip = new AnimationClip { name = name } };
        }

        public AnimationState this[string name] { get { states.TryGetValue(name, out AnimationState s); return s; } }

        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation)) return false;
            playing = animation;
            return true;
        }

        /// <summary>
        /// CrossFade switches at once in this stub, unlike Unity, which blends from the current
        /// clip over a fade time.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }

        /// <summary>
        /// A clip stays playing here until another one is played, unlike Unity, where IsPlaying
        /// turns false when a non-looping clip ends.
        /// </summary>
        public bool IsPlaying(string name) { return playing == name; }

        internal override Component CloneFor(GameObject owner)
        {
            var a = (Animation)base.CloneFor(owner);
            a.states = new Dictionary<string, AnimationState>();
            foreach (var s in states) a.states[s.Key] = new AnimationState { name = s.Value.name, speed = s.Value.speed, wrapMode = s.Value.wrapMode, clip = s.Value.clip };
            return a;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        float m_Volume = 1;
        float m_Pitch = 1;

        /// <summary>Host: how many times Play started or resumed a clip.</summary>
        public int playCount;

        public bool isPlaying { get; private set; }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp(value, 0, 1); } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = Mathf.Clamp(value, -3, 3); } }

        public void Play()
        {
            if (clip == null) return;
            // isPlaying stays true until Pause or Stop in this stub, unlike Unity, where it turns
            // false when a non-looping clip reaches its end.
            isPlaying = true;
            playCount++;
        }

        public void Pause() { isPlaying = false; }

        public void Stop() { isPlaying = false; }
    }
}
