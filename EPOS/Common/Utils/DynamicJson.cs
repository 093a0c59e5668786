/*
 * Wraps a parsed JToken for dynamic access: indexing or enumerating goes through Wrap, which
 * returns plain .NET values for scalars, null for missing keys and JSON null, and a new wrapper
 * for nested objects and arrays.
 */
using System.Collections;
using System.Dynamic;
using Newtonsoft.Json.Linq;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// 动态访问JSON：IsDefined、字符串索引、数组枚举(基于Newtonsoft.Json)
    /// </summary>
    public class DynamicJson : DynamicObject, IEnumerable
    {
        private readonly JToken token;

        private DynamicJson(JToken token)
        {
            this.token = token;
        }

        public static dynamic Parse(string json)
        {
            return new DynamicJson(JToken.Parse(json));
        }

        public bool IsDefined(string name)
        {
            var obj = token as JObject;
            // A key present with a JSON null value counts as defined, even though the indexer
            // returns null for it.
            return obj != null && obj[name] != null;
        }

        public object this[string name]
        {
            get { return Wrap(token[name]); }
        }

        public IEnumerator GetEnumerator()
        {
            // The children of an object are its properties, so each item is a wrapped property
            // rather than its value.
            foreach (var item in token.Children())
            {
                yield return Wrap(item);
            }
        }

        private static object Wrap(JToken value)
        {
            if (value == null || value.Type == JTokenType.Null) return null;
            var jvalue = value as JValue;
            return jvalue != null ? jvalue.Value : new DynamicJson(value);
        }
    }
}
