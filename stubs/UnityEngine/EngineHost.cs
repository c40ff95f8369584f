// Stand-in for the Unity engine's player loop: sends the messages Unity sends by name (Awake,
// OnEnable, Start, Update, OnDisable, OnTrigger*, OnLevelWasLoaded), runs coroutines in scaled
// time, finds trigger overlaps and loads scenes through the host's builder. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        internal static int? pendingLevel;
        internal static bool quit;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        static bool loadedOnce;
        static int frame;

        /// <summary>The host's builder: makes the scene of the given index, as Unity reads it from the scene file.</summary>
        public static Action<int> SceneBuilder;

        /// <summary>Destroys what is not kept, builds the scene, wakes it and tells every script of the load.</summary>
        public static void LoadScene(int level)
        {
            foreach (GameObject old in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
            {
                Destroy(old);
            }
            int first = objects.Count;
            loading = true;
            SceneBuilder(level);
            loading = false;
            Application.loadedLevel = level;
            foreach (GameObject root in objects.Skip(first).Where(g => g.transform.parent == null).ToList())
            {
                if (root.activeInHierarchy)
                {
                    Wake(root);
                }
            }
            if (loadedOnce)
            {
                foreach (Behaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy).ToList())
                {
                    Send(b, "OnLevelWasLoaded", level);
                }
            }
            loadedOnce = true;
        }

        /// <summary>Runs one frame of the given length; false once the application has quit.</summary>
        public static bool RunFrame(float seconds)
        {
            frame++;
            // deltaTime is the given length times timeScale with no upper limit, whereas Unity
            // caps it at Time.maximumDeltaTime.
            Time.deltaTime = seconds * Time.timeScale;
            Time.elapsed += Time.deltaTime;
            for (int i = 0; i < behaviours.Count; i++)
            {
                Behaviour b = behaviours[i];
                if (!b.started && b.awoken && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // Trigger overlaps are checked once per rendered frame here, rather than in each of
            // Unity's fixed-rate physics steps, so OnTriggerStay also comes once per frame.
            Triggers();
            foreach (Behaviour b in behaviours.ToList())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Send(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (coroutines.Contains(c) && c.lastFrame < frame && Time.elapsed + 1e-5 >= c.resumeAt)
                {
                    Step(c);
                }
            }
            // GetKey and GetKeyDown both read this one set, and it is emptied after every frame,
            // so a key given to HoldKey counts as down for that frame only; in Unity, GetKey stays
            // true for as long as the key is held.
            heldKeys.Clear();
            if (pendingLevel.HasValue)
            {
                int level = pendingLevel.Value;
                pendingLevel = null;
                LoadScene(level);
            }
            behaviours.RemoveAll(b => b.destroyed);
            return !quit;
        }

        /// <summary>Holds the key down for the next frame.</summary>
        public static void HoldKey(KeyCode key)
        {
            heldKeys.Add(key);
        }

        internal static void Added(Behaviour b)
        {
            behaviours.Add(b);
            if (!loading && b.gameObject.activeInHierarchy)
            {
                Refresh(b);
            }
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (loading)
            {
                return;
            }
            if (nowActive)
            {
                Wake(go);
            }
            else
            {
                Sleep(go);
            }
        }

        // Awake on first activation, then OnEnable or OnDisable as the script's state now asks.
        internal static void Refresh(Behaviour b)
        {
            if (loading || b.destroyed)
            {
                return;
            }
            bool live = b.gameObject.activeInHierarchy;
            if (live && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            live = b.gameObject.activeInHierarchy && !b.destroyed;
            if (live && b.enabled && !b.enableSent)
            {
                b.enableSent = true;
                Send(b, "OnEnable");
            }
            else if ((!live || !b.enabled) && b.enableSent)
            {
                b.enableSent = false;
                Send(b, "OnDisable");
            }
        }

        static void Wake(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                Refresh(b);
            }
            foreach (Transform child in go.transform.Children.ToList())
            {
                if (go.activeInHierarchy && child.gameObject.activeInHierarchy)
                {
                    Wake(child.gameObject);
                }
            }
        }

        // A deactivated object's scripts get OnDisable and lose their coroutines.
        static void Sleep(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                coroutines.RemoveAll(c => c.owner == b);
                Refresh(b);
            }
            foreach (Transform child in go.transform.Children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Sleep(child.gameObject);
                }
            }
        }

        internal static void Destroy(GameObject go)
        {
            bool wasActive = go.activeInHierarchy;
            go.destroyed = true;
            if (wasActive)
            {
                Sleep(go);
            }
            foreach (Transform child in go.transform.Children.ToList())
            {
                Destroy(child.gameObject);
            }
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                coroutines.RemoveAll(co => co.owner == c);
            }
            objects.Remove(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.lastFrame = frame;
            try
            {
                if (!c.routine.MoveNext())
                {
                    coroutines.Remove(c);
                    return;
                }
            }
            catch (Exception e)
            {
                coroutines.Remove(c);
                Debug.LogException(e);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // Only WaitForSeconds delays the routine here. Any other yielded value, a Coroutine
            // included, resumes it on the next frame. Unity instead holds a routine that yields a
            // Coroutine until that coroutine ends.
            c.resumeAt = Time.elapsed + (wait == null ? 0 : wait.seconds);
        }

        // Sends a message by name, private or not, with or without its parameter; an exception
        // is logged and the frame goes on, as in Unity.
        internal static void Send(Behaviour b, string message, object argument = null)
        {
            MethodInfo method = Message(b.GetType(), message);
            if (method == null || b.destroyed)
            {
                return;
            }
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo Message(Type type, string message)
        {
            if (!messages.TryGetValue((type, message), out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(Behaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                }
                messages[(type, message)] = found;
            }
            return found;
        }

        // Unity's rule: one of the pair is a trigger and one has a Rigidbody on it or a parent.
        static void Triggers()
        {
            List<Collider> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // Overlap is tested on the axis-aligned bounds boxes only, not on each
                    // collider's real shape as Unity does, so a sphere or a rotated box counts as
                    // touching wherever its bounds do.
                    if (!Valid(a) || !Valid(b) || (!a.isTrigger && !b.isTrigger) || (ra == null && rb == null) || ra == rb || !a.bounds.Intersects(b.bounds))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    SendTrigger(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
                }
            }
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                if (Valid(a) && Valid(b))
                {
                    SendTrigger(a, b, "OnTriggerExit");
                }
            }
            touching = now;
        }

        static bool Valid(Collider c)
        {
            return c.enabled && c.gameObject.activeInHierarchy;
        }

        static void SendTrigger(Collider a, Collider b, string message)
        {
            foreach (Behaviour s in a.gameObject.components.OfType<Behaviour>().ToList())
            {
                Send(s, message, b);
            }
            foreach (Behaviour s in b.gameObject.components.OfType<Behaviour>().ToList())
            {
                Send(s, message, a);
            }
        }
    }
}
