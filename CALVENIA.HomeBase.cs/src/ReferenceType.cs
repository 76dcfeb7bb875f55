namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// Unknown is -1, outside the 0-based range, so it cannot collide with a real reference.
    /// </summary>
    public enum ReferenceType
    {
        Frame = 0,
        Axle = 1,
        Geometric = 2,
        Unknown = -1,

        // Other names callers use for the same values.
        None = Unknown,
        Vehicle = Frame,
        Parking = Axle,
        Thrust = Axle,

        // The camera aligner's other references: the floor, a manual reference, the bevel-gear
        // (Kegelrad) axle, the top of the axle and a stub axle.
        Floor = 3,
        Manuel = 4,
        Kegelrad = 5,
        AxleTop = 6,
        Stub = 7
    }
}
