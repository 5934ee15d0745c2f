/*
 * Caches reflection lookups of assemblies, types, methods and fields in static string-keyed
 * dictionaries, so repeated lookups skip the reflection search. Each cache stores failed lookups
 * as null as well. It also prints method signatures, reads static members, and logs an object's
 * fields and properties through Debug.Log. A Reflection.Emit path builds public classes at runtime
 * from name/type pairs: CreateCustomFields or a FieldInfo list supplies the definitions,
 * CreateDynamicType emits and caches the class, and CreateRandomInstance fills an instance with
 * random data. Reads and writes of the shared caches and builders carry no locking.
 */
using System.Linq;
using UnityEngine;
using System;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace RalroRo.Extensions
{
    public static class ReflectionExtension
    {
        /// <summary>
        /// Keyed by simple assembly name. A null result is stored too, so an assembly loaded after
        /// the first miss is never found under that key.
        /// </summary>
        public static Dictionary<string, Assembly> AssemblyCache = new Dictionary<string, Assembly>();
        /// <summary>
        /// Keyed by the type name alone and shared by both GetCachedType overloads. The first
        /// lookup for a name fixes the result, whichever assembly or overload produced it.
        /// </summary>
        public static Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();
        /// <summary>
        /// The one-name overload keys by type and name; the keyed overload and ReflectionCall by
        /// the keys they build.
        /// </summary>
        public static Dictionary<string, MethodInfo> MethodCache = new Dictionary<string, MethodInfo>();
        public static Dictionary<string, MethodInfo[]> MethodsCache = new Dictionary<string, MethodInfo[]>();
        /// <summary>
        /// Entries may be null when the first lookup for that type and field name found nothing.
        /// </summary>
        public static Dictionary<string, FieldInfo> FieldCache = new Dictionary<string, FieldInfo>();

        /// <summary>
        /// Returns the first loaded assembly whose simple name (no version or culture) equals key,
        /// or null.
        /// </summary>
        public static Assembly GetCachedAssembly(string key) {
            Assembly cachedAss;
            if (!AssemblyCache.TryGetValue(key, out cachedAss)) {
                cachedAss = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == key);
                AssemblyCache.Add(key, cachedAss);
            }
            return cachedAss;
        }

		public static Type GetCachedType(this Assembly ass, string typeName) {
			Type cachedType;
			if (!TypeCache.TryGetValue (typeName, out cachedType)) {
				// Assembly.GetType needs the namespace-qualified name, for example
				// "Some.Namespace.Type", and returns null on a miss rather than throwing.
				cachedType = ass.GetType (typeName);
				TypeCache.Add (typeName, cachedType);
			}
			return cachedType;
		}

		public static Type GetCachedType(this string typeName) {
			Type cachedType;
			if (!TypeCache.TryGetValue (typeName, out cachedType)) {
				// Type.GetType resolves unqualified names only against the calling assembly and
				// mscorlib, so types from other assemblies need an assembly-qualified name here.
				cachedType = Type.GetType (typeName);
				TypeCache.Add (typeName, cachedType);
			}
			return cachedType;
        }

        /// <summary>
        /// Pass visibility (Public/NonPublic) and Instance/Static flags explicitly. With no flags
        /// set, reflection matches nothing, and that null is cached under the type and name.
        /// </summary>
        public static MethodInfo GetCachedMethod(this Type type, string methodName, BindingFlags flags = BindingFlags.Default) {
            MethodInfo foundMethod;
            // The key omits the flags, so the flags passed on the first call for a type and name
            // decide the cached result for every later call. Type.GetMethod throws
            // AmbiguousMatchException when the name is overloaded.
            if (!MethodCache.TryGetValue(type.FullName + "." + methodName, out foundMethod))
            {
                foundMethod = type.GetMethod(methodName, flags);
                MethodCache.Add(type.FullName + "." + methodName, foundMethod);
            }
            return foundMethod;
        }

        /// <summary>
        /// The caller chooses the key, and it shares MethodCache with the name-only overload, so a
        /// key spelled "FullTypeName.Method" returns whatever that overload stored. GetMethod with
        /// a Type[] searches public methods only.
        /// </summary>
        public static MethodInfo GetCachedMethod(this Type type, string key, string methodName, Type[] types) {
            MethodInfo foundMethod;
            if (!MethodCache.TryGetValue(key, out foundMethod))
            {
                foundMethod = type.GetMethod(methodName, types);
                MethodCache.Add(key, foundMethod);
            }
            return foundMethod;
        }

        /// <summary>
        /// Keyed by type and field name, the same way as the name-only method lookup.
        /// </summary>
        public static FieldInfo GetCachedField(this Type type, string fieldName, BindingFlags flags = BindingFlags.Default) {
            FieldInfo foundField;
            // As with methods, the flags are not part of the key, so the first call's flags decide
            // the cached entry.
            if (!FieldCache.TryGetValue(type.FullName + "." + fieldName, out foundField))
            {
                foundField = type.GetField(fieldName, flags);
                FieldCache.Add(type.FullName + "." + fieldName, foundField);
            }
            return foundField;
        }

        public static string LogMethodInfo(this MethodInfo method)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Method name: " + method.Name).AppendLine();
            // method.GetType() prints the reflection object's own runtime class, not the method's
            // return type.
            sb.AppendLine("Method type: " + method.GetType()).AppendLine();
            sb.AppendLine(method.GetParametersInfo(false));
            return sb.ToString();
        }

        /// <summary>
        /// In single-line mode a method (int a, string b) gives "(System.Int32 a, System.String
        /// b)". In multi-line mode it gives a header followed by one line per parameter, such as "0
        /// System.Int32 a", with the index first.
        /// </summary>
        public static string GetParametersInfo(this MethodInfo method, bool singleLine = true)
        {
            StringBuilder sb = new StringBuilder();
            if (singleLine)
            {
                sb.Append("(");
                ParameterInfo[] parameters = method.GetParameters();
                for (int p = 0, pLen = parameters.Length; p < pLen; p++)
                {
                    if (p > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(parameters[p].ParameterType).Append(" ").Append(parameters[p].Name);
                }
                sb.Append(")");
            }
            else
            {
                sb.AppendLine("Parameters:").AppendLine("-----------");
                ParameterInfo[] parameters = method.GetParameters();
                for (int p = 0, pLen = parameters.Length; p < pLen; p++)
                {
                    sb.AppendLine(p + " " + parameters[p].ParameterType + " " + parameters[p].Name);
                }
            }
            return sb.ToString();
        }

        public static object GetStaticValue(this FieldInfo field)
        {
            // Passing null as the target reads a static field.
            return field.GetValue(null);
        }

        public static T GetStaticValue<T>(this FieldInfo field)
        {
            return (T)field.GetValue(null);
        }

        public static T GetStaticValue<T>(this PropertyInfo property)
        {
            return (T)property.GetValue(null, null);
        }

        /// <summary>
        /// For a non-nullable value type T, value == null is never true, so the property fallback
        /// is only reached for reference or nullable types whose field holds null.
        /// </summary>
        public static T GetStaticValue<T>(this FieldInfo field, PropertyInfo property)
        {
            T value = (T)field.GetValue(null);
            if (value == null)
            {
                return (T)property.GetValue(null, null);
            }
            return value;
        }

        // Dynamic Class creation
        public class FieldDefinition
        {
            public string Name;
            public Type FieldType;
        }

        /// <summary>
        /// Created lazily on the first CreateDynamicType call and then shared by every generated
        /// type. The assembly is run-only and never saved.
        /// </summary>
        static AssemblyBuilder asmBuilder;
        static ModuleBuilder modBuilder;
        /// <summary>
        /// Name counter for types requested without a class name: "0", "1", and so on.
        /// </summary>
        static int custom = 0;

        /// <summary>
        /// Names are numbered across all groups starting at 1. For example, counts (2, 1, 0, 1)
        /// give int1, int2, intarray3 and vector4. Zero or negative counts add nothing for that
        /// group.
        /// </summary>
        public static List<FieldDefinition> CreateCustomFields(int intfields, int arrayfields, int listfields, int vectorfields)
        {
            // Create fields in class
            List<FieldDefinition> fields = new List<FieldDefinition>();
            int i = 1;
            for (int f = 0; f < intfields; f++)
            {
                fields.Add(new FieldDefinition() { FieldType = typeof(int), Name = "int" + i });
                i++;
            }
            for (int f = 0; f < arrayfields; f++)
            {
                fields.Add(new FieldDefinition() { FieldType = typeof(int[]), Name = "intarray" + i });
                i++;
            }
            for (int f = 0; f < listfields; f++)
            {
                fields.Add(new FieldDefinition() { FieldType = typeof(List<string>), Name = "stringlist" + i });
                i++;
            }
            for (int f = 0; f < vectorfields; f++)
            {
                fields.Add(new FieldDefinition() { FieldType = typeof(Vector3), Name = "vector" + i });
                i++;
            }
            return fields;
        }

        /// <summary>
        /// Only the name and field type are kept, so every copied field becomes a public instance
        /// field. Static-ness, visibility and attributes of the source fields are dropped.
        /// </summary>
        public static Type CreateDynamicType(this List<FieldInfo> fields, string className = null)
        {
            // Setup class
            List<FieldDefinition> fieldtypes = new List<FieldDefinition>();
            fields.ForEach(delegate(FieldInfo info) {
                fieldtypes.Add(new FieldDefinition() { Name = info.Name, FieldType = info.FieldType });
            });
            return CreateDynamicType(fieldtypes, className);
        }

        /// <summary>
        /// Maps a generated class name to its created type. A repeated name returns the existing
        /// type even if the field list differs.
        /// </summary>
        static Dictionary<string, Type> types = new Dictionary<string, Type>();
        public static Type CreateDynamicType(this List<FieldDefinition> fields, string className = null)
        {
            // Both builders must exist before DefineType, and they are made once only.
            if (asmBuilder == null)
            {
                AssemblyName assemblyName = new AssemblyName("DynamicClassGeneration");
                asmBuilder = AssemblyBuilder.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            }
            if (modBuilder == null)
            {
                modBuilder = asmBuilder.DefineDynamicModule(asmBuilder.GetName().Name);
            }

            // The counter advances only for unnamed requests: two calls with null give "0" then
            // "1". A supplied name is used as given, with no namespace.
            string name = string.IsNullOrEmpty(className) ? custom++.ToString() : className;
            Type cachedType;
            if (!types.TryGetValue(name, out cachedType))
            {
                TypeBuilder tb = modBuilder.DefineType(name, TypeAttributes.Public | TypeAttributes.Class | TypeAttributes.AutoClass | TypeAttributes.BeforeFieldInit);
                // The public parameterless constructor lets CreateRandomInstance build the type
                // with Activator.CreateInstance.
                tb.DefineDefaultConstructor(MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.RTSpecialName);

                for (int f = 0, fLen = fields.Count; f < fLen; f++)
                {
                    tb.DefineField(fields[f].Name, fields[f].FieldType, FieldAttributes.Public);
                }

                // CreateType seals the type, so no fields can be added afterwards. Only the
                // finished type is cached.
                cachedType = tb.CreateType();
                types.Add(name, cachedType);
            }
            return cachedType;
        }

        /// <summary>
        /// Only works on types with only specified fields
        /// </summary>
        public static object CreateRandomInstance(this Type t)
        {
            // Set fields
            object obj = Activator.CreateInstance(t);
            // GetFields() returns public fields only. Fields of any type other than the four
            // handled below keep their default value. Integer Random.Range excludes its maximum,
            // so ints fall in 0..99, int arrays have 0..99 elements, and string lists have 1..99
            // strings of 0..99 characters each. Float Range includes 100 for the Vector3
            // components.
            FieldInfo[] fields = t.GetFields();
            for (int f = 0, fLen = fields.Length; f < fLen; f++)
            {
                FieldInfo field = fields[f];
                if (field.FieldType == typeof(int))
                {
                    field.SetValue(obj, UnityEngine.Random.Range(0, 100));
                }
                else if (field.FieldType == typeof(int[]))
                {
                    int[] ints = new int[UnityEngine.Random.Range(0, 100)];
                    for (int i = 0; i < ints.Length; i++)
                    {
                        ints[i] = UnityEngine.Random.Range(0, 100);
                    }
                    field.SetValue(obj, ints);
                }
                else if (field.FieldType == typeof(List<string>))
                {
                    string[] strings = new string[UnityEngine.Random.Range(1, 100)];
                    for (int s = 0; s < strings.Length; s++)
                    {
                        strings[s] = StringExtension.Generate(UnityEngine.Random.Range(0, 100));
                    }
                    field.SetValue(obj, strings.ToList());
                }
                else if (field.FieldType == typeof(Vector3))
                {
                    field.SetValue(obj, new Vector3(UnityEngine.Random.Range(0f, 100f), UnityEngine.Random.Range(0f, 100f), UnityEngine.Random.Range(0f, 100f)));
                }
            }
            return obj;
        }

        public static List<FieldInfo> GetAllFieldsByAttribute(this Type t, Type attributeType)
        {
            // The true argument also matches attributes inherited through the attribute's
            // inheritance rules. Non-public fields are never included.
            List<FieldInfo> list = t.GetFields().Where(f => f.IsDefined(attributeType, true)).ToList();
            return list;
        }

        /// <summary>
        /// Members are read from the compile-time type T, not the runtime type, so fields declared
        /// only on a derived class are not listed. The type name, the value and its runtime type
        /// are logged separately first.
        /// </summary>
        public static void LogFields<T>(this T type, BindingFlags flags = BindingFlags.Public | BindingFlags.Instance) {
            Debug.Log(typeof(T));
            Debug.Log(type);
            Debug.Log(type.GetType());
            FieldInfo[] fields = typeof(T).GetFields(flags);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Fields:").AppendLine("---------");
            foreach (FieldInfo f in fields)
            {
                sb.AppendLine(f.Name + ": " + f.GetValue(type));
            }
            sb.AppendLine().AppendLine("Properies:").AppendLine("---------");
            PropertyInfo[] properties = typeof(T).GetProperties(flags);
            foreach (PropertyInfo p in properties)
            {
                // Don't try to read properties with parameters
                if (p.GetIndexParameters().Length == 0)
                {
                    sb.AppendLine(p.Name + ": " + p.GetValue(type, null));
                }
            }
            Debug.Log(sb.ToString());
        }

        /// <summary>
        /// With no instance to read from, static members print their value and instance members
        /// print their declared type. Static members appear only if the flags include
        /// BindingFlags.Static.
        /// </summary>
        public static void LogFields(this Type type, BindingFlags flags = BindingFlags.Public | BindingFlags.Instance)
        {
            Debug.Log(type);
            FieldInfo[] fields = type.GetFields(flags);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Fields:").AppendLine("---------");
            foreach (FieldInfo f in fields)
            {
                sb.AppendLine(f.Name + ": " + (f.IsStatic ? f.GetValue(null) : f.FieldType));
            }
            sb.AppendLine().AppendLine("Properies:").AppendLine("---------");
            PropertyInfo[] properties = type.GetProperties(flags);
            foreach (PropertyInfo p in properties)
            {
                // Don't try to read properties with parameters
                if (p.GetIndexParameters().Length == 0)
                {
                    // GetGetMethod(true) also finds non-public getters, so static-ness is judged
                    // even for properties with a private get.
                    sb.AppendLine(p.Name + ": " + (p.GetGetMethod(true).IsStatic ? p.GetValue(null, null) : p.PropertyType));
                }
            }
            Debug.Log(sb.ToString());
        }

        public static bool IsValueType(this FieldInfo fieldInfo) {
            return IsValueType(fieldInfo.FieldType);
        }

        public static bool IsValueType(this Type type)
        {
            // Besides CLR value types (structs, enums, primitives), this counts strings,
            // MonoBehaviour subclasses (not MonoBehaviour itself), Texture2D, Transform and Sprite
            // as value-like.
            return type.IsValueType || type == typeof(string) || type.IsSubclassOf(typeof(MonoBehaviour)) || type == typeof(Texture2D) || type == typeof(Transform) || type == typeof(Sprite);
        }
    }
}
