/*
 * Holds the after-adjustment readings for binding and later storage. Each setter raises
 * PropertyChanged under its own name without comparing old and new values, and Update writes all
 * six values to the held axle in one pass. The axle reference is taken from Global.DbHandler's
 * current order when NewAfterMeasurement runs.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CALVENIA.CamAligner.Persistence.Measure;

namespace CALVENIA.CamAligner.Pages.SteeringWheelInc
{
    /// <summary>
    /// The after readings of the steering-wheel level flow: both wheels' toe and camber, the total
    /// toe and the steering-wheel angle. Update copies them onto the axle current when it was made.
    /// </summary>
    public class SteeringWheelIncMeasurement : INotifyPropertyChanged
    {
        private readonly IMeasureAxle _axle;
        /// <summary>
        /// These start as NaN, so calling Update before a reading is set writes NaN to that axle
        /// value.
        /// </summary>
        private double _leftToe = double.NaN, _rightToe = double.NaN, _leftCamber = double.NaN, _rightCamber = double.NaN;
        private double _totalToe = double.NaN, _steeringWheel = double.NaN;

        private SteeringWheelIncMeasurement()
        {
            _axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;
        }

        /// <summary>
        /// This is the only way to build one, and the private constructor reads the current order
        /// straight away, so an order with an after frame and a current axle must already exist.
        /// </summary>
        public static SteeringWheelIncMeasurement NewAfterMeasurement() => new SteeringWheelIncMeasurement();

        public void Update()
        {
            _axle.LeftWheel.Toe = LeftToe;
            _axle.LeftWheel.Camber = LeftCamber;
            _axle.RightWheel.Toe = RightToe;
            _axle.RightWheel.Camber = RightCamber;
            _axle.TotalToe = TotalToe;
            _axle.SteeringWheel = SteeringWheel;
        }

        public double LeftToe { get => _leftToe; set { _leftToe = value; OnPropertyChanged(); } }
        public double RightToe { get => _rightToe; set { _rightToe = value; OnPropertyChanged(); } }
        public double LeftCamber { get => _leftCamber; set { _leftCamber = value; OnPropertyChanged(); } }
        public double RightCamber { get => _rightCamber; set { _rightCamber = value; OnPropertyChanged(); } }
        public double TotalToe { get => _totalToe; set { _totalToe = value; OnPropertyChanged(); } }
        public double SteeringWheel { get => _steeringWheel; set { _steeringWheel = value; OnPropertyChanged(); } }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
