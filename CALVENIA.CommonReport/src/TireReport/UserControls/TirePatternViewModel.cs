/*
 * Holds one tire's tread pattern image and sorts its outer, center and inner tread depth readings
 * into numeric status codes on FirstBar, SecondBar and ThirdBar, raising PropertyChanged so bound
 * views refresh. The constructor picks the winter or the summer limits from the given
 * LegalTreadDepth according to the tire type. SetTextColor then compares each reading against
 * those two stored limits. Setting CurrentTire later reloads the image and recomputes the bars,
 * but it keeps the limits chosen in the constructor, even if the new tire is of another type.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

#pragma warning disable CS1591

namespace CALVENIA.HomeBase.Reports.TireReport.UserControls
{
    public class TirePatternViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string property = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        private Tire _currentTire;
        private BitmapImage _patternImage;
        /// <summary>
        /// Bar codes stay 0 until SetTextColor first runs; after that each holds 1, 2, 3 or 4.
        /// </summary>
        private int _firstBar = 0;
        private int _secondBar = 0;
        private int _thirdBar = 0;

        /// <summary>
        /// Chosen once in the constructor from the winter or the summer pair and reused by every
        /// later SetTextColor call.
        /// </summary>
        private double _roadLegalLimit;
        private double _warningLimit;

        /// <summary>
        /// Assigning CurrentTire runs its setter, which calls SetTextColor while both limits are
        /// still 0. The SetTextColor call at the end of this constructor is the one that uses the
        /// real limits, so it must stay after the limit assignments.
        /// </summary>
        public TirePatternViewModel(Tire currentTire, LegalTreadDepth treadDepths)
        {
            CurrentTire = currentTire;
            PatternImage = BitmapConverter.ByteArrayToBitmapImage(CurrentTire.PatternImage, 40);
            if (CurrentTire.TireType == (int)TireType.Winter)
            {
                _roadLegalLimit = treadDepths.LegalMinimumTreadDepthWinter;
                _warningLimit = treadDepths.WarningTreadDepthWinter;
            }
            else
            {
                _roadLegalLimit = treadDepths.LegalMinimumTreadDepthSummer;
                _warningLimit = treadDepths.WarningTreadDepthSummer;
            }
            SetTextColor();
        }

        /// <summary>
        /// The setter reads value.PatternImage, so the value must not be null. The image is
        /// reloaded and the bars are recomputed before PropertyChanged is raised for CurrentTire.
        /// </summary>
        public Tire CurrentTire
        {
            get => _currentTire;
            set
            {
                _currentTire = value;
                PatternImage = BitmapConverter.ByteArrayToBitmapImage(value.PatternImage, 40);
                SetTextColor();
                OnPropertyChanged(nameof(CurrentTire));
            }
        }

        public BitmapImage PatternImage
        {
            get => _patternImage;
            set
            {
                _patternImage = value;
                OnPropertyChanged(nameof(PatternImage));
            }
        }
        /// <summary>
        /// Computed on each read from PatternImage, so it is true once the byte array converts to
        /// an image.
        /// </summary>
        public bool HasImage => PatternImage != null;
        public int FirstBar
        {
            get
            {
                return _firstBar;
            }
            set
            {
                _firstBar = value;
                OnPropertyChanged(nameof(FirstBar));
            }
        }
        public int SecondBar
        {
            get
            {
                return _secondBar;
            }
            set
            {
                _secondBar = value;
                OnPropertyChanged(nameof(SecondBar));
            }
        }
        public int ThirdBar
        {
            get
            {
                return _thirdBar;
            }
            set
            {
                _thirdBar = value;
                OnPropertyChanged(nameof(ThirdBar));
            }
        }

        /// <summary>
        /// Each reading is tested in four steps, and a later match overwrites an earlier one: 3 at
        /// or below the legal limit, 1 at or above the warning limit, 2 strictly between them, and
        /// 4 for -100000, the value FormatNoValue prints as "---". For example, with a legal limit
        /// of 1.6 and a warning limit of 3.0, a reading of 1.6 gives 3, 2.5 gives 2 and 3.0 gives
        /// 1. A reading of -100000 first gets 3, then 4. If the warning limit were at or below the
        /// legal limit, a low reading would match both of the first two tests and end as 1.
        /// </summary>
        private void SetTextColor()
        {
            if (_currentTire.PatternOuter <= _roadLegalLimit)
            {
                FirstBar = 3;
            }
            if (_currentTire.PatternOuter >= _warningLimit)
            {
                FirstBar = 1;
            }
            if (_currentTire.PatternOuter > _roadLegalLimit && _currentTire.PatternOuter < _warningLimit)
            {
                FirstBar = 2;
            }
            if (_currentTire.PatternOuter == -100000d)
            {
                FirstBar = 4;
            }

            if (_currentTire.PatternCenter <= _roadLegalLimit)
            {
                SecondBar = 3;
            }
            if (_currentTire.PatternCenter >= _warningLimit)
            {
                SecondBar = 1;
            }
            if (_currentTire.PatternCenter > _roadLegalLimit && _currentTire.PatternCenter < _warningLimit)
            {
                SecondBar = 2;
            }
            if (_currentTire.PatternCenter == -100000d)
            {
                SecondBar = 4;
            }

            if (_currentTire.PatternInner <= _roadLegalLimit)
            {
                ThirdBar = 3;
            }
            if (_currentTire.PatternInner >= _warningLimit)
            {
                ThirdBar = 1;
            }
            if (_currentTire.PatternInner > _roadLegalLimit && _currentTire.PatternInner < _warningLimit)
            {
                ThirdBar = 2;
            }
            if (_currentTire.PatternInner == -100000d)
            {
                ThirdBar = 4;
            }
        }

    }
}

#pragma warning restore CS1591
