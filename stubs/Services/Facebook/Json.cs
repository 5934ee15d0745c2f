// Stand-in for the Facebook SDK: Facebook.MiniJSON.Json, its small JSON writer. It hands on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        /// <summary>The JSON text of a dictionary, list, string, number or bool (nested as deep as they go).</summary>
        public static string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
