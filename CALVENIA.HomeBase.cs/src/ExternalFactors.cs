/*
 * Plain data row tying two measured values, drift between scales and vehicle position between
 * scales, to one order detail by its id.
 */
namespace CALVENIA.HomeBase.cs
{
    public class ExternalFactors
    {
        public ExternalFactors()
        {
        }

        /// <summary>
        /// Fills the four properties in parameter order; the empty constructor leaves them all at
        /// zero.
        /// </summary>
        public ExternalFactors(int ExternalFactorsId, int OrderDetailId, double DriftBetweenScales,
            double VehiclePositionBetweenScales) : this()
        {
            this.ExternalFactorsId = ExternalFactorsId;
            this.OrderDetailId = OrderDetailId;
            this.DriftBetweenScales = DriftBetweenScales;
            this.VehiclePositionBetweenScales = VehiclePositionBetweenScales;
        }

        public int ExternalFactorsId { get; set; }

        public int OrderDetailId { get; set; }

        public double DriftBetweenScales { get; set; }

        public double VehiclePositionBetweenScales { get; set; }
    }
}
