/*
 * Wraps a HashSet<T> so that every member takes one private lock before touching it, letting
 * several threads add, remove, test and combine items on one instance. Each call holds the lock
 * only for its own work, so a Contains followed by an Add is two separate steps that another
 * thread can slip between. Enumeration hands out a snapshot copy rather than a live view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CallaRio.CameraController.Adapter.Utility
{
    /// <summary>
    /// Both Add methods are explicit interface implementations, so code must hold the set as
    /// ISet&lt;T&gt; or ICollection&lt;T&gt; to add a single item.
    /// </summary>
    public class ConcurrentHashSet<T> : ISet<T>
    {
        /// <summary>
        /// Shared by every member, because HashSet&lt;T&gt; on its own does not support concurrent
        /// changes.
        /// </summary>
        private readonly object _lock = new object();
        private readonly HashSet<T> _backingHashSet;

        public ConcurrentHashSet() => _backingHashSet = new HashSet<T>();

        public ConcurrentHashSet(IEnumerable<T> collection) => _backingHashSet = new HashSet<T>(collection);

        /// <summary>
        /// The comparer decides which items count as duplicates; with a case-insensitive string
        /// comparer, "a" and "A" would be one item.
        /// </summary>
        public ConcurrentHashSet(IEqualityComparer<T> comparer) => _backingHashSet = new HashSet<T>(comparer);

        public ConcurrentHashSet(IEnumerable<T> collection, IEqualityComparer<T> comparer) => _backingHashSet = new HashSet<T>(collection, comparer);

        public IEnumerator<T> GetEnumerator()
        {
            lock (_lock)
            {
                // Copies the items into a list under the lock and enumerates that copy, so callers
                // can loop without holding the lock, and changes made during the loop neither show
                // up nor throw.
                return _backingHashSet.ToList().GetEnumerator();
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            lock (_lock)
            {
                // The lock is re-entrant for the same thread, so taking it here and again in the
                // generic overload does not block.
                return GetEnumerator();
            }
        }

        void ICollection<T>.Add(T item)
        {
            lock (_lock)
            {
                _backingHashSet.Add(item);
            }
        }
        public void ExceptWith(IEnumerable<T> other)
        {
            lock (_lock)
            {
                // The other sequence is read while the lock is held, so a slow sequence delays
                // every other caller until it finishes.
                _backingHashSet.ExceptWith(other);
            }
        }
        public void IntersectWith(IEnumerable<T> other)
        {
            lock (_lock)
            {
                _backingHashSet.IntersectWith(other);
            }
        }
        public bool IsProperSubsetOf(IEnumerable<T> other)
        {
            lock (_lock)
            {
                return _backingHashSet.IsProperSubsetOf(other);
            }
        }
        public bool IsProperSupersetOf(IEnumerable<T> other)
        {
            lock (_lock)
            {
                return _backingHashSet.IsProperSupersetOf(other);
            }
        }
        public bool IsSubsetOf(IEnumerable<T> other)
        {
            lock (_lock)
            {
                return _backingHashSet.IsSubsetOf(other);
            }
        }

        public bool IsSupersetOf(IEnumerable<T> other)
        {
            lock (_lock)
            {
                return _backingHashSet.IsSupersetOf(other);
            }
        }
        public bool Overlaps(IEnumerable<T> other)
        {
            lock (_lock)
            {
                return _backingHashSet.Overlaps(other);
            }
        }

        public bool SetEquals(IEnumerable<T> other)
        {
            lock (_lock)
            {
                return _backingHashSet.SetEquals(other);
            }
        }

        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            lock (_lock)
            {
                _backingHashSet.SymmetricExceptWith(other);
            }
        }
        public void UnionWith(IEnumerable<T> other)
        {
            lock (_lock)
            {
                _backingHashSet.UnionWith(other);
            }
        }
        /// <summary>
        /// Returns false when an equal item is already present, whereas the ICollection&lt;T&gt;
        /// version above drops that result.
        /// </summary>
        bool ISet<T>.Add(T item)
        {
            lock (_lock)
            {
                return _backingHashSet.Add(item);
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _backingHashSet.Clear();
            }
        }
        public bool Contains(T item)
        {
            lock (_lock)
            {
                return _backingHashSet.Contains(item);
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            lock (_lock)
            {
                // Copies the current contents as one consistent snapshot; the array needs room for
                // Count items from arrayIndex onward.
                _backingHashSet.CopyTo(array, arrayIndex);
            }
        }

        public bool Remove(T item)
        {
            lock (_lock)
            {
                return _backingHashSet.Remove(item);
            }
        }

        public int Count
        {
            get
            {
                lock (_lock)
                {
                    return _backingHashSet.Count;
                }
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }
    }
}
