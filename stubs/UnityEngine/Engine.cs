// Stand-in for the Unity engine's player loop, scene loading and asset registry (Unity engine, not available here).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly ConcurrentQueue<Action> mainLoop = new ConcurrentQueue<Action>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, double>> delayedDestroys = new List<KeyValuePair<Object, double>>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static string pendingScene;
        private static AsyncOperation pendingOperation;
        private static int building;

        public static event Action FrameTick;

        public static event Action Resetting;

        public static List<Exception> Exceptions { get; } = new List<Exception>();

        public static List<string> OpenedUrls { get; } = new List<string>();

        public static bool QuitRequested { get; internal set; }

        public static string SceneName { get; private set; }

        public static void RunOnMainLoop(Action action)
        {
            mainLoop.Enqueue(action);
        }

        public static void RegisterScene(string name, Action builder)
        {
            scenes[name] = builder;
        }

        public static void RegisterPrefab(string name, GameObject prefab)
        {
            prefabs[name] = prefab;
        }

        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name, false);
        }

        internal static GameObject FindPrefab(string name)
        {
            prefabs.TryGetValue(name, out GameObject prefab);
            return prefab;
        }

        public static void Run(float seconds)
        {
            // Run turns seconds into a fixed count of Step calls at 1/60 s each, unlike Unity,
            // where real time sets how many frames pass; for 1 s the float quotient can come out
            // just above 60, and subtracting 0.001 keeps Ceiling at 60 rather than 61.
            int frames = (int)Math.Ceiling(seconds / FrameTime - 0.001);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        public static void Step()
        {
            while (mainLoop.TryDequeue(out Action action))
            {
                Guard(action);
            }
            Time.Advance();
            Input.NextFrame();
            RunStarts();
            // FixedUpdate is called exactly once per Step here, while Unity calls it zero or more
            // times per frame on its own fixed timestep.
            CallStarted("FixedUpdate");
            TriggerWorld.Step();
            RunStarts();
            CallStarted("Update");
            RunTimers();
            RunCoroutines();
            CallStarted("LateUpdate");
            if (FrameTick != null)
            {
                foreach (Action tick in FrameTick.GetInvocationList())
                {
                    Guard(tick);
                }
            }
            EndOfFrame();
        }

        public static void SendApplicationFocus(bool focus)
        {
            foreach (MonoBehaviour mb in Behaviours.ToArray())
            {
                if (!mb.isDestroyed && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, "OnApplicationFocus", focus);
                }
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in SceneObjects)
            {
                MarkDestroyed(go);
            }
            foreach (GameObject prefab in prefabs.Values)
            {
                MarkDestroyed(prefab);
            }
            SceneObjects.Clear();
            Behaviours.Clear();
            scenes.Clear();
            prefabs.Clear();
            mainLoop.Clear();
            timers.Clear();
            coroutines.Clear();
            delayedDestroys.Clear();
            pendingDestroys.Clear();
            pendingScene = null;
            pendingOperation = null;
            building = 0;
            Exceptions.Clear();
            OpenedUrls.Clear();
            QuitRequested = false;
            SceneName = null;
            Time.Reset();
            Input.Reset();
            Application.Reset();
            PlayerPrefs.ClearCache();
            TriggerWorld.Reset();
            Resetting?.Invoke();
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Console.Error.WriteLine(e);
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        internal static void Activate(GameObject go)
        {
            if (building > 0 || !go.inScene || go.isDestroyed)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    Refresh(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Activate(child.gameObject);
            }
        }

        internal static void Refresh(MonoBehaviour mb)
        {
            GameObject go = mb.gameObject;
            if (building > 0 || mb.isDestroyed || !go.inScene)
            {
                return;
            }
            if (go.activeInHierarchy && !mb.awakened)
            {
                mb.awakened = true;
                Call(mb, "Awake");
            }
            bool shouldEnable = go.activeInHierarchy && mb.enabledFlag && !mb.isDestroyed;
            if (shouldEnable && !mb.enabledCalled)
            {
                mb.enabledCalled = true;
                Call(mb, "OnEnable");
            }
            else if (!shouldEnable && mb.enabledCalled)
            {
                mb.enabledCalled = false;
                Call(mb, "OnDisable");
            }
            if (!go.activeInHierarchy)
            {
                StopCoroutines(mb);
            }
        }

        private static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in Behaviours.ToArray())
                {
                    if (!mb.started && mb.enabledCalled && !mb.isDestroyed)
                    {
                        mb.started = true;
                        any = true;
                        Call(mb, "Start");
                    }
                }
            }
        }

        private static void CallStarted(string message)
        {
            foreach (MonoBehaviour mb in Behaviours.ToArray())
            {
                if (mb.started && mb.enabledCalled && !mb.isDestroyed)
                {
                    Call(mb, message);
                }
            }
        }

        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo method = FindMethod(mb.GetType(), name, args.Length);
            if (method == null)
            {
                return null;
            }
            try
            {
                object[] actual = method.GetParameters().Length == 0 ? null : args;
                object result = method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, actual, null);
                // A message method returning IEnumerator is started as a coroutine whatever its
                // name, so an IEnumerator Awake or Update would run as one here; Unity doesn't run
                // Awake or Update as coroutines.
                if (result is IEnumerator routine)
                {
                    mb.StartCoroutine(routine);
                }
                return result;
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (methods.TryGetValue(key, out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int count = m.GetParameters().Length;
                    if (count == argCount)
                    {
                        found = m;
                        break;
                    }
                    if (count == 0)
                    {
                        found = m;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        private sealed class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
            public bool cancelled;
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float time, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, due = Time.timeAsDouble + time, repeat = repeat });
        }

        internal static void CancelTimers(MonoBehaviour owner, string method)
        {
            foreach (Timer t in timers)
            {
                if (ReferenceEquals(t.owner, owner) && (method == null || t.method == method))
                {
                    t.cancelled = true;
                }
            }
        }

        private static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (t.cancelled || t.owner.isDestroyed)
                {
                    t.cancelled = true;
                    continue;
                }
                if (Time.timeAsDouble >= t.due)
                {
                    if (t.repeat > 0f)
                    {
                        t.due += t.repeat;
                    }
                    else
                    {
                        t.cancelled = true;
                    }
                    // A method name the owner doesn't define is skipped silently here, whereas
                    // Unity logs an error that the invoked method couldn't be called.
                    Call(t.owner, t.method);
                }
            }
            timers.RemoveAll(t => t.cancelled);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
            {
                if (ReferenceEquals(c.owner, owner))
                {
                    c.done = true;
                }
            }
        }

        private static void Advance(Coroutine c)
        {
            c.lastStepFrame = Time.frameCount;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            object current = c.routine.Current;
            if (current is WaitForSeconds wait)
            {
                c.waitUntil = Time.timeAsDouble + wait.seconds;
            }
            else if (current is IEnumerator inner && !(current is CustomYieldInstruction))
            {
                current = StartCoroutine(c.owner, inner);
            }
            c.current = current;
        }

        private static bool Ready(Coroutine c)
        {
            switch (c.current)
            {
                case WaitForSeconds _:
                    return Time.timeAsDouble >= c.waitUntil;
                case AsyncOperation operation:
                    return operation.isDone;
                case CustomYieldInstruction instruction:
                    return !instruction.keepWaiting;
                case Coroutine inner:
                    return inner.done;
                default:
                    return true;
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done)
                {
                    continue;
                }
                if (c.owner.isDestroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                    continue;
                }
                if (c.lastStepFrame != Time.frameCount && Ready(c))
                {
                    Advance(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null))
            {
                return;
            }
            if (delay > 0f)
            {
                delayedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.timeAsDouble + delay));
            }
            else
            {
                pendingDestroys.Add(obj);
            }
        }

        internal static AsyncOperation RequestScene(string name)
        {
            pendingScene = name;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        private static void EndOfFrame()
        {
            foreach (KeyValuePair<Object, double> entry in delayedDestroys)
            {
                if (Time.timeAsDouble >= entry.Value)
                {
                    pendingDestroys.Add(entry.Key);
                }
            }
            delayedDestroys.RemoveAll(entry => Time.timeAsDouble >= entry.Value);
            while (pendingDestroys.Count > 0)
            {
                Object[] batch = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }
            if (pendingScene != null)
            {
                LoadScene();
            }
            SceneObjects.RemoveAll(go => go.isDestroyed);
            Behaviours.RemoveAll(mb => mb.isDestroyed);
        }

        private static void DestroyNow(Object obj)
        {
            // A Transform destroyed on its own is ignored without any message here, while Unity
            // logs an error that a Transform component can't be destroyed.
            if (obj.isDestroyed || obj is Transform)
            {
                return;
            }
            if (obj is GameObject go)
            {
                var all = new List<GameObject>();
                CollectTree(go, all);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.enabledCalled)
                        {
                            mb.enabledCalled = false;
                            Call(mb, "OnDisable");
                        }
                    }
                }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.awakened)
                        {
                            Call(mb, "OnDestroy");
                        }
                    }
                }
                go.transform.SetParentRaw(null);
                MarkDestroyed(go);
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour mb)
                {
                    if (mb.enabledCalled)
                    {
                        mb.enabledCalled = false;
                        Call(mb, "OnDisable");
                    }
                    if (mb.awakened)
                    {
                        Call(mb, "OnDestroy");
                    }
                    StopCoroutines(mb);
                }
                component.owner.components.Remove(component);
                component.isDestroyed = true;
            }
            else
            {
                obj.isDestroyed = true;
            }
        }

        private static void CollectTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children)
            {
                CollectTree(child.gameObject, all);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            var all = new List<GameObject>();
            CollectTree(go, all);
            foreach (GameObject g in all)
            {
                g.isDestroyed = true;
                foreach (Component c in g.components)
                {
                    c.isDestroyed = true;
                    if (c is MonoBehaviour mb)
                    {
                        StopCoroutines(mb);
                    }
                }
            }
        }

        private static void LoadScene()
        {
            string name = pendingScene;
            AsyncOperation operation = pendingOperation;
            pendingScene = null;
            pendingOperation = null;
            // An unregistered name is reported and the load dropped, since pendingScene is already
            // cleared, leaving the AsyncOperation from RequestScene never done, so a coroutine
            // yielding it waits until stopped; Unity's LoadSceneAsync instead gives null for a
            // scene it can't load.
            if (!scenes.TryGetValue(name, out Action builder))
            {
                Report(new InvalidOperationException("Scene '" + name + "' couldn't be loaded: no builder is registered under that name."));
                return;
            }
            foreach (GameObject go in SceneObjects.ToArray())
            {
                if (go.transform.parentTransform == null && !go.dontDestroyOnLoad)
                {
                    DestroyNow(go);
                }
            }
            SceneObjects.RemoveAll(go => go.isDestroyed);
            SceneName = name;
            building++;
            try
            {
                builder();
            }
            catch (Exception e)
            {
                Report(e);
            }
            finally
            {
                building--;
            }
            foreach (GameObject go in SceneObjects.ToArray())
            {
                if (go.transform.parentTransform == null)
                {
                    Activate(go);
                }
            }
            operation.isDone = true;
        }
    }
}
