// Stand-in for the Alnonex platform's collection helper (Alnonex.Framework.Utility).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alnonex.Framework.Utility
{
    public static class ObservableCollectionEx
    {
        /// <summary>
        /// Replaces the contents of the collection in place with items, so bindings to the
        /// collection instance stay valid.
        /// </summary>
        public static void UpdateEx<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            var list = new List<T>(items);
            collection.Clear();
            foreach (var item in list)
            {
                collection.Add(item);
            }
        }
    }
}
