/*
 * Plain data row for a country: id, name, IsoCode2 and IsoCode3 codes, and the id of its address
 * format.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    ///     A Country is a transfer object that represents a row in the Country table
    /// </summary>
    public class Country
    {
        public Country()
        {
        }

        /// <summary>
        /// Assigns each parameter to its same-named property; the parameterless constructor leaves
        /// both ids at zero and all strings null.
        /// </summary>
        public Country(int CountriesId, string CountriesName, string CountriesIsoCode2, string CountriesIsoCode3,
            int AddressFormatId) : this()
        {
            this.CountriesId = CountriesId;
            this.CountriesName = CountriesName;
            this.CountriesIsoCode2 = CountriesIsoCode2;
            this.CountriesIsoCode3 = CountriesIsoCode3;
            this.AddressFormatId = AddressFormatId;
        }

        public int CountriesId { get; set; }

        public string CountriesName { get; set; }

        public string CountriesIsoCode2 { get; set; }

        public string CountriesIsoCode3 { get; set; }

        public int AddressFormatId { get; set; }
    }
}
