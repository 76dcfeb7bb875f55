namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Manufacturers table; ManufacturesName holds the ManufacturerName column.
    /// </summary>
    public class Manufacturer
    {
        public Manufacturer()
        {
        }

        public int ManufacturerId { get; set; }
        public string ManufacturesName { get; set; }
    }
}
