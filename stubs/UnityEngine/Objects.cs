// Stand-in for Unity's engine API (UnityEngine), not Unity itself: plain .NET classes written from
// the game's own calls so that its MonoBehaviours can run without the engine. This file holds the
// scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class TooltipAttribute : Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip) => this.tooltip = tooltip;
    }

    /// <summary>
    /// Base of everything the engine owns. As in Unity, a destroyed object compares equal to null
    /// while the C# reference to it still exists.
    /// </summary>
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal static bool IsNull(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
            {
                return false;
            }
            return this == (Object)other;
        }

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        /// <summary>
        /// Copies a GameObject (or the object of a given component) deeply: its
        /// children and components come along, components member-wise with their links re-pointed
        /// into the copy. The copy is named "name(Clone)", sits at the root with the original's world
        /// pose, and its behaviours get Start on the next EngineLoop.Step.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Component part = original as Component;
            GameObject source = part != null ? part.gameObject : original as GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = source.CloneTree(map);
            root.name = source.name + "(Clone)";
            root.transform.localPosition = source.transform.position;
            root.transform.localRotation = source.transform.rotation;
            List<MonoBehaviour> woken = new List<MonoBehaviour>();
            foreach (Object copy in map.Values)
            {
                Component copied = copy as Component;
                if (copied != null)
                {
                    RemapLinks(copied, map);
                }
                if (copy is MonoBehaviour)
                {
                    woken.Add((MonoBehaviour)copy);
                }
            }
            foreach (MonoBehaviour behaviour in woken)
            {
                EngineLoop.Awake(behaviour);
            }
            return part != null ? (T)map[part] : (T)(Object)root;
        }

        // Public fields that point at objects inside the copied tree are re-pointed into the copy,
        // as Unity does for references it serialises.
        private static void RemapLinks(Component copy, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in copy.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!typeof(Object).IsAssignableFrom(field.FieldType))
                {
                    continue;
                }
                Object target = field.GetValue(copy) as Object;
                Object replacement;
                if (!(target is null) && map.TryGetValue(target, out replacement))
                {
                    field.SetValue(copy, replacement);
                }
            }
        }

        /// <summary>
        /// Destroys an object at once (Unity waits for the end of the frame). A GameObject takes its
        /// children and components with it and leaves the scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.DestroyTree();
                return;
            }
            Component part = obj as Component;
            if (part != null && !(part.gameObject is null))
            {
                part.gameObject.components.Remove(part);
            }
            obj.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private readonly Transform ownTransform;
        private bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
            EngineLoop.Register(this);
        }

        public Transform transform => ownTransform;

        public GameObject gameObject => this;

        public string tag { get; set; } = "Untagged";

        public bool activeSelf => active;

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed)
                {
                    return false;
                }
                Transform parent = ownTransform.parent;
                return parent is null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value) => active = value;

        /// <summary>The first component assignable to T, or null.</summary>
        public T GetComponent<T>()
        {
            foreach (Component part in components)
            {
                if (!part.destroyed && part is T)
                {
                    return (T)(object)part;
                }
            }
            return default(T);
        }

        /// <summary>Adds a component; a behaviour's Awake, if it declares one, runs here.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            part.gameObject = this;
            components.Add(part);
            MonoBehaviour behaviour = part as MonoBehaviour;
            if (behaviour != null)
            {
                EngineLoop.Awake(behaviour);
            }
            return part;
        }

        /// <summary>
        /// Calls the method of that name, public or not, with the value or without a parameter, on
        /// every MonoBehaviour of this object. Like Unity, nothing is sent to an inactive object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component part in components.ToArray())
            {
                MonoBehaviour behaviour = part as MonoBehaviour;
                if (behaviour is null || behaviour.destroyed)
                {
                    continue;
                }
                MethodInfo method = EngineLoop.FindMethod(behaviour.GetType(), methodName, 1, value);
                if (method != null)
                {
                    EngineLoop.Invoke(behaviour, method, new object[] { value });
                    received = true;
                    continue;
                }
                method = EngineLoop.FindMethod(behaviour.GetType(), methodName, 0, null);
                if (method != null)
                {
                    EngineLoop.Invoke(behaviour, method, null);
                    received = true;
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Finds an active object by name anywhere in the scene, or by a path "a/b/c" that starts at
        /// a root object.
        /// </summary>
        public static GameObject Find(string name)
        {
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject candidate in EngineLoop.Snapshot())
                {
                    if (candidate.name == name && candidate.activeInHierarchy)
                    {
                        return candidate;
                    }
                }
                return null;
            }
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject candidate in EngineLoop.Snapshot())
            {
                if (!(candidate.transform.parent is null) || candidate.name != parts[0])
                {
                    continue;
                }
                Transform found = Transform.FindPath(candidate.transform, parts, 1);
                if (!(found is null) && found.gameObject.activeInHierarchy)
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.active = active;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component part in components)
            {
                if (part is Transform || part.destroyed)
                {
                    continue;
                }
                Component duplicate = part.CloneOnto(copy);
                copy.components.Add(duplicate);
                map[part] = duplicate;
            }
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.CloneTree(map);
                childCopy.transform.AttachKeepingLocal(copy.transform);
            }
            return copy;
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            transform.AttachKeepingLocal(null);
            foreach (Component part in components)
            {
                part.destroyed = true;
            }
            destroyed = true;
            EngineLoop.Unregister(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject is null ? base.name : gameObject.name; }
            set
            {
                if (gameObject is null)
                {
                    base.name = value;
                }
                else
                {
                    gameObject.name = value;
                }
            }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CloneOnto(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.destroyed = false;
            copy.AfterClone();
            return copy;
        }

        /// <summary>Lets an engine component give its copy state of its own.</summary>
        internal virtual void AfterClone()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void AfterClone() => started = false;

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// Position and rotation in the hierarchy (no scale). World values are worked out from the
    /// parent chain each time they are read.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.rotation * localPosition + parentTransform.position; }
            set { localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        /// <summary>Moves the transform under a new parent (null for the root), keeping its world pose.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            AttachKeepingLocal(newParent);
            position = worldPosition;
            rotation = worldRotation;
        }

        internal void AttachKeepingLocal(Transform newParent)
        {
            if (!(parentTransform is null))
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (!(newParent is null))
            {
                newParent.children.Add(this);
            }
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position = position + (relativeTo == Space.Self ? rotation * translation : translation);
        }

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);

        /// <summary>Turns by angle degrees about an axis given in the transform's own space.</summary>
        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.sqrMagnitude > 1e-12f)
            {
                rotation = Quaternion.LookRotation(direction, Vector3.up);
            }
        }

        /// <summary>Finds a descendant by name or "a/b" path, inactive ones included; null if none.</summary>
        public Transform FindChild(string path) => FindPath(this, path.Split('/'), 0);

        internal static Transform FindPath(Transform from, string[] parts, int index)
        {
            if (index == parts.Length)
            {
                return from;
            }
            foreach (Transform child in from.children)
            {
                if (child.name == parts[index])
                {
                    Transform found = FindPath(child, parts, index + 1);
                    if (!(found is null))
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }
}
