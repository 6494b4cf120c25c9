// Stand-in for the Unity engine's player loop and scene loading: the one current scene, the frames
// that the host runs (Start, then Update, then coroutines) and the scene loads that SceneManager asks
// for. The host gives the scene builder, as the engine reads a scene file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public float WakeAt;
            public int SteppedAt;
        }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Routine> Coroutines = new List<Routine>();
        private static string requestedScene;
        private static int frameCount;

        /// <summary>
        /// Builds the named scene's objects, as the engine does from the scene file.
        /// </summary>
        public static Action<string> SceneBuilder;

        public static string SceneName { get; private set; }

        public static GameObject[] SceneObjects
        {
            get { return Objects.ToArray(); }
        }

        /// <summary>
        /// Drops the scene's objects and builds the named scene in their place.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in Objects)
            {
                gameObject.inScene = false;
            }
            Objects.Clear();
            Coroutines.Clear();
            SceneName = sceneName;
            SceneBuilder(sceneName);
        }

        internal static void RequestScene(string sceneName)
        {
            requestedScene = sceneName;
        }

        /// <summary>
        /// Keeps an object and its children out of the scene, as a prefab or asset is.
        /// </summary>
        public static void MakeAsset(GameObject gameObject)
        {
            gameObject.Remove(false);
        }

        /// <summary>
        /// One frame: Start on every running behaviour that has not started, Update on each, then
        /// the coroutines whose wait is over; a scene load asked for in the frame happens at its end.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> running = Running();
            foreach (MonoBehaviour behaviour in running)
            {
                if (!behaviour.started && IsRunning(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in running)
            {
                if (IsRunning(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Routine routine in Coroutines.ToArray())
            {
                if (Coroutines.Contains(routine) && routine.SteppedAt < frameCount && Time.time >= routine.WakeAt)
                {
                    Step(routine);
                }
            }
            Input.EndFrame();
            if (requestedScene != null)
            {
                string sceneName = requestedScene;
                requestedScene = null;
                LoadScene(sceneName);
            }
        }

        private static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject gameObject in Objects)
            {
                running.AddRange(gameObject.GetComponents<MonoBehaviour>());
            }
            return running.FindAll(IsRunning);
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.inScene;
        }

        internal static void Step(Routine routine)
        {
            routine.SteppedAt = frameCount;
            Coroutines.Remove(routine);
            try
            {
                if (!routine.Body.MoveNext())
                {
                    return;
                }
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
                return;
            }
            WaitForSeconds wait = routine.Body.Current as WaitForSeconds;
            routine.WakeAt = Time.time + (wait == null ? 0f : wait.seconds);
            Coroutines.Add(routine);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            for (; type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == name && method.GetParameters().Length == parameterCount)
                    {
                        return method;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Calls a message method if the behaviour has one; what it throws is logged, as the engine
        /// does, and the frame goes on.
        /// </summary>
        internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), name, args.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogException(exception.InnerException);
            }
        }
    }
}
