// Stand-in for the Unity engine's serializer rules: public fields and [SerializeField] private fields are serialized,
// properties and [NonSerialized] fields are not, and engine objects are never inlined.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    internal class UnityContractResolver : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            List<MemberInfo> members = new List<MemberInfo>();
            for (Type t = objectType; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.Name.Contains("<"))
                    {
                        continue;
                    }
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
                    {
                        members.Add(f);
                    }
                }
            }
            return members;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            property.Readable = true;
            property.Writable = true;
            if (typeof(Object).IsAssignableFrom(property.PropertyType))
            {
                // Fields holding engine objects are dropped both ways here; Unity's JsonUtility
                // writes them as instance IDs.
                property.Ignored = true;
            }
            return property;
        }
    }
}
