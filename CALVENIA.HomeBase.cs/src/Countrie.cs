/*
 * Holds five values for one record, two ints and three strings, filled in either through the
 * five-argument constructor or afterwards through the matching read-write properties.
 */
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.cs
{
	public class Countrie
	{
		private int _CountriesId;
		private string _CountriesName;
		private string _CountriesIsoCode2;
		private string _CountriesIsoCode3;
		private int _AddressFormatId;

		/// <summary>
		/// Leaves both ints at 0 and all three strings null until the properties are set.
		/// </summary>
		public Countrie()
		{

		}

		/// <summary>
		/// Runs the empty parameterless constructor first, then stores each argument unchanged,
		/// with no checks on null strings or int ranges.
		/// </summary>
		public Countrie(int CountriesId, string CountriesName, string CountriesIsoCode2, string CountriesIsoCode3, int AddressFormatId) : this()
		{
			this._CountriesId = CountriesId;
			this._CountriesName = CountriesName;
			this._CountriesIsoCode2 = CountriesIsoCode2;
			this._CountriesIsoCode3 = CountriesIsoCode3;
			this._AddressFormatId = AddressFormatId;
		}

		public int CountriesId
		{
			get { return this._CountriesId; }
			set { this._CountriesId = value; }
		}

		public string CountriesName
		{
			get { return this._CountriesName; }
			set { this._CountriesName = value; }
		}

		public string CountriesIsoCode2
		{
			get { return this._CountriesIsoCode2; }
			set { this._CountriesIsoCode2 = value; }
		}

		public string CountriesIsoCode3
		{
			get { return this._CountriesIsoCode3; }
			set { this._CountriesIsoCode3 = value; }
		}

		public int AddressFormatId
		{
			get { return this._AddressFormatId; }
			set { this._AddressFormatId = value; }
		}
	}
}
