// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): just what the game's scripts call, run by the frame loop in Engine.cs.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Copy(original, null);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// Copies the object, its components with their field values and its children into the
        /// active scene.
        private static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                // MemberwiseClone leaves reference fields pointing at the same objects. Unity's
                // Instantiate instead copies serialized lists and arrays, and points references
                // inside the copied hierarchy at the copies.
                copy.components.Add(component.CopyTo(copy));
            }
            copy.transform = (Transform)copy.components[0];
            copy.transform.children = new List<Transform>();
            copy.transform.parent = null;
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// The object goes, with its children, at the end of the frame.
        public static void Destroy(Object obj)
        {
            // In this stub a Component passed here is ignored, unlike Unity, which removes that
            // component from its object.
            if (obj is GameObject gameObject)
            {
                Engine.destroyQueue.Add(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal Scene scene;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene = SceneManager.GetActiveScene();
            scene.objects.Add(this);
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

        /// A RectTransform takes the place of the plain Transform, as in Unity.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is RectTransform rectTransform)
            {
                components[0] = rectTransform;
                transform = rectTransform;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        public static GameObject Find(string name)
        {
            return SceneManager.GetActiveScene().objects.Find(o => o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return SceneManager.GetActiveScene().objects.Find(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return SceneManager.GetActiveScene().objects.FindAll(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override Component CopyTo(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }
}
