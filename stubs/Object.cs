// Stand-in for the Unity engine's object model (Object, Component, MonoBehaviour, GameObject,
// Transform, RectTransform). Engine.cs plays the player loop that drives it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool m_destroyed;

        /// <summary>
        /// As in Unity, a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object _a, Object _b)
        {
            bool aGone = (object)_a == null || _a.m_destroyed;
            bool bGone = (object)_b == null || _b.m_destroyed;
            return (aGone || bGone) ? aGone && bGone : ReferenceEquals(_a, _b);
        }

        public static bool operator !=(Object _a, Object _b) { return !(_a == _b); }
        public override bool Equals(object _other) { return base.Equals(_other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Destruction takes effect at once here, unlike Unity, which destroys the object only at
        /// the end of the current frame.
        /// </summary>
        public static void Destroy(Object _object)
        {
            if (_object is GameObject gameObject)
            {
                gameObject.Remove();
            }
            else if (_object is Component component)
            {
                component.m_destroyed = true;
                component.gameObject.m_components.Remove(component);
            }
        }

        public static void DontDestroyOnLoad(Object _object)
        {
            GameObject gameObject = _object as GameObject ?? ((Component)_object).gameObject;
            gameObject.m_keep = true;
        }

        /// <summary>
        /// Clones the object with its components and children, active in the scene. Fields that
        /// point inside the original point inside the clone.
        /// </summary>
        public static GameObject Instantiate(GameObject _original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> clones = new List<Component>();
            GameObject root = CloneTree(_original, null, map, clones);
            root.name = _original.name + "(Clone)";
            foreach (Component clone in clones)
            {
                for (Type type = clone.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(clone) is Object value && map.TryGetValue(value, out Object inside))
                        {
                            field.SetValue(clone, inside);
                        }
                    }
                }
            }
            // The clone is always set active here, unlike Unity, where it keeps the original's
            // active state.
            root.SetActive(true);
            return root;
        }

        static GameObject CloneTree(GameObject _original, Transform _parent, Dictionary<Object, Object> _map, List<Component> _clones)
        {
            GameObject clone = new GameObject(_original.name);
            clone.activeSelf = false;
            clone.transform.SetParent(_parent);
            clone.transform.position = _original.transform.position;
            clone.transform.localScale = _original.transform.localScale;
            _map[_original] = clone;
            _map[_original.transform] = clone.transform;
            foreach (Component component in _original.m_components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = (Component)component.MemberwiseClone();
                copy.m_awoken = copy.m_started = false;
                if (copy is Animator animator)
                {
                    animator.bools = new Dictionary<string, bool>(animator.bools);
                }
                clone.m_components.Add(copy);
                _map[component] = copy;
                _clones.Add(copy);
            }
            foreach (Transform child in _original.transform.m_children)
            {
                CloneTree(child.gameObject, clone.transform, _map, _clones);
            }
            clone.activeSelf = _original.activeSelf;
            return clone;
        }
    }

    public class Component : Object
    {
        internal bool m_awoken;
        internal bool m_started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string _method, object _argument = null)
        {
            gameObject.SendMessage(_method, _argument);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public sealed class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal bool m_keep;

        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string _name)
        {
            name = _name;
            // Every object gets a RectTransform here, unlike Unity, where a new GameObject gets a
            // plain Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            m_components.Add(transform);
            Engine.s_objects.Add(this);
        }

        /// <summary>
        /// Awake runs at once on an active object, else when it is set active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_components.Add(component);
            if (activeInHierarchy)
            {
                Engine.Awake(this);
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in m_components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public List<T> GetComponents<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (Component component in m_components)
            {
                if (component is T one)
                {
                    found.Add(one);
                }
            }
            return found;
        }

        public void SetActive(bool _active)
        {
            activeSelf = _active;
            if (activeInHierarchy)
            {
                Engine.Awake(this);
            }
        }

        public static GameObject Find(string _name)
        {
            return Engine.s_objects.Find(o => o.name == _name && o.activeInHierarchy);
        }

        /// <summary>
        /// Calls the method of that name, private ones included, on every component that has it.
        /// </summary>
        public void SendMessage(string _method, object _argument = null)
        {
            bool received = false;
            foreach (Component component in m_components.ToArray())
            {
                received |= Engine.Invoke(component, _method, _argument);
            }
            if (!received)
            {
                Engine.Print("SendMessage " + _method + " has no receiver on " + name + "!");
            }
        }

        internal void Remove()
        {
            m_destroyed = true;
            Engine.s_objects.Remove(this);
            transform.SetParent(null);
            foreach (Component component in m_components)
            {
                component.m_destroyed = true;
            }
            foreach (Transform child in transform.m_children.ToArray())
            {
                child.gameObject.Remove();
            }
        }
    }

    public class Transform : Component
    {
        internal List<Transform> m_children = new List<Transform>();

        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }
        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int _index)
        {
            return m_children[_index];
        }

        public void SetParent(Transform _parent)
        {
            if (parent != null)
            {
                parent.m_children.Remove(this);
            }
            parent = _parent;
            if (parent != null)
            {
                parent.m_children.Add(this);
                if (gameObject.activeInHierarchy)
                {
                    Engine.Awake(gameObject);
                }
            }
        }

        public void SetSiblingIndex(int _index)
        {
            parent.m_children.Remove(this);
            parent.m_children.Insert(Math.Min(_index, parent.m_children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }
}
