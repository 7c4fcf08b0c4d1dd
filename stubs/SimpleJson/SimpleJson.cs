// Stand-in for SimpleJson (outside code, a working replacement): JsonObject and JsonArray hold parsed
// JSON (objects, arrays, strings, long or double numbers, booleans, null), and SimpleJson turns text
// into them and back. Parsing is handed on to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJson
{
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    public class JsonArray : List<object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    public static class SimpleJson
    {
        public static T DeserializeObject<T>(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                object v = Read(doc.RootElement);
                if (v is T t || v == null) return (T)v;
                throw new InvalidCastException("JSON " + v.GetType().Name + " is not a " + typeof(T).Name);
            }
        }

        public static object DeserializeObject(string json) { return DeserializeObject<object>(json); }

        static object Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JsonObject o = new JsonObject();
                    foreach (JsonProperty p in e.EnumerateObject()) o[p.Name] = Read(p.Value);
                    return o;
                case JsonValueKind.Array:
                    JsonArray a = new JsonArray();
                    foreach (JsonElement x in e.EnumerateArray()) a.Add(Read(x));
                    return a;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static string SerializeObject(object json)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, json);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, object v)
        {
            switch (v)
            {
                case null: sb.Append("null"); break;
                case string s: sb.Append(JsonSerializer.Serialize(s)); break;
                case bool b: sb.Append(b ? "true" : "false"); break;
                case IDictionary d:
                    sb.Append('{');
                    bool first = true;
                    foreach (DictionaryEntry kv in d)
                    {
                        if (!first) sb.Append(',');
                        first = false;
                        Write(sb, kv.Key.ToString());
                        sb.Append(':');
                        Write(sb, kv.Value);
                    }
                    sb.Append('}');
                    break;
                case IEnumerable list:
                    sb.Append('[');
                    bool firstItem = true;
                    foreach (object x in list) { if (!firstItem) sb.Append(','); firstItem = false; Write(sb, x); }
                    sb.Append(']');
                    break;
                case Enum e: sb.Append(Convert.ToInt64(e).ToString(CultureInfo.InvariantCulture)); break;
                case IFormattable f when v.GetType().IsPrimitive || v is decimal:
                    sb.Append(f.ToString(v is float || v is double ? "R" : null, CultureInfo.InvariantCulture));
                    break;
                default: Write(sb, v.ToString()); break;
            }
        }
    }
}
