// A stand-in for the Unity engine: objects, components and the messages the engine sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Objects, game objects, components and coroutines kept in Host's object list. A destroyed
    /// object compares equal to null, and each script's Awake runs once, when its object is first
    /// active.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Destruction takes effect at once, removing the object and stopping its coroutines,
        /// whereas Unity destroys at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = OwnerOf(obj);
            // A destroyed object already compares equal to null.
            if (go == null) return;
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            Host.StopCoroutines(go);
            Host.objects.Remove(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = OwnerOf(target);
            if (go != null) go.kept = true;
        }

        static GameObject OwnerOf(Object obj)
        {
            return obj as GameObject ?? (obj as Component)?.gameObject;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.objects.ToList())
                if (go.activeSelf)
                    foreach (Component c in go.components)
                        if (c is T t && (!(c is Behaviour b) || b.enabled)) return t;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Awaken();
            else Host.StopCoroutines(this);
        }

        public bool CompareTag(string other) { return tag == other; }

        public T GetComponent<T>()
        {
            if (transform is T t) return t;
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds a component; a script's Awake runs now, or when the object is first active.</summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            component.name = name;
            if (component is Transform newTransform) transform = newTransform;
            else components.Add(component);
            // Only Awake is sent here; Unity also sends OnEnable to an active, enabled script.
            if (activeSelf) Awaken();
            return component;
        }

        void Awaken()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                Host.Send(script, "Awake");
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined just finds nothing here, unlike Unity, which throws.
            return Host.objects.FirstOrDefault(go => go.activeSelf && go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string other) { return gameObject.CompareTag(other); }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class RectTransform : Transform
    {
        // A new UI object in Unity is 100 by 100 units.
        public Vector2 sizeDelta = new Vector2(100, 100);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeSelf; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            coroutine.Step();
            if (!coroutine.done) Host.coroutines.Add(coroutine);
            return coroutine;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal double resumeAt;
        internal int yieldedFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal void Step()
        {
            // A routine that deactivated its own object has been stopped, and stays stopped.
            try { if (!routine.MoveNext()) done = true; }
            catch (Exception e) { done = true; Debug.LogException(e); }
            if (done) return;
            // A plain yield, or a wait of 0, resumes on the next frame.
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeAt = Host.frameTime + (wait == null ? 0 : wait.seconds);
            yieldedFrame = Host.frameCount;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
