// The rest of SimpleJSON that src/SimpleJSON lacks (outside code, a working replacement written
// from the callers): JSONNode, JSONData, JSONLazyCreator and JSONBinaryTag. It compiles into the
// game's assembly beside src/SimpleJSON's JSONArray.cs and JSONClass.cs because its parser builds them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SimpleJSON
{
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }

    /// <summary>
    /// A JSON node. A bare node (not an array, object or value) keeps a text value and prints as
    /// "JSONNode".
    /// </summary>
    public class JSONNode
    {
        string m_Value = "";

        public virtual JSONNode this[int aIndex] { get { return null; } set { } }
        public virtual JSONNode this[string aKey] { get { return null; } set { } }
        public virtual string Value { get { return m_Value; } set { m_Value = value; } }
        public virtual int Count { get { return 0; } }
        public virtual void Add(string aKey, JSONNode aItem) { }
        public void Add(JSONNode aItem) { Add("", aItem); }
        public virtual JSONNode Remove(string aKey) { return null; }
        public virtual JSONNode Remove(int aIndex) { return null; }
        public virtual JSONNode Remove(JSONNode aNode) { return aNode; }
        public virtual IEnumerable<JSONNode> Childs { get { yield break; } }
        public override string ToString() { return "JSONNode"; }
        public virtual string ToString(string aPrefix) { return "JSONNode"; }
        public virtual void Serialize(BinaryWriter aWriter) { }

        public virtual int AsInt
        {
            get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }
        public virtual float AsFloat
        {
            get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; }
            set { Value = value.ToString("R", CultureInfo.InvariantCulture); }
        }
        public virtual double AsDouble
        {
            get { double v; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0; }
            set { Value = value.ToString("R", CultureInfo.InvariantCulture); }
        }
        public virtual bool AsBool
        {
            get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value); }
            set { Value = value ? "true" : "false"; }
        }
        public virtual JSONArray AsArray { get { return this as JSONArray; } }
        public virtual JSONClass AsObject { get { return this as JSONClass; } }

        public static implicit operator JSONNode(string s) { return new JSONData(s); }
        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
        public static bool operator ==(JSONNode a, object b)
        {
            if (b == null && a is JSONLazyCreator) return true;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
        public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal static string Escape(string aText)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>Objects become JSONClass, arrays JSONArray, strings, numbers, booleans and null JSONData.</summary>
        public static JSONNode Parse(string aJSON)
        {
            using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(aJSON))
            {
                return Read(doc.RootElement);
            }
        }

        static JSONNode Read(System.Text.Json.JsonElement e)
        {
            switch (e.ValueKind)
            {
                case System.Text.Json.JsonValueKind.Object:
                    JSONClass o = new JSONClass();
                    foreach (System.Text.Json.JsonProperty p in e.EnumerateObject()) o[p.Name] = Read(p.Value);
                    return o;
                case System.Text.Json.JsonValueKind.Array:
                    JSONArray a = new JSONArray();
                    foreach (System.Text.Json.JsonElement x in e.EnumerateArray()) a.Add(Read(x));
                    return a;
                case System.Text.Json.JsonValueKind.String:
                    return new JSONData(e.GetString());
                default:
                    return new JSONData(e.GetRawText(), false);
            }
        }
    }

    /// <summary>A value: strings print quoted, numbers, booleans and null as they are.</summary>
    public class JSONData : JSONNode
    {
        string m_Data;
        bool m_Quoted;

        public JSONData(string aData) : this(aData, true) { }
        public JSONData(float aData) : this(aData.ToString("R", CultureInfo.InvariantCulture), false) { }
        public JSONData(double aData) : this(aData.ToString("R", CultureInfo.InvariantCulture), false) { }
        public JSONData(bool aData) : this(aData ? "true" : "false", false) { }
        public JSONData(int aData) : this(aData.ToString(CultureInfo.InvariantCulture), false) { }
        internal JSONData(string aData, bool quoted) { m_Data = aData; m_Quoted = quoted; }

        public override string Value { get { return m_Data; } set { m_Data = value; } }
        public override string ToString() { return m_Quoted ? "\"" + Escape(m_Data) + "\"" : m_Data; }
        public override string ToString(string aPrefix) { return ToString(); }

        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Value);
            aWriter.Write(m_Data);
        }
    }

    /// <summary>What a missing key or index reads as: equal to null, and turned into a real node in its parent when written to.</summary>
    public class JSONLazyCreator : JSONNode
    {
        JSONNode m_Node;
        readonly string m_Key;

        public JSONLazyCreator(JSONNode aNode) { m_Node = aNode; }
        public JSONLazyCreator(JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

        void Set(JSONNode aVal)
        {
            if (m_Key == null) m_Node.Add(aVal); else m_Node.Add(m_Key, aVal);
            m_Node = null;
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(this); }
            set { JSONArray a = new JSONArray(); a.Add(value); Set(a); }
        }
        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set { JSONClass c = new JSONClass(); c.Add(aKey, value); Set(c); }
        }
        public override void Add(string aKey, JSONNode aItem) { JSONClass c = new JSONClass(); c.Add(aKey, aItem); Set(c); }
        public override string Value { get { return ""; } set { } }
        public override string ToString() { return ""; }
        public override string ToString(string aPrefix) { return ""; }
    }
}
