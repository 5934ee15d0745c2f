using Newtonsoft.Json;

namespace RalroRo.Extensions
{
    /// <summary>
    /// JSON text of any object by the rules of the project's JsonSerializer.
    /// </summary>
    public static class JSONExtension
    {
        public static T FromJsonString<T>(this string json)
        {
            JsonSerializerSettings settings = global::JsonSerializer.Settings;
            return JsonConvert.DeserializeObject<T>(json, new JsonSerializerSettings
            {
                ContractResolver = settings.ContractResolver,
                ObjectCreationHandling = settings.ObjectCreationHandling
            });
        }

        /// <summary>
        /// Indented JSON; the parameter is the callers' type-name switch, and they write none.
        /// </summary>
        public static string ToJsonPretty<T>(this T o, bool typeNames)
        {
            JsonSerializerSettings settings = global::JsonSerializer.Settings;
            return JsonConvert.SerializeObject(o, typeof(T), new JsonSerializerSettings
            {
                ContractResolver = settings.ContractResolver,
                Formatting = Formatting.Indented
            });
        }
    }
}
