using CALVENIA.HomeBase.cs;
using CALVENIA.Types;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    /// <summary>
    /// One measured axle with its left and right wheels and its tolerance criteria; raises change
    /// notifications for binding.
    /// </summary>
    public interface IMeasureAxle : INotifyPropertyChanged
    {
        #region Commands
        /// <summary>
        /// Command counterparts of SaveAsync and LoadAsync for binding from the view.
        /// </summary>
        ICommand SaveCommand { get; }
        ICommand LoadCommand { get; }
        #endregion
        #region Fields
        /// <summary>
        /// Left wheel of the axle; RightWheel holds the opposite side, each with its own criteria.
        /// </summary>
        IMeasureWheel LeftWheel { get; set; }
        IMeasureWheel RightWheel { get; set; }

        /// <summary>
        /// Axle-level limits, separate from the per-wheel limits held by each wheel's criteria.
        /// </summary>
        Criteria.ICriteriaAxle Criteria { get; set; }
        #endregion
        #region Methods
        Task LoadAsync();
        /// <summary>
        /// The propagate flag chooses whether saving reaches beyond this axle; its exact reach lies
        /// with the implementation.
        /// </summary>
        Task SaveAsync(bool propagate);
        #endregion

        #region Properties
        /// <summary>
        /// Read-only; set by the implementation rather than the caller.
        /// </summary>
        AxleTypes AxleType { get; }
        /// <summary>
        /// Axle is steered. Has toe limits.
        /// </summary>
        bool Steered { get; }

        /// <summary>
        /// Steered flags the axle as steered; this flag sets apart the primary steered axle.
        /// </summary>
        bool PrimarySteered { get; }

        /// <summary>
        /// Axle has parallelism
        /// </summary>
        bool HasParallelism { get; }

        /// <summary>
        /// Pairs with TwinSteer and TwinSteerLimitType, which carry the measured value and its
        /// rating.
        /// </summary>
        bool HasTwinSteer { get; }

        /// <summary>
        /// Axle is driven. Has TOOT limits.
        /// </summary>
        bool Driven { get; }

        /// <summary>
        /// This is a reference axle.
        /// </summary>
        bool ReferenceAxle { get; }

        /// <summary>
        /// This axle is a tagaxle (Extra liftaxle on vehicles with a trailer).
        /// </summary>
        bool IsTagAxle { get; }

        /// <summary>
        /// Total toe
        /// </summary>
        double TotalToe { get; set; }

        /// <summary>
        /// Limit type for total toe.
        /// </summary>
        EnumLimitType TotalToeLimitType { get; }

        /// <summary>
        /// Out of square (only reference axle).
        /// </summary>
        double OutOfSquare { get; set; }

        /// <summary>
        /// Limit type for out of square (only reference axle).
        /// </summary>
        EnumLimitType OutOfSquareLimitType { get; }

        /// <summary>
        /// Twinsteer
        /// </summary>
        double TwinSteer { get; set; }

        /// <summary>
        /// Limit type for twinsteer.
        /// </summary>
        EnumLimitType TwinSteerLimitType { get; }

        /// <summary>
        /// Steerbox
        /// </summary>
        double Steerbox { get; set; }

        /// <summary>
        /// Limit type for Steerbox.
        /// </summary>
        EnumLimitType SteerboxLimitType { get; }

        /// <summary>
        /// Offset
        /// </summary>
        double Offset { get; set; }

        /// <summary>
        /// Limit type for Offset.
        /// </summary>
        EnumLimitType OffsetLimitType { get; }

        /// <summary>
        /// Parallelism.
        /// </summary>
        /// <remarks>Only applicable for non-steered axle.</remarks>
        double Parallelism { get; set; }

        /// <summary>
        /// Limit type for parallelism.
        /// </summary>
        /// <remarks>Only applicable for non-steered axle.</remarks>
        EnumLimitType ParallelismLimitType { get; }

        /// <summary>
        /// TOOT 20 Left.
        /// </summary>
        double TOOT20Left { get; set; }

        /// <summary>
        /// Limit type for TOOT20 Left.
        /// </summary>
        EnumLimitType TOOT20LeftLimitType { get; }

        /// <summary>
        /// TOOT 20 Right.
        /// </summary>
        double TOOT20Right { get; set; }

        /// <summary>
        /// Limit type for TOOT20 right.
        /// </summary>
        EnumLimitType TOOT20RightLimitType { get; }

        /// <summary>
        /// Crosscaster
        /// </summary>
        double CrossCaster { get; set; }

        /// <summary>
        /// Crosscamber
        /// </summary>
        double CrossCamber { get; set; }

        /// <summary>
        /// Steeringwheel limit type
        /// </summary>
        EnumLimitType SteeringWheelLimitType { get; }

        /// <summary>
        /// Steering wheel offset
        /// </summary>
        double SteeringWheel { get; set; }
        #endregion
    }
}
