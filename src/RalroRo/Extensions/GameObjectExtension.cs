using UnityEngine;

namespace RalroRo.Extensions
{
    /// <summary>
    /// GameObject helpers.
    /// </summary>
    public static class GameObjectExtension
    {
        /// <summary>
        /// The object's component of type T, added first when it has none.
        /// </summary>
        public static T CastOrGetOrAddComponent<T>(this GameObject gameObject) where T : Component
        {
            T component = gameObject.GetComponent<T>();
            if (component == null)
            {
                component = gameObject.AddComponent<T>();
            }

            return component;
        }
    }
}
