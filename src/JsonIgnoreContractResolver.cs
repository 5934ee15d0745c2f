/*
 * Builds each member's JSON contract with Newtonsoft's default rules, then turns off writing,
 * reading or the writing of default values, according to the flags of the member's JsonIgnore.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

/// <summary>
/// Newtonsoft's member rules (public fields and properties) with the project's JsonIgnore applied.
/// </summary>
public class JsonIgnoreContractResolver : DefaultContractResolver
{
    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
        JsonProperty property = base.CreateProperty(member, memberSerialization);
        JsonIgnoreAttribute ignore = member.GetCustomAttribute<JsonIgnoreAttribute>(true);
        if (ignore != null)
        {
            // Each flag is tested on its own, so a value that holds several flags applies every
            // one of them.
            if ((ignore.When & JsonIgnoreWhen.Serializing) != 0)
            {
                property.ShouldSerialize = o => false;
            }
            if ((ignore.When & JsonIgnoreWhen.Deserializing) != 0)
            {
                property.ShouldDeserialize = o => false;
            }
            if ((ignore.When & JsonIgnoreWhen.DefaultValue) != 0)
            {
                // This only skips writing a member whose value equals its default; reading is
                // unchanged.
                property.DefaultValueHandling = DefaultValueHandling.Ignore;
            }
        }
        return property;
    }
}
