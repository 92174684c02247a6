// Stand-in for the Unity engine: JsonUtility's reader with Unity's rules, which Resources uses. Only
// fields are read (public or [SerializeField], not [NonSerialized], never properties), base class fields first;
// supported values are numbers, bool, string, enums (as ints), arrays and List<T>, nested
// [Serializable] classes and structs, the engine's structs, and engine objects as {"instanceID":n}.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Only an internal FromJsonOverwrite is offered, so game code cannot call it, and there is no
    /// FromJson or ToJson. Unity's JsonUtility exposes all three publicly.
    /// </summary>
    public static class JsonUtility
    {
        const int MaxDepth = 10;

        internal static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            // Malformed JSON makes JsonDocument.Parse throw a System.Text.Json JsonException.
            // Unity reports such a parse error as an ArgumentException.
            using (JsonDocument doc = JsonDocument.Parse(json))
                ReadInto(doc.RootElement, objectToOverwrite, 0);
        }

        // ---- fields ----

        static bool IsEngineBase(Type t)
        {
            return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
                || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject) || t == typeof(ValueType);
        }

        static List<FieldInfo> Fields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType) chain.Insert(0, t);
            List<FieldInfo> list = new List<FieldInfo>();
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Cloner.IsSerializedField(f) && CanSerialize(f.FieldType, 0)) list.Add(f);
            return list;
        }

        static bool IsStruct(Type t)
        {
            return t.IsValueType && !t.IsPrimitive && !t.IsEnum && t != typeof(decimal)
                && (t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace == "UnityEngine");
        }

        static bool CanSerialize(Type t, int nesting)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return t != typeof(IntPtr) && t != typeof(UIntPtr);
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (IsStruct(t)) return true;
            if (nesting == 0 && t.IsArray && t.GetArrayRank() == 1) return CanSerialize(t.GetElementType(), 1);
            if (nesting == 0 && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return CanSerialize(t.GetGenericArguments()[0], 1);
            return Cloner.IsSerializableClass(t);
        }

        static object NewInstance(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
        }

        // ---- reading ----

        static void ReadInto(JsonElement e, object obj, int depth)
        {
            if (e.ValueKind != JsonValueKind.Object || depth >= MaxDepth) return;
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                JsonElement v;
                if (!e.TryGetProperty(f.Name, out v)) continue;
                bool ok;
                object value = ReadValue(v, f.FieldType, f.GetValue(obj), depth, out ok);
                if (ok) f.SetValue(obj, value);
            }
        }

        static object ReadValue(JsonElement v, Type t, object existing, int depth, out bool ok)
        {
            ok = true;
            try
            {
                if (t == typeof(string))
                {
                    if (v.ValueKind == JsonValueKind.String) return v.GetString();
                    if (v.ValueKind == JsonValueKind.Null) return string.Empty;
                }
                else if (t == typeof(bool))
                {
                    if (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) return v.GetBoolean();
                }
                else if (t.IsEnum)
                {
                    if (v.ValueKind == JsonValueKind.Number) return Enum.ToObject(t, (long)v.GetDouble());
                }
                else if (t.IsPrimitive)
                {
                    if (v.ValueKind == JsonValueKind.Number)
                    {
                        if (t == typeof(float)) return (float)v.GetDouble();
                        if (t == typeof(double)) return v.GetDouble();
                        long l;
                        if (v.TryGetInt64(out l)) return Convert.ChangeType(l, t);
                        return Convert.ChangeType((long)v.GetDouble(), t);
                    }
                }
                else if (typeof(Object).IsAssignableFrom(t))
                {
                    JsonElement id;
                    if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("instanceID", out id))
                    {
                        Object o = Registry.FindByInstanceID(id.GetInt32());
                        return o != null && t.IsInstanceOfType(o) ? o : null;
                    }
                }
                else if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    if (v.ValueKind == JsonValueKind.Array)
                    {
                        Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                        IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                        foreach (JsonElement item in v.EnumerateArray())
                        {
                            bool eok;
                            object value = ReadValue(item, et, null, depth + 1, out eok);
                            items.Add(eok ? value : (et.IsValueType ? Activator.CreateInstance(et) : null));
                        }
                        if (!t.IsArray) return items;
                        Array arr = Array.CreateInstance(et, items.Count);
                        items.CopyTo(arr, 0);
                        return arr;
                    }
                }
                else if (v.ValueKind == JsonValueKind.Object)
                {
                    object target = existing ?? NewInstance(t);
                    ReadInto(v, target, depth + 1);
                    return target;
                }
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            catch (InvalidOperationException) { }
            ok = false;
            return null;
        }
    }
}
