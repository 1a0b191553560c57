// Stands in for the Unity engine's core (UnityEngine): objects, components and behaviours, the
// frame loop (Awake, Start, Update, LateUpdate, Invoke, Destroy), SendMessage and BroadcastMessage,
// Instantiate, trigger physics between colliders, and scene loading. Host is the entry for the
// program that plays the engine's part: it registers scenes, runs frames and clears the world.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj, float seconds = 0)
        {
            // The cast makes destroying a Component throw here, whereas Unity removes just that
            // component.
            Host.destroys.Add((Time.time + seconds, (GameObject)obj));
        }

        /// <summary>
        /// Copies a GameObject with its components and children into the scene. Fields of the
        /// copied behaviours that point inside the copied tree point at the copies.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)original, null, copies);
            foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>())
                for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(Host.Members | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(behaviour);
                        if (value is Object[] array)
                        {
                            array = (Object[])array.Clone();
                            for (int i = 0; i < array.Length; i++)
                                if (array[i] != null && copies.ContainsKey(array[i]))
                                    array[i] = copies[array[i]];
                            field.SetValue(behaviour, array);
                        }
                        else if (value is Object obj && copies.ContainsKey(obj))
                            field.SetValue(behaviour, copies[obj]);
                    }
            // The rotation argument is ignored; Unity applies it to the copy.
            copy.transform.position = position;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name + (parent ? "" : "(Clone)")) { tag = original.tag, active = original.active };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            foreach (Component component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                    behaviour.awoken = behaviour.started = false;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform, copies);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public string tag = "Untagged";
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes. Unity also runs OnEnable or OnDisable at once, and Awake on
            // first activation.
            active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and Start wait for the next frame, whereas Unity awakes a component added to
            // an active object during AddComponent.
            return (T)Add(typeof(T));
        }

        Component Add(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType))
                    Add(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string method)
        {
            if (!Host.Send(this, method))
                Debug.Log("SendMessage " + method + " has no receiver!");
        }

        public void BroadcastMessage(string method)
        {
            if (!Host.Tree(this).Select(o => Host.Send(o, method)).ToList().Contains(true))
                Debug.Log("BroadcastMessage " + method + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponentInChildren(Type type)
        {
            // Inactive children are searched too, which Unity's GetComponentInChildren skips by
            // default.
            return gameObject.components.FirstOrDefault(type.IsInstanceOfType)
                ?? transform.children.Select(child => child.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string method, float seconds)
        {
            Host.invokes.Add((Time.time + seconds, this, method));
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Parent rotation and scale are ignored; the position is the parent's position plus
            // the local offset.
            get { return parent ? parent.position + localPosition : localPosition; }
            set { localPosition = parent ? value - parent.position : value; }
        }

        public void Rotate(Vector3 angles, Space space)
        {
            // The space argument is ignored, and angles always add to eulerAngles.
            eulerAngles = eulerAngles + angles;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Host.levelToLoad = name;
        }
    }

    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<(float time, MonoBehaviour target, string method)> invokes = new();
        internal static readonly List<(float time, GameObject target)> destroys = new();
        internal static string levelToLoad;
        static HashSet<(Collider, Collider)> touching = new();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new();

        /// <summary>Keeps a GameObject out of the scene, as a prefab that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            foreach (GameObject o in Tree(prefab))
                objects.Remove(o);
            return prefab;
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                Frame();
        }

        public static void Clear()
        {
            foreach (GameObject o in objects.ToList())
                Remove(o);
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            LeanTween.tweens.Clear();
            PlayerPrefs.values.Clear();
            Time.time = 0;
            Random.generator = new System.Random(1);
            Input.acceleration = Vector3.zero;
            levelToLoad = null;
        }

        static void Frame()
        {
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (string step in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour b in live)
                    if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                        Call(b, step);

            List<Collider> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    // Any two colliders closer than their radii added together trigger, and only
                    // OnTriggerEnter is sent. Unity also needs a Rigidbody on one side and uses
                    // each collider's shape.
                    if (Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
            touching = now;

            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.target)
                    Call(due.target, due.method);
            }
            LeanTween.Update();
            foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(due);
                Remove(due.target);
            }
            if (levelToLoad != null)
            {
                string scene = levelToLoad;
                levelToLoad = null;
                foreach (GameObject o in objects.ToList())
                    Remove(o);
                scenes[scene]();
            }
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            return new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        }

        static void Remove(GameObject root)
        {
            foreach (GameObject o in Tree(root).ToList())
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
            root.transform.parent = null;
        }

        /// <summary>Calls the method on every behaviour of the object that has it; false when none has.</summary>
        internal static bool Send(GameObject target, string method, params object[] args)
        {
            bool found = false;
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                found |= Call(b, method, args);
            return found;
        }

        static bool Call(MonoBehaviour target, string method, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method, args.Length), out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethods(Members | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                methods[(type, method, args.Length)] = found;
            }
            found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return found != null;
        }
    }
}
