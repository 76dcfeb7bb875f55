/*
 * Maps stepper state names to step indexes and holds one twin steer measurement until it is
 * written back to the vehicle's axles. StepNameToStepIndexConverter looks each name up in the
 * static AlignTwinSteerPage_ViewModel.ConversionValues table. TwinSteerMeasurement takes the
 * current axle and the first primary steered axle of the current order's "after" frame when it is
 * built. It then collects the toe values and the two reference values. TwinSteer and the three
 * tolerance flags are computed on read from those values. SaveAsync copies toe, total toe, twin
 * steer, steerbox and out of square onto both axles and saves them.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.AlignTwinSteer;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.Utilities;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.AlignTwinSteer
{
    /// <summary>
    /// with this converter, the elements in a stepper are colored correctly
    /// </summary>
    class StepNameToStepIndexConverter : IValueConverter
    {
        /// <summary>
        /// A non-string value, a table that has not been built yet, or a name not in the table all
        /// give 0.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string stateString)
            {
                if (AlignTwinSteerPage_ViewModel.ConversionValues != null
                    && AlignTwinSteerPage_ViewModel.ConversionValues.ContainsKey(stateString))
                {
                    return AlignTwinSteerPage_ViewModel.ConversionValues[stateString];
                }
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The stepper binding is one-way, so converting back is never supported.
            throw new NotSupportedException();
        }
    }

    public class TwinSteerMeasurement : INotifyPropertyChanged
    {
        /// <summary>
        /// Used by NewAfterMeasurement when either supplied bound is NaN. The primary and secondary
        /// limits always take their defaults.
        /// </summary>
        private static readonly Limit _defaultTwinSteerLimitMmm = new Limit(-1, 1);
        private static readonly Limit _defaultPrimaryLimitMmm = new Limit(-0.5, 0.5);
        private static readonly Limit _defaultSecondaryLimitMmm = new Limit(-0.5, 0.5);

        private readonly IMeasureAxle _selectedAxle;
        private readonly IMeasureAxle _primaryAxle;

        private TwinSteerMeasurement(Limit twinSteerLimitMmm)
        {
            // Both axles are read once, here. A later change of the current axle is not picked up.
            // FirstOrDefault yields null when no axle has PrimarySteered set, and SaveAsync needs
            // a primary steered axle to exist.
            _selectedAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;
            _primaryAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles
                .FirstOrDefault(x => x.PrimarySteered);
            TwinSteerLimitMmm = twinSteerLimitMmm;
            PrimaryLimitMmm = _defaultPrimaryLimitMmm;
            SecondaryLimitMmm = _defaultSecondaryLimitMmm;
        }

        /// <summary>
        /// Both values start at NaN, so TwinSteer stays NaN until both reference values have been
        /// set.
        /// </summary>
        private double _primarySteeringAxleValue = double.NaN;
        private double _secondarySteeringAxleValue = double.NaN;

        /// <summary>
        /// For example, (NaN, 2) falls back to the default (-1, 1), while (-2, 2) becomes Limit(-2,
        /// 2).
        /// </summary>
        public static TwinSteerMeasurement NewAfterMeasurement((double minLimitMmm, double maxLimitMmm) twinSteerLimitsMmm) =>
            new TwinSteerMeasurement(AreLimitsNaN(twinSteerLimitsMmm) ? _defaultTwinSteerLimitMmm : new Limit(twinSteerLimitsMmm.minLimitMmm, twinSteerLimitsMmm.maxLimitMmm));

        /// <summary>
        /// A NaN in either bound counts, so a half-filled pair never becomes a one-sided limit.
        /// </summary>
        private static bool AreLimitsNaN((double Min, double Max) limits) => double.IsNaN(limits.Min) || double.IsNaN(limits.Max);

        public async Task SaveAsync(bool isSingleSidedSteerBox, bool isRightSteered)
        {
            _primaryAxle.LeftWheel.Toe = PrimaryLeftToeMmm;
            _primaryAxle.RightWheel.Toe = PrimaryRightToeMmm;
            // Total toe is the sum of both sides, for example 0.3 + (-0.1) = 0.2.
            _primaryAxle.TotalToe = PrimaryLeftToeMmm + PrimaryRightToeMmm;

            _selectedAxle.LeftWheel.Toe = SecondaryLeftToeMmm;
            _selectedAxle.RightWheel.Toe = SecondaryRightToeMmm;
            _selectedAxle.TotalToe = SecondaryLeftToeMmm + SecondaryRightToeMmm;

            //Twin steer is confusingly offered on the selected axle
            _selectedAxle.TwinSteer = TwinSteer;

            // With a single sided steerbox the toe on the steered side is reported, for example
            // right toe 0.4 when right steered. Otherwise half the right-left difference is used:
            // (0.4 - 0.1) / 2 = 0.15.
            if (isSingleSidedSteerBox)
            {
                //For trucks using a single sided steerbox, report the steering wheel toe on the primary steered axle
                _primaryAxle.Steerbox = isRightSteered ? PrimaryRightToeMmm : PrimaryLeftToeMmm;
            }
            else
            {
                //Defining steerbox offset as the out of square on the primary steered axle is arguably a better idea
                //as it is well defined and compensates for any out of squaring which makes the reported value closer
                //to the value it penalises, some slack can also be taken up by the steering wheel in this configuration
                _primaryAxle.Steerbox = (PrimaryRightToeMmm - PrimaryLeftToeMmm) / 2;
            }

            // Uses the same half right-minus-left difference as the steerbox, but on the selected
            // axle's own toe values.
            _selectedAxle.OutOfSquare = (SecondaryRightToeMmm - SecondaryLeftToeMmm) / 2;

            // The selected axle is saved before the primary axle. All fields above must be
            // assigned before either save.
            await _selectedAxle.SaveAsync(true);
            await _primaryAxle.SaveAsync(true);
        }

        /// <summary>
        /// TwinSteer and the tolerance flags are derived from this value, so their changes are
        /// raised here too.
        /// </summary>
        public double PrimaryAxleReferenceValue
        {
            get => _primarySteeringAxleValue;
            set
            {
                _primarySteeringAxleValue = value;
                OnPropertyChanged(nameof(PrimaryAxleReferenceValue));
                OnPropertyChanged(nameof(TwinSteer));
                OnPropertyChanged(nameof(PrimaryWithinTolerance));
                OnPropertyChanged(nameof(CombinedWithinTolerance));
            }
        }

        /// <summary>
        /// Mirrors PrimaryAxleReferenceValue, so any change to either side refreshes TwinSteer and
        /// CombinedWithinTolerance.
        /// </summary>
        public double SecondaryAxleReferenceValue
        {
            get => _secondarySteeringAxleValue;
            set
            {
                _secondarySteeringAxleValue = value;
                OnPropertyChanged(nameof(SecondaryAxleReferenceValue));
                OnPropertyChanged(nameof(TwinSteer));
                OnPropertyChanged(nameof(SecondaryWithinTolerance));
                OnPropertyChanged(nameof(CombinedWithinTolerance));
            }
        }
        /// <summary>
        /// These toe properties raise no change notification. SaveAsync is their only reader here.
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
        /// Primary minus secondary reference, for example 0.6 - 0.2 = 0.4, which lies within the
        /// default (-1, 1) combined limit.
        /// </summary>
        public double TwinSteer => _primarySteeringAxleValue - _secondarySteeringAxleValue;

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters above pass every property name explicitly, so CallerMemberName only applies
        /// when it is called without an argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion
    }
}
