namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// Axle types as stored in the AxleType columns. 0 to 10 are the numbers CALVENIA.WPFUtilities.AxleTypes
    /// also uses; the driven and single-wheel types follow. The names after them are other names
    /// callers use for the same types.
    /// </summary>
    public enum AxleTypes
    {
        PrimarySteering = 0,
        SecondarySteering = 1,
        NonSteering = 2,
        TagAxle = 3,
        IndependentPrimarySteering = 4,
        IndependentSecondarySteering = 5,
        IndependentNonSteering = 6,
        IndependentTagAxle = 7,
        ReferenceAxle = 8,
        NonSteeringDriven = 9,
        NonSteeringSingle = 10,
        PrimarySteeringDriven = 11,
        SecondarySteeringDriven = 12,
        NonSteeringSingleWheel = 13,
        NonSteeringSingleWheelDriven = 14,

        Steering = PrimarySteering,
        SteeringDriven = PrimarySteeringDriven,
        IndependentSteering = IndependentPrimarySteering,
        Tag = TagAxle,
        DoubleMounted = NonSteering,
        TridemDriven = NonSteeringDriven,
        SingleWheelDriven = NonSteeringSingleWheelDriven,
        NonSteeringSinglewheel = NonSteeringSingleWheel,
        NonSteeringSinglewheelDriven = NonSteeringSingleWheelDriven,
        IndependentWheelSuspensionSteering = IndependentPrimarySteering,
        IndependentWheelSuspensionSecondarySteering = IndependentSecondarySteering,
        IndependentWheelSuspensionNonSteering = IndependentNonSteering,
        IndependentWheelSuspensionTag = IndependentTagAxle
    }
}
