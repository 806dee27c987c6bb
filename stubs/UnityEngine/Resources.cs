// Stand-in for the Unity engine (UnityEngine): Resources.Load reads the Resources folder beside the
// running program (the build copies src/Resources there). *.prefab is a view in the plain text
// form (one object a line, two spaces of indent a level: name, component type names,
// field=value pairs for the component before them, and an optional "text" for its Text);
// *.json / *.txt give a TextAsset, *.png a Sprite, *.wav an AudioClip. A missing file gives null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        static readonly string[] s_extensions = { ".prefab", ".json", ".txt", ".png", ".wav" };

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            foreach (string ext in s_extensions)
            {
                string file = Path.Combine(Root, path + ext);
                if (!File.Exists(file)) continue;
                if (!s_cache.TryGetValue(file, out Object asset))
                {
                    asset = Read(file, ext);
                    asset.name = Path.GetFileName(path);
                    s_cache[file] = asset;
                }
                if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }

        static Object Read(string file, string ext)
        {
            switch (ext)
            {
                case ".prefab": return Prefab.Parse(File.ReadAllLines(file), file);
                case ".png":
                    byte[] png = File.ReadAllBytes(file);
                    Texture2D tex = Texture2D.FromPng(png) ?? new Texture2D(1, 1);
                    // A PNG always loads here as a Sprite sized from its header, with no pixels,
                    // so Load<Texture2D> gives null for it; Unity loads a PNG as a Texture2D, and
                    // also gives a Sprite only when the image is imported as one.
                    return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                // This clip holds no samples, length or frequency; Unity's imported clip carries
                // the decoded audio.
                case ".wav": return new AudioClip();
                default:
                    byte[] bytes = File.ReadAllBytes(file);
                    return new TextAsset { text = Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF') };
            }
        }
    }

    static class Prefab
    {
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        internal static GameObject Parse(string[] lines, string file)
        {
            GameObject root = null;
            List<Transform> levels = new List<Transform>();
            List<Action> fields = new List<Action>();
            foreach (string raw in lines)
            {
                if (raw.Trim().Length == 0) continue;
                int depth = (raw.Length - raw.TrimStart(' ').Length) / 2;
                List<string> tokens = Tokens(raw.Trim());
                string name = Unquote(tokens[0]);
                bool active = !name.StartsWith("-");
                GameObject go = new GameObject(active ? name : name.Substring(1), true);
                go.m_activeSelf = active;
                if (depth == 0) root = go;
                else
                {
                    Transform parent = levels[depth - 1];
                    go.transform.m_parent = parent;
                    parent.m_children.Add(go.transform);
                }
                if (levels.Count > depth) levels.RemoveRange(depth, levels.Count - depth);
                levels.Add(go.transform);

                Component last = null;
                foreach (string token in tokens.Skip(1))
                {
                    if (token.StartsWith("\""))
                        go.GetComponent<UI.Text>().text = Unquote(token);
                    else if (token.Contains('='))
                    {
                        int cut = token.IndexOf('=');
                        Component target = last;
                        string field = token.Substring(0, cut), value = Unquote(token.Substring(cut + 1));
                        fields.Add(() => SetField(target, field, value, root, file));
                    }
                    else
                    {
                        last = token == "Transform" || token == "RectTransform" ? go.transform : AddComponent(go, FindType(token, file));
                    }
                }
            }
            foreach (Action set in fields) set();
            return root;
        }

        static Component AddComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = go;
            go.m_components.Add(c);
            return c;
        }

        static Type FindType(string name, string file)
        {
            if (!s_types.TryGetValue(name, out Type type))
            {
                type = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                    .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
                s_types[name] = type;
            }
            if (type == null) throw new InvalidDataException(file + ": no component type " + name);
            return type;
        }

        static void SetField(Component target, string field, string value, GameObject root, string file)
        {
            FieldInfo f = target?.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null) throw new InvalidDataException(file + ": no field " + field + " on " + target);
            f.SetValue(target, Value(f.FieldType, value, root, file));
        }

        static object Value(Type type, string value, GameObject root, string file)
        {
            if (type == typeof(string)) return value;
            if (type.IsEnum) return Enum.Parse(type, value);
            if (type.IsPrimitive) return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (type.IsArray)
            {
                string[] parts = value.Length == 0 ? new string[0] : value.Split(',');
                Array a = Array.CreateInstance(type.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++) a.SetValue(Value(type.GetElementType(), parts[i], root, file), i);
                return a;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (string part in value.Split(',')) list.Add(Value(type.GetGenericArguments()[0], part, root, file));
                return list;
            }
            Transform t = value == "." ? root.transform : root.transform.Find(value);
            if (t == null) throw new InvalidDataException(file + ": no object " + value);
            if (type == typeof(GameObject)) return t.gameObject;
            return t.GetComponent(type) ?? throw new InvalidDataException(file + ": " + value + " has no " + type.Name);
        }

        static List<string> Tokens(string line)
        {
            List<string> tokens = new List<string>();
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '\\' && quoted && i + 1 < line.Length && line[i + 1] == '"') { current.Append("\\\""); i++; continue; }
                if (c == '"') quoted = !quoted;
                if (c == ' ' && !quoted)
                {
                    if (current.Length > 0) tokens.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            if (current.Length > 0) tokens.Add(current.ToString());
            return tokens;
        }

        static string Unquote(string s)
        {
            if (s.Length >= 2 && s.StartsWith("\"") && s.EndsWith("\"")) s = s.Substring(1, s.Length - 2);
            return s.Replace("\\\"", "\"");
        }
    }
}
