// Stand-in for the Unity engine (not Unity itself): objects, components, their lifecycle,
// coroutines and the host's frame loop, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null) return;
            if (t > 0f) { Host.Later(t, () => Destroy(obj)); return; }
            if (!Host.destroyQueue.Contains(obj)) Host.destroyQueue.Add(obj);
        }
        public static void DestroyObject(Object obj, float t = 0f) { Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
        /// <summary>
        /// The worldPositionStays argument is ignored here. The clone always takes the original's
        /// local position, rotation and scale under the new parent, as if the argument were false.
        /// In Unity, passing true places the clone directly in world space instead.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, true, position, rotation); }
        public static Object Instantiate(Object original) { return Clone(original, null, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, position, rotation); }

        static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // An Object that is neither a GameObject nor a Component comes back as the same
            // instance, not a copy. Unity clones such objects too, for example a ScriptableObject
            // or a Material.
            if (src == null) return original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            copy.transform.SetParentRaw(parent);
            if (placed) { copy.transform.position = position; copy.transform.rotation = rotation; }
            if (parent == null) Host.roots.Add(copy);
            copy.Revive();
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true);
            go.activeSelf_ = src.activeSelf_;
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.localRotation = src.transform.localRotation;
            ((RectTransform)go.transform).sizeDelta = ((RectTransform)src.transform).sizeDelta;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in src.transform.children)
                CopyTree(child.gameObject, map).transform.SetParentRaw(go.transform);
            return go;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly
                        && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(from.GetType()))
                f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).enabled_ = b.enabled_;
            from.CopyTo(to, map);
        }

        internal static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) nl.Add(Remap(e, map));
                return nl;
            }
            // Any other reference is shared by the original and the clone here, such as an
            // instance of a plain serializable class or a dictionary. A list of such instances is
            // new, but its elements are shared. Unity gives the clone its own copy of a
            // serializable class, and it does not copy a dictionary at all.
            return v;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool template;
        internal bool keep;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false)
        {
            Host.roots.Add(this);
        }
        internal GameObject(string name, bool detached)
        {
            this.name = name;
            // Every object, UI or not, gets a RectTransform here. In Unity, an object made with
            // new GameObject has a plain Transform.
            var t = new RectTransform();
            t.gameObject = this;
            components.Add(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelf_; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelf_) return false;
                var p = transform.parent;
                return p == null ? !template : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            bool was = activeInHierarchy;
            activeSelf_ = value;
            if (!was && activeInHierarchy) Revive();
            // Not "active only": this object is already inactive, and its live behaviours get OnDisable too.
            else if (was && !activeInHierarchy) Host.ForTree(this, false, c => (c as Behaviour)?.Disable());
        }

        internal void Revive()
        {
            if (activeInHierarchy) Host.ForTree(this, true, c => (c as Behaviour)?.Enable());
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Host.FillDefaults(c);
            components.Add(c);
            if (activeInHierarchy) (c as Behaviour)?.Enable();
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t && !c.destroyed) return t; return default(T); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Host.ForTree(this, !includeInactive, c => { if (c is T t) list.Add(t); });
            return list.ToArray();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            if (activeInHierarchy)
                foreach (var c in components.ToList())
                {
                    var m = Host.FindMethod(c.GetType(), methodName, value);
                    if (m == null) continue;
                    found = true;
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (var root in Host.roots.ToList())
            {
                if (!root.activeInHierarchy) continue;
                if (name.Contains("/"))
                {
                    if (root.name != parts[0]) continue;
                    var t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                else
                {
                    GameObject hit = null;
                    Host.ForTree(root, true, c => { if (hit == null && c is Transform && c.gameObject.name == name) hit = c.gameObject; });
                    if (hit != null) return hit;
                }
            }
            return null;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class MissingReferenceException : Exception { public MissingReferenceException(string message) : base(message) { } }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        /// <summary>As in Unity, a destroyed component's transform throws (a late callback of a destroyed panel stops there).</summary>
        public Transform transform { get { if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it."); return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
        internal virtual void CopyTo(Component other, Dictionary<Object, Object> map) { }
    }

    public class Behaviour : Component
    {
        internal bool enabled_ = true, awoken, started, live;
        public bool enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                if (value) Enable(); else if (live) { live = false; Host.Call(this, "OnDisable"); }
            }
        }
        public bool isActiveAndEnabled { get { return live; } }

        internal void Enable()
        {
            if (destroyed || gameObject == null || !gameObject.activeInHierarchy) return;
            if (!awoken) { awoken = true; Host.Call(this, "Awake"); }
            if (enabled_ && !live && !destroyed && gameObject.activeInHierarchy)
            {
                live = true;
                if (!Host.behaviours.Contains(this)) Host.behaviours.Add(this);
                Host.Call(this, "OnEnable");
            }
        }
        internal void Disable()
        {
            if (this is MonoBehaviour mb) mb.coroutines.Clear();
            if (!live) return;
            live = false;
            Host.Call(this, "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(routine);
            coroutines.Add(co);
            co.Step(this);
            return co;
        }
    }

    public class YieldInstruction { }
    /// <summary>
    /// keepWaiting defaults to false here, so a subclass that does not override it stops waiting on
    /// the next step. In Unity, keepWaiting is abstract and every subclass must supply it.
    /// </summary>
    public class CustomYieldInstruction : YieldInstruction { public virtual bool keepWaiting { get { return false; } } }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        float wakeAt;
        object waitOn;

        internal Coroutine(IEnumerator routine) { stack.Push(routine); }

        bool Waiting()
        {
            if (Time.time < wakeAt) return true;
            if (waitOn is Coroutine c) return !c.done;
            if (waitOn is AsyncOperation a) return !a.isDone;
            if (waitOn is WWW w) return !w.isDone;
            if (waitOn is CustomYieldInstruction y) return y.keepWaiting;
            return false;
        }

        internal void Step(MonoBehaviour owner)
        {
            if (done || Waiting()) return;
            waitOn = null;
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; break; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator inner) { stack.Push(inner); continue; }
                if (y is WaitForSeconds ws) wakeAt = Time.time + ws.seconds;
                else waitOn = y;
                return;
            }
            done = true;
            owner.coroutines.Remove(this);
        }
    }

    /// <summary>The host's part (what Unity's player does): frames, taps and a text dump of the screen.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Timed> timed = new List<Timed>();
        internal static string pendingScene;
        internal static AsyncOperation pendingOp;

        /// <summary>Raised once a frame after Updates and coroutines, before end-of-frame destroys (tweens run here).</summary>
        public static event Action<float> AfterUpdate;

        internal class Timed { public float at; public Action act; }
        internal static void Later(float delay, Action act)
        {
            timed.Add(new Timed { at = Time.time + delay, act = act });
        }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Frame(float dt = 1f / 30f)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (var b in behaviours.ToList())
                if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours.ToList())
                if (b.live && b.started) Call(b, "Update");
            foreach (var t in timed.Where(t => t.at <= Time.time).ToList()) { timed.Remove(t); t.act(); }
            foreach (var b in behaviours.ToList())
                if (b is MonoBehaviour mb && mb.gameObject != null && mb.gameObject.activeInHierarchy)
                    foreach (var co in mb.coroutines.ToList()) co.Step(mb);
            foreach (var b in behaviours.ToList())
                if (b.live && b.started) Call(b, "LateUpdate");
            AfterUpdate?.Invoke(dt);
            EndOfFrame();
        }

        /// <summary>Runs frames for the given seconds.</summary>
        public static void Run(float seconds, float dt = 1f / 30f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }

        internal static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                var list = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            behaviours.RemoveAll(b => b.destroyed);
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                LoadScene(s);
                pendingOp.isDone = true;
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                ForTree(go, false, c => { (c as Behaviour)?.Disable(); });
                ForTree(go, false, c => { if (c is Behaviour b && b.awoken) Call(b, "OnDestroy"); });
                ForTree(go, false, c => { c.destroyed = true; c.gameObject.destroyed = true; });
                go.transform.SetParentRaw(null);
                roots.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                (c as Behaviour)?.Disable();
                if (c is Behaviour b && b.awoken) Call(b, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>Unloads every object not kept by DontDestroyOnLoad and loads the scene view file.</summary>
        public static void LoadScene(string name)
        {
            foreach (var r in roots.ToList()) if (!r.keep) DestroyNow(r);
            string dir = Environment.GetEnvironmentVariable("GAME_SCENES");
            if (string.IsNullOrEmpty(dir)) dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Scenes");
            var tops = ViewFile.Load(System.IO.Path.Combine(dir, name + ".scene"));
            SceneManagement.SceneManager.current = name;
            foreach (var t in tops) { t.template = false; roots.Add(t); }
            foreach (var t in tops) t.Revive();
        }

        /// <summary>Destroys everything, kept objects too, and resets time: a fresh start of the player.</summary>
        public static void Reset()
        {
            // OnDestroy may create objects (a singleton's GetInstance): they go too.
            for (int i = 0; i < 5 && roots.Count > 0; i++) foreach (var r in roots.ToList()) DestroyNow(r);
            roots.Clear(); behaviours.Clear(); destroyQueue.Clear(); timed.Clear();
            pendingScene = null;
            Time.time = 0;
            PlayerPrefs.loadedFrom = null;
            Resources.cache.Clear();
        }

        /// <summary>What a touch on the object does: pointer clicks on the nearest handler up the tree, and OnMouseUp; false when nothing answers.</summary>
        public static bool Tap(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) { Console.WriteLine("tap: not on screen"); return false; }
            bool mouseUp = false;
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour mb && mb.live && FindMethod(mb.GetType(), "OnMouseUp", null) != null) { mouseUp = true; Call(mb, "OnMouseUp"); }
            for (var t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.components.OfType<EventSystems.IPointerClickHandler>()
                    .Where(h => !(h is Behaviour b) || b.live).ToList();
                if (handlers.Count == 0) continue;
                var data = new EventSystems.PointerEventData();
                foreach (var h in handlers)
                {
                    try { h.OnPointerClick(data); }
                    catch (Exception e) { Debug.LogException(e); }
                }
                return true;
            }
            return mouseUp;
        }

        public static bool Tap(string path)
        {
            return Tap(FindPath(path));
        }

        /// <summary>An object by its path from the scene roots, active or not; where several share the path, the shown one.</summary>
        public static GameObject FindPath(string path)
        {
            string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var all = roots.ToList().SelectMany(r => Matches(r.transform, parts, 0)).ToList();
            return all.FirstOrDefault(go => go.activeInHierarchy) ?? all.FirstOrDefault();
        }
        static IEnumerable<GameObject> Matches(Transform t, string[] parts, int i)
        {
            if (t.name != parts[i]) return Enumerable.Empty<GameObject>();
            if (i == parts.Length - 1) return new[] { t.gameObject };
            return t.children.ToList().SelectMany(c => Matches(c, parts, i + 1));
        }

        /// <summary>A finger's drag: moves the content of the ScrollRect at or above the object and raises its onValueChanged.</summary>
        public static bool Drag(string path, float dx, float dy)
        {
            var go = FindPath(path);
            if (go == null || !go.activeInHierarchy) { Console.WriteLine("drag: not on screen"); return false; }
            for (var t = go.transform; t != null; t = t.parent)
            {
                var scroll = t.GetComponent<UI.ScrollRect>();
                if (scroll == null || !scroll.isActiveAndEnabled) continue;
                scroll.content.localPosition += new Vector3(dx, dy, 0);
                scroll.onValueChanged.Invoke();
                return true;
            }
            return false;
        }

        /// <summary>The active tree, two spaces a level, with each Text's text, and the local position, z rotation and Image sprite where set.</summary>
        public static string Dump()
        {
            var sb = new System.Text.StringBuilder();
            foreach (var r in roots.ToList()) DumpTree(r.transform, 0, sb);
            return sb.ToString();
        }
        static void DumpTree(Transform t, int depth, System.Text.StringBuilder sb)
        {
            if (!t.gameObject.activeSelf) return;
            sb.Append(new string(' ', depth * 2)).Append(t.name);
            var text = t.GetComponent<UI.Text>();
            if (text != null && !string.IsNullOrEmpty(text.text)) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            if (t.localPosition != Vector3.zero) sb.Append(" at ").Append(t.localPosition);
            if (t.localEulerAngles.z != 0) sb.Append(" turned ").Append(t.localEulerAngles.z.ToString("0.#"));
            var image = t.GetComponent<UI.Image>();
            if (image != null && image.sprite != null) sb.Append(" sprite ").Append(image.sprite.name);
            sb.AppendLine();
            foreach (var c in t.children.ToList()) DumpTree(c, depth + 1, sb);
        }

        internal static void ForTree(GameObject go, bool activeOnly, Action<Component> act)
        {
            if (activeOnly && !go.activeSelf_) return;
            foreach (var c in go.components.ToList()) act(c);
            foreach (var child in go.transform.children.ToList()) ForTree(child.gameObject, activeOnly, act);
        }

        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            for (var t = type; t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    var ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))))
                        return m;
                }
            return null;
        }

        internal static void Call(Component c, string method)
        {
            var m = FindMethod(c.GetType(), method, null);
            if (m == null || m.GetParameters().Length != 0) return;
            try
            {
                var r = m.Invoke(c, null);
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void FillDefaults(Component c)
        {
            foreach (var f in Object.SerializedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                var ft = f.FieldType;
                if (ft == typeof(string)) f.SetValue(c, "");
                else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }
    /// <summary>The game only imports it; the player's host and the tests read the active scene.</summary>
    public static class SceneManager
    {
        internal static string current = "";
        public static Scene GetActiveScene() { return new Scene { name = current }; }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// This PointerEventData carries no data and takes no constructor argument. Unity's is built
    /// from an EventSystem and holds the pointer's position, button and press state, none of which
    /// a click handler can read here.
    /// </summary>
    public class PointerEventData { }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
