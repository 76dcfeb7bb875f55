using CALVENIA.WPFUtilities;
using System.Linq;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public abstract class DragObject : ViewModelBase
    {
        #region Fields
        protected double _meterInPixel;
        /// <summary>
        /// Distance from the top of the shadow center to the top of the bar, in pixels
        /// </summary>
        protected double _yoffset;
        double _distanceOutOfRange;
        double _distance;
        #endregion
        #region Constructor(s)
        protected DragObject(double meterInPixel)
        {
            _meterInPixel = meterInPixel;
        }
        #endregion
        #region Properties
        public virtual double YOffset
        {
            get => _yoffset;
            set
            {
                // Distance is the object's center in meters. With meterInPixel 100 and offset 200:
                // (200 + 50) / 100 = 2.5.
                _yoffset = value;
                OnPropertyChanged("YOffset");
                //distance of the center of the object
                Distance = (value + _meterInPixel / 2) / _meterInPixel;
            }
        }
        /// <summary>
        /// The distance from the beginning of the object
        /// </summary>
        public double Distance
        {
            get => _distance;
            set
            {
                _distance = value;
                OnPropertyChanged("Distance");
            }
        }
        public double DistanceOutOfRange
        {
            get => _distanceOutOfRange;
            set
            {
                _distanceOutOfRange = value;
                // Evaluated only when this limit is set; a later Distance change does not re-check
                // it. A Distance equal to the limit counts as in range.
                if (Distance > _distanceOutOfRange)
                {
                    AddError(nameof(DistanceOutOfRange), "This object is out of range", WPFUtilities.Severity.Info);
                }
                else
                {
                    // The message must match the one given to AddError so the same entry is
                    // cleared.
                    RemoveError(nameof(DistanceOutOfRange), "This object is out of range");
                }
                OnPropertyChanged("DistanceOutOfRange");
            }
        }
        #endregion
    }
}
