// Stand-in for the Unity engine (UnityEngine): the scene, the message calls and the frame loop the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool inFrame, building, forceWake;
        internal static int pendingLevel = -1;

        /// <summary>Host code (scene builders, tests) gets Awake later, after it has set the fields up.</summary>
        static bool Deferred
        {
            get { return (!inFrame && !forceWake) || building; }
        }

        /// <summary>Awake (unless deferred) and OnEnable for the behaviours of an active object and its children.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.IsLive || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                Wake(b);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (b.destroyed || !b.gameObject.IsLive || !b.gameObject.activeInHierarchy || (!b.awoken && Deferred))
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null, false);
            }
            if (b.enabled && !b.isOn && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.isOn = true;
                Call(b, "OnEnable", null, false);
            }
        }

        static void WakeAll()
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    Wake(b);
                }
            }
        }

        /// <summary>OnDisable for an active object's behaviours and its children's, before it goes inactive.</summary>
        internal static void Deactivate(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                StopCoroutines(c => c.owner == b);
                if (b.isOn)
                {
                    b.isOn = false;
                    Call(b, "OnDisable", null, false);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Deactivate(child.gameObject);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components.ToArray())
                {
                    DestroyComponent(c);
                }
                go.destroyed = true;
                go.transform.parentT?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.isOn)
                {
                    b.isOn = false;
                    Call(b, "OnDisable", null, false);
                }
                if (b.awoken)
                {
                    Call(b, "OnDestroy", null, false);
                }
                StopCoroutines(r => r.owner == b);
                invokes.RemoveAll(t => t.owner == b);
            }
            c.destroyed = true;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in coroutines.Where(c => match(c)).ToArray())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        /// <summary>A message method by name on a script class or its bases, private ones too; with one parameter preferred when there is an argument.</summary>
        internal static MethodInfo Method(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
                found = all.FirstOrDefault(m => m.GetParameters().Length == args) ?? all.FirstOrDefault();
            }
            return methods[(type, name, args)] = found;
        }

        /// <summary>Calls a message method if the script has one; an exception is logged and the caller goes on.</summary>
        internal static bool Call(MonoBehaviour b, string name, object arg, bool hasArg)
        {
            MethodInfo m = Method(b.GetType(), name, hasArg ? 1 : 0);
            if (m == null)
            {
                return false;
            }
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { hasArg ? arg : ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null };
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine)
                {
                    b.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, b.GetType().Name + "." + name);
            }
            catch (ArgumentException e)
            {
                Report(e, b.GetType().Name + "." + name);
            }
            return true;
        }

        internal static void Report(Exception e, string where)
        {
            string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Host.Output("exception in " + where + ": " + e.GetType().Name + ": " + e.Message + (at == null ? "" : " (" + at + ")"));
        }

        static void Each(string name, Action before = null)
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (b.started && b.enabled && !b.destroyed && go.IsLive && go.activeInHierarchy)
                    {
                        before?.Invoke();
                        Call(b, name, null, false);
                    }
                }
            }
        }

        static void StartAll()
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (b.awoken && !b.started && b.enabled && !b.destroyed && go.IsLive && go.activeInHierarchy)
                    {
                        b.started = true;
                        Call(b, "Start", null, false);
                    }
                }
            }
        }

        static void RunTimers()
        {
            foreach (Timer t in invokes.OrderBy(t => t.due).ToArray())
            {
                if (t.due > Time.exactTime + 1e-6 || !invokes.Contains(t))
                {
                    continue;
                }
                if (t.repeat > 0f)
                {
                    t.due += t.repeat;
                }
                else
                {
                    invokes.Remove(t);
                }
                if (!t.owner.destroyed && !Call(t.owner, t.method, null, false))
                {
                    Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done)
                {
                    continue;
                }
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    StopCoroutines(r => r == c);
                }
                else if (c.Ready)
                {
                    c.Step();
                }
            }
        }

        internal static void Frame(float seconds)
        {
            Input.BeginFrame();
            Time.Advance(seconds);
            inFrame = true;
            try
            {
                WakeAll();
                StartAll();
                if (Time.deltaTime > 0f)
                {
                    // FixedUpdate runs at most once per frame, with the frame's own delta, whereas
                    // Unity runs it zero or more times per frame on a fixed timestep.
                    Each("FixedUpdate");
                }
                PhysicsWorld.Contacts();
                Each("Update");
                RunTimers();
                Each("LateUpdate");
                // Animations advance after LateUpdate here; Unity evaluates them between Update
                // and LateUpdate, so a LateUpdate there already sees this frame's animation.
                Animation.AdvanceAll(Time.deltaTime);
                // Physics is stepped once per frame, after LateUpdate, with the whole frame delta;
                // Unity steps it in fixed steps just after FixedUpdate, before Update.
                PhysicsWorld.Step(Time.deltaTime);
                GUI.BeginPass();
                // OnGUI is called once per behaviour per frame here; Unity calls it several times
                // a frame, once for each GUI event such as layout and repaint.
                Each("OnGUI", GUI.BeginCall);
                foreach ((Object obj, double due) in destroyQueue.ToArray())
                {
                    if (due <= Time.exactTime + 1e-6)
                    {
                        destroyQueue.Remove((obj, due));
                        DestroyNow(obj);
                    }
                }
                if (pendingLevel >= 0)
                {
                    int level = pendingLevel;
                    pendingLevel = -1;
                    LoadScene(level);
                }
            }
            finally
            {
                inFrame = false;
                Input.EndFrame();
            }
        }

        internal static void LoadScene(int level)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && go.transform.parentT == null && !go.keep)
                {
                    DestroyNow(go);
                }
            }
            Application.loadedLevel = level;
            building = true;
            try
            {
                if (scenes.TryGetValue(level, out Action build))
                {
                    build();
                }
                else
                {
                    Debug.LogError("no scene builder for level " + level);
                }
            }
            catch (Exception e)
            {
                Report(e, "scene " + level);
            }
            finally
            {
                building = false;
            }
            forceWake = true;
            WakeAll();
            forceWake = false;
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            pendingLevel = -1;
            inFrame = building = forceWake = false;
        }
    }
}
