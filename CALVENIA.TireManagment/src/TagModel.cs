/*
 * Axle view model whose only code passes both outer tires to its base.
 */
using CALVENIA.HomeBase.cs;

namespace CALVENIA.TireManagment
{
    public class TagModel : AxleViewModelBase
    {
        public TagModel(Tire leftOuterTire, Tire rightOuterTire) : base(leftOuterTire, rightOuterTire) { }
    }
}
