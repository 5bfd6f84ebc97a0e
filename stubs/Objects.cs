// Stand-in for the Unity engine (UnityEngine): objects and their components, as plain C# objects
// kept in Engine.Objects. Not the engine; only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj, float t = 0) => Engine.Later(t, () => Engine.Remove(obj));

        /// <summary>Copies the object and its components (children are not copied).</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Passing a component as the original throws InvalidCastException here, whereas Unity
            // clones that component's whole object.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        public static Object FindObjectOfType(Type type) =>
            Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        public override string ToString() => $"{name} ({GetType().FullName})";
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public void SetActiveRecursively(bool state)
        {
            SetActive(state);
            foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.requiredType) == null) AddComponent(r.requiredType);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Component[] GetComponentsInChildren(Type type) =>
            components.Where(type.IsInstanceOfType).Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren(type))).ToArray();

        /// <summary>
        /// The whole name is matched literally, so "A/B" finds only an object named exactly that.
        /// In Unity, a slash walks down the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public Collider collider => gameObject.collider;
        public GUITexture guiTexture => gameObject.guiTexture;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the named method of this behaviour (private ones too) after time seconds of game time.</summary>
        public void Invoke(string methodName, float time) => Engine.Later(time, () => Engine.Call(this, methodName), this, methodName);

        /// <summary>Drops this behaviour's pending Invoke calls of the named method.</summary>
        public void CancelInvoke(string methodName) => Engine.Cancel(this, methodName);

        /// <summary>Runs the routine up to its first yield now, and on from there each frame or after its WaitForSeconds.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }

        public Vector3 forward
        {
            get => Direction(new Vector3(0, 0, 1));
            set
            {
                var d = value.normalized;
                eulerAngles = new Vector3(-MathF.Asin(d.y) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            var e = eulerAngles + eulers;
            eulerAngles = new Vector3(e.x % 360, (e.y % 360 + 360) % 360, e.z % 360);
        }

        public void LookAt(Transform target) => forward = target.position - position;

        /// <summary>Moves in this transform's own space, as the engine does by default.</summary>
        public void Translate(Vector3 translation) => position += Direction(translation);

        /// <summary>Turns a vector by the rotation: about z, then x, then y.</summary>
        Vector3 Direction(Vector3 v)
        {
            float r = MathF.PI / 180, cz = MathF.Cos(eulerAngles.z * r), sz = MathF.Sin(eulerAngles.z * r);
            float cx = MathF.Cos(eulerAngles.x * r), sx = MathF.Sin(eulerAngles.x * r);
            float cy = MathF.Cos(eulerAngles.y * r), sy = MathF.Sin(eulerAngles.y * r);
            v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
            v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
            return new Vector3(v.x * cy + v.z * sy, v.y, -v.x * sy + v.z * cy);
        }
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    /// <summary>Every collider is a sphere of this radius around its object.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider { }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class AnimationClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>(), offsets = new Dictionary<string, Vector2>();
        public void SetTextureScale(string propertyName, Vector2 scale) => scales[propertyName] = scale;
        public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
        public Vector2 GetTextureScale(string propertyName) => scales.GetValueOrDefault(propertyName);
        public Vector2 GetTextureOffset(string propertyName) => offsets.GetValueOrDefault(propertyName);
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class AnimationState
    {
        public string name;
        public int layer;
        public WrapMode wrapMode;
    }

    /// <summary>Plays nothing: it keeps the clip that is playing and records each change of clip.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public string playing;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };

        public bool Play() => Play(clip.name);
        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            if (playing != animation) Engine.Record($"{gameObject.name} plays {animation}");
            playing = animation;
            return true;
        }

        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation, mode);
        /// <summary>
        /// Nothing ever finishes playing here, so IsPlaying stays true for the last clip until
        /// another one is played. In Unity it turns false when a non-looping clip ends.
        /// </summary>
        public bool IsPlaying(string name) => playing == name;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Plays nothing: a sound that would be heard is recorded.</summary>
    public class AudioSource : Behaviour
    {
        public bool mute;

        /// <summary>
        /// volumeScale is ignored; the sound is only recorded.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled && !mute && AudioListener.volume > 0) Engine.Record("sound " + clip?.name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (AudioListener.volume > 0) Engine.Record("sound " + clip?.name);
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class GUIText : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main =>
            Engine.Objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>The ray from the camera along its forward.</summary>
        public Ray ViewportPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }
}
