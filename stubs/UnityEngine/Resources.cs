// Stand-in for Unity's Resources (not the engine): reads JSON prefabs and assets, blank .png art and .wav clips from Resources.Root.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Builds objects from JSON files rather than imported assets: prefabs become GameObject trees,
    /// other JSON fills a new object by reflection, and .png and .wav files give assets that hold
    /// only a size or a length.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static Dictionary<string, Type> types;

        /// <summary>
        /// All paths resolve under this one folder, whereas Unity merges every Resources folder of
        /// the project.
        /// </summary>
        public static string Root { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            if (typeof(Component).IsAssignableFrom(type))
            {
                return (Load(path, typeof(GameObject)) as GameObject)?.GetComponent(type);
            }
            var file = Path.Combine(Root, path);
            bool art = File.Exists(file + ".png");
            var key = file + "|" + (art ? type.Name : "");
            if (!cache.TryGetValue(key, out var asset))
            {
                asset = Read(file, type);
                if (asset == null)
                {
                    return null;
                }
                cache[key] = asset;
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        internal static void ClearCache() => cache.Clear();

        static Object Read(string file, Type type)
        {
            var name = Path.GetFileName(file);
            if (File.Exists(file + ".json"))
            {
                using var doc = JsonDocument.Parse(File.ReadAllText(file + ".json"));
                var json = doc.RootElement;
                if (type == typeof(GameObject) || (type == typeof(Object) && !json.TryGetProperty("type", out _)))
                {
                    return LoadPrefab(file, name, json);
                }
                var asset = (Object)Create(json.TryGetProperty("type", out var t) ? FindType(t.GetString()) : type);
                asset.name = name;
                cache[file + "|"] = asset;
                Fill(asset, json, null);
                return asset;
            }
            if (File.Exists(file + ".png"))
            {
                var bytes = File.ReadAllBytes(file + ".png");
                // Width and height come from the PNG header alone; the texture gets no pixels,
                // unlike Unity, which decodes the image.
                var texture = new Texture2D(BigEndian(bytes, 16), BigEndian(bytes, 20)) { name = name };
                return typeof(Texture).IsAssignableFrom(type) ? texture : new Sprite(texture) { name = name };
            }
            if (File.Exists(file + ".wav"))
            {
                // Only the length is taken, as the data chunk size over the fmt byte rate, so
                // 88200 bytes at 44100 bytes per second give 2 seconds; Unity decodes the samples.
                return new AudioClip(WavLength(File.ReadAllBytes(file + ".wav"))) { name = name };
            }
            return null;
        }

        static int BigEndian(byte[] b, int at) => (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];

        static float WavLength(byte[] b)
        {
            int byteRate = 0;
            for (int at = 12; at + 8 <= b.Length; at += 8 + BitConverter.ToInt32(b, at + 4) + (BitConverter.ToInt32(b, at + 4) & 1))
            {
                var id = System.Text.Encoding.ASCII.GetString(b, at, 4);
                if (id == "fmt ")
                {
                    byteRate = BitConverter.ToInt32(b, at + 16);
                }
                else if (id == "data")
                {
                    return (float)BitConverter.ToInt32(b, at + 4) / byteRate;
                }
            }
            return 0;
        }

        static GameObject LoadPrefab(string file, string name, JsonElement json)
        {
            var fills = new List<(object, JsonElement)>();
            var root = Build(json, null, fills);
            if (!json.TryGetProperty("name", out _))
            {
                root.name = name;
            }
            cache[file + "|"] = root;
            foreach (var (target, values) in fills)
            {
                Fill(target, values, root);
            }
            return root;
        }

        static GameObject Build(JsonElement json, Transform parent, List<(object, JsonElement)> fills)
        {
            var go = new GameObject(json.TryGetProperty("name", out var n) ? n.GetString() : "GameObject", false);
            if (json.TryGetProperty("active", out var active))
            {
                go.activeSelfValue = active.GetBoolean();
            }
            if (json.TryGetProperty("layer", out var layer))
            {
                go.layer = layer.ValueKind == JsonValueKind.String ? LayerMask.NameToLayer(layer.GetString()) : layer.GetInt32();
            }
            if (json.TryGetProperty("tag", out var tag))
            {
                go.tag = tag.GetString();
            }
            if (json.TryGetProperty("components", out var components))
            {
                foreach (var c in components.EnumerateArray())
                {
                    var type = FindType(c.GetProperty("type").GetString());
                    fills.Add((type == typeof(Transform) ? go.transform : go.AddComponent(type), c));
                }
            }
            var t = go.transform;
            if (json.TryGetProperty("position", out var position))
            {
                t.localPosition = (Vector3)Value(position, typeof(Vector3), null);
            }
            if (json.TryGetProperty("rotation", out var rotation))
            {
                t.localRotation = Quaternion.Euler((Vector3)Value(rotation, typeof(Vector3), null));
            }
            if (json.TryGetProperty("scale", out var scale))
            {
                t.localScale = (Vector3)Value(scale, typeof(Vector3), null);
            }
            if (parent != null)
            {
                t.SetParent(parent, false);
            }
            if (json.TryGetProperty("children", out var children))
            {
                foreach (var child in children.EnumerateArray())
                {
                    Build(child, t, fills);
                }
            }
            return go;
        }

        /// <summary>
        /// Sets the serialized fields named in the JSON object, or else a public writable property of that name.
        /// </summary>
        static void Fill(object target, JsonElement json, GameObject root)
        {
            var type = target.GetType();
            foreach (var p in json.EnumerateObject())
            {
                if (p.Name == "type")
                {
                    continue;
                }
                var field = Serialization.Field(type, p.Name);
                if (field != null)
                {
                    field.SetValue(target, Value(p.Value, field.FieldType, root));
                    continue;
                }
                // Falling back to properties goes beyond Unity, whose serializer writes fields
                // only.
                var property = type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public);
                if (property == null || !property.CanWrite)
                {
                    // A JSON key with no matching field or property throws here, while Unity's
                    // loader drops serialized data it has no field for.
                    throw new InvalidDataException($"Resources: {type.Name} has no field or property '{p.Name}'");
                }
                property.SetValue(target, Value(p.Value, property.PropertyType, root));
            }
        }

        static object Value(JsonElement v, Type type, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string))
            {
                return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            }
            if (type.IsEnum)
            {
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt64());
            }
            if (type == typeof(bool))
            {
                return v.GetBoolean();
            }
            if (type.IsPrimitive)
            {
                return Convert.ChangeType(v.GetDouble(), type);
            }
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color))
            {
                var f = v.EnumerateArray().Select(e => (float)e.GetDouble()).ToArray();
                float At(int i, float otherwise) => i < f.Length ? f[i] : otherwise;
                if (type == typeof(Vector2))
                {
                    return new Vector2(f[0], f[1]);
                }
                if (type == typeof(Vector3))
                {
                    return new Vector3(f[0], f[1], At(2, 0));
                }
                return new Color(f[0], f[1], f[2], At(3, 1));
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (v.TryGetProperty("res", out var res))
                {
                    return Load(res.GetString(), type);
                }
                var path = v.GetProperty("ref").GetString();
                var go = path == "" ? root : root.transform.Find(path)?.gameObject;
                var target = type == typeof(GameObject) ? go : (Object)go?.GetComponent(type);
                return target ?? throw new InvalidDataException($"Resources: no {type.Name} at '{path}' in {root.name}");
            }
            if (type.IsArray)
            {
                var items = v.EnumerateArray().Select(e => Value(e, type.GetElementType(), root)).ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                Array.Copy(items, array, items.Length);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in v.EnumerateArray())
                {
                    list.Add(Value(e, type.GetGenericArguments()[0], root));
                }
                return list;
            }
            var instance = Create(type);
            Fill(instance, v, root);
            return instance;
        }

        static object Create(Type type)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                return ScriptableObject.CreateInstance(type);
            }
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// A type named in JSON, by its simple name, among the loaded assemblies' Unity objects and [Serializable] classes.
        /// </summary>
        static Type FindType(string name)
        {
            if (types == null || !types.ContainsKey(name))
            {
                types = new Dictionary<string, Type>();
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] all;
                    try
                    {
                        all = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        all = e.Types.Where(t => t != null).ToArray();
                    }
                    foreach (var t in all)
                    {
                        if (typeof(Object).IsAssignableFrom(t) && (!types.TryGetValue(t.Name, out var seen) || (seen.Namespace != null && t.Namespace == null)))
                        {
                            types[t.Name] = t;
                        }
                    }
                }
            }
            return types.TryGetValue(name, out var found) ? found : throw new InvalidDataException("Resources: no type " + name);
        }
    }
}
