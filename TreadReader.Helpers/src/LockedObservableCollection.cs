/*
 * An ObservableCollection in which each mutating and notifying override runs inside a lock on one
 * private object per instance. The base InsertItem, RemoveItem, SetItem, MoveItem and ClearItems
 * raise their change events from inside these calls, so event handlers run while the lock is held.
 * C# lock is reentrant, so the nested OnCollectionChanged call on the same thread does not block.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace TreadReader.Helpers
{
    public sealed class LockedObservableCollection<T> : ObservableCollection<T>
    {
        private object Locker = new object();

        protected override void ClearItems()
        {
            lock (Locker)
            {
                base.ClearItems();
            }
        }

        public override bool Equals(object obj)
        {
            lock (Locker)
            {
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            lock (Locker)
            {
                return base.GetHashCode();
            }
        }

        protected override void InsertItem(int index, T item)
        {
            lock (Locker)
            {
                base.InsertItem(index, item);
            }
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            lock (Locker)
            {
                base.MoveItem(oldIndex, newIndex);

            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            lock (Locker)
            {
                base.OnCollectionChanged(e);
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            lock (Locker)
            {
                base.OnPropertyChanged(e);
            }
        }

        protected override void RemoveItem(int index)
        {
            lock (Locker)
            {
                base.RemoveItem(index);

            }
        }

        protected override void SetItem(int index, T item)
        {
            lock (Locker)
            {
                base.SetItem(index, item);
            }
        }
        public override string ToString()
        {
            lock (Locker)
            {
                return base.ToString();
            }
        }

        /// <summary>
        /// Adds the items one at a time through Add. Each item raises its own change event and
        /// takes the lock separately, not once for the whole batch.
        /// </summary>
        public void Add(IEnumerable<T> items)
        {
            foreach (T item in items) this.Add(item);
        }

        public void ReverseOrder()
        {
            // ToList materializes the reversed sequence before Clear empties the collection.
            // Example: [1, 2, 3] becomes [3, 2, 1], raising one Reset event followed by three Add
            // events.
            var reversedItems = this.Reverse().ToList();
            Clear();
            Add(reversedItems);
        }
    }
}
