// Stand-in for Enterprise Architect's automation interface (Interop.EA): a plain in-memory model, not EA itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EA
{
    /// <summary>
    /// A list of model items. EA hands its items out as VARIANTs, so GetAt and GetByName give dynamic.
    /// </summary>
    public class Collection : IEnumerable
    {
        private readonly List<object> _items = new List<object>();

        public short Count
        {
            get { return (short)_items.Count; }
        }

        public dynamic GetAt(short index)
        {
            return _items[index];
        }

        /// <summary>
        /// Gives null when no item has that name.
        /// </summary>
        public dynamic GetByName(string name)
        {
            return _items.FirstOrDefault(item => ((dynamic)item).Name == name);
        }

        /// <summary>
        /// Removes the item at once, so the later items move down one slot.
        /// </summary>
        public void Delete(short index)
        {
            _items.RemoveAt(index);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        internal void Add(object item)
        {
            _items.Add(item);
        }
    }
}
