/*
 * Lists calibrations for the view, which binds to the control's own properties. LoadData fetches
 * the data through a handler created in the constructor and assigns it through the Calibrations
 * setter, so the change notification refreshes the bound list. LoadCalibrationValues hands the
 * handler's result straight back to the caller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using CALVENIA.itrack2.CalibrationData;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for CalibrationList.xaml
    /// </summary>
    public partial class CalibrationList : UserControl, INotifyPropertyChanged
    {
        public object Translation => Global.LanguageService.Translate;

        private readonly CalibrationDataHandler _calibrationDataHandler;
        
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Blank names are dropped; the Calibrations setter passes its name explicitly, so it
            // always raises.
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Events

        public CalibrationList()
        {
            InitializeComponent();

            _calibrationDataHandler = new CalibrationDataHandler();
            // Bindings in the XAML resolve against this control, so Translation and Calibrations
            // bind directly.
            DataContext = this;
        }

        public Calibration SelectedCalibration { get; set; }

        public List<Calibration> Calibrations
        {
            get
            {
                return _Calibrations;
            }
            set
            {
                _Calibrations = value;
                OnPropertyChanged("Calibrations");
            }
        }

        /// <summary>
        /// Assigning this public field directly skips PropertyChanged, so the view will not
        /// refresh; go through Calibrations instead.
        /// </summary>
        public List<Calibration> _Calibrations;

        public void LoadData()
        {
            Calibrationdata calibrations = _calibrationDataHandler.LoadCalibrationData();
            Calibrations = calibrations.Items;
        }

        public Calibrationdata LoadCalibrationValues()
        {
            return _calibrationDataHandler.LoadCalibrationValues();
        }
    }
}
