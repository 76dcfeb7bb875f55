using Current = CALVENIA.HomeBase.cs.AxleTypes;

namespace CALVENIA.WindowsWheelAligmentReport
{
    /// <summary>
    /// The axle type names this report's code uses, an older naming than CALVENIA.HomeBase.cs.AxleTypes.
    /// Each stands for the stored axle type its pictures show; the names that match no current
    /// type carry numbers no axle has, so such axles take the default pictures.
    /// </summary>
    enum AxleTypes
    {
        Steering = (int)Current.PrimarySteering, SteeringA = (int)Current.PrimarySteering,
        TwinSteering = (int)Current.SecondarySteering, SteeringB = (int)Current.SecondarySteering,
        NonSteering = (int)Current.NonSteering, FourWheelRear = (int)Current.NonSteering,
        Tag = (int)Current.TagAxle, FiveWheelTag_Class = (int)Current.TagAxle,
        FiveWheelT_RightSteer_Ind = (int)Current.IndependentPrimarySteering,
        FiveWheelT_Other_Ind = (int)Current.IndependentSecondarySteering,
        SixWheel_Rear_NSA_Ind = (int)Current.IndependentNonSteering,
        SixWheel_Rear_DM_Ind = (int)Current.IndependentTagAxle,
        SixWheelDrive = (int)Current.ReferenceAxle,
        SixWheelDrive_SingleTires = (int)Current.NonSteeringSingle,
        TwoStageNonSteering = 100, CarryingNonSteering, TwoStageCarrying, LiftedCarryingAxle, FullLift2
    }
}
