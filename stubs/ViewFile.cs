// Stand-in for the Unity engine's prefab and scene files: reads the plain view format of ../shared/DESIGN.md
// ("name [-] [: Component ...]" a line, two spaces of indent a level, ".Component.field = value" lines; a list's
// entries split at '|' when it holds one, else at commas; asset fields take Resources paths; events take @path:Component.Method).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class ViewFile
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>Reads a view file into its top objects, kept out of the scene until instantiated or loaded.</summary>
        public static List<GameObject> Load(string file)
        {
            var tops = new List<GameObject>();
            var stack = new List<GameObject>();
            var fields = new List<Tuple<GameObject, GameObject, string>>();
            foreach (var raw in File.ReadAllLines(file))
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = (raw.Length - raw.TrimStart(' ').Length) / 2;
                string line = raw.Trim();
                if (line.StartsWith("."))
                {
                    fields.Add(Tuple.Create(stack[depth - 1], stack[0], line.Substring(1)));
                    continue;
                }
                int colon = line.IndexOf(" : ");
                string head = colon < 0 ? line : line.Substring(0, colon).Trim();
                bool inactive = head.EndsWith(" -");
                if (inactive) head = head.Substring(0, head.Length - 2).Trim();
                var go = new GameObject(head, true);
                go.activeSelf_ = !inactive;
                if (colon >= 0)
                    foreach (var cname in line.Substring(colon + 3).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        Type t = FindType(cname);
                        if (t == null) throw new InvalidDataException(file + ": no component type " + cname);
                        if (typeof(Transform).IsAssignableFrom(t)) continue;
                        var c = (Component)Activator.CreateInstance(t, true);
                        c.gameObject = go;
                        Host.FillDefaults(c);
                        go.components.Add(c);
                    }
                if (depth == 0) { go.template = true; tops.Add(go); }
                else go.transform.SetParentRaw(stack[depth - 1].transform);
                if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
            }
            foreach (var f in fields) SetField(f.Item1, f.Item2, tops, f.Item3, file);
            return tops;
        }

        static Type FindType(string name)
        {
            Type t;
            if (types.TryGetValue(name, out t)) return t;
            try { Assembly.Load("Game"); } catch (Exception) { }
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
                .FirstOrDefault(x => (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x));
            types[name] = t;
            return t;
        }

        static void SetField(GameObject go, GameObject top, List<GameObject> tops, string spec, string file)
        {
            int eq = spec.IndexOf('=');
            string left = spec.Substring(0, eq).Trim(), value = spec.Substring(eq + 1).Trim();
            int dot = left.IndexOf('.');
            Type ct = FindType(left.Substring(0, dot));
            Component comp = ct == null ? null : go.GetComponent(ct);
            if (comp == null) throw new InvalidDataException(file + ": " + go.name + " has no " + left.Substring(0, dot));
            string member = left.Substring(dot + 1);
            var fi = comp.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            var pi = fi == null ? comp.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            if (fi == null && pi == null) throw new InvalidDataException(file + ": " + comp.GetType().Name + " has no member " + member);
            Type mt = fi != null ? fi.FieldType : pi.PropertyType;
            if (typeof(Events.UnityEvent).IsAssignableFrom(mt))
            {
                // "@path:Component.Method": that public method of that component becomes a listener.
                int colon = value.LastIndexOf(':');
                string[] call = value.Substring(colon + 1).Split('.');
                Type tt = FindType(call[0]);
                var target = tt == null ? null : ((GameObject)Convert(value.Substring(0, colon), typeof(GameObject), top, tops, file)).GetComponent(tt);
                var method = target?.GetType().GetMethod(call[1], Type.EmptyTypes);
                if (method == null) throw new InvalidDataException(file + ": no public " + call[1] + "() of a " + call[0] + " at " + value);
                var ev = (Events.UnityEvent)(fi != null ? fi.GetValue(comp) : pi.GetValue(comp));
                // Only a public method taking no arguments can be hooked here, while Unity's saved
                // event calls can also pass one fixed int, float, string, bool or object argument.
                ev.persistent.Add(new KeyValuePair<Object, MethodInfo>(target, method));
                return;
            }
            object v = Convert(value, mt, top, tops, file);
            if (fi != null) fi.SetValue(comp, v); else pi.SetValue(comp, v);
        }

        static object Convert(string value, Type t, GameObject top, List<GameObject> tops, string file)
        {
            if (t == typeof(string)) return value.Replace("\\n", "\n");
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                // Entries are split at '|' when the value holds one (an entry may then hold commas), else at commas.
                var items = value.Split(value.Contains('|') ? '|' : ',', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                foreach (var s in items) list.Add(Convert(s, et, top, tops, file));
                if (!t.IsArray) return list;
                var arr = Array.CreateInstance(et, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (value.Length == 0 || value == "null") return null;
                // These assets are taken by Resources path when the file is read, whereas a Unity
                // prefab or scene file refers to assets by GUID and file ID.
                if (t == typeof(Sprite) || t == typeof(Texture2D) || t == typeof(AudioClip)) return Resources.Load(value, t);
                string path = value.TrimStart('@');
                Transform tr = path.Length == 0 ? top.transform : top.transform.Find(path);
                if (tr == null)
                {
                    string[] parts = path.Split(new[] { '/' }, 2);
                    var other = tops.FirstOrDefault(x => x.name == parts[0]);
                    tr = other == null ? null : parts.Length == 1 ? other.transform : other.transform.Find(parts[1]);
                }
                if (tr == null) throw new InvalidDataException(file + ": no object at " + value);
                if (t == typeof(GameObject)) return tr.gameObject;
                return tr.gameObject.GetComponent(t) ?? throw new InvalidDataException(file + ": " + value + " has no " + t.Name);
            }
            if (t.IsEnum) return Enum.Parse(t, value);
            if (t == typeof(bool)) return bool.Parse(value);
            var nums = value.Split(',').Select(s => float.Parse(s.Trim(), System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            if (t == typeof(Vector3)) return new Vector3(nums[0], nums[1], nums.Length > 2 ? nums[2] : 0);
            if (t == typeof(Vector2)) return new Vector2(nums[0], nums[1]);
            if (t == typeof(Color)) return new Color(nums[0], nums[1], nums[2], nums.Length > 3 ? nums[3] : 1);
            return System.Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
