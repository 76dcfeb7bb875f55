namespace CALVENIA.CamAligner.VehicleModelData
{
    /// <summary>
    /// Defines the vehicle type being measured.
    /// </summary>
    public enum VehicleType
    {
        /// <summary>
        /// Cold truck or truck equivalent
        /// </summary>
        Truck,
        /// <summary>
        /// Bus
        /// </summary>
        Bus,
        /// <summary>
        /// Undefined vehicle type
        /// </summary>
        Any
    }
}
