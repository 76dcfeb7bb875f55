/*
 * Strongly typed list of Axle objects built on CollectionBase: the indexer, Add, Contains,
 * IndexOf, Remove and Insert all pass through to the base class's inner list and cast results back
 * to Axle. A nested enumerator walks that list by index and caches each element, so a foreach over
 * an AxleCollection variable yields Axle values without casts.
 */
using System;
using System.Collections;

namespace CALVENIA.HomeBase.cs
{
    public class AxleCollection : CollectionBase
    {
        public Axle this[int index]
        {
            get => (Axle) List[index];
            set => List[index] = value;
        }

        public int Add(Axle value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Axle does not override Equals, so Contains, IndexOf and Remove match the very same
        /// instance, not another Axle with equal field values.
        /// </summary>
        public bool Contains(Axle value)
        {
            return List.Contains(value);
        }

        public int IndexOf(Axle value)
        {
            return List.IndexOf(value);
        }

        public void Remove(Axle value)
        {
            List.Remove(value);
        }

        public class
            AxleCollectionEnumerator : IEnumerator
        {
            private int _index;

            private AxleCollection _collection;
            private Axle _currentElement;

            internal AxleCollectionEnumerator(AxleCollection collection)
            {
                _index = -1;
                _collection = collection;
            }

            public Axle Current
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
                // With Count 2 the calls move the index to 0, then 1, then fail and park it at 2,
                // where Current throws; with an empty collection the first call fails at once,
                // since -1 is not below -1.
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
        /// A foreach over a variable typed as AxleCollection binds to this method and gets typed
        /// Axle items; through IEnumerable the CollectionBase enumerator is used instead.
        /// </summary>
        public AxleCollectionEnumerator GetEnumerator()
        {
            return new AxleCollectionEnumerator(this);
        }

        public void Insert(int index, Axle value)
        {
            this.List.Insert(index, value);
        }
    }
}
