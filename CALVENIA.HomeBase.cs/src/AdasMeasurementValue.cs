/*
 * Plain data holder for one numeric reading, keyed by the measurement it belongs to and by its
 * measurement type id.
 */
namespace CALVENIA.HomeBase.cs
{
    public class AdasMeasurementValue
    {
        public int AdasMeasurementValueId { get; set; }
        public int AdasMeasurementId { get; set; }
        public int AdasMeasurementTypeId { get; set; }
        public double Value { get; set; }
    }
}
