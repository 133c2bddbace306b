// Stand-in for the Unity engine: Resources.Load, reading Resources/<path> under AppContext.BaseDirectory, and the view-file loader.
//
// Files: <path>.txt or <path>.bytes give a TextAsset; <path>.json is a VIEW FILE and gives a GameObject template
// (a prefab: not in the scene, never updated or found; Object.Instantiate makes the live copy). Anything no file
// provides comes back as a blank placeholder of the asked type named after the path's last part (an untyped Load
// with no file gives an empty GameObject template). The same path loads the same object every time (cached).
//
// View file (JSON): one object node, the root:
//   { "name": "Panel", "active": true, "layer": 5, "tag": "Player",
//     "components": [ { "type": "UnityEngine.Transform", "fields": { "localPosition": { "x": 0, "y": 1, "z": 0 } } },
//                     { "type": "RewardItemUI", "fields": { "nameText": "@Name:UnityEngine.UI.Text", "icon": "res:Icons/coin",
//                                                            "count": 3, "tags": [ "a", "b" ], "root": "@" } } ],
//     "children": [ { "name": "Name", "components": [ { "type": "UnityEngine.UI.Text", "fields": { "text": "Coin" } } ] } ] }
// - "active" defaults to true, "layer" to 0, "tag" to "Untagged"; "components" and "children" may be left out.
// - "type": a full type name (engine or game), looked up in all loaded assemblies (a plain class name also works).
//   "UnityEngine.Transform" sets values on the object's own transform.
// - "fields": by name, a public or [SerializeField] field (inherited too), else a public settable property.
//   Values follow the member's type: numbers, strings, bools, enums (name or number), arrays/lists of values,
//   a JSON object for a struct or [Serializable] class ({"x":..,"y":..,"z":..} for vectors, {"r":..,"g":..,"b":..,"a":..}
//   for colors). Into a member of an engine-object type a string is a reference:
//     "@"                   the view's root GameObject;
//     "@A/B"                the GameObject at path A/B from the root (for a component-typed member: its component of that type);
//     "@A/B:TypeName"       the component TypeName (full or short name) on that GameObject;
//     "res:Some/Path"       Resources.Load("Some/Path", memberType), e.g. a Sprite placeholder;
//     null                  no reference.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static void ClearCache() => cache.Clear();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out Object hit)) return hit;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string last = path.Substring(path.LastIndexOf('/') + 1);
            Object result;
            bool wantsGo = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (type.IsAssignableFrom(typeof(TextAsset)) && (File.Exists(file + ".txt") || File.Exists(file + ".bytes")))
                result = new TextAsset(File.ReadAllBytes(File.Exists(file + ".txt") ? file + ".txt" : file + ".bytes")) { name = last };
            else if (wantsGo)
            {
                GameObject go = cache.TryGetValue((path, typeof(GameObject)), out Object g) ? (GameObject)g
                    : File.Exists(file + ".json") ? BuildView(File.ReadAllText(file + ".json"), last) : Template(last);
                cache[(path, typeof(GameObject))] = go;
                result = go;
                if (typeof(Component).IsAssignableFrom(type)) result = go.GetComponent(type) ?? (File.Exists(file + ".json") ? null : Prefab(() => go.AddComponent(type)));
            }
            else
            {
                result = (Object)Activator.CreateInstance(type, true);
                result.name = last;
            }
            cache[(path, type)] = result;
            return result;
        }

        static T Prefab<T>(Func<T> make)
        {
            bool p = GameObject.buildingPrefab, l = GameObject.loading;
            GameObject.buildingPrefab = GameObject.loading = true;
            try { return make(); }
            finally { GameObject.buildingPrefab = p; GameObject.loading = l; }
        }

        static GameObject Template(string name) => Prefab(() => new GameObject(name));

        /// <summary>Builds a view file into a GameObject template (see the format at the top of this file).</summary>
        internal static GameObject BuildView(string json, string fallbackName) => Prefab(() =>
        {
            using JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            var nodes = new List<(JsonElement, GameObject)>();
            GameObject root = BuildNode(doc.RootElement, null, fallbackName, nodes);
            var comps = new List<(JsonElement, Component)>();
            foreach (var (el, go) in nodes)
                if (el.TryGetProperty("components", out JsonElement list))
                    foreach (JsonElement ce in list.EnumerateArray())
                    {
                        Type t = FindType(ce.GetProperty("type").GetString());
                        comps.Add((ce, t == typeof(Transform) ? go.transform : go.AddComponent(t)));
                    }
            foreach (var (ce, c) in comps)
                if (ce.TryGetProperty("fields", out JsonElement fields))
                    foreach (JsonProperty p in fields.EnumerateObject()) SetMember(c, p.Name, p.Value, root);
            return root;
        });

        static GameObject BuildNode(JsonElement el, Transform parent, string fallbackName, List<(JsonElement, GameObject)> nodes)
        {
            var go = new GameObject(el.TryGetProperty("name", out JsonElement n) ? n.GetString() : fallbackName);
            if (el.TryGetProperty("layer", out JsonElement layer)) go.layer = layer.GetInt32();
            if (el.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
            if (el.TryGetProperty("active", out JsonElement active)) go.activeSelfField = active.GetBoolean();
            if (parent != null) go.transform.SetParent(parent, false);
            nodes.Add((el, go));
            if (el.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement c in children.EnumerateArray()) BuildNode(c, go.transform, "GameObject", nodes);
            return go;
        }

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if ((t = a.GetType(name)) != null) return types[name] = t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                foreach (Type x in all) if (x != null && x.Name == name && typeof(Component).IsAssignableFrom(x)) return types[name] = x;
            }
            throw new ArgumentException("View file: unknown type " + name);
        }

        static void SetMember(object target, string name, JsonElement value, GameObject root)
        {
            foreach (FieldInfo f in Object.Fields(target.GetType()))
                if (f.Name == name && !f.IsStatic) { f.SetValue(target, Convert(value, f.FieldType, root)); return; }
            PropertyInfo p = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
            if (p == null || !p.CanWrite) throw new ArgumentException("View file: " + target.GetType().Name + " has no field " + name);
            p.SetValue(target, Convert(value, p.PropertyType, root));
        }

        static object Convert(JsonElement v, Type t, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.GetBoolean();
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            if (t.IsPrimitive) return System.Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(t)) return Reference(v.GetString(), t, root);
            if (t.IsArray)
            {
                Array a = Array.CreateInstance(t.GetElementType(), v.GetArrayLength());
                int i = 0;
                foreach (JsonElement e in v.EnumerateArray()) a.SetValue(Convert(e, t.GetElementType(), root), i++);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, t.GetGenericArguments()[0], root));
                return list;
            }
            object o = Activator.CreateInstance(t, true);
            foreach (JsonProperty p in v.EnumerateObject()) SetMember(o, p.Name, p.Value, root);
            return o;
        }

        static Object Reference(string s, Type t, GameObject root)
        {
            if (s.StartsWith("res:")) return Load(s.Substring(4), t);
            if (!s.StartsWith("@")) throw new ArgumentException("View file: a reference must start with @ or res: (" + s + ")");
            string path = s.Substring(1), typeName = null;
            int colon = path.IndexOf(':');
            if (colon >= 0) { typeName = path.Substring(colon + 1); path = path.Substring(0, colon); }
            GameObject go = path.Length == 0 ? root : root.transform.Find(path)?.gameObject;
            if (go is null) throw new ArgumentException("View file: no object at " + s);
            if (typeName != null)
            {
                foreach (Component c in go.components)
                    if (c.GetType().FullName == typeName || c.GetType().Name == typeName) return c;
                throw new ArgumentException("View file: no component at " + s);
            }
            return typeof(Component).IsAssignableFrom(t) ? go.GetComponent(t) : go;
        }
    }
}
