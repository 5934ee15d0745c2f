// Stand-in for Unity IAP: UnityEngine.Purchasing.IDs, a product's id in each store, filled as { { id, store }, ... }.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class IDs : IEnumerable
    {
        private readonly Dictionary<string, string> m_Ids = new Dictionary<string, string>();

        public void Add(string id, string store)
        {
            m_Ids[store] = id;
        }

        /// <summary>The id in that store, or null.</summary>
        internal string For(string store)
        {
            return m_Ids.TryGetValue(store, out string id) ? id : null;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_Ids.GetEnumerator();
        }
    }
}
