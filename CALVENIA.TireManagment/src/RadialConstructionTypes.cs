namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Indicates whether the tire is constructued using a radial pattern or a diagonal patter for strength.
    /// </summary>
    public enum RadialConstructionTypes
    {
        /// <summary>
        /// The Tire is constructed using a radial pattern
        /// </summary>
        R,

        /// <summary>
        /// The Tire is counstructed using a diagonal pattern
        /// </summary>
        D
    }
}
