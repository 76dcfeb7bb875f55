namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Regions table.
    /// </summary>
    public class Region
    {
        public Region()
        {
        }

        public int RegionId { get; set; }
        public int CountriesId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
