namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// Implicit numbering: Bus is 0, Van is 7, Dolly is 8; append new types only.
    /// </summary>
    public enum VehicleTypes
    {
        Bus,
        Truck,
        Trailer,
        SemiTrailer,
        Articulated,
        CombinedVehicle,
        SingleAxle,
        Van,
        Dolly
    }
}
