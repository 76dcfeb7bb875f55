/*
 * An axle view model that uses only the base class's two outer tires and selection behaviour.
 */
using CALVENIA.HomeBase.cs;

namespace CALVENIA.TireManagment
{
    public class IndependentNonSteeringModel : AxleViewModelBase
    {
        public IndependentNonSteeringModel(Tire leftOuterTire,
                                           Tire rightOuterTire) : base(leftOuterTire, rightOuterTire)
        {
        }
    }
}
