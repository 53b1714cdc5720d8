// Stands in for the global JSONObject of the Unity "SocketIO" asset: a JSON tree that prints as that asset does.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject
{
    enum Kind { Null, Object, Array, String, Number, Bool }
    Kind kind;
    string str;
    /// <summary>
    /// The values list stays private here, and kind and str have no public form, whereas the
    /// asset's JSONObject exposes list, type and str as public fields; only keys is open in both.
    /// </summary>
    readonly List<JSONObject> list = new List<JSONObject>();
    public List<string> keys = new List<string>();

    public JSONObject() { }
    JSONObject(Kind k, string s) { kind = k; str = s; }

    // Like the asset, text that is not JSON gives a null object.
    public JSONObject(string json)
    {
        int p = 0;
        try { Parse(json, ref p); } catch { Clear(); }
    }

    public int Count => list.Count;
    public JSONObject this[int index] => list[index];
    public bool HasField(string name) => kind == Kind.Object && keys.Contains(name);
    public JSONObject GetField(string name) => HasField(name) ? list[keys.IndexOf(name)] : null;

    public void AddField(string name, string val) => AddField(name, new JSONObject(Kind.String, val));
    public void AddField(string name, float val) => AddField(name, new JSONObject(Kind.Number, val.ToString(CultureInfo.InvariantCulture)));
    public void AddField(string name, int val) => AddField(name, new JSONObject(Kind.Number, val.ToString(CultureInfo.InvariantCulture)));
    public void AddField(string name, bool val) => AddField(name, new JSONObject(Kind.Bool, val ? "true" : "false"));
    public void AddField(string name, JSONObject obj)
    {
        if (kind != Kind.Object) { Clear(); kind = Kind.Object; }
        keys.Add(name);
        list.Add(obj);
    }

    public void Add(int val) => Add(new JSONObject(Kind.Number, val.ToString(CultureInfo.InvariantCulture)));
    public void Add(string val) => Add(new JSONObject(Kind.String, val));
    void Add(JSONObject obj)
    {
        if (kind != Kind.Array) { Clear(); kind = Kind.Array; }
        list.Add(obj);
    }

    public void Clear()
    {
        kind = Kind.Null;
        str = null;
        list.Clear();
        keys.Clear();
    }

    // Strings print with their quotes and unescaped, as the asset prints them.
    public override string ToString() => Print(new StringBuilder(), false).ToString();

    // Escaped, valid JSON: what goes on the wire.
    internal string ToJson() => Print(new StringBuilder(), true).ToString();

    StringBuilder Print(StringBuilder sb, bool escape)
    {
        switch (kind)
        {
            case Kind.Null: return sb.Append("null");
            case Kind.String: return sb.Append(escape ? Newtonsoft.Json.JsonConvert.ToString(str) : "\"" + str + "\"");
            case Kind.Number:
            case Kind.Bool: return sb.Append(str);
        }
        sb.Append(kind == Kind.Object ? '{' : '[');
        for (int i = 0; i < list.Count; i++)
        {
            if (i > 0) sb.Append(',');
            if (kind == Kind.Object) sb.Append(escape ? Newtonsoft.Json.JsonConvert.ToString(keys[i]) : "\"" + keys[i] + "\"").Append(':');
            list[i].Print(sb, escape);
        }
        return sb.Append(kind == Kind.Object ? '}' : ']');
    }

    void Parse(string s, ref int p)
    {
        Skip(s, ref p);
        char c = s[p];
        if (c == '{' || c == '[')
        {
            kind = c == '{' ? Kind.Object : Kind.Array;
            char end = c == '{' ? '}' : ']';
            p++;
            Skip(s, ref p);
            if (s[p] == end) { p++; return; }
            do
            {
                Skip(s, ref p);
                if (kind == Kind.Object)
                {
                    keys.Add(ReadString(s, ref p));
                    Skip(s, ref p);
                    if (s[p++] != ':') throw new System.FormatException();
                }
                var v = new JSONObject();
                v.Parse(s, ref p);
                list.Add(v);
                Skip(s, ref p);
            } while (s[p++] == ',');
            if (s[p - 1] != end) throw new System.FormatException();
        }
        else if (c == '"')
        {
            kind = Kind.String;
            str = ReadString(s, ref p);
        }
        else
        {
            int b = p;
            while (p < s.Length && "{}[],: \t\r\n".IndexOf(s[p]) < 0) p++;
            str = s.Substring(b, p - b);
            if (str == "true" || str == "false") kind = Kind.Bool;
            else if (str == "null") kind = Kind.Null;
            else if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) kind = Kind.Number;
            else throw new System.FormatException();
        }
    }

    static void Skip(string s, ref int p)
    {
        while (p < s.Length && char.IsWhiteSpace(s[p])) p++;
    }

    static string ReadString(string s, ref int p)
    {
        if (s[p++] != '"') throw new System.FormatException();
        var sb = new StringBuilder();
        for (char c; (c = s[p++]) != '"';)
        {
            if (c == '\\')
            {
                c = s[p++];
                c = c switch
                {
                    'n' => '\n', 't' => '\t', 'r' => '\r', 'b' => '\b', 'f' => '\f',
                    'u' => (char)int.Parse(s.Substring((p += 4) - 4, 4), NumberStyles.HexNumber),
                    _ => c
                };
            }
            sb.Append(c);
        }
        return sb.ToString();
    }
}
