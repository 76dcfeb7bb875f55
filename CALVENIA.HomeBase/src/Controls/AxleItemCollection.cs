/*
 * A typed list of AxleItem controls built on CollectionBase. It raises OnChanged after each
 * completed insert or removal and supplies its own enumerator for foreach. Add, Contains, IndexOf,
 * Remove, Insert and the indexer all pass through to the underlying IList, boxing to object;
 * Remove and Insert skip null arguments. The enumerator reads the collection live through the
 * indexer, so it sees the current Count on every step.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace CALVENIA.HomeBase.Controls 
{
    /// <summary>
    /// Contains a list of AxleItems and provides interfaces for manipulations with them
    /// </summary>
    public class AxleItemCollection : System.Collections.CollectionBase
    {
        #region Types and Delegates
        /// <summary>
        /// Walks the collection by index from -1 upward. Current throws IndexOutOfRangeException
        /// before the first MoveNext and after the last one.
        /// </summary>
        public class AxleItemCollectionEnumerator : IEnumerator
        {
            private int _index;
            private AxleItem _currentElement;
            private AxleItemCollection _collection;

            #region Construcotrs

            /// <summary>
            /// Starts before the first element, so MoveNext must be called before Current.
            /// </summary>
            internal AxleItemCollectionEnumerator(AxleItemCollection collection)
            {
                this._index = -1;
                this._collection = collection;
            }
            #endregion

            #region IEnumerator Members

            public AxleItem Current
            {
                get
                {
                    if (this._index < 0 || this._index >= this._collection.Count)
                        throw new IndexOutOfRangeException("Enumerator not started.");
                    return this._currentElement;
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    if (this._index < 0 || this._index >= this._collection.Count)
                        throw new IndexOutOfRangeException("Enumerator not started.");
                    return this._currentElement;
                }
            }

            public void Reset()
            {
                this._index = -1;
                this._currentElement = null;
            }

            /// <summary>
            /// Advances while another element exists. Once past the end it pins the index to Count
            /// so Current throws. For example, with two items, successive calls move to index 0,
            /// then 1, then set index 2 and return false.
            /// </summary>
            public bool MoveNext()
            {
                if (this._index < this._collection.Count - 1)
                {
                    this._index++;
                    this._currentElement = this._collection[this._index];
                    return true;
                }
                else
                {
                    this._index = this._collection.Count;
                    return false;
                }
            }

            #endregion
        }
        /// <summary>
        /// A single Changed event covers additions and removals; the arguments are always
        /// EventArgs.Empty.
        /// </summary>
        public delegate void ChangedEventHandler(object sender, EventArgs eventArgs);
        #endregion

        #region Events
        public event ChangedEventHandler OnChanged;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public AxleItemCollection()
        {
        }

        #region AddRemoveInserts
        /// <summary>
        /// Raised after the base hook, so handlers see the collection with the new item already in
        /// it.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            if (this.OnChanged != null)
            {
                this.OnChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only insert and remove completions raise OnChanged. Replacing an item through the
        /// indexer or calling Clear does not raise it.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            if (this.OnChanged != null)
            {
                this.OnChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Item
        /// <summary>
        /// Gets or sets the item at a point in the collection
        /// </summary>
        public AxleItem this[int index]
        {
            get
            {
                return (AxleItem)this.List[index];
            }
            set
            {
                // Replacing an item goes through CollectionBase's set path, which raises no
                // OnChanged here.
                this.List[index] = value;
            }
        }
        #endregion

        #region Add
        /// <summary>
        /// Add object to the collection
        /// </summary>
        public int Add(AxleItem value)
        {
            return this.List.Add((object)value);
        } 
        #endregion

        #region Test Existance
        /// <summary>
        /// Test existance of object in collection
        /// </summary>
        public bool Contains(AxleItem value)
        {
            return this.List.Contains((object)value);
        } 
        #endregion

        #region IndexOf
        /// <summary>
        /// return index of value in collection. 
        /// </summary>
        public int IndexOf(AxleItem value)
        {
            return this.List.IndexOf((object)value);
        }
        #endregion

        #region Remove
        /// <summary>
        /// Remove item at index position in collection to remove.
        /// </summary>
        public void Remove(AxleItem value)
        {
            // A null argument is silently ignored. A value not in the list is also left alone,
            // because IList.Remove does nothing when the item is absent.
            if (value != null)
            {
                this.List.Remove((object)value);
            }
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert value at array[index]
        /// </summary>
        public void Insert(int index, AxleItem value)
        {
            // Null is ignored; other values go to IList.Insert, which raises OnChanged on success.
            if (value != null)
            {
                this.List.Insert(index, value);
            }
        } 
        #endregion

        #region Enumerator
        /// <summary>
        /// foreach binds to this public method by pattern, so it gets the typed enumerator with its
        /// typed Current.
        /// </summary>
        public AxleItemCollectionEnumerator GetEnumerator()
        {
            return new AxleItemCollectionEnumerator(this);
        } 
        #endregion
    }
}
