// Stand-in for the Unity engine (not the engine itself): the object model that the scripts in src/ call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies a GameObject (its tag, state and components, not its children) as "name(Clone)" at a point.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works here. A component original leaves source null and
            // throws, whereas Unity clones that component's object and returns the copied
            // component. The rotation argument is ignored here, unlike Unity, which gives the copy
            // that rotation.
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        /// <summary>
        /// Destroys a GameObject after t seconds, the only kind the scripts destroy.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // A component passed here fails the cast, unlike Unity, which removes just that
            // component.
            EngineLoop.Destroy((GameObject)obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as GameObject) ?? (target as Component).gameObject).kept = true;
        }

        /// <summary>
        /// The first component of that type on an active object.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return EngineLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool destroyed;
        private bool active = true;

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.Objects.Add(this);
        }

        /// <summary>
        /// Started behaviours that this change takes out of the hierarchy get OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            List<MonoBehaviour> running = EngineLoop.Running(this);
            // Activating sends no OnEnable here, unlike Unity, which calls it on the enabled
            // behaviours that become active.
            active = value;
            foreach (MonoBehaviour behaviour in running.Where(b => !b.gameObject.activeInHierarchy))
            {
                EngineLoop.Send(behaviour, "OnDisable");
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(System.Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// This object, then its children depth-first in order.
        /// </summary>
        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Its own, then its active children's, depth-first in order.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return gameObject.Tree().Where(o => o == gameObject || o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Calls the named method, private too, after that many seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            EngineLoop.Invoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 localEulerAngles { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Reparenting here keeps localPosition, so the world position moves. Unity's
                // parent setter keeps the world position instead.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// In the world: the parents' positions plus localPosition (no rotation or scale is applied).
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            // World angles here are the plain sum of the parents' angles. Unity composes rotations
            // and reports angles between 0 and 360.
            get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
        }

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void Rotate(Vector3 eulers)
        {
            localEulerAngles += eulers;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
