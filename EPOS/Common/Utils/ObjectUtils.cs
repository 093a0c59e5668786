/*
 * Deep-copies an object by writing it to JSON and reading it back, so only what Newtonsoft.Json
 * serializes survives the copy.
 */
using Newtonsoft.Json;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// 对象工具
    /// </summary>
    public static class ObjectUtils
    {
        /// <summary>
        /// TypeNameHandling.Auto writes $type wherever the runtime type differs from the declared
        /// one. Derived objects held in base-typed members therefore come back as their own type.
        /// </summary>
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto
        };

        /// <summary>
        /// 深拷贝(JSON往返，只读集合按原对象内容填充)
        /// </summary>
        public static T Copy<T>(T src)
        {
            if (src == null)
            {
                return default(T);
            }
            var json = JsonConvert.SerializeObject(src, typeof(T), settings);
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }
}
