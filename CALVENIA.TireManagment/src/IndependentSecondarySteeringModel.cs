/*
 * An axle view model that adds nothing to the base class's two-outer-tire state and commands.
 */
using CALVENIA.HomeBase.cs;

namespace CALVENIA.TireManagment
{
    public class IndependentSecondarySteeringModel : AxleViewModelBase
    {
        public IndependentSecondarySteeringModel(Tire leftOuterTire,
                                                 Tire rightOuterTire) : base(leftOuterTire, rightOuterTire)
        {
        }
    }
}
