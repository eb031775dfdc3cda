// Stand-in for the engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): the members the scripts in src/ call, kept in the scene that Host runs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed, doomed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool IsDestroyed { get { return destroyed; } }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.IsDestroyed, bNull = (object)b == null || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return base.Equals(other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Within a frame the object goes at the frame's end, as in the engine; until then it gets no
        /// more calls. Outside a frame it goes at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unlike Unity, no OnDestroy is sent, and a Transform is never removed where Unity
            // logs an error.
            if (obj == null) return;
            if (Host.doomed != null)
            {
                obj.doomed = true;
                Host.doomed.Add(obj);
            }
            else if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                go.DestroyTree();
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>
        /// Copies the object with its children and components; every reference that leads into the
        /// copied hierarchy is pointed at its copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(null, map);
            copy.name = source.name + "(Clone)";
            foreach (Object made in map.Values)
                if (made is Component c && !(c is Transform)) c.Remap(map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unity also sends OnEnable or OnDisable here; this stub only sets the flag.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake at once on a new behaviour; this stub does not.
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return null;
        }

        public T[] GetComponents<T>() where T : Component { return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray(); }

        /// <summary>This object first, then its active children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            // Unity returns only components on active objects; here this object's own component is
            // returned even when it is inactive.
            T found = GetComponent<T>();
            foreach (Transform child in transform)
                if (found == null && child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public T GetComponentInParent<T>() where T : Component
        {
            T found = GetComponent<T>();
            return found == null && transform.parent != null ? transform.parent.gameObject.GetComponentInParent<T>() : found;
        }

        public static GameObject Find(string name)
        {
            return Host.scene.Find(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.scene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        /// <summary>
        /// Calls the named method, public or not, on each behaviour of this object: the way the
        /// host delivers trigger, mouse and controller events.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, inactive objects get the message too, and a missing method is skipped
            // silently where Unity logs an error.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && !b.IsDestroyed && !b.doomed) Host.Call(b, methodName, value);
        }

        internal void DestroyTree()
        {
            destroyed = true;
            Host.scene.Remove(this);
            foreach (Transform child in transform) child.gameObject.DestroyTree();
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyLocal(transform, parent);
            foreach (Component c in components)
                if (!(c is Transform)) copy.components.Add((Component)(map[c] = c.CloneTo(copy)));
            foreach (Transform child in transform) child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        internal override bool IsDestroyed { get { return destroyed || gameObject.destroyed; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() where T : Component { return gameObject.GetComponentInParent<T>(); }

        internal virtual Component CloneTo(GameObject owner)
        {
            // Every field is copied, private ones too, and lists stay shared with the original;
            // Unity copies only serialized fields, with new lists.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        /// <summary>Points fields (and arrays) that lead into the copied hierarchy at the copies.</summary>
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (System.Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value is Object o && map.TryGetValue(o, out Object copy)) field.SetValue(this, copy);
                    else if (value is Object[] array)
                    {
                        var copied = (Object[])array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                            if (copied[i] is Object item && map.TryGetValue(item, out Object itemCopy)) copied[i] = itemCopy;
                        field.SetValue(this, copied);
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Unity refuses a coroutine on an inactive object with an error; this stub starts it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }

        public static void print(object message) { System.Console.WriteLine(message); }

        internal override Component CloneTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CloneTo(owner);
            copy.started = false;
            return copy;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class HideInInspector : System.Attribute
    {
    }
}
