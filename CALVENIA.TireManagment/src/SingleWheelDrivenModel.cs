/*
 * An axle view model that adds no members beyond the base class's two outer tires.
 */
using CALVENIA.HomeBase.cs;

namespace CALVENIA.TireManagment
{
    public class SingleWheelDrivenModel : AxleViewModelBase
    {
        public SingleWheelDrivenModel(Tire leftOuterTire,
                                      Tire rightOuterTire) : base(leftOuterTire, rightOuterTire)
        {
        }
    }
}
