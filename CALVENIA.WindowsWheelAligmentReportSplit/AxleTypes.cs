using Current = CALVENIA.HomeBase.cs.AxleTypes;

namespace CALVENIA.WindowsWheelAligmentReportSplit
{
    /// <summary>
    /// The axle type names this report's code uses, an older naming than CALVENIA.HomeBase.cs.AxleTypes.
    /// Each stands for the stored axle type its pictures show; the names that match no current
    /// type carry numbers no axle has, so such axles take the default pictures.
    /// </summary>
    enum AxleTypes
    {
        Steering = (int)Current.PrimarySteering, SteeringSingle = (int)Current.PrimarySteering,
        SecondarySteering = (int)Current.SecondarySteering, SteeringTwinsteer = (int)Current.SecondarySteering,
        NonSteering = (int)Current.NonSteering,
        Tag = (int)Current.TagAxle, TagNd = (int)Current.TagAxle,
        IndependentSteering = (int)Current.IndependentPrimarySteering,
        IndependentNonSteering = (int)Current.IndependentNonSteering,
        NonSteeringDM = (int)Current.NonSteeringDriven,
        SingleNonSteering = (int)Current.NonSteeringSingle,
        SelfSteeringFrontDr = 100, SelfSteeringRearNd, CenterDrive, CenterDrive2, Trailer
    }
}
