// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour): the hierarchy, activation with its messages, the serializer's defaults and copies.
// No renderer, raycaster or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => (IsNull(a) && IsNull(b)) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// This stub destroys at once and only GameObjects: a Component argument throws an invalid
        /// cast. Unity removes just that component and delays any destruction until after the
        /// current update loop.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).DestroyNow();

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            // Only a GameObject can be copied here; a Component original throws an invalid cast.
            // Unity instead copies the component's whole GameObject and returns the copied
            // component.
            var source = (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            copy.name += "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c)
                    foreach (var field in Component.SerializedFields(c.GetType()))
                        field.SetValue(pair.Value, Remap(field.GetValue(c), map));
            copy.transform.SetParent(parent, worldPositionStays);
            copy.SetActive(source.activeSelf);
            return (T)(Object)copy;
        }

        // Copies the hierarchy unattached and inactive; its components wait for SetActive.
        static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, activeSelf = false };
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (var c in original.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in original.transform.children)
            {
                GameObject childCopy = Clone(child.gameObject, map);
                childCopy.activeSelf = child.gameObject.activeSelf;
                childCopy.transform.parentTransform = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        // References inside the copied hierarchy point to the copies.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(list.GetType());
                foreach (var item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            foreach (var field in Component.SerializedFields(typeof(T)))
            {
                if (field.GetValue(component) != null)
                    continue;
                if (field.FieldType == typeof(string))
                    field.SetValue(component, "");
                else if (field.FieldType.IsArray)
                    field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
                else if (typeof(IList).IsAssignableFrom(field.FieldType))
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
            }
            components.Add(component);
            if (activeInHierarchy)
                component.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            Refresh();
        }

        // Awakes and enables, or disables, the components and children whose activity changed.
        internal void Refresh()
        {
            bool on = activeInHierarchy;
            foreach (var c in components.ToArray())
            {
                if (activeInHierarchy != on)
                    return;
                if (on)
                    c.Enable();
                else
                    c.Disable();
            }
            foreach (var child in transform.children.ToArray())
                child.gameObject.Refresh();
        }

        internal void DestroyNow()
        {
            if (destroyed)
                return;
            activeSelf = false;
            Refresh();
            foreach (var child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            foreach (var c in components)
            {
                if (c.awoken)
                    c.Send("OnDestroy");
                c.destroyed = true;
            }
            destroyed = true;
            transform.parent?.children.Remove(transform);
            all.Remove(this);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            all.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
    }

    public class Component : Object
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, isEnabled, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Public or [SerializeField] instance fields, base classes' included.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                        yield return field;
        }

        // A message is found on the most derived class first, private ones included.
        internal void Send(string message)
        {
            var key = (GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = GetType(); method == null && type != typeof(Component); type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (gameObject.activeInHierarchy && !isEnabled && !destroyed)
            {
                isEnabled = true;
                Send("OnEnable");
            }
        }

        internal void Disable()
        {
            if (!isEnabled)
                return;
            isEnabled = false;
            (this as MonoBehaviour)?.StopAllCoroutines();
            Send("OnDisable");
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// A plain field that is not combined with the parents' rotations, unlike Unity's rotation,
        /// which is the world rotation.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Transform parent => parentTransform;
        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Parent rotation and scale are ignored here: world position is just the sum of local
        /// positions up the chain, whereas Unity applies each parent's rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                position = world;
            gameObject.Refresh();
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (var part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.gameObject.name == part);
                if (found == null)
                    return null;
            }
            return found;
        }

        /// <summary>
        /// On a root object parent is null and this throws, while Unity reorders root objects in
        /// the scene.
        /// </summary>
        public void SetAsFirstSibling()
        {
            parent.children.Remove(this);
            parent.children.Insert(0, this);
        }

        public void Rotate(float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => new Engine.Routine(this, routine);
        public void StopAllCoroutines() => Engine.running.RemoveAll(r => r.owner == this);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
