// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour), so the game's scripts run without Unity. Only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }
        internal Object Clone() => (Object)MemberwiseClone();

        static bool Dead(Object o) => (object)o == null || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : (object)a == b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies the object with its components and children; references inside the
        /// copied hierarchy point at the copies.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, and passing a component fails this cast. Unity
            // instead copies the component's object and returns the copy's component.
            var source = (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var copy = source.Copy(map);
            copy.name = source.name + "(Clone)";
            copy.transform._parent = null;
            copy.transform.localPos = source.transform.position;
            copy.transform.localRot = source.transform.rotation;
            // Only fields that directly hold a copied Object are pointed at the copies. Lists and
            // arrays from MemberwiseClone stay shared with the original, and references inside
            // them are not remapped. Private unserialized fields are carried over too, whereas
            // Unity's copy leaves them at their initial values.
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
            if (copy.activeInHierarchy) copy.Propagate(true);
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        internal GameObject Copy(Dictionary<Object, Object> map)
        {
            var go = (GameObject)Clone();
            map[this] = go;
            go.components = new List<Component>();
            foreach (var c in components)
            {
                var n = (Component)c.Clone();
                n.gameObject = go;
                if (n is Behaviour b) b.awoken = false;
                if (n is MonoBehaviour m) m.started = false;
                map[c] = n;
                go.components.Add(n);
            }
            go.transform = (Transform)map[transform];
            go.transform.children = new List<Transform>();
            Host.objects.Add(go);
            foreach (var child in transform.children)
            {
                var t = child.gameObject.Copy(map).transform;
                t._parent = go.transform;
                go.transform.children.Add(t);
            }
            return go;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Propagate(value);
        }

        /// <summary>Awakes or enables (on) or disables (off) the behaviours of this object and of
        /// its active children.</summary>
        internal void Propagate(bool on)
        {
            foreach (var b in components.OfType<Behaviour>().ToArray())
            {
                if (on && !b.awoken) b.Wake();
                else if (b.awoken && b.enabled)
                {
                    if (on) b.Enabled(); else b.Disabled();
                }
            }
            foreach (var c in transform.children.ToArray())
                if (c.gameObject.activeSelf) c.gameObject.Propagate(on);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            // Unity runs Awake and OnEnable inside AddComponent when the object is active. Here
            // the new script is awoken only at the next Host.Frame, so fields set right after this
            // call are seen by its Awake.
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            if (c is Transform t)
            {
                // A RectTransform takes the place of the Transform, with its pose and hierarchy.
                t.localPos = transform.localPos;
                t.localRot = transform.localRot;
                t._parent = transform._parent;
                if (t._parent != null) t._parent.children[t._parent.children.IndexOf(transform)] = t;
                t.children = transform.children;
                foreach (var child in t.children) child._parent = t;
                components[components.IndexOf(transform)] = t;
                transform = t;
                return t;
            }
            components.Add(c);
            return c;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (var m in components.OfType<MonoBehaviour>().ToArray()) received |= m.Call(methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    if (value) Enabled(); else Disabled();
                }
            }
        }

        public bool isActiveAndEnabled => _enabled && awoken && gameObject.activeInHierarchy;

        internal void Wake()
        {
            awoken = true;
            Woke();
            if (_enabled) Enabled();
        }

        internal virtual void Woke() { }
        internal virtual void Enabled() { }
        internal virtual void Disabled() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void Woke() => Call("Awake");
        internal override void Enabled() => Call("OnEnable");
        internal override void Disabled() => Call("OnDisable");

        /// <summary>Calls the script's method of that name, private ones too, with the value when
        /// it takes one; an exception is logged as Unity logs it. False when there is none.</summary>
        internal bool Call(string methodName, object value = null)
        {
            var m = Host.Method(GetType(), methodName);
            if (m == null) return false;
            try
            {
                m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Write(e.InnerException, LogType.Exception);
            }
            return true;
        }

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time)
        {
            if (Host.Method(GetType(), methodName) == null)
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
            else
                Host.invokes.Add((this, methodName, Time.time + time));
        }

        /// <summary>
        /// Unlike Unity, which returns a Coroutine, both StartCoroutine overloads return nothing,
        /// so a caller cannot keep a handle to stop.
        /// </summary>
        public void StartCoroutine(string methodName) =>
            Host.StartRoutine(this, (IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null), methodName);

        public void StopCoroutine(string methodName) => Host.StopRoutines(this, methodName);

        public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
    }

    public abstract class StateMachineBehaviour : Object { }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
