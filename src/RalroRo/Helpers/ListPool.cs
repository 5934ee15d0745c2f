using System.Collections.Generic;

namespace RalroRo.Helpers
{
    /// <summary>
    /// Shared pool of lists for short-lived use: Get a list, fill it, Release it when done. A
    /// released list is cleared and handed out again by the next Get.
    /// </summary>
    public static class ListPool<T>
    {
        private static readonly ObjectPool<List<T>> pool = new ObjectPool<List<T>>(null, list => list.Clear());

        public static List<T> Get()
        {
            return pool.Get();
        }

        public static void Release(List<T> list)
        {
            pool.Release(list);
        }
    }
}
