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
        Dolly,
        // No type chosen (HomeBase's OrderSubject starts with it; a combo box without a selection has index -1).
        Unknown = -1,
        // The camera aligner's (031) kinds that none of the above is: a car, and a vehicle of two frames.
        Car = 9,
        TwoAxleVehicle = 10,
        // The new order wizard's other tabs.
        Thrust = 11,
        CompleteVehicle = 12,
        Tag = 13
    }
}
