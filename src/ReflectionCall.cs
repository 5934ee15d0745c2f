/*
 * Describes one serialized method call and performs it by reflection. Invoke finds the method by
 * type name, method name and parameter type names through ReflectionExtension's shared cache. It
 * then calls that method on either a component of TargetGameObject or TargetObject.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using RalroRo.Extensions;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ReflectionCall
{
    public string SenderMethod;

    public bool Repeatable = true;

    public Object TargetObject;

    public GameObject TargetGameObject;

    public bool IsGameObject;

    public string TargetType;

    public string TargetMethod;

    public string TargetMethodName;

    public int ParameterCount;

    public List<ReflectionParameter> Parameters;

    /// <summary>
    /// Looked up by the TargetType name on first use and kept, so a later change of TargetType or
    /// TargetGameObject has no effect until it reads as null again.
    /// </summary>
    private Component cachedComponent;

    public Component CachedComponent
    {
        get
        {
            if (cachedComponent == null)
            {
                cachedComponent = TargetGameObject.GetComponent(TargetType);
            }
            return cachedComponent;
        }
    }

    /// <summary>
    /// The parameter values are read from Parameters once and reused by every later Invoke.
    /// </summary>
    private object[] cachedParameters;

    public object[] CachedParameters
    {
        get
        {
            if (cachedParameters == null)
            {
                cachedParameters = Parameters.SelectArray(p => p.GetCurrentParam);
            }
            return cachedParameters;
        }
    }

    public void Invoke()
    {        
        MethodInfo methodInfo;
        // The method cache is keyed by type, method and parameter types. If no method matches,
        // null is cached.
        string key = TargetType + "." + TargetMethod + "(" + string.Join(",", Parameters.SelectArray(p => p.InternalTypeName)) + ")";
        if ( !ReflectionExtension.MethodCache.TryGetValue(key, out methodInfo) )
        {
            methodInfo = ReflectionExtension.GetCachedType(TargetType).GetMethod(TargetMethod, Parameters.SelectArray(p => ReflectionExtension.GetCachedType(p.InternalTypeName)));
            ReflectionExtension.MethodCache.Add(key, methodInfo);
        }

        // IsGameObject picks the target: the cached component on TargetGameObject, or else
        // TargetObject itself.
        if ( IsGameObject )
        {
            methodInfo.Invoke(CachedComponent, CachedParameters);
        }
        else
        {
            methodInfo.Invoke(TargetObject, CachedParameters);
        }
    }
}
