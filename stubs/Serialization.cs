// Engine stand-in: what the engine's serializer guarantees (serialized fields of [Serializable]
// classes are never null, Instantiate copies and re-points references) and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    internal static class SerializedData
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        yield return f;
        }

        static bool IsData(Type t)
        {
            return t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && !t.IsArray
                && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
                && t.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>Serialized fields of data-class type, and array elements of one, become non-null.</summary>
        internal static void Fill(object o, int depth = 0)
        {
            if (o == null || depth > 8) return;
            foreach (var f in Fields(o.GetType()))
            {
                var ft = f.FieldType;
                if (IsData(ft))
                {
                    var v = f.GetValue(o);
                    if (v == null) { v = Activator.CreateInstance(ft); f.SetValue(o, v); }
                    Fill(v, depth + 1);
                }
                else if (ft.IsArray && ft.GetArrayRank() == 1)
                {
                    var et = ft.GetElementType();
                    var arr = (Array)f.GetValue(o);
                    if (arr == null) { arr = Array.CreateInstance(et, 0); f.SetValue(o, arr); }
                    if (IsData(et))
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if (arr.GetValue(i) == null) arr.SetValue(Activator.CreateInstance(et), i);
                            Fill(arr.GetValue(i), depth + 1);
                        }
                }
                else if (ft == typeof(string) && f.GetValue(o) == null) f.SetValue(o, "");
            }
        }

        /// <summary>After Instantiate: references into the original hierarchy point at the copy; data is copied.</summary>
        internal static void Remap(object o, Dictionary<object, object> map, int depth = 0)
        {
            if (depth > 8) return;
            foreach (var f in Fields(o.GetType())) f.SetValue(o, Copy(f.GetValue(o), map, depth));
        }
        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object) return map.TryGetValue(v, out var m) ? m : v;
            var t = v.GetType();
            if (t.IsArray)
            {
                var src = (Array)v;
                var dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(Copy(src.GetValue(i), map, depth), i);
                return dst;
            }
            if (v is IList list && t.IsGenericType)
            {
                var dst = (IList)Activator.CreateInstance(t);
                foreach (var e in list) dst.Add(Copy(e, map, depth));
                return dst;
            }
            if (IsData(t))
            {
                var copy = Activator.CreateInstance(t);
                foreach (var f in Fields(t)) f.SetValue(copy, f.GetValue(v));
                Remap(copy, map, depth + 1);
                return copy;
            }
            return v;
        }

        internal static void Write(StringBuilder sb, object v, Type t)
        {
            if (v == null) { sb.Append(t == typeof(string) ? "\"\"" : "null"); return; }
            if (t.IsEnum) { sb.Append(Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture)); return; }
            switch (v)
            {
                case string s: sb.Append(JsonSerializer.Serialize(s)); return;
                case bool b: sb.Append(b ? "true" : "false"); return;
                case float fl: sb.Append(fl.ToString("R", CultureInfo.InvariantCulture)); return;
                case double d: sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); return;
                case IConvertible c when t.IsPrimitive: sb.Append(Convert.ToString(c, CultureInfo.InvariantCulture)); return;
                // Every object reference is written with instanceID 0, whatever the object;
                // Unity's JsonUtility writes the referenced object's actual instance ID.
                case Object _: sb.Append("{\"instanceID\":0}"); return;
            }
            if (t.IsArray || v is IList)
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                sb.Append('[');
                bool first = true;
                foreach (var e in (IEnumerable)v) { if (!first) sb.Append(','); first = false; Write(sb, e, et); }
                sb.Append(']');
                return;
            }
            sb.Append('{');
            bool firstField = true;
            foreach (var f in Fields(t))
            {
                if (!Serializable(f.FieldType)) continue;
                if (!firstField) sb.Append(',');
                firstField = false;
                sb.Append('"').Append(f.Name).Append("\":");
                Write(sb, f.GetValue(v), f.FieldType);
            }
            sb.Append('}');
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || IsData(t) || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        internal static object Read(JsonElement e, Type t, object existing)
        {
            if (e.ValueKind == JsonValueKind.Null) return existing;
            if (t == typeof(string)) return e.GetString();
            if (t.IsEnum) return Enum.ToObject(t, e.GetInt64());
            if (t == typeof(bool)) return e.GetBoolean();
            if (t.IsPrimitive) return Convert.ChangeType(e.GetDouble(), t, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(t)) return existing;
            if (t.IsArray)
            {
                var et = t.GetElementType();
                var arr = Array.CreateInstance(et, e.GetArrayLength());
                int i = 0;
                foreach (var x in e.EnumerateArray()) arr.SetValue(Read(x, et, null), i++);
                return arr;
            }
            // A JSON array for a List<T> field ends here and is ignored, keeping the existing
            // list; Unity's FromJson fills List<T> fields.
            if (e.ValueKind != JsonValueKind.Object) return existing;
            var o = existing ?? Activator.CreateInstance(t);
            foreach (var f in Fields(t))
                if (e.TryGetProperty(f.Name, out var p) && Serializable(f.FieldType))
                    f.SetValue(o, Read(p, f.FieldType, f.GetValue(o)));
            Fill(o);
            return o;
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            var sb = new StringBuilder();
            SerializedData.Write(sb, obj, obj.GetType());
            return sb.ToString();
        }

        public static T FromJson<T>(string json)
        {
            using (var doc = JsonDocument.Parse(json))
                return (T)SerializedData.Read(doc.RootElement, typeof(T), null);
        }
    }
}
