using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using CALVENIA.CamAligner.Pages.FramePages.Measurement.Models;
using CALVENIA.WPFUtilities.MVVMBase;

namespace CALVENIA.CamAligner.Pages.FramePages.Measurement.Utility
{
    /// <summary>
    /// The <see cref="MeasuredPointPairViewModel"/> list which raises events
    /// when items change, kept sorted by distance.
    /// </summary>
    public class MeasuredPointPairViewModelList :
        IList<MeasuredPointPairViewModel>, INotifyCollectionChanged, IDisposable
    {
        #region Backing

        /// <summary>
        /// The backing list
        /// </summary>
        private readonly List<MeasuredPointPairViewModel> _backingList =
            new List<MeasuredPointPairViewModel>();

        /// <summary>
        /// The synchronization context on which modifications must be made
        /// to internal data structure.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext =
            SynchronizationContext.Current;

        #endregion

        #region Operations

        #region IEnumerable Impl

        /// <summary>
        /// Enumerate over all items in the collection.
        /// </summary>
        /// <returns>Yields each item in the collection at the current time.</returns>
        public IEnumerator<MeasuredPointPairViewModel> GetEnumerator()
        {
            // This is the backing list's own enumerator, so changing the list while enumerating
            // throws InvalidOperationException.
            return _backingList.GetEnumerator();
        }

        /// <summary>
        /// Runs <see cref="GetEnumerator"/>.
        /// </summary>
        /// <returns><see cref="GetEnumerator"/> result.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region ICollection Impl

        /// <summary>
        /// Utility method to add multiple items and handle the event in one call.
        /// </summary>
        /// <param name="items">The items to add.</param>
        /// <exception cref="NullReferenceException">
        /// If any item being added is null.
        /// </exception>
        public void AddRange(IEnumerable<MeasuredPointPairViewModel> items)
        {
            // Each item goes through Add, so one sort and one Reset notification are raised per
            // item, not one for the whole range.
            foreach (var item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Add an item to the collection.
        /// </summary>
        /// <param name="item">The item to add.</param>
        /// <exception cref="NullReferenceException">
        /// If the item is null.
        /// </exception>
        public void Add(MeasuredPointPairViewModel item)
        {
            // A null item is rejected before it is subscribed or stored, so the list never holds
            // null through Add.
            if (item == null)
                throw new NullReferenceException();

            // register property changed predicate
            // to notify the collection of property
            // changed events.
            item.PropertyChanged += Item_PropertyChanged;

            _backingList.Add(item);
            // Keeps the list ordered by ascending Distance after every add. Distance is rounded to
            // two decimals, so 1.234 and 1.231 compare equal. List.Sort is not stable, so equal
            // items may swap places.
            _backingList.Sort((x, y) => x.Distance.CompareTo(y.Distance));
            // Reset is used instead of Add because the sort can move any number of existing items,
            // so listeners must reread the whole list.
            InvokeCollectionChanged(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Clear all items from the collection.
        /// </summary>
        public void Clear()
        {
            // Removing one at a time from index 0 unsubscribes each item and raises one Remove
            // event at index 0 per item, rather than a single Reset.
            while (_backingList.Count > 0)
            {
                RemoveAt(0);
            }
        }

        /// <summary>
        /// Determine if an item is in the collection.
        /// </summary>
        /// <param name="item">The item to find.</param>
        /// <returns>`True` if the collection contains the item, otherwise `False`.</returns>
        /// <exception cref="NullReferenceException">
        /// If the item is null.
        /// </exception>
        public bool Contains(MeasuredPointPairViewModel item)
        {
            if (item == null)
                throw new NullReferenceException();
            return _backingList.Contains(item);
        }

        /// <summary>
        /// Copies the collection to the specified array.
        /// </summary>
        /// <param name="array">The array to copy to.</param>
        /// <param name="arrayIndex">The index to start at.</param>
        public void CopyTo(MeasuredPointPairViewModel[] array, int arrayIndex)
        {
            _backingList.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        /// <returns>True if the item was in the collection and removed, otherwise `False`.</returns>
        /// <exception cref="NullReferenceException">
        /// If the item is null.
        /// </exception>
        public bool Remove(MeasuredPointPairViewModel item)
        {
            if (item == null)
                throw new NullReferenceException();
            // Remove reports success only if the count actually dropped.
            var before = Count;
            var index = _backingList.IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return before != Count;
        }

        /// <summary>
        /// Count of items in the collection.
        /// </summary>
        public int Count => _backingList.Count;

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool IsReadOnly => false;

        #endregion

        #region IList Impl

        /// <summary>
        /// Gets the index of the specified item.
        /// </summary>
        /// <param name="item">The item to find.</param>
        /// <returns>The index of the item, otherwise `-1`.</returns>
        /// <exception cref="NullReferenceException">
        /// If the item is null.
        /// </exception>
        public int IndexOf(MeasuredPointPairViewModel item)
        {
            if (item == null)
                throw new NullReferenceException();
            return _backingList.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item at the specified index in the collection.
        /// </summary>
        /// <param name="index">The index to insert the item at.</param>
        /// <param name="item">The item to insert.</param>
        /// <exception cref="NullReferenceException">
        /// If the item is null.
        /// </exception>
        public void Insert(int index, MeasuredPointPairViewModel item)
        {
            if (item == null)
                throw new NullReferenceException();
            item.PropertyChanged += Item_PropertyChanged;
            // No sort runs here. The item stays at the given index, so the distance order that Add
            // keeps holds only if the caller picks a fitting index.
            _backingList.Insert(index, item);
            InvokeCollectionChanged(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Add, item, index));
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The index to remove the item at.</param>
        public void RemoveAt(int index)
        {
            // The item is read before removal so it can be unsubscribed and sent in the Remove
            // notification with its old index.
            var item = _backingList[index];
            if (item != null)
                item.PropertyChanged -= Item_PropertyChanged;
            _backingList.RemoveAt(index);
            InvokeCollectionChanged(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Remove, item, index));
        }

        /// <summary>
        /// Gets or sets the item at the specified index.
        /// </summary>
        /// <param name="index">The index to manipulate.</param>
        /// <returns>The item at the specified index.</returns>
        public MeasuredPointPairViewModel this[int index]
        {
            get => _backingList[index];
            set
            {
                // The replaced item is unsubscribed first, so only items currently in the list
                // forward ModelChanged. A null value is stored without a subscription.
                var old = _backingList[index];
                if (old != null)
                    old.PropertyChanged -= Item_PropertyChanged;
                if (value != null)
                    value.PropertyChanged += Item_PropertyChanged;
                _backingList[index] = value;
                InvokeCollectionChanged(
                    new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Replace, value, old, index));
            }
        }

        #endregion

        #endregion

        #region Event Infrastructure

        /// <summary>
        /// Handles the <see cref="MeasuredPointPairViewModel.PropertyChanged"/> of an
        /// item in the list.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only senders of the item type are forwarded, and the property name is passed on as
            // given.
            var pairViewModel = sender as MeasuredPointPairViewModel;
            if (pairViewModel != null)
            {
                RaiseModelChanged(pairViewModel, e.PropertyName);
            }
        }

        /// <summary>
        /// Raises the <see cref="ModelChanged"/> event.
        /// </summary>
        /// <param name="pairViewModel">The pair that changed.</param>
        /// <param name="propertyChanged">The name of the property that changed.</param>
        private void RaiseModelChanged(MeasuredPointPairViewModel pairViewModel, string propertyChanged)
        {
            ModelChanged?.Invoke(this, new MeasuredPointPairViewModelChangedEventArgs(pairViewModel, propertyChanged));
        }

        /// <summary>
        /// Uses <see cref="_synchronizationContext"/> to invoke collection changed.
        /// </summary>
        /// <param name="args">The args to invoke with.</param>
        private void InvokeCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // The context is the one current when the list was constructed. Events are raised
            // directly on that context and marshalled from any other thread. The backing list
            // itself has already been changed on the calling thread.
            if (SynchronizationContext.Current == _synchronizationContext)
            {
                RaiseCollectionChanged(args);
            }
            else
            {
                // Send is synchronous, so the modifying call returns only after the handlers have
                // run on the captured context.
                _synchronizationContext.Send(OnSynchronizationCallBack, args);
            }
        }

        /// <summary>
        /// Invokes collection changed from the UI thread.
        /// </summary>
        /// <param name="param">The args to invoke with.</param>
        private void OnSynchronizationCallBack(object param)
        {
            // Send passes the args as object, so they are cast back here.
            var args = param as NotifyCollectionChangedEventArgs;
            if (args != null)
            {
                RaiseCollectionChanged(args);
            }
        }

        /// <summary>
        /// Raises the <see cref="CollectionChanged"/> event.
        /// </summary>
        /// <param name="args">The event arguments to invoke with.</param>
        private void RaiseCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            CollectionChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Raised when a property of any item in the list changes.
        /// </summary>
        public event EventHandler<MeasuredPointPairViewModelChangedEventArgs> ModelChanged;

        /// <summary>
        /// Raised when the collection changes.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion

        /// <inheritdoc />
        public void Dispose()
        {
            // Clearing first unsubscribes every item and lets listeners see the removals, before
            // the handlers are dropped.
            Clear();
            ModelChanged = null;
            CollectionChanged = null;
        }
    }
}
