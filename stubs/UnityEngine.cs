// Stand-in for the Unity engine (UnityEngine), which is not to be had here and is not rebuilt.
// It holds only the members that the game's scripts, the example and the tests call, and does their
// work without a screen: the object hierarchy, Unity's messages and coroutines, Instantiate's copy,
// Resources read from JSON files and PlayerPrefs kept in a file. Engine, at the end, is the host's
// part: it runs frames, clicks an object by name and prints what the screen would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool IsDestroyed => destroyed;

        // A destroyed object compares equal to null, as in Unity.
        static bool IsNull(Object o) => o is null || o.IsDestroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original) => Engine.Copy(original, original.transform.position, original.transform.rotation);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position, rotation);

        /// <summary>
        /// Only a GameObject is destroyed here; a component passed in is ignored, while Unity
        /// removes it. Unity also waits until the end of the frame and sends OnDestroy; here the
        /// object is switched off at once and no OnDestroy is sent.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                Engine.Destroy(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform(this);
            Engine.roots.Add(transform);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component
        {
            var component = (T)AddComponentQuietly(typeof(T));
            Engine.Refresh(this);
            return component;
        }

        internal Component AddComponentQuietly(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh(this);
        }

        public static GameObject Find(string name) => Engine.All().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool IsDestroyed => destroyed || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it sends no OnEnable or OnDisable, while Unity sends them when
        /// enabled changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;
        /// <summary>
        /// Coroutines stay here while their object is inactive and go on once it is active again.
        /// Unity stops all of an object's coroutines when it is deactivated.
        /// </summary>
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        /// <summary>
        /// Runs to the first yield even on an inactive object and returns nothing. Unity refuses to
        /// start a coroutine on an inactive object, and returns the Coroutine it starts.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            if (coroutine.Step())
                routines.Add(coroutine);
        }

        public void StopAllCoroutines() => routines.Clear();
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class Coroutine
    {
        readonly IEnumerator body;
        float resumeAt;
        Func<bool> waitWhile;

        internal Coroutine(IEnumerator body) => this.body = body;

        // Advances to the next yield once what it waits for is over; false when it has ended.
        internal bool Step()
        {
            if (Time.time < resumeAt || waitWhile != null && waitWhile())
                return true;
            try
            {
                if (!body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            resumeAt = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            waitWhile = (body.Current as WaitWhile)?.predicate;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitWhile
    {
        internal readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) => this.predicate = predicate;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        internal Transform(GameObject gameObject) => this.gameObject = gameObject;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// A plain value that neither composes with the parent's rotation nor is kept when
        /// reparenting, unlike Unity's world rotation.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        // Setting the parent keeps the world position, as in Unity.
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 world = position;
                (_parent is null ? Engine.roots : _parent.children).Remove(this);
                _parent = value;
                (value is null ? Engine.roots : value.children).Add(this);
                position = world;
                Engine.Refresh(gameObject);
            }
        }

        internal Vector3 lossyScale => _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        // The parents' position and scale compose; rotation is left out.
        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            set
            {
                if (_parent is null)
                    localPosition = value;
                else
                {
                    Vector3 offset = value - _parent.position, scale = _parent.lossyScale;
                    localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
                }
            }
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public float magnitude => MathF.Sqrt(Dot(this, this));

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public void Normalize()
        {
            float length = magnitude;
            this = length > 1e-5f ? this * (1 / length) : zero;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }

        // Turns the direction by the angle between a and b, and moves the length between theirs.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            float lengthA = a.magnitude, lengthB = b.magnitude;
            if (lengthA < 1e-5f || lengthB < 1e-5f)
                return Lerp(a, b, t);
            Vector3 from = a * (1 / lengthA), to = b * (1 / lengthB);
            float cos = Math.Clamp(Dot(from, to), -1f, 1f);
            Vector3 across = to - from * cos;
            if (across.magnitude < 1e-5f)
                return Lerp(a, b, t);
            across.Normalize();
            float angle = MathF.Acos(cos) * t;
            return (from * MathF.Cos(angle) + across * MathF.Sin(angle)) * (lengthA + (lengthB - lengthA) * t);
        }
    }

    // Holds Euler angles, read back normalised to [0, 360) as Unity does.
    public struct Quaternion
    {
        Vector3 angles;

        public static Quaternion identity => default;
        public Vector3 eulerAngles => angles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };

        static float Wrap(float angle)
        {
            angle %= 360f;
            if (angle < 0)
                angle += 360f;
            return angle >= 360f ? 0 : angle;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180f / MathF.PI;
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // The int overload leaves max out; the float overload may return either end.
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
        public static float Range(float min, float max) => min + value * (max - min);
        public static float value => (float)(generator.Next(0, (1 << 24) + 1) / (double)(1 << 24));
    }

    public static class Time
    {
        /// <summary>
        /// Every frame here lasts exactly FrameStep, 0.02 s; Unity's deltaTime varies with the real
        /// frame time.
        /// </summary>
        public static float deltaTime => Engine.FrameStep;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void Quit() => Engine.Quitting = true;
    }

    // Reads Resources/<path>.json under the program's folder into a new instance, the way
    // JsonUtility fills public fields; a missing file gives null.
    public static class Resources
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? (Object)JsonSerializer.Deserialize(File.ReadAllText(file), type, options) : null;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
    }

    // Kept as key=value lines in PlayerPrefs.txt in the working folder, so they outlive the run.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs != null)
                    return prefs;
                prefs = new Dictionary<string, int>();
                if (File.Exists(FileName))
                    foreach (string[] pair in File.ReadAllLines(FileName).Select(line => line.Split('=', 2)))
                        if (pair.Length == 2 && int.TryParse(pair[1], out int value))
                            prefs[pair[0].Trim()] = value;
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int value) ? value : defaultValue;

        /// <summary>
        /// Each set writes the file at once, while Unity writes its prefs on Save or when the
        /// application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            File.WriteAllLines(FileName, Prefs.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            File.Delete(FileName);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    // Engine parts with no screen here: they keep their state so the host can show it.
    public class Animation : Behaviour
    {
        public float length = 0.5f;
        float playingUntil = -1;

        public bool Play()
        {
            playingUntil = Time.time + length;
            return true;
        }

        /// <summary>
        /// The clip name is ignored and the result is always true, while Unity plays the named clip
        /// and returns false when it cannot.
        /// </summary>
        public bool Play(string animation) => Play();
        public bool isPlaying => Time.time < playingUntil;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Evaluates straight lines between its keys, held flat before the first and after the last.
    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        public float Evaluate(float time)
        {
            for (int i = 1; i < keys.Length; i++)
                if (time < keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        /// <summary>
        /// Nothing plays on its own here, whatever this is set to; Unity starts such a source when
        /// it is enabled.
        /// </summary>
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, while Unity's turns false once a clip that does not
        /// loop has ended.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public float duration = 1;
        float playingUntil = -1;

        public float emissionRate { get; set; }
        public TextureSheetAnimationModule textureSheetAnimation { get; } = new TextureSheetAnimationModule();
        public bool isPlaying => Time.time < playingUntil;
        /// <summary>
        /// Only this system plays; Unity's Play also plays child particle systems by default.
        /// </summary>
        public void Play() => playingUntil = Time.time + duration;
        public void Stop() => playingUntil = -1;

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) => this.constant = constant;
        }

        public class TextureSheetAnimationModule
        {
            public float frameOverTimeMultiplier, startFrameMultiplier;
            public MinMaxCurve startFrame;
        }
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class BoxCollider : Behaviour
    {
    }

    // The host's part: what Unity's player loop, its scene loading and the player's taps would do.
    public static class Engine
    {
        public const float FrameStep = 0.02f;
        internal static readonly List<Transform> roots = new List<Transform>();

        public static bool Quitting { get; internal set; }

        public static void Reset()
        {
            roots.Clear();
            Time.time = 0;
            Quitting = false;
        }

        internal static IEnumerable<GameObject> All() => Walk(roots).Select(t => t.gameObject);

        static IEnumerable<Transform> Walk(IEnumerable<Transform> transforms) =>
            transforms.ToList().SelectMany(t => Walk(t.children).Prepend(t));

        // Runs frames for the given seconds: Start before a script's first Update, Update once a
        // frame, then the coroutines of active objects.
        public static void Run(float seconds)
        {
            for (int frame = (int)MathF.Round(seconds / FrameStep); frame > 0 && !Quitting; frame--)
            {
                Time.time += FrameStep;
                List<MonoBehaviour> scripts = All().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour script in scripts.Where(s => !s.started && Running(s)))
                {
                    script.started = true;
                    Send(script, "Start");
                }
                foreach (MonoBehaviour script in scripts.Where(Running))
                    Send(script, "Update");
                foreach (MonoBehaviour script in scripts)
                    foreach (Coroutine routine in script.routines.ToList())
                        if (script.gameObject.activeInHierarchy && !script.IsDestroyed && !routine.Step())
                            script.routines.Remove(routine);
            }
        }

        static bool Running(MonoBehaviour script) => script.live && script.enabled && !script.IsDestroyed;

        // A tap on the named object: it must be active, not scaled to nothing, and have a collider
        // that is on.
        public static bool Click(string name)
        {
            GameObject target = All().FirstOrDefault(go => go.name == name && go.activeInHierarchy && Visible(go)
                && go.GetComponent<BoxCollider>() is { enabled: true });
            if (target is null)
                return false;
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
                Send(script, "OnMouseUpAsButton");
            return true;
        }

        // One line per shown object that has a sprite or a text: its path, then what it shows.
        public static List<string> Screen()
        {
            var lines = new List<string>();
            foreach (GameObject go in All().Where(go => go.activeInHierarchy && Visible(go) && !(go.GetComponent<MeshRenderer>() is { enabled: false })))
            {
                string text = go.GetComponent<TMPro.TextMeshPro>()?.text, sprite = go.GetComponent<tk2dSprite>()?.spriteName;
                if (!string.IsNullOrEmpty(text))
                    lines.Add(PathOf(go.transform) + ": \"" + text + "\"");
                else if (!string.IsNullOrEmpty(sprite))
                    lines.Add(PathOf(go.transform) + ": sprite " + sprite);
            }
            return lines;
        }

        static bool Visible(GameObject go) => go.transform.lossyScale.x != 0 && go.transform.lossyScale.y != 0;

        static string PathOf(Transform t) => t.parent is null ? t.name : PathOf(t.parent) + "/" + t.name;

        // Awake and OnEnable when an object first becomes active in the hierarchy, OnEnable and
        // OnDisable on every later change.
        internal static void Refresh(GameObject root)
        {
            foreach (Transform t in Walk(new[] { root.transform }))
                foreach (MonoBehaviour script in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    bool on = t.gameObject.activeInHierarchy;
                    if (on == script.live)
                        continue;
                    script.live = on;
                    if (on && !script.awoken)
                    {
                        script.awoken = true;
                        Send(script, "Awake");
                    }
                    Send(script, on ? "OnEnable" : "OnDisable");
                }
        }

        // Calls a message method, public or not, declared on the script's class or a base class.
        // An exception is logged and the game goes on, as in Unity.
        static void Send(MonoBehaviour script, string message)
        {
            for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method is null)
                    continue;
                try
                {
                    method.Invoke(script, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return;
            }
        }

        internal static void Destroy(GameObject go)
        {
            go.SetActive(false);
            foreach (Transform t in Walk(new[] { go.transform }))
                t.gameObject.destroyed = true;
            (go.transform.parent is null ? roots : go.transform.parent.children).Remove(go.transform);
        }

        // Instantiate: copies the hierarchy, and in each component what Unity serialises; then the
        // copy wakes if it is active.
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, null, copies);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields(pair.Key, pair.Value, copies);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            // The copy's root stays inactive until it is whole, so nothing wakes half made.
            var go = new GameObject(original.name) { active = parent != null && original.active };
            if (parent != null)
                go.transform.parent = parent;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localScale = original.transform.localScale;
            go.transform.rotation = original.transform.rotation;
            copies[original] = go;
            copies[original.transform] = go.transform;
            foreach (Component component in original.components)
                copies[component] = go.AddComponentQuietly(component.GetType());
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, go.transform, copies);
            return go;
        }

        // Public and [SerializeField] fields; other fields keep the defaults the new instance has.
        static void CopyFields(object from, object to, Dictionary<Object, Object> copies)
        {
            for (Type type = from.GetType(); type != typeof(Component) && type != typeof(object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((field.IsPublic && !field.IsNotSerialized || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly)
                        field.SetValue(to, CopyValue(field.GetValue(from), copies));
        }

        // A reference into the copied hierarchy points at its copy; arrays, lists and
        // [Serializable] class instances are copied deep.
        static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return copies.TryGetValue(o, out Object copy) ? copy : o;
                case Array array:
                    var arrayCopy = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++)
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), copies), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                        listCopy.Add(CopyValue(item, copies));
                    return listCopy;
            }
            Type type = value.GetType();
            if (!type.IsClass || (type.Attributes & TypeAttributes.Serializable) == 0 || value is string)
                return value;
            object instance = Activator.CreateInstance(type);
            CopyFields(value, instance, copies);
            return instance;
        }
    }
}
