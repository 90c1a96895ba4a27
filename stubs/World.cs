// Stand-in for the Unity engine's player loop: the scene, the frame steps (life cycle, triggers,
// mouse events, updates, coroutines, invokes, destroys, level loads) and EngineHost, the host's
// side that tests and the example drive it with. Written from what the game's scripts call, not
// Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in engine: reset, step time, move the pointer, register scenes.</summary>
    public static class EngineHost
    {
        public static void Reset(int seed = 0)
        {
            foreach (GameObject go in World.objects.ToArray()) World.DestroyNow(go);
            World.objects.Clear();
            World.coroutines.Clear();
            World.invokes.Clear();
            World.pendingDestroys.Clear();
            World.touching.Clear();
            World.scenes.Clear();
            World.log.Clear();
            PlayerPrefs.values.Clear();
            World.frame = 0;
            World.time = 0;
            World.pointer = Vector3.zero;
            World.button = World.buttonBefore = World.buttonNow = false;
            World.pressed = null;
            World.levelName = "";
            World.pendingLevel = null;
            Random.source = new System.Random(seed);
            GoogleMobileAd.Reset();
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) World.Frame();
        }

        public static void Run(float seconds) { Step((int)Math.Round(seconds / World.step)); }

        /// <summary>Puts the pointer at a world point with the left button down or up, from the next frame.</summary>
        public static void Pointer(float x, float y, bool down)
        {
            World.pointer = new Vector3(x, y, 0);
            World.button = down;
        }

        public static void Register(string sceneName, Action build) { World.scenes[sceneName] = build; }

        /// <summary>Makes a GameObject kept out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.isPrefab = true;
            return go;
        }

        public static IReadOnlyList<string> Log { get { return World.log; } }
    }

    internal static class World
    {
        internal const float step = 0.02f;
        internal static int lastId, frame;
        internal static double time;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
        internal static HashSet<long> touching = new HashSet<long>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<string> log = new List<string>();
        internal static Vector3 pointer;
        internal static bool button, buttonBefore, buttonNow;
        internal static GameObject pressed;
        internal static string levelName = "", pendingLevel;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float rate;
        }

        internal static void Add(GameObject go) { objects.Add(go); }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.inScene).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        static bool Running(MonoBehaviour b) { return !b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>
        /// Each frame here lasts exactly step seconds and runs FixedUpdate once. In Unity the frame
        /// length varies, and a frame can run FixedUpdate zero or several times.
        /// </summary>
        internal static void Frame()
        {
            frame++;
            time = frame * (double)step;
            buttonBefore = buttonNow;
            buttonNow = button;

            // 1. Awake, OnEnable / OnDisable, then Start.
            MonoBehaviour[] all = Behaviours().ToArray();
            // Awake and OnEnable run only at the next frame here, whereas Unity calls them at once
            // when an object is created, instantiated or activated.
            foreach (MonoBehaviour b in all)
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) { b.awoken = true; b.Call("Awake", null); }
            foreach (MonoBehaviour b in all)
            {
                if (b.destroyed || !b.awoken) continue;
                bool on = b.enabled && b.gameObject.activeInHierarchy;
                if (on != b.wasEnabled) { b.wasEnabled = on; b.Call(on ? "OnEnable" : "OnDisable", null); }
            }
            foreach (MonoBehaviour b in all)
                if (b.awoken && !b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start", null); }

            // 2. FixedUpdate, then 2D triggers.
            foreach (MonoBehaviour b in Behaviours()) if (Running(b)) b.Call("FixedUpdate", null);
            Triggers();

            // 3. Mouse events.
            Mouse();

            // 4. Update.
            foreach (MonoBehaviour b in Behaviours()) if (Running(b)) b.Call("Update", null);

            // 5. Coroutines and invokes that are due.
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                bool due = frame > co.resumeFrame && time >= co.resumeAt - 1e-6;
                if (due) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation inv in invokes.OrderBy(i => i.due).ToArray())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (inv.due > time + 1e-6 || !invokes.Contains(inv)) continue;
                if (inv.rate > 0) inv.due += inv.rate; else invokes.Remove(inv);
                inv.owner.Call(inv.method, null);
            }

            // 6. End of frame: sounds run out, destroys take effect, a pending level loads.
            foreach (GameObject go in objects.ToArray())
                foreach (AudioSource a in go.components.OfType<AudioSource>()) a.Tick(step);
            foreach (var d in pendingDestroys.ToArray())
                if (d.Value <= time + 1e-6) { pendingDestroys.Remove(d); DestroyNow(d.Key); }
            if (pendingLevel != null) LoadPending();
        }

        internal static void Advance(Coroutine co)
        {
            if (!co.routine.MoveNext()) { co.done = true; return; }
            co.resumeFrame = frame;
            co.resumeAt = 0;
            // Any yielded value other than WaitForSeconds resumes on the next frame here. A
            // yielded nested coroutine is therefore not waited on, as it would be in Unity.
            if (co.routine.Current is WaitForSeconds w) co.resumeAt = time + w.seconds;
        }

        internal static void StopInactiveCoroutines()
        {
            foreach (Coroutine co in coroutines)
                if (!co.owner.gameObject.activeInHierarchy) co.done = true;
        }

        /// <summary>
        /// Only CircleCollider2D overlaps raise trigger messages here, with no Rigidbody2D needed
        /// and no OnTriggerExit2D ever sent. Unity also uses other shapes, needs a Rigidbody2D on
        /// one side and sends exit messages.
        /// </summary>
        static void Triggers()
        {
            CircleCollider2D[] cols = objects.Where(o => o.inScene && o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<CircleCollider2D>()).Where(c => c.live).ToArray();
            var now = new HashSet<long>();
            var pairs = new List<(CircleCollider2D, CircleCollider2D, bool)>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                {
                    Vector2 d = (Vector2)cols[i].transform.position - (Vector2)cols[j].transform.position;
                    if (d.magnitude >= cols[i].worldRadius + cols[j].worldRadius) continue;
                    long key = ((long)cols[i].id << 32) | (uint)cols[j].id;
                    now.Add(key);
                    pairs.Add((cols[i], cols[j], touching.Contains(key)));
                }
            touching = now;
            foreach (var (a, b, stay) in pairs)
            {
                string message = stay ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                if (a.live && b.live) a.gameObject.SendMessage(message, b);
                if (a.live && b.live) b.gameObject.SendMessage(message, a);
            }
        }

        /// <summary>
        /// Only OnMouseDown, OnMouseDrag and OnMouseUp are sent here, while Unity also sends
        /// OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseUpAsButton.
        /// </summary>
        static void Mouse()
        {
            if (buttonNow && !buttonBefore)
            {
                Camera cam = Camera.main;
                float camZ = cam == null ? -10 : cam.transform.position.z;
                pressed = objects.Where(o => o.inScene && o.activeInHierarchy)
                    .SelectMany(o => o.components.OfType<CircleCollider2D>())
                    .Where(c => c.live && ((Vector2)c.transform.position - (Vector2)pointer).magnitude <= c.worldRadius)
                    .OrderBy(c => Math.Abs(c.transform.position.z - camZ)).ThenByDescending(c => c.gameObject.id)
                    .Select(c => c.gameObject).FirstOrDefault();
                if (pressed != null) pressed.SendMessage("OnMouseDown");
            }
            else if (buttonNow && pressed != null) pressed.SendMessage("OnMouseDrag");
            else if (!buttonNow && buttonBefore && pressed != null)
            {
                GameObject released = pressed;
                pressed = null;
                released.SendMessage("OnMouseUp");
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            pendingDestroys.Add(new KeyValuePair<Object, double>(obj, time + t));
        }

        /// <summary>
        /// Destroying here calls neither OnDisable nor OnDestroy on the removed behaviours, whereas
        /// Unity calls both.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c && !(obj is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = obj as GameObject ?? ((Transform)obj).gameObject;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            go.transform.parentValue?.children.Remove(go.transform);
            foreach (Component comp in go.components) comp.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        static void LoadPending()
        {
            string name = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad && !go.isPrefab) DestroyNow(go);
            levelName = name;
            // An unregistered level name still empties the scene here, whereas Unity logs an error
            // and keeps the current scene loaded.
            if (scenes.TryGetValue(name, out Action build)) build();
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(original, parent, map);
            foreach (object made in map.Values)
                if (made is Component comp && !(made is Transform)) Remap(comp, map);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.activeSelfValue = original.activeSelfValue;
            if (parent != null) copy.transform.SetParent(parent, false);
            Transform t = original.transform;
            copy.transform.local = t.local;
            copy.transform.localScaleValue = t.localScaleValue;
            copy.transform.localEuler = t.localEuler;
            map[original] = copy;
            map[t] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                var made = (Component)c.ShallowCopy();
                made.id = ++lastId;
                made.gameObject = copy;
                if (made is MonoBehaviour b) b.awoken = b.started = b.wasEnabled = false;
                if (made is Animator an) an.triggers = new HashSet<string>(an.triggers);
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in t.children.ToArray()) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void Remap(Component comp, Dictionary<object, object> map)
        {
            for (Type type = comp.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(comp);
                    if (value is Object o && map.TryGetValue(o, out object made)) f.SetValue(comp, made);
                    else if (value is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is object e && map.TryGetValue(e, out object m)) copy[i] = (Object)m;
                        f.SetValue(comp, copy);
                    }
                }
        }
    }
}
