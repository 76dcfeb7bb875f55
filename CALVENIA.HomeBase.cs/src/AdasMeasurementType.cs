/*
 * Plain data holder for a measurement type, its parent AdasTypeId and its description.
 */
namespace CALVENIA.HomeBase.cs
{
    public class AdasMeasurementType
    {
        public int AdasMeasurementTypeId { get; set; }
        public int AdasTypeId { get; set; }
        public string Description { get; set; }
    }
}
