/*
 * Holds one floor reference reading as front-to-rear and left-to-right angles in milliradians,
 * starting as NaN. It exposes each angle converted to degrees, and setting an angle also raises
 * change notification for its degree counterpart, so bound views refresh both.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace CALVENIA.CamAligner.Pages.FloorReference
{
    public class FloorReferenceMeasurement : INotifyPropertyChanged
    {
        private double _frontToRearMilliradian = double.NaN;
        private double _leftToRightMilliradian = double.NaN;

        /// <summary>
        /// The constructor is private, so instances are created only through NewAfterMeasurement.
        /// </summary>
        private FloorReferenceMeasurement()
        {
        }
        public static FloorReferenceMeasurement NewAfterMeasurement()
        {
            return new FloorReferenceMeasurement();
        }

        public double FrontToRearAngleMilliradian
        {
            get => _frontToRearMilliradian;
            set
            {
                _frontToRearMilliradian = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(FrontToRearAngleDegree));
            }
        }
        public double LeftToRightAngleMilliradian
        {
            get => _leftToRightMilliradian;
            set
            {
                _leftToRightMilliradian = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(LeftToRightAngleDegree));
            }
        }

        /// <summary>
        /// Milliradians are divided by 1000 to get radians, then multiplied by 180/π, so 17.453
        /// mrad gives about 1.0°. NaN stays NaN.
        /// </summary>
        public double FrontToRearAngleDegree => FrontToRearAngleMilliradian / 1000 * (180 / Math.PI);

        public double LeftToRightAngleDegree => LeftToRightAngleMilliradian / 1000 * (180 / Math.PI);

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion
    }
}
