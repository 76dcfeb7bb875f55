namespace CALVENIA.CamAligner.Pages.MultiRoll.Models
{
    using VectorAxleList;

    /// <summary>
    /// One per-wheel result sent to the axle list display: axle, side, click type and whether the
    /// result is valid.
    /// </summary>
    public class MultiRollMeasurementResult
    {
        public bool IsRightSide { get; }
        public camAxleList.ClickType ClickType { get; }
        public int AxleNumber { get; }
        public bool IsValidResult { get; }

        /// <summary>Initializes a new instance of the <see cref="MultiRollMeasurementResult" /> class.</summary>
        /// <param name="isRightSide">if set to <c>true</c> [is right side].</param>
        /// <param name="clickType">Type of the click.</param>
        /// <param name="axleNumber">The axle number.</param>
        /// <param name="isValidResult">if set to <c>true</c> [is valid result].</param>
        public MultiRollMeasurementResult(bool isRightSide,
                                     camAxleList.ClickType clickType,
                                     int axleNumber,
                                     bool isValidResult)
        {
            // All values are fixed at construction; a new result needs a new instance, which also
            // makes the MeasurementResult property change.
            this.IsRightSide = isRightSide;
            this.ClickType = clickType;
            this.AxleNumber = axleNumber;
            this.IsValidResult = isValidResult;
        }
    }
}
