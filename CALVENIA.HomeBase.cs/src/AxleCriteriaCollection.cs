/*
 * Strongly typed list of AxleCriteria objects over CollectionBase, where every typed member
 * forwards to the inner List and casts back. Its nested enumerator steps through the list by index
 * from -1, keeping the current item in a field, and GetEnumerator hands that enumerator to foreach
 * so loops over an AxleCriteriaCollection variable receive AxleCriteria directly.
 */
using System;
using System.Collections;

namespace CALVENIA.HomeBase.cs
{
    public class AxleCriteriaCollection : CollectionBase
    {
        public AxleCriteria this[int index]
        {
            get => (AxleCriteria) List[index];
            set => List[index] = value;
        }

        public int Add(AxleCriteria value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// AxleCriteria does not override Equals, so Contains, IndexOf and Remove find a value only
        /// if it is the same instance held in the list.
        /// </summary>
        public bool Contains(AxleCriteria value)
        {
            return List.Contains(value);
        }

        public int IndexOf(AxleCriteria value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// CollectionBase throws ArgumentException when the value is not in the list, rather than
        /// ignoring it.
        /// </summary>
        public void Remove(AxleCriteria value)
        {
            List.Remove(value);
        }

        public class
            AxleCriteriaCollectionEnumerator : IEnumerator
        {
            private int _index;

            private AxleCriteriaCollection _collection;
            private AxleCriteria _currentElement;

            internal AxleCriteriaCollectionEnumerator(AxleCriteriaCollection collection)
            {
                _index = -1;
                _collection = collection;
            }

            /// <summary>
            /// Current is valid only after a MoveNext that returned true; before the first call or
            /// after the end it throws IndexOutOfRangeException.
            /// </summary>
            public AxleCriteria Current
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
                // Count is read live on each call, so items added or removed during a loop are
                // picked up without any exception; for three items the index goes 0, 1, 2, then is
                // set to 3 and false is returned.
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

        public AxleCriteriaCollectionEnumerator GetEnumerator()
        {
            return new AxleCriteriaCollectionEnumerator(this);
        }

        /// <summary>
        /// Valid positions run from 0 to Count inclusive, Count appending at the end; anything else
        /// makes CollectionBase throw ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int index, AxleCriteria value)
        {
            this.List.Insert(index, value);
        }
    }
}
