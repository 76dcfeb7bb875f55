/*
 * Models a draggable axle whose meter distance comes from its pixel offset plus the amount by
 * which the axle height exceeds one meter of pixels, and axle type 0 fixes that height at 126
 * pixels.
 */
using System;
using System.Linq;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class DragAxle : DragObject
    {
        #region Fields
        /// <summary>
        /// Distance from center of axle to the top of the tire, in pixels
        /// </summary>
        public double AxleHeight { get; set; } = 100;
        CALVENIA.HomeBase.Data.AxleType _axleType;
        #endregion
        #region Constructor(s)
        public DragAxle(double meterInPixel, double axleHeight = 100) : base(meterInPixel)
        {
            AxleHeight = axleHeight;
        }
        #endregion
        #region Properties
        public CALVENIA.HomeBase.Data.AxleType AxleType
        {
            get => _axleType;
            set
            {
                _axleType = value;
                // Other types keep the current height, and Distance is not recomputed until
                // YOffset is next set.
                if (_axleType.Type == 0)
                {
                    AxleHeight = 126;//in pixel
                }
            }
        }
        public override double YOffset
        {
            get => base.YOffset;
            set
            {
                // This writes the field directly instead of using the base setter's formula; e.g.
                // meterInPixel 100, AxleHeight 126 and value 50 give (50+50+26)/100 = 1.26.
                _yoffset = value;
                OnPropertyChanged("YOffset");
                //distance of the center of the axle
                Distance = (value + _meterInPixel / 2 + (AxleHeight - _meterInPixel)) / _meterInPixel;
            }
        }
        #endregion
    }
}
