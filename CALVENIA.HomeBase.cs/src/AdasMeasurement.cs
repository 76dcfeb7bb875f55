/*
 * Plain data holder pairing an ADAS measurement id with its order id.
 */
namespace CALVENIA.HomeBase.cs
{
    public class AdasMeasurement
    {
        public int AdasMeasurementId { get; set; }
        public int OrderId { get; set; }
    }
}
