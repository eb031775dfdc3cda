// Stand-in for the engine's player loop, the part of the host program that the scripts never
// see: the scene, frames (Start, Update, coroutines), time and the messages that call scripts.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        /// <summary>What Destroy was called on in the frame running, if one is.</summary>
        internal static List<Object> doomed;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        /// <summary>Starts a fresh, empty scene; saved PlayerPrefs stay, as they do on disk.</summary>
        public static void NewScene()
        {
            scene.Clear();
            doomed = null;
            coroutines.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Physics.ignoredLayers.Clear();
            Physics.contacts.Clear();
            CrossPlatformInputManager.Reset();
            Advertisement.Reset();
        }

        /// <summary>Takes an object and its children out of the scene, as the engine keeps a prefab.</summary>
        public static GameObject Prefab(GameObject template)
        {
            scene.Remove(template);
            foreach (Transform child in template.transform) Prefab(child.gameObject);
            return template;
        }

        /// <summary>The first object in the scene with this name, active or not.</summary>
        public static GameObject Find(string name) { return scene.Find(g => g.name == name); }

        /// <summary>
        /// Runs one frame: Start once on each enabled behaviour of an active object before its first
        /// Update, then the physics step, then Update on each, then the coroutines whose wait is over.
        /// </summary>
        public static void Frame(float seconds)
        {
            doomed = new List<Object>();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            CrossPlatformInputManager.NextFrame();
            Coroutine[] waiting = coroutines.ToArray();
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in scene.ToArray())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b) behaviours.Add(b);
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started || !Runs(b)) continue;
                b.started = true;
                Call(b, "Start", null);
            }
            Physics.Step();
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Runs(b)) Call(b, "Update", null);
            foreach (Coroutine co in waiting)
            {
                if (co.owner.IsDestroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if ((co.wait -= Time.deltaTime) <= 1e-5f && !Advance(co)) coroutines.Remove(co);
            }
            List<Object> ending = doomed;
            doomed = null;
            foreach (Object obj in ending) Object.Destroy(obj);
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.IsDestroyed && !b.doomed && !b.gameObject.doomed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Call(MonoBehaviour target, string name, object value)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = null;
                foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == name && m.GetParameters().Length <= 1) method = m;
                methods[key] = method;
            }
            object[] args = method == null || method.GetParameters().Length == 0 ? null : new[] { value };
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (Advance(co)) coroutines.Add(co);
            return co;
        }

        static bool Advance(Coroutine co)
        {
            if (!co.routine.MoveNext()) return false;
            co.wait = co.routine.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }

        public static void SetInt(string key, int value) { ints[key] = value; }

        public static void DeleteAll() { ints.Clear(); }
    }
}
