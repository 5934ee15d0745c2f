using System;

namespace RalroRo.DataStructures
{
    /// <summary>
    /// Growable list that exposes its backing array and size, so hot loops can index it directly.
    /// </summary>
    public class ListTemplate<W>
    {
        private const int DEFAULT_CAPACITY = 8;

        protected W[] array = new W[DEFAULT_CAPACITY];
        protected int size;

        public void Add(W item)
        {
            if (size == array.Length)
            {
                Array.Resize(ref array, array.Length * 2);
            }

            array[size++] = item;
        }
    }
}
