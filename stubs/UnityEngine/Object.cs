/*
 * Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
 * MonoBehaviour and Transform, with only the members that the game's scripts call. Objects live in
 * the world that Engine runs; a destroyed object tests false at once and leaves it at frame end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = !a, bGone = !b;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>Deep-copies a GameObject with its components and children into the world.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be the original here, since a Component throws at the cast;
            // Unity also copies from a component and returns the matching copy.
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)original, null, map);
            foreach (Object o in map.Values)
            {
                if (o is Component c && !(c is Transform))
                {
                    for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            // Only fields that hold an Object directly are pointed at the copies,
                            // not arrays or lists of them, which Unity remaps as well.
                            if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped))
                            {
                                f.SetValue(c, mapped);
                            }
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object o in map.Values)
            {
                if (o is Component c && c.gameObject.activeInHierarchy)
                {
                    Engine.Send(c, "Awake");
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.active = source.active;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and non-serialized ones too, and
                // shares lists and other referenced objects with the original; Unity copies only
                // serialized fields.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.Cloned();
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (!obj)
            {
                return;
            }
            // Objects are marked destroyed at once, so they test false in the same frame; Unity
            // keeps them until the end of the frame.
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.Descendants(true))
                {
                    t.gameObject.destroyed = true;
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // Marks the root of any object as kept; Unity applies this only to root objects and
            // warns for others.
            go.transform.root.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag; Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        internal bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag; Unity also sends OnEnable or OnDisable and, on first activation,
        /// Awake.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault(c => !c.destroyed);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy)
            {
                Engine.Send(c, "Awake");
            }
            return c;
        }

        public T GetComponentInChildren<T>() where T : Component { return transform.GetComponentInChildren<T>(); }

        /// <summary>
        /// Matches the name alone; Unity reads a name with slashes as a path in the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

        /// <summary>This object and its active descendants, in hierarchy order.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return transform.Descendants(false).SelectMany(t => t.gameObject.components.OfType<T>())
                .Where(c => !c.destroyed).ToArray();
        }

        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void Cloned() { started = false; }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        /// <summary>Runs the named coroutine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.Method(GetType(), methodName);
            var routine = new Coroutine { owner = this, name = methodName };
            routine.body = (System.Collections.IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            Engine.coroutines.Add(routine);
            routine.Step();
            return routine;
        }

        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.Where(r => r.owner == this && r.name == methodName).ToList().ForEach(r => r.stopped = true);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.repeats.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.now + time, rate = repeatRate });
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                SetParent(value);
                position = p;
                rotation = r;
            }
        }

        public Transform root { get { return parent == null ? this : parent.root; } }

        internal void SetParent(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        internal IEnumerable<Transform> Descendants(bool includeInactive)
        {
            if (destroyed || !includeInactive && !gameObject.activeInHierarchy)
            {
                yield break;
            }
            yield return this;
            foreach (Transform child in children.ToList())
            {
                foreach (Transform t in child.Descendants(includeInactive))
                {
                    yield return t;
                }
            }
        }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

        public void Translate(Vector3 translation) { position += rotation * translation; }
    }
}
