/*
 * Holds one twin-steer alignment result for the current order's vehicle: reference values for the
 * primary steered axle and the currently selected axle, per-wheel toe in millimetres, and
 * tolerance limits. Setting either reference value also raises change notifications for the
 * derived twin-steer difference and the tolerance flags, so bound views refresh together.
 * SaveAsync copies toe, steerbox, out-of-square and twin-steer figures onto both axle records and
 * persists them, selected axle first.
 */
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.Utilities;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;


namespace CALVENIA.CamAligner.Pages.AlignTwinSteer
{
    public class TwinSteerMeasurement : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Init
        /// <summary>
        /// Fallback twin-steer band, used when the caller's limits contain NaN; the primary and
        /// secondary bands below are always these defaults.
        /// </summary>
        private static readonly Limit _defaultTwinSteerLimitMmm = new Limit(-1, 1);
        private static readonly Limit _defaultPrimaryLimitMmm = new Limit(-0.5, 0.5);
        private static readonly Limit _defaultSecondaryLimitMmm = new Limit(-0.5, 0.5);

        private readonly IMeasureAxle _selectedAxle;
        private readonly IMeasureAxle _primaryAxle;

        /// <summary>
        /// Private, so instances come only from NewAfterMeasurement; both axles are read from the
        /// current frame at construction, and the primary one is the first axle flagged
        /// PrimarySteered.
        /// </summary>
        private TwinSteerMeasurement(Limit twinSteerLimitMmm)
        {
            _selectedAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;
            _primaryAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles.FirstOrDefault(x => x.PrimarySteered);

            TwinSteerLimitMmm = twinSteerLimitMmm;
            PrimaryLimitMmm = _defaultPrimaryLimitMmm;
            SecondaryLimitMmm = _defaultSecondaryLimitMmm;
        }

        public static TwinSteerMeasurement NewAfterMeasurement((double, double) twinSteerLimitsMmm)
        {
            // If either bound is NaN the whole pair is replaced, e.g. (NaN, 2) yields the default
            // (-1, 1), not a half-default band.
            return new TwinSteerMeasurement(AreLimitsNaN(twinSteerLimitsMmm) ? _defaultTwinSteerLimitMmm : new Limit(twinSteerLimitsMmm.Item1, twinSteerLimitsMmm.Item2));
        }
        private static bool AreLimitsNaN((double, double) limits)
        {
            return double.IsNaN(limits.Item1) || double.IsNaN(limits.Item2);
        }

        #endregion

        #region Public members

        /// <summary>
        /// Save the measurement to the database
        /// </summary>
        public async Task SaveAsync(bool isSingleSidedSteerBox, bool isRightSteered)
        {
            _primaryAxle.LeftWheel.Toe = PrimaryLeftToeMmm;
            _primaryAxle.RightWheel.Toe = PrimaryRightToeMmm;
            // Total toe is the plain sum of both wheels, e.g. 0.2 and 0.3 give 0.5.
            _primaryAxle.TotalToe = PrimaryLeftToeMmm + PrimaryRightToeMmm;

            _selectedAxle.LeftWheel.Toe = SecondaryLeftToeMmm;
            _selectedAxle.RightWheel.Toe = SecondaryRightToeMmm;
            _selectedAxle.TotalToe = SecondaryLeftToeMmm + SecondaryRightToeMmm;

            _selectedAxle.TwinSteer = TwinSteer;
            if (isSingleSidedSteerBox)
            {
                // With a single-sided steer box the toe of the steered side is taken directly as
                // the steerbox value.
                _primaryAxle.Steerbox = isRightSteered ? PrimaryRightToeMmm : PrimaryLeftToeMmm;
            }
            else
            {
                // Two-sided box: half the right-minus-left difference, e.g. left 1.0 and right 2.0
                // give 0.5.
                _primaryAxle.Steerbox = (PrimaryRightToeMmm - PrimaryLeftToeMmm) / 2.0;
            }

            // Same half-difference rule applied to the selected axle's toe.
            _selectedAxle.OutOfSquare = (SecondaryRightToeMmm - SecondaryLeftToeMmm) / 2.0;

            await _selectedAxle.SaveAsync(true);
            await _primaryAxle.SaveAsync(true);
        }

        public double PrimaryAxleReferenceValue
        {
            get => _primarySteeringAxleValue;
            set
            {
                _primarySteeringAxleValue = value;
                OnPropertyChanged();
                // TwinSteer and the tolerance flags have no setters of their own, so this setter
                // announces them.
                OnPropertyChanged(nameof(TwinSteer));
                OnPropertyChanged(nameof(PrimaryWithinTolerance));
                OnPropertyChanged(nameof(CombinedWithinTolerance));
            }
        }
        /// <summary>
        /// NaN until a reading arrives, which keeps TwinSteer NaN as well.
        /// </summary>
        private double _primarySteeringAxleValue = double.NaN;

        public double SecondaryAxleReferenceValue
        {
            get => _secondarySteeringAxleValue;
            set
            {
                _secondarySteeringAxleValue = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(TwinSteer));
                OnPropertyChanged(nameof(SecondaryWithinTolerance));
                OnPropertyChanged(nameof(CombinedWithinTolerance));
            }
        }
        private double _secondarySteeringAxleValue = double.NaN;

        /// <summary>
        /// Plain auto-properties that raise no notifications; they are read only by SaveAsync.
        /// </summary>
        public double PrimaryLeftToeMmm { get; set; }

        public double PrimaryRightToeMmm { get; set; }

        public double SecondaryLeftToeMmm { get; set; }

        public double SecondaryRightToeMmm { get; set; }

        public IMeasureAxle SelectedAxle => _selectedAxle;

        public Limit TwinSteerLimitMmm { get; }

        public Limit PrimaryLimitMmm { get; }

        public Limit SecondaryLimitMmm { get; }

        public bool PrimaryWithinTolerance => PrimaryLimitMmm.IsWithin(PrimaryAxleReferenceValue);

        public bool SecondaryWithinTolerance => SecondaryLimitMmm.IsWithin(SecondaryAxleReferenceValue);

        public bool CombinedWithinTolerance => TwinSteerLimitMmm.IsWithin(TwinSteer);

        /// <summary>
        /// Primary minus secondary, e.g. 0.3 and -0.4 give 0.7, which CombinedWithinTolerance
        /// checks against TwinSteerLimitMmm.
        /// </summary>
        public double TwinSteer => _primarySteeringAxleValue - _secondarySteeringAxleValue;
        #endregion

        #region Property Changed
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event whenever any
        /// public property is changed.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
