// Stand-in for Unity's JsonUtility (not the engine): the fields Unity serializes, through System.Text.Json.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SerializedFields } }
        };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        private static void SerializedFields(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            info.Properties.Clear();
            var types = new List<Type>();
            for (var type = info.Type; type != null && type != typeof(object); type = type.BaseType)
            {
                types.Insert(0, type);
            }
            foreach (var type in types)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unity skips fields of custom classes that lack [Serializable] and writes a
                    // null one as default values; here any field type is written and null stays
                    // null.
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsDefined(typeof(NonSerializedAttribute)) && !field.IsInitOnly)
                    {
                        var property = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
                        property.Get = field.GetValue;
                        property.Set = field.SetValue;
                        info.Properties.Add(property);
                    }
                }
            }
        }
    }
}
