/*
 * Strongly typed list of Order objects built on CollectionBase. The public GetEnumerator hands
 * foreach the nested enumerator, so loop variables are typed as Order and need no casts.
 */
using System;
using System.Collections;

namespace CALVENIA.TAsync
{
  public class OrderCollection : CollectionBase
  {
    public OrderCollection()
    {
      // nothing
    }

    public Order this[int index]
    {
      get
      {
        return  ( Order) List[index];
      }
      set
      {
        List[index] = value;
      }
    }

    public int Add( Order value)
    {
      return  List.Add( value);
    }

    public bool Contains( Order value)
    {
      return  List.Contains( value);
    }

    public int IndexOf( Order value)
    {
      return List.IndexOf( value);
    }

    public void Remove( Order value)
    {
      List.Remove( value);
    }

    public OrderCollectionEnumerator GetEnumerator()
    {
      return new OrderCollectionEnumerator( this);
    }

    public void Insert( int index, Order value)
    {
      List.Insert( index, value);
    }

    /// <summary>
    /// Steps through the live collection by index with no modification check, reading Count and the
    /// item again on each call.
    /// </summary>
    public class OrderCollectionEnumerator : IEnumerator
    {
      private int _index;
      private Order _currentElement;
      private OrderCollection _collection;

      internal  OrderCollectionEnumerator( OrderCollection collection)
      {
        _index = -1;
        _collection = collection;
      }

      public Order Current
      {
        get
        {
          // Throws before the first MoveNext (index -1) and also after the enumeration has run
          // past the end (index equal to Count).
          if ( _index == -1 || _index >= _collection.Count)
          {
            throw new IndexOutOfRangeException( "Enumerator not started.");
          }
          return _currentElement;
        }
      }

      object IEnumerator.Current
      {
        get
        {
          if ( _index == -1 || _index >= _collection.Count)
          {
            throw new IndexOutOfRangeException( "Enumerator not started.");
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
      /// For three orders, calls return true at indexes 0, 1 and 2. The fourth call fails 2 &lt; 2,
      /// parks _index at 3 and returns false. On an empty collection the first call already returns
      /// false.
      /// </summary>
      public bool MoveNext()
      {
        if (_index < _collection.Count -1)
        {
          _index++;
          _currentElement = _collection[_index];
          return  true;
        }
        _index = _collection.Count;
        return false;
      }
    }
  }
}
