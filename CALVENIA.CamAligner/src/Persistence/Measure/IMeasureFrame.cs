using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.CamAligner.Persistence.Enums;
using CALVENIA.HomeBase.cs;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using CallaRio.CameraController.Adapter.Calculations.Models;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    /// <summary>
    /// One measured frame holding its axles, frame measuring points and frame-level criteria.
    /// </summary>
    public interface IMeasureFrame : INotifyPropertyChanged
    {
        #region Commands
        ICommand SaveCommand { get; }
        ICommand LoadCommand { get; }
        #endregion
        #region Fields
        /// <summary>
        /// Axles of the frame; CurrentAxle is the one selected among them.
        /// </summary>
        IList<IMeasureAxle> Axles { get; }
        /// <summary>
        /// Read-only list; points are changed only through AddFramePoint, RemoveFramePoint and
        /// ClearFramePoints.
        /// </summary>
        IReadOnlyList<IMeasureFramePoint> FramePoints { get; }
        /// <summary>
        /// Camera-side frame data model kept next to the persisted values.
        /// </summary>
        FrameDataModel FrameData { get; set; }
        IMeasureAxle CurrentAxle { get; set; }
        ICriteriaFrame Criteria { get; set; }
        #endregion
        #region Methods
        Task LoadAsync();
        Task SaveAsync(bool propagate);
        #endregion
        #region Properties
        /// <summary>
        /// Scale distance for the frame; AddFramePoint takes its own scaleValue for each point.
        /// </summary>
        double ScaleDist { get; set; }
        /// <summary>
        /// Passenger vehicle or van
        /// </summary>
        FrameType Type { get; set; }

        /// <summary>
        /// <para><b>IsTruck</b> Adjustment array representing the first 4 values of the schema of the adjustment type.</para>
        /// <para><b>Is Trailer</b> this is trailer and adjustmentvalues reprecent the trailde type.</para>
        /// <para><b>Is pasenger vehicle</b> 0, 0, 0, 0, A, B, C, D, P, I</para>
        /// </summary>
        AdjustmentType Adjustment { get; set; }

        /// <summary>
        /// Parallelism between steered and non-steered axles.
        /// </summary>
        double Parallelism { get; set; }

        /// <summary>
        /// Reference axle. The axle which all other will snek after in the frame.
        /// </summary>
        int ReferenceAxleNumber { get; set; }

        /// <summary>
        /// Used to value wheelbase compensation. If 0 then the vehicle turns to the left
        /// vice-verse 1=turns to the right.
        /// </summary>
        int TwistRight { get; set; }

        /// <summary>
        /// Out of square for the reference axle
        /// </summary>
        double RefOutOfSquare { get; }
        #endregion
        #region Methods
        /// <summary>
        /// Returns a group id for a new set of frame points, to pass as pointGroupId to
        /// AddFramePoint.
        /// </summary>
        int NextFramePointGroup();

        /// <summary>
        /// Creates a point from the given group, orientation, angle, distance and scale, adds it to
        /// FramePoints and returns it.
        /// </summary>
        IMeasureFramePoint AddFramePoint(int pointGroupId, AngleOrientation angleOrientation, double angle, double distance, double scaleValue);
        void RemoveFramePoint(IMeasureFramePoint framePointToRemove);
        /// <summary>
        /// Empties FramePoints in one step instead of removing points one by one.
        /// </summary>
        void ClearFramePoints();
        #endregion
    }
}
