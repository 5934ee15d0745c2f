using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Fills a component, GameObject, array or List field from the owner's hierarchy when the owner
/// wakes. By default it takes the descendants named as the field; Pattern (or Patterns, all of
/// which must match) with FilterType Name, Contains or SpecCharExcluded picks them by name instead.
/// SearchType picks where to look: the descendants (default), the object itself, its parents, or
/// any descendant of the field's type (Recursive). ReferenceObjectName first goes down to the named
/// descendant. Fields already set are left as they are; Order sets which fields are filled first.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class HierarchyResolveAttribute : PropertyAttribute
{
    public HierarchySerachTypeEnum SearchType = HierarchySerachTypeEnum.GetComponentsInChildren;
    public HierarchyFilterTypeEnum FilterType = HierarchyFilterTypeEnum.None;
    public string Pattern;
    public string[] Patterns;
    public string ReferenceObjectName;
    public int Order;

    /// <summary>
    /// The names a match must fit: the patterns, or the field's name when there is none and the
    /// search goes down the hierarchy.
    /// </summary>
    public string[] NamePatterns(FieldInfo field)
    {
        if (Patterns != null && Patterns.Length > 0)
            return Patterns;
        if (!string.IsNullOrEmpty(Pattern))
            return new[] { Pattern };
        return ByFieldName ? new[] { field.Name } : new string[0];
    }

    private bool ByFieldName
    {
        get
        {
            return SearchType == HierarchySerachTypeEnum.GetComponentsInChildren
                || SearchType == HierarchySerachTypeEnum.GetComponentInChildren;
        }
    }

    private bool Matches(string name, string[] patterns)
    {
        foreach (string pattern in patterns)
        {
            bool match;
            switch (FilterType)
            {
                case HierarchyFilterTypeEnum.Contains:
                case HierarchyFilterTypeEnum.Pattern:
                    match = name.Contains(pattern);
                    break;
                case HierarchyFilterTypeEnum.SpecCharExcluded:
                    match = string.Equals(StripSpecial(name), StripSpecial(pattern), StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    match = name == pattern;
                    break;
            }
            if (!match)
                return false;
        }
        return true;
    }

    private static string StripSpecial(string s)
    {
        return Regex.Replace(s, "[^A-Za-z0-9]", string.Empty);
    }

    /// <summary>
    /// Fills every [HierarchyResolve] field of the component that is still empty.
    /// </summary>
    public static void Resolve(Component owner)
    {
        var fields = new List<KeyValuePair<FieldInfo, HierarchyResolveAttribute>>();
        for (Type t = owner.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                var attribute = f.GetCustomAttribute<HierarchyResolveAttribute>();
                if (attribute != null)
                    fields.Add(new KeyValuePair<FieldInfo, HierarchyResolveAttribute>(f, attribute));
            }
        }

        foreach (var pair in fields.OrderBy(p => p.Value.Order))
            pair.Value.ResolveField(owner, pair.Key);
    }

    private void ResolveField(Component owner, FieldInfo field)
    {
        object current = field.GetValue(owner);
        if (current is UnityEngine.Object ? (UnityEngine.Object)current != null : current is ICollection && ((ICollection)current).Count > 0)
            return;

        Type fieldType = field.FieldType;
        Type elementType = fieldType.IsArray ? fieldType.GetElementType()
            : fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>) ? fieldType.GetGenericArguments()[0]
            : null;
        List<object> found = Find(owner, field, elementType ?? fieldType);

        if (fieldType.IsArray)
        {
            Array array = Array.CreateInstance(elementType, found.Count);
            for (int i = 0; i < found.Count; i++)
                array.SetValue(found[i], i);
            field.SetValue(owner, array);
        }
        else if (elementType != null)
        {
            IList list = (IList)Activator.CreateInstance(fieldType);
            foreach (object o in found)
                list.Add(o);
            field.SetValue(owner, list);
        }
        else if (found.Count > 0)
        {
            field.SetValue(owner, found[0]);
        }
    }

    private List<object> Find(Component owner, FieldInfo field, Type type)
    {
        Transform root = owner.transform;
        if (!string.IsNullOrEmpty(ReferenceObjectName))
        {
            root = owner.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == ReferenceObjectName);
            if (root == null)
                return new List<object>();
        }

        IEnumerable<Transform> candidates;
        switch (SearchType)
        {
            case HierarchySerachTypeEnum.GetComponent:
            case HierarchySerachTypeEnum.GetComponents:
                candidates = new[] { root };
                break;
            case HierarchySerachTypeEnum.Parent:
            case HierarchySerachTypeEnum.GetComponentInParent:
            case HierarchySerachTypeEnum.GetComponentsInParent:
                candidates = root.GetComponentsInParent<Transform>(true).Where(t => t != owner.transform);
                break;
            default:
                candidates = root.GetComponentsInChildren<Transform>(true).Where(t => t != owner.transform);
                break;
        }

        string[] patterns = NamePatterns(field);
        var result = new List<object>();
        foreach (Transform t in candidates)
        {
            if (!Matches(t.name, patterns))
                continue;
            object value = type == typeof(GameObject) ? t.gameObject : (object)t.GetComponent(type);
            if (value != null && (UnityEngine.Object)value != null)
                result.Add(value);
        }
        return result;
    }
}
