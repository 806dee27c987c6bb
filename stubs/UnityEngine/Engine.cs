// Stand-in for the Unity engine (UnityEngine): the player loop. Engine is not a Unity class: it is
// the stand-in's own control that the host (example/) and the tests call to run frames
// (Engine.Step), load scenes and reset. It calls the scripts' Awake, OnEnable, Start, Update,
// FixedUpdate, OnDisable and OnDestroy by reflection, runs coroutines and tweens, and destroys
// objects at the end of the frame, as Unity does. Time, Debug, WaitForSeconds, Coroutine and
// AsyncOperation are here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_roots = new List<GameObject>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<float, Object>> s_destroyQueue = new List<KeyValuePair<float, Object>>();
        static readonly Queue<Action> s_posted = new Queue<Action>();
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        static string s_pendingScene;

        /// <summary>Called with the scene's name after Application.LoadLevelAsync cleared the old one.</summary>
        public static Action<string> SceneLoader;
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;
        /// <summary>The version code the phone reports as installed (getVersion). Host setting.</summary>
        public static int InstalledVersionCode = 1;

        public static IEnumerable<GameObject> Roots { get { return s_roots.Where(r => !r.m_destroyed).ToList(); } }

        internal static void AddRoot(GameObject go) { if (!s_roots.Contains(go)) s_roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_roots.Remove(go); }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            Time.frameCount++;
            while (s_posted.Count > 0) Guard(s_posted.Dequeue());
            List<Behaviour> all = AllBehaviours();
            foreach (Behaviour b in all)
            {
                if (b.m_started || !b.m_awoken || !b.isActiveAndEnabled) continue;
                b.m_started = true;
                object r = Call(b, "Start");
                if (r is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            // FixedUpdate runs exactly once per Step, whatever the step's length, and
            // Time.deltaTime inside it is the frame's length. Unity instead runs FixedUpdate at
            // its fixed timestep, zero or more times per frame, and Time.deltaTime there is the
            // fixed step.
            foreach (Behaviour b in all) if (b.m_started && b.isActiveAndEnabled) Call(b, "FixedUpdate");
            foreach (Behaviour b in all) if (b.m_started && b.isActiveAndEnabled) Call(b, "Update");
            StepCoroutines();
            DG.Tweening.DOTween.Update(seconds);
            ProcessDestroyQueue(false);
            if (s_pendingScene != null)
            {
                string scene = s_pendingScene;
                s_pendingScene = null;
                SceneLoader?.Invoke(scene);
            }
        }

        /// <summary>Runs frames of frameSeconds until the given time has passed.</summary>
        public static void Run(float seconds, float frameSeconds = 1f / 30f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frameSeconds) Step(frameSeconds);
        }

        /// <summary>Destroys every object at once (DontDestroyOnLoad ones too) and clears time,
        /// tweens, coroutines and queues; no script is called.</summary>
        public static void Reset()
        {
            foreach (GameObject root in s_roots.ToList()) MarkDestroyed(root.transform);
            s_roots.Clear();
            s_coroutines.Clear();
            s_destroyQueue.Clear();
            s_posted.Clear();
            s_pendingScene = null;
            SceneLoader = null;
            QuitRequested = false;
            DG.Tweening.DOTween.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
        }

        /// <summary>Queues an action for the start of the next frame (what the phone's Java side
        /// sends back with UnitySendMessage).</summary>
        internal static void Post(Action action) { s_posted.Enqueue(action); }

        /// <summary>Sends OnMouseDown / OnMouseUp / OnMouseUpAsButton to an object that has an
        /// enabled Collider, as a touch on it would.</summary>
        public static void SendMouseEvent(GameObject go, string message)
        {
            Collider c = go.GetComponent<Collider>();
            if (c == null || !c.enabled || !go.activeInHierarchy) return;
            SendMessage(go, message, null, false, false);
        }

        internal static void LoadScene(string sceneName)
        {
            Debug.Log("Loading scene: " + sceneName);
            foreach (GameObject root in s_roots.ToList())
                if (!root.m_dontDestroy) Destroy(root, 0);
            s_pendingScene = sceneName;
        }

        // ---- lifecycle ----

        static List<Behaviour> AllBehaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject root in s_roots.ToList()) Collect(root.transform, list);
            return list;
        }

        static void Collect(Transform t, List<Behaviour> list)
        {
            foreach (Component c in t.m_gameObject.m_components)
                if (c is Behaviour b && !b.m_destroyed) list.Add(b);
            foreach (Transform child in t.m_children.ToList()) Collect(child, list);
        }

        /// <summary>t and its descendants; with activeOnly, without inactive descendants (t itself
        /// is always in: SetActive(false) has already cleared its own flag).</summary>
        static void Subtree(Transform t, List<GameObject> list, bool activeOnly)
        {
            list.Add(t.m_gameObject);
            foreach (Transform child in t.m_children)
                if (!activeOnly || child.m_gameObject.m_activeSelf) Subtree(child, list, activeOnly);
        }

        /// <summary>Awake, then OnEnable, for a component whose object is active.</summary>
        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || b.m_destroyed) return;
            if (!b.m_awoken)
            {
                b.m_awoken = true;
                Call(b, "Awake");
            }
            if (b.m_enabled && !b.m_onEnabled && !b.m_destroyed && b.m_gameObject.activeInHierarchy)
            {
                b.m_onEnabled = true;
                Call(b, "OnEnable");
            }
        }

        static void Disable(Behaviour b)
        {
            if (!b.m_onEnabled) return;
            b.m_onEnabled = false;
            Call(b, "OnDisable");
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            List<GameObject> objects = new List<GameObject>();
            Subtree(go.transform, objects, true);
            foreach (GameObject o in objects)
            {
                foreach (Component c in o.m_components.ToList())
                {
                    if (!(c is Behaviour b)) continue;
                    if (active && o.activeInHierarchy) Awaken(b);
                    else if (!active && !o.activeInHierarchy)
                    {
                        Disable(b);
                        s_coroutines.RemoveAll(co => co.m_owner == b);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.m_gameObject.activeInHierarchy) return;
            if (b.m_enabled) Awaken(b);
            else Disable(b);
        }

        /// <summary>The most-derived declaration of a message method, private ones included.</summary>
        static MethodInfo FindMethod(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            if (s_methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
                if (found != null) break;
            }
            s_methods[key] = found;
            return found;
        }

        static object Call(Behaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name, 0);
            return m == null ? null : Invoke(m, b, new object[0]);
        }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        /// <summary>Runs an action the way the engine runs script code: an exception is logged.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue, bool requireReceiver)
        {
            bool received = false;
            foreach (Component c in go.m_components.ToList())
            {
                if (!(c is MonoBehaviour b) || c.m_destroyed) continue;
                MethodInfo m = hasValue ? FindMethod(b.GetType(), name, 1) : null;
                object[] args = new object[] { value };
                if (m == null)
                {
                    m = FindMethod(b.GetType(), name, 0);
                    args = new object[0];
                }
                if (m == null) continue;
                received = true;
                if (args.Length == 1 && value != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                {
                    Debug.LogError("SendMessage " + name + ": " + value.GetType().Name + " does not fit " + m);
                    continue;
                }
                Invoke(m, b, args);
            }
            if (!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            co.m_frame = Time.frameCount;
            Advance(co);
            if (!co.m_done) s_coroutines.Add(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.m_routine.MoveNext()) { co.m_done = true; return; }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                co.m_done = true;
                return;
            }
            object wait = co.m_routine.Current;
            co.m_resumeAt = wait is WaitForSeconds w ? Time.time + w.m_seconds - 1e-4f : 0;
        }

        static void StepCoroutines()
        {
            foreach (Coroutine co in s_coroutines.ToList())
            {
                if (co.m_done || co.m_frame == Time.frameCount) continue;
                if (co.m_owner == null || !co.m_owner.gameObject.activeInHierarchy) { co.m_done = true; continue; }
                object wait = co.m_routine.Current;
                if (wait is WaitForSeconds && Time.time < co.m_resumeAt) continue;
                if (wait is Coroutine inner && !inner.m_done) continue;
                // A yielded AsyncOperation, or any other value not tested above, resumes the
                // routine on the next frame. Unity instead waits until the yielded AsyncOperation
                // has finished.
                if (wait is WWW www && !www.isDone) continue;
                Advance(co);
            }
            s_coroutines.RemoveAll(co => co.m_done);
        }

        // ---- destroy ----

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            s_destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        static void ProcessDestroyQueue(bool all)
        {
            List<KeyValuePair<float, Object>> due = s_destroyQueue.Where(p => all || p.Key <= Time.time + 1e-4f).ToList();
            foreach (var p in due) s_destroyQueue.Remove(p);
            foreach (var p in due)
            {
                Object obj = p.Value;
                if (obj == null) continue;
                // Destroy on a Transform here destroys its whole GameObject and subtree. Unity
                // refuses to destroy a Transform component and logs an error instead.
                if (obj is GameObject go) DestroyTree(go);
                else if (obj is Component c && !(c is Transform))
                {
                    DestroyComponent(c);
                    c.m_gameObject.m_components.Remove(c);
                }
                else if (obj is Transform t) DestroyTree(t.m_gameObject);
                else obj.m_destroyed = true;
            }
        }

        static void DestroyTree(GameObject go)
        {
            List<GameObject> objects = new List<GameObject>();
            Subtree(go.transform, objects, false);
            foreach (GameObject o in objects)
                foreach (Component c in o.m_components.ToList()) DestroyComponent(c);
            Transform t = go.transform;
            if (t.m_parent != null) t.m_parent.m_children.Remove(t);
            t.m_parent = null;
            s_roots.Remove(go);
            MarkDestroyed(t);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_destroyed) return;
            if (c is Behaviour b)
            {
                Disable(b);
                if (b.m_awoken) Call(b, "OnDestroy");
                s_coroutines.RemoveAll(co => co.m_owner == b);
            }
        }

        static void MarkDestroyed(Transform t)
        {
            foreach (Transform child in t.m_children) MarkDestroyed(child);
            foreach (Component c in t.m_gameObject.m_components) c.m_destroyed = true;
            t.m_gameObject.m_destroyed = true;
        }

        // ---- instantiate ----

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Tuple<Vector3, Quaternion> place)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source.transform, map).m_gameObject;
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            List<GameObject> objects = new List<GameObject>();
            Subtree(copy.transform, objects, false);
            foreach (GameObject o in objects) o.m_isAsset = false;
            AddRoot(copy);
            if (parent != null) copy.transform.SetParent(parent, worldStays);
            if (place != null)
            {
                copy.transform.position = place.Item1;
                copy.transform.rotation = place.Item2;
            }
            if (copy.activeInHierarchy) ActivationChanged(copy, true);
            return map[original];
        }

        static Transform CopyTree(Transform t, Dictionary<Object, Object> map)
        {
            GameObject src = t.m_gameObject;
            GameObject go = new GameObject(src.name, true);
            go.m_activeSelf = src.m_activeSelf;
            Transform nt = go.transform;
            nt.m_localPosition = t.m_localPosition;
            nt.m_localRotation = t.m_localRotation;
            nt.m_localScale = t.m_localScale;
            ((RectTransform)nt).sizeDelta = ((RectTransform)t).sizeDelta;
            map[src] = go;
            map[t] = nt;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_gameObject = go;
                go.m_components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in t.m_children)
            {
                Transform childCopy = CopyTree(child, map);
                childCopy.m_parent = nt;
                nt.m_children.Add(childCopy);
            }
            return nt;
        }

        /// <summary>Copies what Unity serializes: for scripts their public (or [SerializeField])
        /// fields of plain, engine or list types; for the stand-in's own components their state.
        /// References into the copied tree are pointed at the copy.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).m_enabled = fb.m_enabled;
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // UnityEvent fields are not copied, so a clone keeps whatever event its
                    // constructor made. Unity copies an event's persistent listeners set in the
                    // inspector, so a clone's event would invoke them.
                    if (f.IsInitOnly || typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    if (!engineType && !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !Serializable(f.FieldType)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Only UnityEngine value types pass here, and any other class falls to false below. So
            // a script's own [Serializable] structs and classes keep the clone's constructor
            // values, where Unity would copy their serialized fields.
            if (t.IsValueType) return t.Namespace == "UnityEngine";
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return false;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go straight to standard output, and errors and exceptions to standard error
        /// with a text prefix. Unity writes them to its own log and console instead.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal bool m_done;
        internal int m_frame;
        internal float m_resumeAt;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_routine = routine; }
    }

    /// <summary>
    /// This AsyncOperation is empty: it has no isDone, progress or allowSceneActivation, unlike
    /// Unity's.
    /// </summary>
    public class AsyncOperation : YieldInstruction { }
}
