/*
 * Holds one axle's after-alignment values (camber, toe, total toe, cross camber, out-of-square,
 * steerbox, parallelism) so bindings can edit them, and raises PropertyChanged on every set. The
 * axle is resolved once, when NewAfterMeasurement builds the object, and Update later copies the
 * held values onto that axle. Values never set stay NaN and are written as NaN.
 */
using System.Runtime.CompilerServices;
using CALVENIA.CamAligner.Persistence.Measure;
using System.ComponentModel;

namespace CALVENIA.CamAligner.Pages.Align
{
    public class AlignMeasurement : INotifyPropertyChanged
    {
        private readonly IMeasureAxle
            _axle;

        private AlignMeasurement()
        {
            // The current axle is read once here, so Update writes to this axle even if the
            // order's current axle changes afterwards.
            _axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;
            var _ = _axle;
        }

        /// <summary>
        /// The constructor is private, so this is the only way to create an instance.
        /// </summary>
        public static AlignMeasurement NewAfterMeasurement()
        {
            return new AlignMeasurement();
        }

        /// <summary>
        /// Copies the held values onto the axle captured at construction; nothing reaches the axle
        /// until this is called.
        /// </summary>
        public void Update()
        {
            _axle.LeftWheel.Camber = LeftCamber;
            _axle.LeftWheel.Toe = LeftToe;

            _axle.RightWheel.Camber = RightCamber;
            _axle.RightWheel.Toe = RightToe;

            _axle.TotalToe = TotalToe;

            _axle.CrossCamber = CrossCamber;
            // Reads the backing field directly, which holds the same value as OutOfSquare.
            _axle.OutOfSquare = _outOfSquare;

            // On an axle that is not primary steered, NaN is written whatever Steerbox holds.
            _axle.Steerbox = _axle.PrimarySteered ? _steerbox : double.NaN;

            // Without parallelism, the axle's existing Parallelism value is left as it was.
            if (_axle.HasParallelism)
            {
                _axle.Parallelism = _parallelism;
            }
        }

        public double CrossCamber
        {
            get => _crossCamber;
            set
            {
                _crossCamber = value;
                OnPropertyChanged();
            }
        }

        public double LeftToe
        {
            get => _leftToe;
            set
            {
                _leftToe = value;
                OnPropertyChanged();
            }
        }

        public double RightToe
        {
            get => _rightToe;
            set
            {
                _rightToe = value;
                OnPropertyChanged();
            }
        }

        public double LeftCamber
        {
            get => _leftCamber;
            set
            {
                _leftCamber = value;
                OnPropertyChanged();
            }
        }

        public double RightCamber
        {
            get => _rightCamber;
            set
            {
                _rightCamber = value;
                OnPropertyChanged();
            }
        }

        public double TotalToe
        {
            get => _totalToe;
            set
            {
                _totalToe = value;
                OnPropertyChanged();
            }
        }

        public double OutOfSquare
        {
            get => _outOfSquare;
            set
            {
                _outOfSquare = value;
                OnPropertyChanged();
            }
        }

        public double Steerbox
        {
            get => _steerbox;
            set
            {
                _steerbox = value;
                OnPropertyChanged();
            }
        }

        public double Parallelism
        {
            get => _parallelism;
            set
            {
                _parallelism = value;
                OnPropertyChanged();
            }
        }

        // Private Members
        private double _leftCamber = double.NaN;
        /// <summary>
        /// Every backing field starts as NaN, so a value that was never set reaches the axle as NaN
        /// through Update.
        /// </summary>
        private double _rightCamber = double.NaN;

        private double _leftToe = double.NaN;
        private double _rightToe = double.NaN;
        private double _totalToe = double.NaN;

        private double _outOfSquare = double.NaN;
        private double _steerbox = double.NaN;
        
        private double _parallelism = double.NaN;
        private double _crossCamber = double.NaN;
        // solution wide events:

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this with no
        /// argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
