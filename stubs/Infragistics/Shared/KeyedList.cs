// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
    /// <summary>
    /// Ordered list with case-insensitive key lookup, the base of the library's keyed collections.
    /// The string indexer throws on an unknown key; enumeration works on a snapshot.
    /// </summary>
    public abstract class KeyedListBase<T> : IEnumerable<T> where T : class, IKeyedSubObject
    {
        internal readonly List<T> List = new List<T>();

        public int Count { get { return List.Count; } }
        public T this[int index] { get { return List[index]; } }
        public T this[string key]
        {
            get
            {
                T item = Find(key);
                if (item == null) throw new ArgumentException("Key not found: '" + key + "'", "key");
                return item;
            }
        }

        public bool Exists(string key) { return Find(key) != null; }
        public int IndexOf(T item) { return List.IndexOf(item); }

        internal T Find(string key)
        {
            if (key == null) return null;
            foreach (T item in List)
                if (string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase)) return item;
            return null;
        }

        public IEnumerator<T> GetEnumerator() { return ((IEnumerable<T>)List.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
