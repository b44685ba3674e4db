// Stand-in for Unity's player: the host registers its scenes, feeds clicks and runs the frames.
// One frame: Awake then Start for new behaviours, Update for the enabled ones, trigger contacts,
// then the frame's destroys and any scene load.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> destroyQueue = new List<GameObject>();
        private static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();

        /// Registers the code that builds a scene, as Unity's build settings list scene files.
        public static void AddScene(string name, Action build)
        {
            SceneManager.sceneBuilders[name] = build;
        }

        /// Takes an object and its children out of the scene, so it serves as a prefab: no search
        /// finds it, it gets no Update and touches nothing.
        public static GameObject MakePrefab(GameObject prefab)
        {
            prefab.scene.objects.Remove(prefab);
            prefab.scene = null;
            foreach (Transform child in prefab.transform.children)
            {
                MakePrefab(child.gameObject);
            }
            return prefab;
        }

        /// A left click at a screen point, read on the next frame.
        public static void Click(Vector3 screenPosition)
        {
            Input.mousePosition = screenPosition;
            Input.clickFed = true;
        }

        public static void RunSeconds(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0; i--)
            {
                RunFrame();
            }
        }

        public static void RunFrame()
        {
            Scene scene = SceneManager.GetActiveScene();
            Input.clickThisFrame = Input.clickFed;
            Input.clickFed = false;

            List<MonoBehaviour> fresh;
            // Unity runs Awake inside Instantiate and holds back Start on a disabled script until
            // it is enabled. Here both wait for the start of the next frame, and Start runs
            // whether or not the behaviour is enabled.
            while ((fresh = Behaviours(scene).FindAll(b => !b.started)).Count > 0)
            {
                foreach (MonoBehaviour behaviour in fresh)
                {
                    if (!behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        Call(behaviour, "Awake");
                    }
                }
                foreach (MonoBehaviour behaviour in fresh)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }

            foreach (MonoBehaviour behaviour in Behaviours(scene))
            {
                if (behaviour.enabled && behaviour.started)
                {
                    Call(behaviour, "Update");
                }
            }

            // In Unity, trigger messages come from the physics step before Update and need a
            // Rigidbody2D and a collider marked as a trigger. Here they come after Update, for any
            // two enabled circle colliders, and an object already passed to Destroy this frame can
            // still get one.
            SendTriggers(scene);

            foreach (GameObject gameObject in destroyQueue)
            {
                Remove(scene, gameObject);
            }
            destroyQueue.Clear();
            Input.clickThisFrame = false;

            if (SceneManager.sceneToLoad != null)
            {
                string name = SceneManager.sceneToLoad;
                SceneManager.sceneToLoad = null;
                touching.Clear();
                SceneManager.activeScene = new Scene { name = name };
                Console.WriteLine("scene: " + name);
                SceneManager.sceneBuilders[name]();
            }
        }

        /// Two circles that begin to overlap tell the behaviours of both objects, once.
        private static void SendTriggers(Scene scene)
        {
            List<CircleCollider2D> colliders = new List<CircleCollider2D>();
            foreach (GameObject gameObject in scene.objects)
            {
                CircleCollider2D collider = gameObject.GetComponent<CircleCollider2D>();
                if (collider != null && collider.enabled)
                {
                    colliders.Add(collider);
                }
            }
            HashSet<(CircleCollider2D, CircleCollider2D)> now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Touches(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((CircleCollider2D a, CircleCollider2D b) in now)
            {
                if (!touching.Contains((a, b)))
                {
                    SendTrigger(a.gameObject, b);
                    SendTrigger(b.gameObject, a);
                }
            }
            touching = now;
        }

        private static void SendTrigger(GameObject gameObject, Collider2D other)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Call(behaviour, "OnTriggerEnter2D", other);
                }
            }
        }

        private static List<MonoBehaviour> Behaviours(Scene scene)
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in scene.objects.ToArray())
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }

        /// Calls a message method by its name, private ones included, as Unity does.
        private static void Call(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static void Remove(Scene scene, GameObject gameObject)
        {
            scene.objects.Remove(gameObject);
            if (gameObject.transform.parent != null)
            {
                gameObject.transform.SetParent(null, true);
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Remove(scene, child.gameObject);
            }
        }
    }
}
