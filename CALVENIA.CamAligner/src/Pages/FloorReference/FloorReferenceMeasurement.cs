/*
 * Holds a floor levelness reading as two tilt angles in milliradians, front-to-rear and
 * left-to-right, and exposes each one in degrees. Every setter also raises a change notification
 * for its degree counterpart, so bound views stay in step.
 */
using System;
using System.ComponentModel;

namespace CALVENIA.CamAligner.Pages.FloorReference
{
    using Math = System.Math;

    public class FloorReferenceMeasurement : INotifyPropertyChanged
    {
        private FloorReferenceMeasurement()
        {

        }

        /// <summary>
        /// The constructor is private, so this factory is the only way to create an instance.
        /// </summary>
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
        /// <summary>
        /// NaN until set, so the matching degree value is NaN too.
        /// </summary>
        private double _frontToRearMilliradian = double.NaN;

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
        private double _leftToRightMilliradian = double.NaN;

        // converted to degrees - read only
        public double FrontToRearAngleDegree => FrontToRearAngleMilliradian / 1000 * (180/Math.PI);
        /// <summary>
        /// Milliradians divided by 1000 give radians, and times 180/π give degrees: 1 mrad is about
        /// 0.0573°, and 17.45 mrad is about 1°.
        /// </summary>
        public double LeftToRightAngleDegree => LeftToRightAngleMilliradian / 1000 * (180 / Math.PI);



        #region Property Changed
        public event PropertyChangedEventHandler PropertyChanged;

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
