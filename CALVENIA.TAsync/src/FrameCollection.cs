/*
 * Strongly typed list of Frame objects built on CollectionBase. Its public GetEnumerator returns
 * the nested enumerator, which foreach picks up, so loop variables come out as Frame without
 * casts.
 */
using System;
using System.Collections;

namespace CALVENIA.TAsync
{
  public class FrameCollection : CollectionBase
  {
    public FrameCollection()
    {
      // nothing
    }

    public Frame this[int index]
    {
      get
      {
        return  ( Frame) List[index];
      }
      set
      {
        List[index] = value;
      }
    }

    public int Add( Frame value)
    {
      return  List.Add( value);
    }

    public bool Contains( Frame value)
    {
      return  List.Contains( value);
    }

    public int IndexOf( Frame value)
    {
      return List.IndexOf( value);
    }

    public void Remove( Frame value)
    {
      List.Remove( value);
    }

    public FrameCollectionEnumerator GetEnumerator()
    {
      return new FrameCollectionEnumerator( this);
    }

    public void Insert( int index, Frame value)
    {
      List.Insert( index, value);
    }

    /// <summary>
    /// Walks the live collection by index with no change check, reading Count and the current item
    /// anew on every step.
    /// </summary>
    public class FrameCollectionEnumerator : IEnumerator
    {
      private int _index;
      private Frame _currentElement;
      private FrameCollection _collection;

      internal  FrameCollectionEnumerator( FrameCollection collection)
      {
        _index = -1;
        _collection = collection;
      }

      public Frame Current
      {
        get
        {
          // Throws both before the first MoveNext (index -1) and once the end has been passed
          // (index equal to Count).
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
      /// With two items it returns true at index 0 and at index 1. The third call fails the check 1
      /// &lt; 1, sets _index to 2 and returns false. An empty collection returns false at once,
      /// because -1 &lt; -1 is false.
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
