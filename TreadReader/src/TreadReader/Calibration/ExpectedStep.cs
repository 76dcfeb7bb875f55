/*
 * Holds one calibration expectation: a step height and its largest allowed error, as decimals.
 */
namespace TreadReader.Calibration
{
    public class ExpectedStep
    {
        public decimal Height;
        public decimal MaxError;

        public ExpectedStep(decimal height, decimal maxError)
        {
            Height = height;
            MaxError = maxError;
        }
    }
}
