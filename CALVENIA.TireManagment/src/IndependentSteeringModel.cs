/*
 * Axle view model that hands a left and right outer tire to its base and adds nothing more.
 */
using CALVENIA.HomeBase.cs;

namespace CALVENIA.TireManagment
{
    public class IndependentSteeringModel:AxleViewModelBase
    {
        public IndependentSteeringModel(Tire leftOuterTire, Tire rightOuterTire) : base(leftOuterTire, rightOuterTire) { }
    }
}
