using CALVENIA.HomeBase.cs;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Model for the basic steering axle.
    /// </summary>
    public class SecondarySteeringModel : AxleViewModelBase
    {
        /// <summary>
        /// Constructor for the single tire outter steering.
        /// </summary>
        public SecondarySteeringModel(Tire leftOuterTire, Tire rightOuterTire)
            : base(leftOuterTire, rightOuterTire)
        {
        }
    }
}
