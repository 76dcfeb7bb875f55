using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    /// <summary>
    /// AddRange for the definition lists: adds the items one by one.
    /// </summary>
    internal static class ObservableCollectionExtensions
    {
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Add(item);
        }
    }
}
