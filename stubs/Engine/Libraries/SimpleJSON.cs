// Stands in for SimpleJSON (JSON.Parse, JSONNode[string], the string cast), handing on to Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JToken token;
        internal JSONNode(JToken token) { this.token = token; }

        public JSONNode this[string key] => new JSONNode((token as JObject)?[key]);

        public static implicit operator string(JSONNode node) =>
            node?.token == null || node.token.Type == JTokenType.Null ? null
            : node.token.Type == JTokenType.String ? (string)node.token : node.token.ToString(Formatting.None);
    }

    public static class JSON
    {
        // Text that is not JSON (an empty or error body) gives an empty node, as SimpleJSON does not throw there either.
        public static JSONNode Parse(string aJSON)
        {
            try { return new JSONNode(JToken.ReadFrom(new JsonTextReader(new StringReader(aJSON)) { DateParseHandling = DateParseHandling.None })); }
            catch { return new JSONNode(null); }
        }
    }
}
