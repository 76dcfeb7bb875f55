/*
 * An axle view model with only the base class's two outer tires, commands and selection logic.
 */
using CALVENIA.HomeBase.cs;

namespace CALVENIA.TireManagment
{
    public class SecondarySteeringDrivenModel : AxleViewModelBase
    {
        public SecondarySteeringDrivenModel(Tire leftOuterTire,
                                            Tire rightOuterTire) : base(leftOuterTire, rightOuterTire)
        {
        }
    }
}
