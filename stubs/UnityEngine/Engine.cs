// Stand-in for the Unity player: the scene registry, the frame loop with its messages, invokes and physics,
// cloning and removing objects, and the player that reads typed commands. Headless; draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
            public long order;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static string pendingScene;
        static long frame, pendingFrame;
        static bool fresh;
        static long invokeCount;
        static bool building;
        internal static string activeScene;
        internal static bool quit;

        public static bool Quit => quit;

        // the scene's active objects
        public static IEnumerable<GameObject> Objects => objects.Where(g => g.Live).ToList();

        public static void Register(string scene, Action build) => scenes[scene] = build;

        // an object of no scene, to be cloned by Instantiate
        public static GameObject Prefab(GameObject obj)
        {
            obj.prefab = true;
            return obj;
        }

        public static GameObject Find(string name) => Objects.FirstOrDefault(g => g.name == name);

        // a fresh launch: time, time scale, input, invokes and the random seed are reset, then the scene is loaded
        public static void Start(string scene)
        {
            Time.now = 0;
            Time.timeScale = 1;
            Input.Reset();
            // The seed is fixed at 0 on each launch, so runs repeat; Unity seeds its generator
            // differently on each launch.
            Random.InitState(0);
            quit = false;
            Social.SignOut();
            Load(scene);
        }

        // the scene replaces the running one at the end of the frame that is that many frames on
        internal static void RequestLoad(string scene, int frames = 0)
        {
            if (!scenes.ContainsKey(scene)) throw new ArgumentException("no scene named " + scene);
            pendingScene = scene;
            pendingFrame = frame + frames;
        }

        static void Load(string scene)
        {
            RequestLoad(scene);
            pendingScene = null;
            foreach (GameObject g in objects) g.removed = true;
            objects.Clear();
            invokes.Clear();
            doomed.Clear();
            contacts.Clear();
            Button.current = null;
            activeScene = scene;
            fresh = true;
            building = true;
            scenes[scene]();
            building = false;
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null) Wake(g);
        }

        public static void Step(int frames = 1)
        {
            for (int n = 0; n < frames && !quit; n++)
            {
                Input.NextFrame();
                Time.now += Time.deltaTime;
                fresh = false;
                frame++;
                foreach (Behaviour b in Behaviours())
                    if (!b.started && b.gameObject.Live)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                if (Time.timeScale > 0)
                {
                    // FixedUpdate and physics run exactly once per frame here, while Unity runs as
                    // many fixed steps as the elapsed time calls for, which may be none or
                    // several.
                    Broadcast("FixedUpdate");
                    Physics();
                }
                Broadcast("Update");
                RunInvokes();
                foreach (var d in doomed.ToArray())
                    if (d.due <= Time.now + 1e-6)
                    {
                        doomed.Remove(d);
                        Remove(d.obj);
                    }
                if (pendingScene != null && frame >= pendingFrame) Load(pendingScene);
            }
        }

        static List<Behaviour> Behaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject g in objects.ToArray())
                if (g.Live)
                    foreach (Component c in g.components)
                        if (c is Behaviour b && b.enabled && b.awoken) list.Add(b);
            return list;
        }

        static void Broadcast(string message)
        {
            foreach (Behaviour b in Behaviours())
                if (b.started && b.enabled && b.gameObject.Live) Send(b, message);
        }

        // Awake, once, for each behaviour of the tree that is active in the hierarchy of the scene
        internal static void Wake(GameObject root)
        {
            if (building || !root.InScene) return;
            foreach (GameObject g in root.Tree().ToArray())
                if (g.Live)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && !b.awoken)
                        {
                            b.awoken = true;
                            Send(b, "Awake");
                        }
        }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        // as in Unity, an exception in a message is logged and the frame goes on
        internal static void Send(Behaviour target, string message, object argument = null)
        {
            object[] args = argument == null ? Array.Empty<object>() : new[] { argument };
            try
            {
                Method(target.GetType(), message, args.Length)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            // A missing method throws here, whereas Unity only logs an error and carries on.
            if (Method(target.GetType(), method, 0) == null) throw new MissingMethodException(target.GetType().Name, method);
            invokes.Add(new Invocation { target = target, method = method, due = Time.now + delay, rate = rate, order = invokeCount++ });
        }

        // due invokes in order of due time; a repeating one is put back before it is called, so that it may cancel itself
        static void RunInvokes()
        {
            while (true)
            {
                Invocation next = null;
                foreach (Invocation i in invokes)
                    if (i.due <= Time.now + 1e-6 && (next == null || i.due < next.due || (i.due == next.due && i.order < next.order)))
                        next = i;
                if (next == null) return;
                if (next.rate > 0) next.due += next.rate;
                else invokes.Remove(next);
                Send(next.target, next.method);
            }
        }

        internal static void Destroy(GameObject obj, float delay) => doomed.Add((obj, Time.now + delay));

        static void Remove(GameObject obj)
        {
            if (obj.removed) return;
            obj.transform.SetParent(null);
            foreach (GameObject g in obj.Tree().ToArray())
            {
                g.removed = true;
                objects.Remove(g);
            }
            invokes.RemoveAll(i => i.target.Removed);
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            foreach (Object clone in map.Values)
                if (clone is Component c && !(c is Transform)) PointAtClones(c, map);
            Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component clone = (Component)c.ShallowCopy();
                clone.gameObject = copy;
                if (clone is Behaviour b) b.awoken = b.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in original.transform.children.ToArray())
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // fields, arrays and lists that point into the original are pointed at the clone's counterparts
        static void PointAtClones(Component clone, Dictionary<Object, Object> map)
        {
            object Mapped(object value) => value is Object o && map.TryGetValue(o, out Object m) ? m : value;
            // All instance fields, private and non-serialized ones included, are remapped, and
            // their arrays and lists are copied, whereas Unity's Instantiate carries over only
            // serialized fields.
            for (Type t = clone.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(clone);
                    if (value is Array array)
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++) copy.SetValue(Mapped(copy.GetValue(i)), i);
                        f.SetValue(clone, copy);
                    }
                    else if (value is IList list && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        IList copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object item in list) copy.Add(Mapped(item));
                        f.SetValue(clone, copy);
                    }
                    else f.SetValue(clone, Mapped(value));
                }
        }

        // bodies move, then each pair of colliders of two live objects is tested as axis-aligned boxes
        static void Physics()
        {
            float dt = Time.fixedDeltaTime;
            foreach (GameObject g in objects.ToArray())
            {
                Rigidbody body = g.GetComponent<Rigidbody>();
                if (body == null || !g.Live || body.isKinematic) continue;
                if (body.useGravity) body.velocity += 9.81f * dt * Vector3.down;
                body.position += dt * body.velocity;
            }
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject g in objects.ToArray())
                if (g.Live)
                    foreach (Component c in g.components)
                        if (c is Collider col && col.enabled) colliders.Add(col);
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            // the order of the list is kept from step to step, so a pair is always (earlier, later)
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two colliders are tested, even when neither has a Rigidbody, whereas
                    // Unity sends trigger and collision messages only when at least one of the
                    // pair has a Rigidbody.
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    var pair = (a, b);
                    touching.Add(pair);
                    bool first = !contacts.Contains(pair);
                    // Trigger pairs get Enter and Stay here and Exit below, but solid pairs get
                    // only OnCollisionEnter, unlike Unity, which also sends OnCollisionStay and
                    // OnCollisionExit.
                    if (a.isTrigger || b.isTrigger)
                        Contact(a, b, first ? "OnTriggerEnter" : "OnTriggerStay", false);
                    else if (first)
                        Contact(a, b, "OnCollisionEnter", true);
                }
            foreach (var (a, b) in contacts)
                if (!touching.Contains((a, b)) && (a.isTrigger || b.isTrigger) && a.Valid && b.Valid)
                    Contact(a, b, "OnTriggerExit", false);
            contacts = touching;
        }

        static void Contact(Collider a, Collider b, string message, bool collision)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (Component c in self.gameObject.components.ToArray())
                    if (c is MonoBehaviour m && !m.Removed)
                        Send(m, message, collision ? new Collision { gameObject = other.gameObject } : other);
        }

        // clicks the button of the active object of that name; its listeners run only if it is interactable
        public static bool Click(string name)
        {
            Button button = Find(name)?.GetComponent<Button>();
            if (button == null) return false;
            if (button.interactable) button.onClick.Invoke();
            return true;
        }

        // the player: loads the scene, then runs the typed commands until the input ends or the game quits;
        // a scene that has been loaded runs its first frame before the next command is read, and a click is the input of a frame
        public static void Run(string scene, TextReader input, TextWriter output)
        {
            Start(scene);
            while (true)
            {
                while (fresh && !quit) Step();
                string line;
                if (quit || (line = input.ReadLine()) == null) return;
                string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0) continue;
                bool done = true;
                switch (w[0])
                {
                    case "wait" when w.Length == 2 && int.TryParse(w[1], out int frames):
                        Step(frames);
                        break;
                    case "press" when w.Length == 2:
                        Input.Press(w[1]);
                        break;
                    case "press" when w.Length == 3 && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
                        Input.Press(w[1], value);
                        break;
                    case "release" when w.Length == 2:
                        Input.Release(w[1]);
                        break;
                    case "touch" when w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                                                    && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y):
                        Input.SetTouch(x, y);
                        break;
                    case "untouch" when w.Length == 1:
                        Input.Untouch();
                        break;
                    case "click" when w.Length == 2:
                        if (!Click(w[1])) output.WriteLine("no active button " + w[1]);
                        Step();
                        break;
                    case "show" when w.Length == 1:
                        Show(output);
                        break;
                    default:
                        done = false;
                        break;
                }
                if (!done) output.WriteLine("cannot read: " + line);
            }
        }

        public static void Show(TextWriter output)
        {
            output.WriteLine("scene " + activeScene);
            foreach (GameObject g in Objects)
            {
                string line = g.name + " " + g.transform.position;
                if (g.GetComponent<Text>() is Text text) line += " text \"" + text.text + "\"";
                if (g.GetComponent<Image>() is Image image) line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
                if (g.GetComponent<Button>() is Button button)
                    line += " button" + (button.interactable ? "" : " disabled") + (button.selected ? " selected" : "");
                foreach (Component c in g.components)
                    if (c is AudioSource s && s.isPlaying)
                        line += " playing " + (s.volume * AudioListener.volume).ToString("0.00", CultureInfo.InvariantCulture);
                output.WriteLine(line);
            }
        }
    }
}
