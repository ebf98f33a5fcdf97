// Stand-in for the Unity engine: JsonUtility, an object's public fields as JSON, through System.Text.Json.
using System;
using System.Collections;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } }
        };

        /// <summary>As the engine: fields only, no properties; a null string is written as "", a null array or list as empty.</summary>
        private static void FieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                JsonPropertyInfo p = info.Properties[i];
                Type t = p.PropertyType;
                Func<object, object> get = p.Get;
                if (!(p.AttributeProvider is FieldInfo))
                {
                    info.Properties.RemoveAt(i);
                }
                else if (t == typeof(string))
                {
                    p.Get = o => get(o) ?? "";
                }
                else if (t.IsArray)
                {
                    p.Get = o => get(o) ?? Array.CreateInstance(t.GetElementType(), 0);
                }
                else if (typeof(IList).IsAssignableFrom(t))
                {
                    p.Get = o => get(o) ?? Activator.CreateInstance(t);
                }
            }
        }

        public static string ToJson(object obj)
        {
            return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        /// <summary>Fields missing from the text keep the values the class gives them; empty text gives null.</summary>
        public static T FromJson<T>(string json)
        {
            return string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
