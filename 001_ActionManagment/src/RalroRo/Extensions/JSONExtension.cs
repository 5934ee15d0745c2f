using Newtonsoft.Json;

namespace RalroRo.Extensions
{
    /// <summary>
    /// JSON text of any object by the rules of the project's JsonSerializer.
    /// </summary>
    public static class JSONExtension
    {
        /// <summary>
        /// Reads the object back; "$type" entries written by ToJsonPretty(true) give the stored
        /// subclasses.
        /// </summary>
        public static T FromJsonString<T>(this string json)
        {
            JsonSerializerSettings settings = global::JsonSerializer.Settings;
            return JsonConvert.DeserializeObject<T>(json, new JsonSerializerSettings
            {
                ContractResolver = settings.ContractResolver,
                ObjectCreationHandling = settings.ObjectCreationHandling,
                TypeNameHandling = TypeNameHandling.Auto
            });
        }

        /// <summary>
        /// Indented JSON; with typeNames a member holding a subclass of its declared type also
        /// writes "$type".
        /// </summary>
        public static string ToJsonPretty<T>(this T o, bool typeNames)
        {
            JsonSerializerSettings settings = global::JsonSerializer.Settings;
            return JsonConvert.SerializeObject(o, typeof(T), new JsonSerializerSettings
            {
                ContractResolver = settings.ContractResolver,
                Formatting = Formatting.Indented,
                TypeNameHandling = typeNames ? TypeNameHandling.Auto : TypeNameHandling.None
            });
        }
    }
}
