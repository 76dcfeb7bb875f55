/*
 * Holds a name with an integer index; ToString returns only the name, so anything that displays
 * items by ToString shows the name while the index travels along.
 */
using System;

namespace CALVENIA.HomeBase
{
	/// <summary>
	/// Summary description for DataContainer.
	/// </summary>
	public class DataContainer
	{
		private string _name;
		private int _index;

		public DataContainer(string name, int index)
		{
			_name = name;
			_index = index;
		}

		public string Name
		{
			get{return _name;}
			set{_name = value;}
		}

		public int Index
		{
			get{return _index;}
			set{_index = value;}
		}
		public override string ToString()
		{
			return _name;
		}
	}
}
