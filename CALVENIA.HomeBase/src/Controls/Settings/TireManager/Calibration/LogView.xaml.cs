using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using CALVENIA.HomeBase.Services;
using ILanguageService = CALVENIA.HomeBase.Interfaces.ILanguageService;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration
{
    /// <summary>
    /// Interaction logic for LogView.xaml
    /// </summary>
    public partial class LogView : UserControl, INotifyPropertyChanged
    {
        #region Interface Objects
        /// <summary>
        /// Resolved once at construction, so it is available before the bindings are applied.
        /// </summary>
        public dynamic Translation { get; } = ServiceManager.Services.Service<ILanguageService>().Translate;
        ObservableCollection<LogViewDataModel> _calibrations;
        /// <summary>
        /// Raising the change here lets the bindings follow a replaced collection, not only edits
        /// to it.
        /// </summary>
        public ObservableCollection<LogViewDataModel> Calibrations
        {
            get => _calibrations;
            set
            {
                _calibrations = value;
                OnPropertyChanged();
            } 
        }
        #endregion
        
        #region Constructor
        /// <summary>
        /// Initialize a new instance of the <see cref="LogView"/>
        /// class.
        /// </summary>
        public LogView()
        {
            InitializeComponent();
            // Calibrations is assigned here before DataContext, so the first binding pass sees the
            // loaded rows.
            LoadCalibrations();
            DataContext = this;
        }
        #endregion
        
        /// <summary>
        /// Add a calibration log entry.
        /// </summary>
        /// <param name="calibration">
        /// An instance of <see cref="TreadReaderCalibration"/>.
        /// </param>
        public void AddCalibrationLog(TreadReaderCalibration calibration)
        {
            var newRow = new LogViewDataModel
            {
                DateTime = calibration.DateTime,
                UnitSerialNumber = calibration.UnitSerialNumber,
                Success = GetSuccessString(calibration.Success)
            };
           
            // Calibrations must already exist; LoadCalibrations creates it during construction.
            // The row is added to the view only and is not written to the calibration file.
            Calibrations.Add(newRow);
            
            OnPropertyChanged(nameof(Calibrations));
        }

        
        /// <summary>
        /// Get the success string based on <see cref="bool"/> parameter.
        /// </summary>
        /// <param name="success">
        /// A nullable boolean value which indicates success or failure in the
        /// calibration process.
        /// </param>
        /// <returns>
        /// A <see cref="string"/> success or failure.
        /// </returns>
        /// <see cref="TreadReaderCalibration.Success"/>
        private string GetSuccessString(bool? success)
            => success.HasValue ? success.Value ? Translation.Success : Translation.Failure : string.Empty;

        /// <summary>
        /// Initialize calibration values from <see cref="CalibrationDataHandler"/>.
        /// </summary>
        private void LoadCalibrations()
        {
            // A new collection on each load drops any rows added earlier through
            // AddCalibrationLog.
            Calibrations = new ObservableCollection<LogViewDataModel>();

            var calibrations = CalibrationDataHandler.GetCalibrations();
            foreach (var calibration in calibrations)
            {
                AddCalibrationLog(calibration);
            }
        }

        #region Raise Events
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        #endregion
        
    }
    /// <summary>
    /// A display row. Success holds translated text rather than a bool.
    /// </summary>
    public class LogViewDataModel
    {
        public DateTime? DateTime { get; set; }
        public string UnitSerialNumber { get; set; }
        public string Success { get; set; }
    }
}
