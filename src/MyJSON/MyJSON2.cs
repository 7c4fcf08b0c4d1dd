/*
 * Wraps a SimpleJSON node in a JsonData value that callers read, build and serialize.
 * JsonMapper.ToObject parses text into a node and wraps it. The indexers wrap a child node on
 * every read, while the setters and Add write SimpleJSON nodes back into the wrapped tree. Each
 * JsonData holds one node plus a separate type tag. The tag is set only by the constructors and is
 * not recomputed when a setter later swaps the node for an array or object.
 */
using System.Collections;
using System;
using SimpleJSON;

namespace MyJSON
{
public class JsonMapper
{
    public static JsonData ToObject(string json)
    {
        // The parsed root goes through the node constructor, so the tag becomes Array or Object
        // only when the root is a JSONArray or JSONClass.
        return new JsonData (SimpleJSON.JSONNode.Parse(json));
    }
}

public class JsonData : IEnumerable
{
    /// <summary>
    /// An empty wrapper holds a bare JSONNode, which the indexer setters and Add swap for an array
    /// or object on first write; for example, new JsonData() followed by Add(3) leaves a
    /// one-element array.
    /// </summary>
    public JsonData()
    {
        _jsonNode = new SimpleJSON.JSONNode ();
    }

    public JsonData(bool boolean)
    {
        _jsonNode = new SimpleJSON.JSONData(boolean);
        _jsonType = JsonType.Boolean;
    }
    public JsonData(double number)
    {
        _jsonNode = new SimpleJSON.JSONData(number);
        _jsonType = JsonType.Double;
    }
    public JsonData(int number)
    {
        _jsonNode = new SimpleJSON.JSONData(number);
        _jsonType = JsonType.Int;
    }
    /// <summary>
    /// The node holds the number as a double while the tag records Long.
    /// </summary>
    public JsonData(long  number)
    {
        _jsonNode = new SimpleJSON.JSONData((double)number);
        _jsonType = JsonType.Long;
    }
    /// <summary>
    /// Checks the runtime type in the order bool, double, int, byte, long, string; a byte is
    /// widened to int and tagged Int.
    /// </summary>
    public JsonData(object obj)
    {
        if (obj is bool)
        {
            _jsonNode = new SimpleJSON.JSONData((bool)obj);
            _jsonType = JsonType.Boolean;
            return;
        }
        if (obj is double)
        {
            _jsonNode = new SimpleJSON.JSONData((double)obj);
            _jsonType = JsonType.Double;
            return;
        }
        if (obj is int)
        {
            _jsonNode = new SimpleJSON.JSONData((int)obj);
            _jsonType = JsonType.Int;
            return;
        }
        if (obj is byte)
        {
            _jsonNode = new SimpleJSON.JSONData((int)(byte)obj);
            _jsonType = JsonType.Int;
            return;
        }
        if (obj is long)
        {
            _jsonNode = new SimpleJSON.JSONData((double)(long)obj);
            _jsonType = JsonType.Long;
            return;
        }
        if (obj is string)
        {
            _jsonNode = new SimpleJSON.JSONData((string)obj);
            _jsonType = JsonType.String;
            return;
        }
    }
    /// <summary>
    /// A null node is replaced by a bare JSONNode so later member calls have a node to work on. The
    /// tag is set only for JSONArray and JSONClass, so other nodes keep the default JsonType value.
    /// </summary>
    public JsonData(SimpleJSON.JSONNode node)
    {
        _jsonNode = node == null? new SimpleJSON.JSONNode() : node;
        if (node is SimpleJSON.JSONArray)
        {
            _jsonType = JsonType.Array;
        }
        else if (node is SimpleJSON.JSONClass)
        {
            _jsonType = JsonType.Object;
        }
    }
    /// <summary>
    /// Unlike the implicit string conversion, this sets Value on a bare JSONNode and tags the
    /// result String.
    /// </summary>
    public JsonData(string str)
    {
        _jsonNode = new SimpleJSON.JSONNode ();
        _jsonNode.Value = str;
        _jsonType = JsonType.String;
    }

    static public explicit operator int(JsonData data)
    {
        return data._jsonNode.AsInt;
    }

    /// <summary>
    /// Tries an exact integer parse of the node text first, so digits a double cannot hold survive.
    /// Text that is not a plain integer falls back to AsDouble, and the cast truncates that value
    /// toward zero.
    /// </summary>
    static public explicit operator long(JsonData data)
    {
        long result;
        return long.TryParse(data._jsonNode.Value, out result) ? result : (long)data._jsonNode.AsDouble;
    }

    static public explicit operator string(JsonData data)
    {
        return data._jsonNode.Value;
    }

    static public explicit operator bool(JsonData data)
    {
        return data._jsonNode.AsBool;
    }

    static public explicit operator double(JsonData data)
    {
        return data._jsonNode.AsDouble;
    }
    
    /// <summary>
    /// Each implicit conversion casts to JSONNode so the node constructor is chosen over the typed
    /// ones; the tag then comes only from that constructor's array and object checks.
    /// </summary>
    static public implicit operator JsonData(bool data)
    {
        return new JsonData((SimpleJSON.JSONNode)new SimpleJSON.JSONData(data));
    }
    
    static public implicit operator JsonData(double data)
    {
        return new JsonData((SimpleJSON.JSONNode)new SimpleJSON.JSONData(data));
    }
    
    static public implicit operator JsonData(int data)
    {
        return new JsonData((SimpleJSON.JSONNode)new SimpleJSON.JSONData(data));
    }
    
    static public implicit operator JsonData(long data)
    {
        return new JsonData((SimpleJSON.JSONNode)new SimpleJSON.JSONData((float)data));
    }

    static public implicit operator JsonData(string data)
    {
        return new JsonData((SimpleJSON.JSONNode)new SimpleJSON.JSONData(data));
    }
    
    public int Count
    {
        get { return _jsonNode.Count;}
    }
    public bool IsArray
    {
        get { return _jsonType == JsonType.Array; }
    }
    public bool IsBoolean
    {
        get { return _jsonType == JsonType.Boolean; }
    }
    public bool IsDouble
    {
        get { return _jsonType == JsonType.Double; }
    }
    public bool IsInt
    {
        get { return _jsonType == JsonType.Int; }
    }
    public bool IsLong
    {
        get { return _jsonType == JsonType.Long; }
    }
    public bool IsObject
    {
        get { return _jsonType == JsonType.Object; }
    }
    public bool IsString
    {
        get { return _jsonType == JsonType.String; }
    }

    /// <summary>
    /// Every read builds a fresh wrapper around the child node. On a JSONArray, an out-of-range
    /// index yields a lazy placeholder node instead of throwing.
    /// </summary>
    public JsonData this[int index] 
    {
        get {
            return new JsonData(_jsonNode[index]);
        }
        set{
            // A bare node, one whose text is "JSONNode", is promoted to an array on the first
            // indexed write; writes to any other non-array node are dropped.
            if (_jsonNode.ToString() == "JSONNode")
            {
                _jsonNode = new SimpleJSON.JSONArray ();
            }
            if (_jsonNode is SimpleJSON.JSONArray)
            {
                // On a JSONArray an index outside 0..Count-1 appends, so setting [5] on a two-item
                // array stores the value at position 2.
                _jsonNode.AsArray[index] = value._jsonNode;
            }
        }
    }
    public JsonData this[string prop_name] 
    {
        get {
            return new JsonData(_jsonNode[prop_name]);
        }
        set{
            // Follows the same promotion rule as the int indexer, but promotes to a JSONClass;
            // writing a key into an array or scalar node does nothing.
            if (_jsonNode.ToString() == "JSONNode")
            {
                _jsonNode = new SimpleJSON.JSONClass ();
            }
            if (_jsonNode is SimpleJSON.JSONClass)
            {
                _jsonNode.AsObject[prop_name] = value._jsonNode;
            }
        }
    }

    /// <summary>
    /// Appends by writing index -1, which JSONArray treats as out of range and adds to the end. A
    /// JsonData argument is stored by its node reference, so both trees then share that node.
    /// Values of any other type are ignored.
    /// </summary>
    public void Add(object value)
    {
        if (_jsonNode.ToString() == "JSONNode")
        {
            _jsonNode = new SimpleJSON.JSONArray();
        }
        if (_jsonNode is SimpleJSON.JSONArray)
        {
            if (value is bool)
            {
                _jsonNode.AsArray[-1] = new SimpleJSON.JSONData((bool)value);
                return;
            }
            if (value is double)
            {
                _jsonNode.AsArray[-1] = new SimpleJSON.JSONData((double)value);
                return;
            }
            if (value is int)
            {
                _jsonNode.AsArray[-1] = new SimpleJSON.JSONData((int)value);
                return;
            }
            if (value is byte)
            {
                _jsonNode.AsArray[-1] = new SimpleJSON.JSONData((int)(byte)value);
                return;
            }
            if (value is long)
            {
                _jsonNode.AsArray[-1] = new SimpleJSON.JSONData((float)(long)value);
                return;
            }
            if (value is string)
            {
                _jsonNode.AsArray[-1] = new SimpleJSON.JSONData((string)value);
                return;
            }
            if (value is JsonData)
            {
                _jsonNode.AsArray[-1] = (value as JsonData)._jsonNode;
                return;
            }

        }
        
    }
    public void Clear()
    {
        
    }
    public JsonType GetJsonType()
    {
        return _jsonType;
    }
    /// <summary>
    /// Returns the node's serialized text, whereas ToString returns only the node's Value.
    /// </summary>
    public string ToJson()
    {
        return _jsonNode.ToString();
    }
    public bool ToBoolean()
    {
        return _jsonNode.AsBool;
    }
    public double ToDouble()
    {
        return _jsonNode.AsDouble;
    }
    public float ToFloat()
    {
        return _jsonNode.AsFloat;
    }
    public int ToInt()
    {
        return _jsonNode.AsInt;
    }
    /// <summary>
    /// The int from AsInt is narrowed by a plain cast, which in the default unchecked context keeps
    /// the low 8 bits: 300 becomes 44.
    /// </summary>
    public byte ToByte(){
        return (byte)_jsonNode.AsInt;
    }
    public long ToLong()
    {
        return _jsonNode.AsInt;
    }
    public override string ToString()
    {
        return _jsonNode.Value;
    }

    /// <summary>
    /// Looks the key up through the node's string indexer and reports whether that lookup compares
    /// unequal to null.
    /// </summary>
    public bool ContainsKey(string key)
    {           
        return _jsonNode[key] != null; 
    }
    /// <summary>
    /// Wraps the value with the object constructor and compares by Value text through
    /// JSONArray.Contains, so a match depends on the text and not on the stored type.
    /// </summary>
    public bool Contains(object value){
        return _jsonNode.AsArray.Contains(new JsonData(value)._jsonNode);
    }

    public void Remove(string key)
    {
        _jsonNode.Remove(key); 
    }
    /// <summary>
    /// Delegates to the node; on a JSONArray an out-of-range index is ignored rather than throwing.
    /// </summary>
    public void RemoveAt(int index)
    { 
        _jsonNode.Remove(index); 
    }

    /// <summary>
    /// Enumeration goes through the array or the object view of the node.
    /// </summary>
    public IEnumerator GetEnumerator(){
        // Array elements come out as raw SimpleJSON nodes, not JsonData wrappers.
        if (_jsonNode is SimpleJSON.JSONArray)
            return _jsonNode.AsArray.GetEnumerator();
        return  _jsonNode.AsObject.GetEnumerator();
    }

    /// <summary>
    /// The wrapped node, which every accessor reads and which the setters and Add may replace.
    /// </summary>
    private SimpleJSON.JSONNode _jsonNode;
    /// <summary>
    /// Type tag that only the constructors assign; the Is* properties and GetJsonType read it.
    /// </summary>
    private JsonType _jsonType;
}
}
