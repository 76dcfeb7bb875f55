/*
 * Holds the camber, caster and KPI values for the left and right wheels of one axle, taken from
 * either the current order's before frame or its after frame. Every property raises a change
 * notification, so a bound view updates when it changes. LoadAsync reloads the axle and copies its
 * wheel values into the properties, and SaveAsync copies them back and saves the axle. Because the
 * constructor is private, outside code gets instances only through the two factory methods, which
 * fix the choice of frame.
 */
using System;
using System.Threading.Tasks;
using CALVENIA.CamAligner.Persistence.Measure;

namespace CALVENIA.CamAligner.Pages.TurnCasterKPI
{
    public class TurnCasterKpiMeasurement : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The axle is resolved once, at construction, so later changes to the current order do not
        /// affect this instance.
        /// </summary>
        private readonly IMeasureAxle _axle;

        private TurnCasterKpiMeasurement(bool isBefore)
        {
            _axle = isBefore
                ? Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle
                : Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;
            // Throws here so that LoadAsync and SaveAsync can dereference the axle without
            // checking it.
            if (_axle is null)
            {
                var beforeString = isBefore ? "before" : "after";
                throw new NullReferenceException("Could not obtain the " + beforeString + " primary steering axle from the current order.");
            }
        }
        public static TurnCasterKpiMeasurement NewBeforeMeasurement() => new TurnCasterKpiMeasurement(true);
        public static TurnCasterKpiMeasurement NewAfterMeasurement() => new TurnCasterKpiMeasurement(false);
        /// <summary>
        /// Only camber, caster and KPI are written back to the wheels, so the steering gear, max
        /// turn and toe-out turn values are not saved by this method.
        /// </summary>
        public async Task SaveAsync()
        {
            _axle.LeftWheel.Camber = LeftCamber;
            _axle.LeftWheel.Caster = LeftCaster;
            _axle.LeftWheel.KPI = LeftKPI;

            _axle.RightWheel.Camber = RightCamber;
            _axle.RightWheel.Caster = RightCaster;
            _axle.RightWheel.KPI = RightKPI;

            await _axle.SaveAsync(true);
        }
        /// <summary>
        /// The axle is loaded before its values are read, so the properties reflect what was just
        /// loaded and not stale values.
        /// </summary>
        public async Task LoadAsync()
        {
            await _axle.LoadAsync();

            LeftCamber = _axle.LeftWheel.Camber;
            LeftCaster = _axle.LeftWheel.Caster;
            LeftKPI = _axle.LeftWheel.KPI;

            RightCamber = _axle.RightWheel.Camber;
            RightCaster = _axle.RightWheel.Caster;
            RightKPI = _axle.RightWheel.KPI;
        }

        /// <summary>
        /// Every value starts as NaN until it is loaded or set, so an unset value can be told apart
        /// from a measured zero.
        /// </summary>
        private double _steeringGearMiddlePosition = Double.NaN;
        public double SteeringGearMiddlePosition { get => _steeringGearMiddlePosition; set { _steeringGearMiddlePosition = value; OnPropertyChanged(); } }

        private double _leftCamber = Double.NaN;
        public double LeftCamber { get => _leftCamber; set { _leftCamber = value; OnPropertyChanged(); } }

        private double _rightCamber = Double.NaN;
        public double RightCamber { get => _rightCamber; set { _rightCamber = value; OnPropertyChanged(); } }


        private double _leftMaxTurn = Double.NaN;
        public double LeftMaxTurn { get => _leftMaxTurn; set { _leftMaxTurn = value; OnPropertyChanged(); } }

        private double _rightMaxTurn = Double.NaN;
        public double RightMaxTurn { get => _rightMaxTurn; set { _rightMaxTurn = value; OnPropertyChanged(); } }


        private double _leftCaster = Double.NaN;
        public double LeftCaster { get => _leftCaster; set { _leftCaster = value; OnPropertyChanged(); } }

        private double _rightCaster = Double.NaN;
        public double RightCaster { get => _rightCaster; set { _rightCaster = value; OnPropertyChanged(); } }


        private double _leftKPI = Double.NaN;
        public double LeftKPI { get => _leftKPI; set { _leftKPI = value; OnPropertyChanged(); } }

        private double _rightKPI = Double.NaN;
        public double RightKPI { get => _rightKPI; set { _rightKPI = value; OnPropertyChanged(); } }

        private double _leftToeOutTurn = Double.NaN;
        public double LeftToeOutTurn { get => _leftToeOutTurn; set { _leftToeOutTurn = value; OnPropertyChanged(); } }

        private double _rightToeOutTurn = Double.NaN;
        public double RightToeOutTurn { get => _rightToeOutTurn; set { _rightToeOutTurn = value; OnPropertyChanged(); } }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling setter's name, so setting LeftCamber raises the
        /// event with "LeftCamber".
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
