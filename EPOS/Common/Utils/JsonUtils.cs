/*
 * Thin wrappers over JsonConvert with its default settings. Unlike ObjectUtils.Copy, no type names
 * are written or read.
 */
using Newtonsoft.Json;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// JSON序列化(Newtonsoft.Json，遵循JsonObject/JsonProperty特性)
    /// </summary>
    public static class JsonUtils
    {
        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
