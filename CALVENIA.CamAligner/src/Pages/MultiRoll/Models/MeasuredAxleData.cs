/*
 * Holds the measured data for one axle: its axle number, the before-adjustment axle, the displayed
 * result data and the left and right compensation models. It also carries the drive side and
 * whether the frame has a parallelism value. The constructor fills every get-only property.
 * ParallelismLimit and Parallelism are left to be assigned afterwards.
 */
namespace CALVENIA.CamAligner.Pages.MultiRoll.Models
{
    using CALVENIA.CamAligner.Controls;
    using CALVENIA.CamAligner.Persistence.Measure;

    public class MeasuredAxleData
    {
        public int AxleNumber { get; }
        public ResultAxleControlData ResultData { get; }
        public IMeasureAxle BeforeAxle { get; }
        public MultiRollCompensationModel LeftCompensation { get; }
        public MultiRollCompensationModel RightCompensation { get; }
        public bool IsRightHandDrive { get; }

        public bool FrameHasParallelism { get; }

        /// <summary>
        /// Not set by the constructor, so it stays (0, 0) until a caller assigns the caster and
        /// camber limits.
        /// </summary>
        public (double Caster, double Camber) ParallelismLimit { get; set; }

        /// <summary>
        /// NaN means no parallelism has been stored yet, which keeps it apart from a real value of
        /// zero; a check has to use double.IsNaN, because NaN == NaN is false.
        /// </summary>
        public double Parallelism { get; set; } = double.NaN;

        /// <summary>Initializes a new instance of the <see cref="MeasuredAxleData" /> class.</summary>
        /// <param name="beforeAxle">The before axle.</param>
        /// <param name="result">The result.</param>
        /// <param name="leftCompensation">The left compensation.</param>
        /// <param name="rightCompensation">The right compensation.</param>
        public MeasuredAxleData(IMeasureAxle beforeAxle,
                                ResultAxleControlData result,
                                MultiRollCompensationModel leftCompensation,
                                MultiRollCompensationModel rightCompensation,
                                int axleNumber,
                                bool isRightHandDrive,
                                bool frameHasParallelism)
        {
            this.BeforeAxle = beforeAxle;
            this.ResultData = result;
            this.LeftCompensation = leftCompensation;
            this.RightCompensation = rightCompensation;
            this.IsRightHandDrive = isRightHandDrive;
            this.AxleNumber = axleNumber;
            this.FrameHasParallelism = frameHasParallelism;
        }
    }
}
