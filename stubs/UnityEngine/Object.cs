// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, ScriptableObject): objects in the current scene, their components and
// children, activation with OnEnable / OnDisable, Instantiate, Destroy, FindObjectOfType,
// coroutines and SendMessage. No rendering, physics or editor.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the object with its components' field values and its children, as "name(Clone)".
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            return original.Copy(null);
        }

        /// <summary>
        /// Takes a GameObject and its children out of the scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unity also destroys a Component passed to Destroy, and does so at the end of the
            // frame. This stub ignores anything that is not a GameObject and takes the object out
            // of the scene at once.
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.transform.SetParent(null);
                gameObject.Remove(true);
            }
        }

        /// <summary>
        /// The first enabled T on an active object of the scene, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in PlayerLoop.Objects)
            {
                foreach (Component component in gameObject.components)
                {
                    Behaviour behaviour = component as Behaviour;
                    if (component is T found && gameObject.activeInHierarchy && (behaviour == null || behaviour.enabled))
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Unity throws when a tag that is not defined is assigned; this stub takes any string.
        /// </summary>
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.Objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T item)
                {
                    found.Add(item);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Looks at this object and then its children, active ones only.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null)
                {
                    break;
                }
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// OnEnable or OnDisable runs on this object's and its children's behaviours when their
        /// active state in the hierarchy changes.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive != activeInHierarchy)
            {
                Activated(value);
            }
        }

        private void Activated(bool active)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                PlayerLoop.Call(behaviour, active ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Activated(active);
                }
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls the named method, private ones too, on each behaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                PlayerLoop.Call(behaviour, methodName, value);
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            copy.transform.eulerAngles = transform.eulerAngles;
            copy.transform.SetParent(parent);
            for (int i = 1; i < components.Count; i++)
            {
                // MemberwiseClone shares every reference field with the original, so arrays and
                // references into the copied hierarchy still point at the original's objects.
                // Unity's Instantiate copies serialized arrays and points internal references at
                // the copies.
                Component component = components[i].Clone();
                component.gameObject = copy;
                copy.components.Add(component);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Takes this object and its children out of the scene; destroyed, their coroutines go too.
        /// </summary>
        internal void Remove(bool destroy)
        {
            PlayerLoop.Objects.Remove(this);
            inScene = false;
            if (destroy)
            {
                PlayerLoop.Coroutines.RemoveAll(routine => routine.Owner.gameObject == this);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Remove(destroy);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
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
        /// Runs the routine to its first yield at once; the frames resume it after its wait.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Step(new PlayerLoop.Routine { Owner = this, Body = routine });
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)PlayerLoop.FindMethod(GetType(), methodName, 0).Invoke(this, null));
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.Coroutines.RemoveAll(routine => routine.Owner == this);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 eulerAngles;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform parent)
        {
            if (this.parent != null)
            {
                this.parent.children.Remove(this);
            }
            this.parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            // This stub adds the Euler angles axis by axis, while Unity's Rotate composes
            // rotations in local space; the two agree only when one axis turns.
            eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
        }
    }

    public class ScriptableObject : Object
    {
    }
}
