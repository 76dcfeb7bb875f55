/*
 * Shows the calibration log as a list bound to the control itself: on construction it reads every
 * stored calibration through CalibrationDataHandler and turns each into a display row with
 * translated success text. Rows added later through AddCalibrationLog change only this list, not
 * the file.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration
{
    /// <summary>
    /// Interaction logic for LogView.xaml
    /// </summary>
    public partial class LogView : UserControl, INotifyPropertyChanged
    {
        private ObservableCollection<LogViewDataModel> _calibrations;
        public ObservableCollection<LogViewDataModel> Calibrations
        {
            get => _calibrations;
            set { _calibrations = value; OnPropertyChanged(nameof(Calibrations));}
        }
        public dynamic Translation { get; } = ServiceManager.Services.Service<ILanguageService>().Translate;

        public LogView()
        {
            InitializeComponent();
            // Loaded before DataContext is set, so the first binding pass already sees the filled
            // collection.
            LoadCalibrations();

            DataContext = this;
        }


        public void AddCalibrationLog(TreadReaderCalibration calibration)
        {
            Calibrations.Add(new LogViewDataModel()
            {
                DateTime = calibration.DateTime,
                UnitSerialNumber = calibration.UnitSerialNumber,
                Success = GetSuccessString(calibration.Success),
            });
            // The collection raises its own change events; this extra notice makes bindings on the
            // property itself read it again.
            this.OnPropertyChanged(nameof(Calibrations));
        }

        private string GetSuccessString(bool? success)
        {
            // A null result gives an empty string, true the Success text and false the Failure
            // text.
            return success.HasValue ? (success.Value ? Translation.Success : Translation.Failure) : string.Empty;
        }

        #region Private Mehods

        private void LoadCalibrations()
        {
            // Replacing the collection raises PropertyChanged through the setter.
            Calibrations = new ObservableCollection<LogViewDataModel>();
            var calibrationData = CalibrationDataHandler.GetCalibrations();
            foreach(var data in calibrationData)
            {
                AddCalibrationLog(data);
            }
        }


        #endregion Private Mehods

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
