namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// An enumeration used to identify the relation between a spesification value and a measurement value.
    /// </summary>
    public enum EnumLimitType
    {
        /// <summary>
        /// None means no comparison result; the other values give how the measured value relates to
        /// the specification.
        /// </summary>
        None = 0,
        Equal = 1,
        Over = 2,
        Under = 3
    }
    /// <summary>
    /// Identifies the state of a measuered property in comparison to its <see cref="IWheelSpec"/> counterpart.
    /// </summary>
    public partial interface ILimitType
    {
        /// <summary>
        /// Displays the meaning of the <see cref="LimitType"/>. If it is Empty, then an empty string will be returned.
        /// If it is Over, then it is "over", and so on.
        /// </summary>
        /// <returns>The string that represents the value of <see cref="LimitType"/>.</returns>
        string ToString();
    }
}
