/*
 * Strongly typed list of Frame objects over CollectionBase, with every typed member forwarding to
 * the inner List and casting back to Frame. Its nested enumerator walks the list by position from
 * -1, caching each Frame so Current needs no cast, and GetEnumerator supplies it to foreach over a
 * FrameCollection variable.
 */
using System;
using System.Collections;

namespace CALVENIA.HomeBase.cs
{
    public class FrameCollection : CollectionBase
    {
        public Frame this[int index]
        {
            get => (Frame) List[index];
            set => List[index] = value;
        }

        /// <summary>
        /// Returns the zero-based position the new item landed at, which is the old Count.
        /// </summary>
        public int Add(Frame value)
        {
            return List.Add(value);
        }

        public bool Contains(Frame value)
        {
            return List.Contains(value);
        }

        public int IndexOf(Frame value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// CollectionBase throws ArgumentException if the value is not found, instead of doing
        /// nothing.
        /// </summary>
        public void Remove(Frame value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// No version check is kept, so the list can change during a loop; MoveNext then compares
        /// against the new Count and simply stops earlier or later.
        /// </summary>
        public class
            FrameCollectionEnumerator : IEnumerator
        {
            private int _index;

            private FrameCollection _collection;
            private Frame _currentElement;

            internal FrameCollectionEnumerator(FrameCollection collection)
            {
                _index = -1;
                _collection = collection;
            }

            public Frame Current
            {
                get
                {
                    // We need some boundary checking since the default array enumerator returns nulls
                    if (_index == -1 || _index >= _collection.Count)
                        throw new IndexOutOfRangeException("Enumerator not started.");

                    return _currentElement;
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    if (_index == -1 || _index >= _collection.Count)
                        throw new IndexOutOfRangeException("Enumerator not started.");

                    return _currentElement;
                }
            }

            /* IEnumerator wants a reset function. Not accessible directly through the
			 * foreach loop control. */
            public void Reset()
            {
                _index = -1;
                _currentElement = null;
            }

            /* IEnumerator requires MoveNext to be supported, this is the function that receives
			 * control once you call foreach on the control */
            public bool MoveNext()
            {
                // For two frames the index moves to 0, then 1, then is parked at 2 with false
                // returned, after which Current throws; an empty list fails on the first call.
                if (_index < _collection.Count - 1)
                {
                    _index++;
                    _currentElement = _collection[_index];
                    return true;
                }

                _index = _collection.Count;
                return false;
            }
        }

        /// <summary>
        /// Hides the CollectionBase enumerator for code typed as FrameCollection, which is what
        /// gives foreach typed Frame items; code holding the list as IEnumerable still gets the
        /// base enumerator.
        /// </summary>
        public FrameCollectionEnumerator GetEnumerator()
        {
            return new FrameCollectionEnumerator(this);
        }

        /// <summary>
        /// Valid positions are 0 through Count, Count appending at the end; others make
        /// CollectionBase throw ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, Frame value)
        {
            this.List.Insert(index, value);
        }
    }
}
