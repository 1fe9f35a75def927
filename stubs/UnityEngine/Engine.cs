// Plain stand-in for the Unity engine, not Unity itself: the player loop. Engine is the stand-in's
// own class (Unity has none of that name): the start registers its scenes here, as Unity's scene
// files would hold them, and runs frames on a simulated clock with no real sleeping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static string pendingScene;
        private static int frame;

        /// <summary>A scene's builder makes its objects; their Awake and OnEnable run once it returns.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Marks an object as a prefab asset: never live, only cloned by Instantiate.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            gameObject.isPrefab = true;
            return gameObject;
        }

        public static void RunFrames(float seconds)
        {
            var end = Time.time + seconds - Time.deltaTime / 2;
            while (Time.time < end) Frame();
        }

        /// <summary>Destroys every object, kept ones too, as closing the player does.</summary>
        public static void Reset()
        {
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) Object.Destroy(root);
            coroutines.Clear();
            pendingScene = null;
        }

        private static void Frame()
        {
            Time.time += Time.deltaTime;
            frame++;
            var behaviours = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                if (!Alive(behaviour)) continue;
                behaviour.started = true;
                Invoke(behaviour, "Start");
            }
            // FixedUpdate runs exactly once per frame here. In Unity it runs on its own fixed
            // timestep, zero or more times per frame.
            foreach (var behaviour in behaviours) if (Alive(behaviour)) Invoke(behaviour, "FixedUpdate");
            foreach (var body in Live().SelectMany(o => o.components.OfType<Rigidbody2D>()))
                body.transform.position += (Vector3)body.velocity * Time.deltaTime;
            // No LateUpdate is called after Update, unlike in Unity.
            foreach (var behaviour in behaviours) if (Alive(behaviour)) Invoke(behaviour, "Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.done || coroutine.frame >= frame || Time.time < coroutine.resumeAt) continue;
                if (coroutine.waitingFor == null || coroutine.waitingFor.done) Advance(coroutine);
            }
            if (pendingScene != null) LoadNow();
        }

        internal static List<GameObject> Live() => objects.Where(o => o.activeInHierarchy).ToList();

        private static bool Alive(MonoBehaviour behaviour) =>
            !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        internal static void LoadAtEndOfFrame(string name) => pendingScene = name;

        private static void LoadNow()
        {
            var name = pendingScene;
            pendingScene = null;
            foreach (var root in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Object.Destroy(root);
            int first = objects.Count;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (var gameObject in objects.Skip(first).ToList())
            {
                if (!gameObject.activeInHierarchy) continue;
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList()) Wake(behaviour);
            }
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (behaviour.destroyed) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Invoke(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.destroyed) Invoke(behaviour, "OnEnable");
        }

        internal static void Sleep(MonoBehaviour behaviour)
        {
            if (behaviour.awoken && behaviour.enabled && !behaviour.destroyed) Invoke(behaviour, "OnDisable");
            foreach (var coroutine in coroutines.Where(c => c.owner == behaviour).ToList())
            {
                coroutine.done = true;
                coroutines.Remove(coroutine);
            }
        }

        /// <summary>Runs the object's scripts' events as it goes live or stops being live.</summary>
        internal static void SetLive(GameObject gameObject, bool live)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (live) Wake(behaviour);
                else Sleep(behaviour);
            }
            foreach (Transform child in gameObject.transform)
                if (child.gameObject.activeSelf) SetLive(child.gameObject, live);
        }

        internal static void DestroyTree(GameObject gameObject)
        {
            bool live = gameObject.activeInHierarchy;
            foreach (Transform child in gameObject.transform) DestroyTree(child.gameObject);
            foreach (var component in gameObject.components.ToList())
            {
                if (live && component is MonoBehaviour behaviour) Sleep(behaviour);
                component.destroyed = true;
            }
            objects.Remove(gameObject);
            gameObject.destroyed = true;
        }

        /// <summary>
        /// Copies the object with its children and components. As with Unity's serialization, public
        /// fields are copied, and those that point into the copied hierarchy are pointed at the copies.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = original.transform.position;
            foreach (var component in map.Values.OfType<Component>())
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (field.GetValue(component) is Object target && map.TryGetValue(target, out var mapped))
                        field.SetValue(component, mapped);
            if (!building && copy.activeInHierarchy) SetLive(copy, true);
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType());
                clone.gameObject = copy;
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(clone, field.GetValue(component));
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>The most derived parameterless method of that name, public or not.</summary>
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, Type.EmptyTypes, null);
            return methods[(type, name)] = found;
        }

        internal static void Invoke(MonoBehaviour behaviour, string name)
        {
            // An exception from a script's event escapes and stops the frame loop. Unity would log
            // it and go on with the next script.
            try { Method(behaviour.GetType(), name)?.Invoke(behaviour, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Throw(e.InnerException); }
        }

        /// <summary>Runs to the first yield at once; the frames resume it.</summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        /// <summary>
        /// null or a number waits a frame, WaitForSeconds simulated seconds, a Coroutine until it ends.
        /// </summary>
        private static void Advance(Coroutine coroutine)
        {
            coroutine.frame = frame;
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                coroutines.Remove(coroutine);
                return;
            }
            var current = coroutine.routine.Current;
            // Any other yielded value, not only null, resumes on the next frame.
            coroutine.resumeAt = current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            coroutine.waitingFor = current as Coroutine;
        }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal float resumeAt;
        internal Coroutine waitingFor;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// The frame time is fixed at 1/60 s, where Unity measures it from each real frame.
        /// </summary>
        public static float deltaTime { get; internal set; } = 1 / 60f;
        public static float time { get; internal set; }
    }
}
