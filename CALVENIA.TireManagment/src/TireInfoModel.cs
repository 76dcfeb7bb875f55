/*
 * Backs a tire details panel that follows the tire selected in an attached axle view model, lets
 * the user edit manufacturer and type, and writes changes through
 * Global.PluginHost.DataLayer.Tires. Changing the selection first saves the previous tire if it
 * was marked changed. Specification fields can be copied from the selected tire to every tire on
 * the current axle (TireCollection, rebuilt whenever TireData is set) or on every axle in
 * TireDataCollection. Tread reader scans come in through SaveScanResult, which places up to five
 * depth readings on fixed pattern positions. Input errors and scan requests are passed outward
 * through events.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.TireManagment.DataSource;
using CALVENIA.TireManagment.Datasource;
using CALVENIA.TireManagment.Models;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using CALVENIA.WpfUtilities.TireManagement;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CALVENIA.TireManagment
{
    public class TireInfoModel : ViewModelBase
    {
        #region Properties

        public Command CopyToVehicleCommand { get; internal set; }
        public Command PasteCommand { get; internal set; }
        public Command OverviewCommand { get; internal set; }
        public Command CheckInputCommand { get; internal set; }
        public Command SaveCommand { get; internal set; }
        public Command TreadReaderCommand { get; internal set; }

        private bool _hasErrors;
        /// <summary>
        /// Set from the axle view model's ErrorInControlChanged event.
        /// </summary>
        public bool HasErrors
        {
            get { return _hasErrors; }
            set
            {
                _hasErrors = value;
                OnPropertyChanged("HasErrors");
            }
        }

        private TireData _tireData;
        private List<Tire> _tireCollection = new List<Tire>();
        private List<TireData> _tireDataCollection = new List<TireData>();

        public List<Tire> TireCollection
        {
            get { return _tireCollection; }
            set
            {
                _tireCollection = value;
                OnPropertyChanged("TireCollection");
            }
        }

        private bool _isTireInfoVisible = true;
        public bool IsTireInfoVisible
        {
            get { return _isTireInfoVisible; }
            set
            {
                _isTireInfoVisible = value;
                OnPropertyChanged("IsTireInfoVisible");
            }
        }
        public List<TireData> TireDataCollection
        {
            get { return _tireDataCollection; }
            set
            {
                _tireDataCollection = value;
                OnPropertyChanged("TireDataCollection");
            }
        }

        /// <summary>
        /// Setting this rebuilds TireCollection from the new value, so it must not be set to null.
        /// </summary>
        public TireData TireData
        {
            get { return _tireData; }
            set
            {
                _tireData = value;
                OnPropertyChanged("TireData");
                TireCollection = CreateTireContextMenuCollection();
            }
        }
        public event EventHandler<string> ErrorEvent;


        /// <summary>
        /// Lists the axle's tires in the order left outer, left inner, right inner, right outer.
        /// Outer tires are always included; an inner position is included only when its TireNumber
        /// is above zero. For example, an axle with both inner TireNumbers at 0 yields two entries.
        /// </summary>
        private List<Tire> CreateTireContextMenuCollection()
        {
            List<Tire> list = new List<Tire>
                      {
                              TireData.TireLeftOuter
                      };

            if (TireData.TireLeftInner.TireNumber > 0)
            {
                list.Add(TireData.TireLeftInner);
            }
            if (TireData.TireRightInner.TireNumber > 0)
            {
                list.Add(TireData.TireRightInner);
            }
            list.Add(TireData.TireRightOuter);

            return list;
        }

        /// <summary>
        /// Writes the selected tire to the data layer only when it has a positive TireId and
        /// IsChanged is set, then clears the flag. This keeps unchanged or unsaved tires out of the
        /// update.
        /// </summary>
        internal void SaveCurrentTire()
        {
            if (_selectedTire != null && _selectedTire.TireId > 0)
            {
                if (_selectedTire.IsChanged)
                {
                    Global.PluginHost.DataLayer.Tires.Update(_selectedTire.GetTire());
                    _selectedTire.IsChanged = false;
                }
            }
        }
        #endregion

        public TireInfoModel()
        {
            PasteCommand = new Command(CopyToAxle, false);
            CopyToVehicleCommand = new Command(CopyToVehicle, false);
            // PasteCommand is enabled once a tire is selected or CopyTire is set.
            // TreadReaderCommand follows TreadReaderPowerOn.
            CheckInputCommand = new Command(ShowInvalidInputMessage, true);
            TreadReaderCommand = new Command(StartTreadReaderScan, false);

            TireManufacturers = LoadTireManufacturers();
        }

        /// <summary>
        /// Copies the loaded manufacturer list into an ObservableCollection so bound views see
        /// later additions.
        /// </summary>
        private ObservableCollection<TireManufacturer> LoadTireManufacturers()
        {
            var manufacturers = new ObservableCollection<TireManufacturer>();
            var tireManufacturers = TireManufacturerDataHandler.Load().TireManufacturers;
            foreach (var maufacturer in tireManufacturers)
            {
                manufacturers.Add(maufacturer);
            }
            return manufacturers;
        }

        private List<string> _tireTypes;
        public List<string> TireTypes
        {
            get { return _tireTypes; }
            set
            {
                _tireTypes = value;
                OnPropertyChanged("TireTypes");
            }
        }
        /// <summary>
        /// Builds the tire type list in the order winter, then summer, using the current
        /// translations. Call it again after a language change to refresh the labels.
        /// </summary>
        public void TranslateTT()
        {
            var ttypes = new List<string>();
            ttypes.Add(Translate.Dialog_ReportSettings_Winter);
            ttypes.Add(Translate.Dialog_ReportSettings_Summer);
            TireTypes = ttypes;
        }
        public ObservableCollection<TireManufacturer> TireManufacturers { get; set; }
        
        private string _selectedManufacturer;
        /// <summary>
        /// Writes the new value through to the selected tire, if there is one, so a combo box
        /// selection edits the tire directly.
        /// </summary>
        public string SelectedManufacturer
        {
            get { return _selectedManufacturer; }
            set
            {
                _selectedManufacturer = value;
                if (SelectedTire != null)
                {
                    SelectedTire.Manufacture = _selectedManufacturer;
                }
                OnPropertyChanged("SelectedManufacturer");
            }
        }

        private int _selectedTireType;

        /// <summary>
        /// Written through to the selected tire the same way as the manufacturer; the SelectedTire
        /// setter uses -1 when no tire is selected.
        /// </summary>
        public int SelectedTireType
        {
            get { return _selectedTireType; }
            set
            {
                _selectedTireType = value;
                if (SelectedTire != null)
                {
                    SelectedTire.TireType = _selectedTireType;
                }
                OnPropertyChanged("SelectedTireType");
            }
        }


        /// <summary>
        /// Both pattern fields are reset first, so a scan without image data leaves no stale image
        /// and the inner-center value stays at the -100000 marker.
        /// </summary>
        public void SaveScanResult(ScanResultModel scanResult, bool insideOut, bool isLeft)
        {
            SelectedTire.PatternInnerCenter = -100000d;
            SelectedTire.PatternImage = null;

            // Readings equal to -100000 are dropped. All five slots start at that marker, so
            // positions the scan did not cover keep it.
            List<double> scanValues = scanResult.ScanValues.Where(v => v != -100000d).ToList();
            double[] result = Enumerable.Repeat(-100000d, 5).ToArray();

            // For the left side the readings are reversed before placement.
            if (isLeft) scanValues.Reverse();
            // When insideOut is false the readings are aligned to the outer end. Example: three
            // valid readings give offset 5 - 3 = 2, so they fill result[2..4] and InnerMost and
            // Inner keep -100000. When insideOut is true they fill from result[0]. result has five
            // slots, so scanValues must hold at most five readings.
            int offset = insideOut? 0 : 5 - scanValues.Count;

            for (int i = 0; i < scanValues.Count; i++)
            {
                result[offset + i] = scanValues[i];
            }

            SelectedTire.PatternInnerMost = result[0];
            SelectedTire.PatternInner = result[1];
            SelectedTire.PatternCenter = result[2];
            SelectedTire.PatternOuter = result[3];
            SelectedTire.PatternOuterMost = result[4];

            // The decoded image is scaled to 300 by 101 before it is stored.
            if (scanResult.ScanImageData != null)
                SelectedTire.PatternImage = BitmapConverter.ResizeImage(BitmapConverter.FromByteArray(scanResult.ScanImageData), 300, 101);

            // The diagnostic enum is stored as its integer value.
            SelectedTire.DiagnosticIssue = (int)scanResult.TireDiagnostic;

            // Raises change notifications for every tire position on the axle view model so its
            // views reread the new pattern values.
            AxleViewModelBase?.OnPropertyChanged("LeftOuterTireMost");
            axleViewModelBase?.OnPropertyChanged("LeftOuterTire");
            axleViewModelBase?.OnPropertyChanged("LeftInnerTire");
            axleViewModelBase?.OnPropertyChanged("RightInnerTire");
            axleViewModelBase?.OnPropertyChanged("RightOuterTire");
            axleViewModelBase?.OnPropertyChanged("RightOuterTireMost");
        }

        private bool IsInputOk()
        {
            if (HasErrors)
            {
                ShowInvalidInputMessage();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Raises ErrorEvent with the translated invalid-input text; with no subscribers nothing
        /// happens.
        /// </summary>
        private void ShowInvalidInputMessage()
        {
            if (ErrorEvent != null)
                ErrorEvent(this, Translate.Invalid);
        }

        /// <summary>
        /// Forwards the command as the TreadReaderScan event with null event args; the scan itself
        /// is run by the subscriber.
        /// </summary>
        private void StartTreadReaderScan()
        {
            if (TreadReaderScan != null)
                TreadReaderScan(this, null);
        }
        bool _showScan;
        public bool ShowScan
        {
            get
            {
                return _showScan;
            }
            set
            {
                _showScan = value;
                OnPropertyChanged("ShowScan");
            }
        }
        /// <summary>
        /// Copies only the eight specification fields into _copyTire. Ids and tread pattern values
        /// are not copied, so pasting never moves measurements between tires.
        /// </summary>
        public void CopyTireInformation()
        {
            _copyTire.Manufacture = _selectedTire.Manufacture;
            _copyTire.AspectRatio = _selectedTire.AspectRatio;
            _copyTire.Width = _selectedTire.Width;
            _copyTire.Size = _selectedTire.Size;
            _copyTire.RadialConstructionType = _selectedTire.RadialConstructionType;
            _copyTire.Model = _selectedTire.Model;
            _copyTire.LifeTime = _selectedTire.LifeTime;
            _copyTire.TireType = _selectedTire.TireType;
        }


        /// <summary>
        /// Collects the tires of every axle in TireDataCollection, using the same inner-tire rule
        /// as CreateTireContextMenuCollection, then overwrites their specification fields and saves
        /// each one separately.
        /// </summary>
        private void CopyToVehicle()
        {
            CopyTireInformation();

            List<Tire> tires = new List<Tire>();
            foreach (TireData td in TireDataCollection)
            {
                tires.Add(td.TireLeftOuter);
                if (td.TireLeftInner.TireNumber > 0)
                {
                    tires.Add(td.TireLeftInner);
                }
                if (td.TireRightInner.TireNumber > 0)
                {
                    tires.Add(td.TireRightInner);
                }
                tires.Add(td.TireRightOuter);
            }
            foreach (var tire in tires)
            {
                tire.Manufacture = _copyTire.Manufacture;
                tire.AspectRatio = _copyTire.AspectRatio;
                tire.Width = _copyTire.Width;
                tire.Size = _copyTire.Size;
                tire.RadialConstructionType = _copyTire.RadialConstructionType;
                tire.Model = _copyTire.Model;
                tire.LifeTime = _copyTire.LifeTime;
                tire.TireType = _copyTire.TireType;
                Global.PluginHost.DataLayer.Tires.Update(tire);

            }
            // Reassigns the axle view model's selection after the bulk update.
            axleViewModelBase.SelectedTire = SelectedTire;
        }

        /// <summary>
        /// Same as CopyToVehicle, but limited to the tires of the current axle in TireCollection.
        /// </summary>
        private void CopyToAxle()
        {
            CopyTireInformation();

            foreach (var tire in TireCollection)
            {
                tire.Manufacture = _copyTire.Manufacture;
                tire.AspectRatio = _copyTire.AspectRatio;
                tire.Width = _copyTire.Width;
                tire.Size = _copyTire.Size;
                tire.RadialConstructionType = _copyTire.RadialConstructionType;
                tire.Model = _copyTire.Model;
                tire.LifeTime = _copyTire.LifeTime;
                tire.TireType = _copyTire.TireType;
                Global.PluginHost.DataLayer.Tires.Update(tire);
                axleViewModelBase.SelectedTire = SelectedTire;

            }
        }

        #region WPF Binding

        /// <summary>
        /// Resolved at runtime through dynamic binding, so a translation key that does not exist
        /// fails only when it is read.
        /// </summary>
        public dynamic Translate { get { return Global.LanguageService.Translate; } }

        /// <summary>
        /// Starts with an empty wrapper so CopyTireInformation has a target before CopyTire is ever
        /// set.
        /// </summary>
        private TireWrapper _copyTire = new TireWrapper(new Tire());

        /// <summary>
        /// PasteCommand is enabled exactly when a copy source is present.
        /// </summary>
        public TireWrapper CopyTire
        {
            get { return _copyTire; }
            set
            {
                _copyTire = value;
                if (_copyTire == null)
                {
                    PasteCommand.IsEnabled = false;
                }
                else
                {
                    PasteCommand.IsEnabled = true;
                }
                OnPropertyChanged("CopyTire");
            }
        }


        private TireWrapper _selectedTire = new TireWrapper(new Tire());
        public TireWrapper SelectedTire
        {
            get { return _selectedTire; }
            set
            {
                // Saves the outgoing tire before the field is replaced; doing it later would save
                // the new tire instead and lose unsaved edits to the old one.
                SaveCurrentTire();
                _selectedTire = value;
                if (_selectedTire == null)
                {
                    // With no tire selected, the manufacturer and type setters skip the
                    // write-through because SelectedTire is null at this point.
                    PasteCommand.IsEnabled = false;
                    TireSelected = false;
                    SelectedManufacturer = string.Empty;
                    SelectedTireType = -1;
                }
                else
                {
                    // IsChanged is cleared on the incoming tire so a later switch does not save it
                    // unless it is edited.
                    _selectedTire.IsChanged = false;
                    PasteCommand.IsEnabled = true;
                    TireSelected = true;
                    // Syncs the combo-box properties from the new tire. Their setters write the
                    // same values back to it.
                    SelectedManufacturer = _selectedTire.Manufacture;
                    SelectedTireType = _selectedTire.TireType;
                }
                OnPropertyChanged("SelectedTire");
                // Subscribers receive the new value, which may be null.
                if (SelectedTireChanged != null)
                    SelectedTireChanged(this, value);
            }
        }

        private AxleViewModelBase axleViewModelBase;
        public AxleViewModelBase AxleViewModelBase
        {
            get { return axleViewModelBase; }
            // Detaches handlers from the previous axle view model so it no longer drives this one,
            // then attaches to the new one and adopts its selected tire. The value is
            // dereferenced, so it must not be null.
            set
            {
                if (axleViewModelBase != null)
                {
                    axleViewModelBase.PropertyChanged -= AxleViewModelBase_PropertyChanged;
                    axleViewModelBase.ErrorInControlChanged -= AxleViewModelBase_ErrorInControlChanged;
                }
                axleViewModelBase = value;
                axleViewModelBase.PropertyChanged += AxleViewModelBase_PropertyChanged;
                axleViewModelBase.ErrorInControlChanged += AxleViewModelBase_ErrorInControlChanged;

                SelectedTire = axleViewModelBase.SelectedTire;
                OnPropertyChanged("AxleViewModelBase");
            }
        }

        private bool _treadReaderPowerOn;
        public bool TreadReaderPowerOn
        {
            get { return _treadReaderPowerOn; }
            // The tread reader command is enabled exactly while the reader is powered on.
            set
            {
                _treadReaderPowerOn = value;
                if (_treadReaderPowerOn)
                {
                    TreadReaderCommand.IsEnabled = true;
                }
                else
                {
                    TreadReaderCommand.IsEnabled = false;
                }
                OnPropertyChanged("TreadReaderPowerOn");
            }
        }
        private bool _tireSelected;
        public bool TireSelected
        {
            get { return _tireSelected; }
            set
            {
                _tireSelected = value;
                OnPropertyChanged("TireSelected");
            }
        }
        private void AxleViewModelBase_ErrorInControlChanged(object sender, bool hasError)
        {
            HasErrors = hasError;

        }

        /// <summary>
        /// Keeps SelectedTire in step whenever the axle view model changes its selection, so the
        /// save-on-switch in the SelectedTire setter also applies to selections made there.
        /// </summary>
        private void AxleViewModelBase_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedTire")
            {
                SelectedTire = axleViewModelBase.SelectedTire;
            }
        }
        #endregion
        public event EventHandler<TireWrapper> SelectedTireChanged;
        public event EventHandler TreadReaderScan;
    }
}
