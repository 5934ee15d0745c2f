using System;
using System.Collections.Generic;

namespace RalroRo.Helpers
{
    /// <summary>
    /// Pool of reusable objects: Get hands out a free one (or a new one) after the get action,
    /// Release runs the release action and keeps the object for the next Get.
    /// </summary>
    public class ObjectPool<T> where T : new()
    {
        private readonly Stack<T> m_Stack = new Stack<T>();
        private readonly Action<T> m_ActionOnGet;
        private readonly Action<T> m_ActionOnRelease;

        public ObjectPool(Action<T> actionOnGet, Action<T> actionOnRelease)
        {
            m_ActionOnGet = actionOnGet;
            m_ActionOnRelease = actionOnRelease;
        }

        public T Get()
        {
            T element = m_Stack.Count == 0 ? new T() : m_Stack.Pop();

            if (m_ActionOnGet != null)
                m_ActionOnGet(element);

            return element;
        }

        public void Release(T element)
        {
            if (m_ActionOnRelease != null)
                m_ActionOnRelease(element);

            m_Stack.Push(element);
        }
    }
}
