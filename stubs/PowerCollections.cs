// Stand-in for Wintellect.PowerCollections' OrderedBag<T>, which no registry here serves: a sorted
// bag that keeps duplicates.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class OrderedBag<T>
    {
        readonly List<T> _items = new List<T>();

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Inserts after any equal items, so equal items keep their order.
        /// </summary>
        public void Add(T item)
        {
            int index = _items.Count;
            while (index > 0 && Comparer<T>.Default.Compare(_items[index - 1], item) > 0)
            {
                index--;
            }
            _items.Insert(index, item);
        }

        public T GetFirst()
        {
            return _items[0];
        }

        public T RemoveFirst()
        {
            T first = _items[0];
            _items.RemoveAt(0);
            return first;
        }

        public void Clear()
        {
            _items.Clear();
        }
    }
}
