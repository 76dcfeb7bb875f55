/*
 * Turns one tire's three tread depth readings into three bar states and heights for display. Each
 * reading is compared with a legal limit and a warning limit, chosen by the tire's type. The
 * constructor stores the tire, converts its pattern image bytes to a bitmap, picks winter or
 * summer limits, and then computes the bars once. Later changes to CurrentTire do not recompute
 * them. Each bound property raises PropertyChanged through one helper, so a WPF binding can
 * refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.Reports.TireReport.UserControls
{
    public class TireStapleViewModel : INotifyPropertyChanged
    {
        #region Class Members and Accessors
        private System.Windows.Media.Imaging.BitmapImage _patternImage;
        private double _roadLegalLimit;
        private double _warningLimit;
        /// <summary>
        /// Bar heights start at 50 and keep that value only when no rule in SetStapleBarStyles
        /// matches the reading.
        /// </summary>
        private double _firstBarHeight = 50.0;
        private double _secondBarHeight = 50.0;
        private double _thirdBarHeight = 50.0;
        /// <summary>
        /// Bar states start at 0, and the rules set them to 1 through 4.
        /// </summary>
        private int _firstBar = 0;
        private int _secondBar = 0;
        private int _thirdBar = 0;
        /// <summary>
        /// The constructor replaces this before anything reads it.
        /// </summary>
        private CALVENIA.HomeBase.cs.Tire _currentTire = new CALVENIA.HomeBase.cs.Tire();

        public TireStapleViewModel(CALVENIA.HomeBase.cs.Tire currentTire, Interfaces.LegalTreadDepth treadDepths)
        {
            // CurrentTire must be set first, because the image conversion and the limit choice
            // read from it.
            CurrentTire = currentTire;
            PatternImage = Utilities.BitmapConverter.ByteArrayToBitmapImage(CurrentTire.PatternImage, 40);
            // A tire type of 0 takes the winter limits, and every other value takes the summer
            // limits.
            if (CurrentTire.TireType == 0)
            {
                _roadLegalLimit = treadDepths.LegalMinimumTreadDepthWinter;
                _warningLimit = treadDepths.WarningTreadDepthWinter;
            }
            else
            {
                _roadLegalLimit = treadDepths.LegalMinimumTreadDepthSummer;
                _warningLimit = treadDepths.WarningTreadDepthSummer;
            }
            // Runs last so that both limits are already set when the readings are compared.
            SetStapleBarStyles();
        }
        public Tire CurrentTire
        {
            get => _currentTire;
            set
            {
                _currentTire = value;
                OnPropertyChanged(nameof(CurrentTire));
            }
        }
        public System.Windows.Media.Imaging.BitmapImage PatternImage
        {
            get => _patternImage;
            set
            {
                _patternImage = value;
                OnPropertyChanged(nameof(PatternImage));
            }
        }
        /// <summary>
        /// Both flags read CurrentTire directly, so they always give opposite answers.
        /// </summary>
        public bool HasNoTirePatternImage
        {
            get => CurrentTire.PatternImage == null;
        }
        public bool HasTirePatternImage
        {
            get => CurrentTire.PatternImage != null;
        }
        #endregion

        /// <summary>
        /// For each of the inner, center and outer readings, four checks run in order, and the last
        /// one that matches wins. Take a legal limit of 1.6 and a warning limit of 3.0. A reading
        /// of 2.5 matches only the third check, giving state 2 and height 30. A reading of 1.0
        /// gives state 3 and height 10, and 4.0 gives state 1 and height 70.
        /// </summary>
        private void SetStapleBarStyles()
        {
            if (_currentTire.PatternInner <= _roadLegalLimit)
            {
                FirstBar = 3;
                // Heights are written as 100 minus a value, giving 10, 70, 30 and 80 for states 3,
                // 1, 2 and 4.
                FirstBarHeight = (100-90);
            }
            if (_currentTire.PatternInner >= _warningLimit)
            {
                FirstBar = 1;
                FirstBarHeight = (100-30);
            }
            if (_currentTire.PatternInner > _roadLegalLimit && _currentTire.PatternInner < _warningLimit)
            {
                FirstBar = 2;
                FirstBarHeight = (100-70);
            }
            // This check comes after the limit checks so that the exact value -100000, which also
            // passes the at-or-below-legal test, ends as state 4 with height 80.
            if (_currentTire.PatternInner == -100000)
            {
                FirstBar = 4;
                FirstBarHeight = (100-20);
            }
            if (_currentTire.PatternCenter <= _roadLegalLimit)
            {
                SecondBar = 3;
                SecondBarHeight = (100-90);
            }
            if (_currentTire.PatternCenter >= _warningLimit)
            {
                SecondBar = 1;
                SecondBarHeight = (100-30);
            }
            if (_currentTire.PatternCenter > _roadLegalLimit && _currentTire.PatternCenter < _warningLimit)
            {
                SecondBar = 2;
                SecondBarHeight = (100-70);
            }
            if (_currentTire.PatternCenter == -100000)
            {
                SecondBar = 4;
                SecondBarHeight = (100-20);
            }
            if (_currentTire.PatternOuter <= _roadLegalLimit)
            {
                ThirdBar = 3;
                ThirdBarHeight = (100-90);
            }
            if (_currentTire.PatternOuter >= _warningLimit)
            {
                ThirdBar = 1;
                ThirdBarHeight = (100-30);
            }
            if (_currentTire.PatternOuter > _roadLegalLimit && _currentTire.PatternOuter < _warningLimit)
            {
                ThirdBar = 2;
                ThirdBarHeight = (100-70);
            }
            if (_currentTire.PatternOuter == -100000)
            {
                ThirdBar = 4;
                ThirdBarHeight = (100-20);
            }
        }

        public double FirstBarHeight
        {
            get => _firstBarHeight;
            set
            {
                _firstBarHeight = value;
                this.OnPropertyChanged(nameof(FirstBarHeight));
            }
        }
        public double SecondBarHeight
        {
            get => _thirdBarHeight;
            set
            {
                _thirdBarHeight = value;
                this.OnPropertyChanged(nameof(SecondBarHeight));
            }
        }
        public double ThirdBarHeight
        {
            get => _secondBarHeight;
            set
            {
                _secondBarHeight = value;
                this.OnPropertyChanged(nameof(ThirdBarHeight));
            }
        }
        public int FirstBar
        {
            get => _firstBar;
            set
            {
                _firstBar = value;
                this.OnPropertyChanged(nameof(FirstBar));
            }
        }
        public int SecondBar
        {
            get => _secondBar;
            set
            {
                _secondBar = value;
                this.OnPropertyChanged(nameof(SecondBar));
            }
        }
        public int ThirdBar
        {
            get => _thirdBar;
            set
            {
                _thirdBar = value;
                this.OnPropertyChanged(nameof(ThirdBar));
            }
        }

        /// <summary>
        /// Every caller passes the property name explicitly, and the null-conditional call keeps
        /// raising the event harmless when there are no subscribers.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string property = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
