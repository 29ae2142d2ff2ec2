// Stand-in of the Unity engine (not Unity's code): camera, renderers, animator, audio and the
// other data holders. Nothing is drawn and no sound is played.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [NonSerialized] internal static Camera current;
        public float orthographicSize = 5f;
        public int cullingMask = -1;

        public static Camera main
        {
            get
            {
                if (current != null && current.enabled && current.gameObject.activeInHierarchy && current.tag == "MainCamera") return current;
                current = null;
                foreach (GameObject go in Host.Live())
                {
                    var cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return current = cam;
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float halfHeight = orthographicSize;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * halfHeight, c.z + p.z);
        }

        internal bool Sees(Bounds b)
        {
            return GeometryUtility.TestPlanesAABB(GeometryUtility.CalculateFrustumPlanes(this), b);
        }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        /// <summary>
        /// This stub ignores the property name and always sets mainTextureOffset; Unity sets the
        /// offset of the named texture property only.
        /// </summary>
        public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();

        /// <summary>True while a one-unit box at the object, scaled, is inside the main camera's view.</summary>
        public bool isVisible
        {
            // Only the main camera counts here; Unity reports a renderer as visible when any
            // camera, the editor's scene view included, rendered its bounds.
            get
            {
                Camera cam = Camera.main;
                Vector3 s = transform.lossyScale;
                return enabled && gameObject.activeInHierarchy && cam != null
                    && cam.Sees(new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0)));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Canvas : Behaviour
    {
        public string sortingLayerName = "Default";
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
        [NonSerialized] public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        [NonSerialized] public bool isPlaying;
        [NonSerialized] public AudioClip lastOneShot;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
    }

    /// <summary>A point in a clip: a message sent to the object's scripts, or a bool field set true.</summary>
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public string field;
    }

    /// <summary>Host data: a named clip of some length with its events.</summary>
    public class AnimationClip
    {
        public string name;
        public float length = 0.5f;
        public bool loop;
        public List<AnimationEvent> events = new List<AnimationEvent>();
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public class Animator : Behaviour
    {
        public List<AnimationClip> clips = new List<AnimationClip>();
        public AnimatorUpdateMode updateMode;
        [NonSerialized] AnimationClip state;
        [NonSerialized] float clipTime;

        internal override void OnEnableInternal()
        {
            state = clips.Count > 0 ? clips[0] : null;
            clipTime = 0;
        }

        public void Play(string stateName)
        {
            if (state != null && state.name == stateName) return;
            AnimationClip clip = clips.Find(c => c.name == stateName);
            // An unknown state name is dropped silently here, whereas Unity also logs a warning
            // that the state could not be found.
            if (clip == null) return;
            state = clip;
            clipTime = 0;
        }

        internal void Advance()
        {
            if (state == null) return;
            AnimationClip clip = state;
            float before = clipTime;
            clipTime += updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (clipTime == before) return;
            foreach (AnimationEvent e in clip.events.ToArray())
            {
                if (e.time <= before || e.time > clipTime) continue;
                if (e.functionName != null) gameObject.SendMessage(e.functionName);
                if (e.field != null) SetField(e.field);
                if (state != clip || !enabled || !gameObject.activeInHierarchy) return;
            }
            if (clipTime >= clip.length)
            {
                if (clip.loop) clipTime -= clip.length;
                else state = null;
            }
        }

        void SetField(string fieldName)
        {
            foreach (Component c in gameObject.components)
            {
                FieldInfo f = c.GetType().GetField(fieldName);
                if (c is MonoBehaviour && f != null && f.FieldType == typeof(bool)) { f.SetValue(c, true); return; }
            }
        }
    }
}
