namespace CALVENIA.Utilities
{
    /// <summary>
    /// Limit
    /// </summary>
    public class Limit
    {
        /// <summary>
        /// The minimum value
        /// </summary>
        public double Min { get; set; }
        /// <summary>
        /// The maximum value
        /// </summary>
        public double Max { get; set; }

        public Limit()
        {
        }

        /// <summary>
        /// Min is not checked against Max. If min exceeds max, IsWithin returns false for every
        /// value.
        /// </summary>
        public Limit(double min, double max)
        {
            Min = min;
            Max = max;
        }

        /// <summary>
        /// Determines whether the specified value is within.
        /// Returns false if any input is NaN
        /// </summary>
        /// <param name="value">The value.</param>
        public bool IsWithin(double value)
        {
            if(double.IsNaN(value) || double.IsNaN(Min) || double.IsNaN(Max))
            {
                return false;
            }
            // Both bounds are inclusive: Limit(0, 10) accepts 0 and 10 but rejects 10.5.
            return value >= Min && value <= Max;
        }
    }
}
