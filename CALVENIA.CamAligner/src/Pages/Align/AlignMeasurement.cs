/*
 * Buffers one set of alignment readings for the current axle of the current after-frame and writes
 * them into that axle's measurement object when Update is called. The axle is looked up once, at
 * construction, through the global database handler. Setters only store values and raise
 * PropertyChanged for binding; nothing reaches the axle until Update. Out-of-square, steerbox and
 * parallelism are written only for the axle kinds they apply to.
 */
using CALVENIA.CamAligner.Persistence;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;
using System;

namespace CALVENIA.CamAligner.Pages.Align
{
    /// <summary>
    /// A container class for storing values.  This will propegate those values
    /// through to the database objects after calling <see cref="Update"/>.
    /// </summary>
    public class AlignMeasurement : System.ComponentModel.INotifyPropertyChanged
    {
        #region Instance

        /// <summary>
        /// Fixed at construction, so later changes to the current order's current axle do not
        /// retarget an existing instance.
        /// </summary>
        private readonly IMeasureAxle _axle;

        /// <summary>
        /// NaN marks a reading that was never set, and Update writes it through as NaN.
        /// </summary>
        private double _leftCamber = Double.NaN;
        private double _rightCamber = Double.NaN;
        private double _leftToe = Double.NaN;
        private double _rightToe = Double.NaN;
        private double _totalToe = Double.NaN;
        private double _outOfSquare = Double.NaN;
        private double _steerbox = Double.NaN;
        private double _parallelism = Double.NaN;
        private double _crossCamber = Double.NaN;

        #region CTOR

        /// <summary>
        /// Private to force others to use <see cref="NewAfterMeasurement"/>.
        /// </summary>
        private AlignMeasurement()
        {
            // A null anywhere in this property chain makes construction throw
            // NullReferenceException.
            _axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;
        }

        #endregion

        #region Factory Instantiator(s)

        /// <summary>
        /// Creates a new <see cref="AlignMeasurement"/> for the current axle
        /// of the current after-frame.
        /// </summary>
        public static AlignMeasurement NewAfterMeasurement() => new AlignMeasurement();

        /// <summary>
        /// Copies camber, toe, total toe and cross camber unconditionally, NaN included; it can be
        /// called repeatedly, and each call overwrites the axle with the current buffered values.
        /// </summary>
        public void Update()
        {
            #region Update: Camber & Toe

            _axle.LeftWheel.Camber = LeftCamber;
            _axle.LeftWheel.Toe = LeftToe;
            _axle.RightWheel.Camber = RightCamber;
            _axle.RightWheel.Toe = RightToe;

            _axle.TotalToe = TotalToe;

            _axle.CrossCamber = CrossCamber;

            #endregion

            #region Update: Out-Of-Square, Steerbox

            // A primary or secondary steering axle always gets NaN here, whatever was set; for
            // example, OutOfSquare = 0.3 on such an axle is stored as NaN.
            _axle.OutOfSquare = !AxleTypeCategorization.IsPrimaryOrSecondarySteeringAxle(_axle.AxleType) ? _outOfSquare : Double.NaN;
            // Only a primary-steered axle receives the steerbox reading; any other axle gets NaN.
            _axle.Steerbox = _axle.PrimarySteered ? _steerbox : Double.NaN;

            #endregion

            #region Update: Parallelism
            // Unlike the branches above, an axle without parallelism keeps whatever value it
            // already had instead of being set to NaN.
            if (_axle.HasParallelism)
            {
                _axle.Parallelism = _parallelism;
            }
            #endregion
        }


        #endregion
        #endregion

        /// <summary>
        /// Each setter raises PropertyChanged on every assignment, including unchanged values.
        /// </summary>
        public double CrossCamber { get => _crossCamber; set { _crossCamber = value; OnPropertyChanged(); } }
        public double LeftToe { get => _leftToe; set { _leftToe = value; OnPropertyChanged(); } }
        public double RightToe { get => _rightToe; set { _rightToe = value; OnPropertyChanged(); } }

        public double LeftCamber { get => _leftCamber; set { _leftCamber = value; OnPropertyChanged(); } }
        public double RightCamber { get => _rightCamber; set { _rightCamber = value; OnPropertyChanged(); } }

        public double TotalToe { get => _totalToe; set { _totalToe = value; OnPropertyChanged(); } }

        public double OutOfSquare { get => _outOfSquare; set { _outOfSquare = value; OnPropertyChanged(); } }
        public double Steerbox { get => _steerbox; set { _steerbox = value; OnPropertyChanged(); } }

        public double Parallelism { get => _parallelism; set { _parallelism = value; OnPropertyChanged(); } }

        #region Property Changed

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters pass no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
