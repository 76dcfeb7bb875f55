/*
 * Keeps a typed list of Tire objects on top of CollectionBase, whose inner List does the storing,
 * and walks it by index with a nested enumerator. The public Add(Tire) method and the int indexer
 * are what XmlSerializer needs to read or write a collection type, such as WheelData.Tires.
 */
using System;
using System.Collections;

namespace CALVENIA.TAsync
{
	public class TireCollection : CollectionBase
	{
		public TireCollection()
		{
		}
		public Tire this[int index]
		{
			get { return List[index] as Tire; }

			set { List[index] = value; }
		}

		// Add a Tire object to the end of the collection.
		public int Add(Tire value)
		{
			return List.Add(value);
		}
		public bool Contains(Tire value)
		{
			return List.Contains(value);
		}
		public int IndexOf(Tire value)
		{
			return List.IndexOf(value);
		}
		public void Remove(Tire value)
		{
			List.Remove(value);
		}
		public TireCollectionEnumerator GetEnumerator()
		{
    		return new TireCollectionEnumerator(this);
		}
		public void Insert(int index, Tire value)
		{
			List.Insert(index, value);
		}
		public class TireCollectionEnumerator : IEnumerator
		{
			private int _index;
			private Tire _currentElement;
			private TireCollection _collection;
		    
			/// <summary>
			/// The index starts at -1, so Current throws until MoveNext has been called once.
			/// </summary>
			internal TireCollectionEnumerator(TireCollection collection)
			{
				_index = -1;
				_collection = collection;
			}
		    
			public Tire Current
			{
				get
				{
					if(_index == -1 || _index >= _collection.Count)
					{
						throw new IndexOutOfRangeException("Enumerator not started.");
					}
					return _currentElement;
				}
			}
			
			object IEnumerator.Current
			{
				get
				{
					if(_index == -1 || _index >= _collection.Count)
					{
						throw new IndexOutOfRangeException("Enumerator not started.");
					}
					return _currentElement;
				}
			}
			
			public void Reset()
			{
				_index = -1;
				_currentElement = null;
			}
		    
			/// <summary>
			/// Moves on while a next slot exists and caches that element. At the end it sets the
			/// index to Count, so Current throws from then on. With two tires: -1 to 0 is true, 0
			/// to 1 is true, then 1 &lt; 1 fails, the index becomes 2, and it returns false.
			/// </summary>
			public bool MoveNext()
			{
				if(_index < _collection.Count-1)
				{
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
				_index = _collection.Count;
				return false;
			}
		}
	}
}
