using System;
using System.Collections;

namespace CALVENIA.TAsync
{
	/// <summary>
    /// A strongly-typed collection of <see cref="Axle"/> objects.
    /// </summary>
	public class AxleCollection : System.Collections.CollectionBase
	{
        /// <summary>
		/// Create a new instance of AxleCollection.
		/// </summary>
		public AxleCollection()
		{
		}
		
		/// <summary>
		/// List of <see cref="Axle"/> objects
		/// </summary>
		public Axle this[int index]
		{
			get
			{
				// Casts from the untyped List; an item of another type put in through IList makes
				// this throw InvalidCastException.
				return( (Axle) List[index] );
			}
			set
			{
				List[index] = value;
			}
		}
				
		/// <summary>
		/// Add the given value
		/// </summary>
		/// <param name="value">Value to add</param>
		/// <returns>Number what index it is</returns>
		public int Add(Axle value)
		{
			return( List.Add( value ) );
		}
		
		/// <summary>
		/// Check if the given object is contained
		/// </summary>
		/// <param name="value">Value to check for</param>
		/// <returns>True if the value was found</returns>
		public bool Contains(Axle value)
		{
			return( List.Contains( value ) );
		}

		/// <summary>
		/// Returns the index of the value give
		/// </summary>
		/// <returns>The index of the object.  If it can not be found a -1 is returned.</returns>
		public int IndexOf( Axle value )
		{
			return( List.IndexOf( value ) );
		}

		/// <summary>
        /// Removes the given value form the collection
		/// </summary>
		public void Remove( Axle value )
		{
			List.Remove( value );
		}
		
		/// <summary>
		/// Returns a strongly typed <see cref="AxleCollectionEnumerator"/>
		/// </summary>
		public new AxleCollectionEnumerator GetEnumerator()
		{
			return new AxleCollectionEnumerator( this );
		}
		
		/// <summary>
		/// Insert the given <see cref="Axle"/> in to the collection
		/// </summary>
		/// <param name="index">The index to insert the new <see cref="Axle"/></param>
		/// <param name="value">The value to insert</param>
		/// <returns>No return value</returns>
		public void Insert( int index, Axle value )
		{
			List.Insert( index, value );
		}
		
		/// <summary>
		/// Strongly typed enumerator for AxleCollection
		/// </summary>
		public class AxleCollectionEnumerator : IEnumerator
		{
			private int _index;
			private Axle _currentElement;
			private AxleCollection _collection;
			
			/// <summary>
			/// Creates a new instance of AxleCollectionEnumerator
			/// </summary>
			internal AxleCollectionEnumerator( AxleCollection collection )
			{
				// -1 means not started; Current throws until MoveNext has run.
				_index = -1;
				_collection = collection;
			}
			
			/// <summary>
			/// Returns the current <see cref="Axle"/> in the enumeration
			/// </summary>
			public Axle Current
			{
				get
				{
					// Throws both before the first MoveNext (index -1) and after the end (index
					// Count).
					if( _index == -1 || _index >= _collection.Count )
						throw new IndexOutOfRangeException( "Enumerator not started." );
					// Returns the element cached at MoveNext time, so a later write through the
					// indexer isn't seen here.
					return _currentElement;
				}
			}
			
			/// <summary>
			/// Returns the current <see cref="Axle"/> in the enumeration.
			/// This must exist for the IEnumerator interface
			/// </summary>
			object IEnumerator.Current
			{
				get
				{
					// Same range check as the typed Current, so both views fail the same way.
					if( _index == -1 || _index >= _collection.Count )
						throw new IndexOutOfRangeException( "Enumerator not started." );
					return _currentElement;
				}
			}
			
			/// <summary>
			/// Resets the enumeration
			/// </summary>
			public void Reset()
			{
				_index = -1;
				_currentElement = null;
			}
			
			/// <summary>
			/// Moves to the next element in the collection
			/// </summary>
            public bool MoveNext()
            {
                // With Count 3, valid indexes are 0 to 2, so the step is only taken while _index
                // is below 2.
                if( _index < _collection.Count - 1 ) 
                {
                    _index++;
                    _currentElement = _collection[_index];
                    return true; 
                }
                else
                {
                    // Parks the index at Count so Current throws after the end; MoveNext keeps
                    // returning false until Reset.
                    _index = _collection.Count;
                    return false;
                }
            }
		}
	}
}
