using CALVENIA.BLECommunication;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Windows;
using CALVENIA.TreadReaderController.WpfUtility;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager
{
    /// <summary>
    /// Interaction logic for WPFTreadReaderCommunication.xaml
    /// </summary>
    public partial class WPFTreadReaderCommunication : UserControl
    {
        /// <summary>
        /// Reference to the WPF utility class for the attached <see cref="ITreadReaderService"/>
        /// </summary>
        private readonly ITreadReaderService _treadReaderService;

        /// <summary>
        /// Gets the reference to all the items seen / stored.
        /// </summary>
        public ObservableCollection<WpfTreadReaderDevice> StoredUnits { get; } = new ObservableCollection<WpfTreadReaderDevice>();

        /// <summary>
        /// Contains all devices controlled in the collectin viewable in the 
        /// user control.
        /// </summary>
        private readonly ObservableCollection<SearchDevice> _controlUnits = new ObservableCollection<SearchDevice>();

        /// <summary>
        /// Search for WPF communication.
        /// </summary>
        private readonly SearchDevice _searchDevice = new SearchDevice();

        /// <summary>
        /// Allows the translation of words / terms / phrases
        /// </summary>
        private readonly dynamic _translation;

        /// <summary>
        /// Initialize a new instance of the <see cref="WPFTreadReaderCommunication"/>
        /// class.
        /// </summary>
        public WPFTreadReaderCommunication()
        {
            // The service events can be raised while this control exists; handlers that touch the
            // bound StoredUnits marshal onto the dispatcher first.
            _translation = CALVENIA.HomeBase.Services.ServiceManager.Services.Service<ILanguageService>().Translate;
            _treadReaderService = CALVENIA.HomeBase.Services.ServiceManager.Services.Service<ITreadReaderService>();
            _treadReaderService.SearchComplete += _treadReaderService_SearchComplete;
            _treadReaderService.SearchUpdate += _treadReaderService_ScanUpdate;
            _treadReaderService.ConnectionStatus += _treadReaderService_ConnectionStatus;

            // _searchDevice is the only entry in _controlUnits. Its Searching flag is set when a
            // search starts and cleared in _treadReaderService_SearchComplete.
            _controlUnits.Add(_searchDevice);
            AddCurrent();

            // Set before InitializeComponent so the XAML bindings resolve when it loads. The
            // bindings address these anonymous members by name, so renaming one here breaks the
            // matching binding.
            DataContext = new
            {
                Translation = _translation,
                Configuration = CALVENIA.HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Equipment,
                ControlUnits = _controlUnits,
                EquipmentUnits = StoredUnits,
            };
            InitializeComponent();

        }


        /// <summary>
        /// Add current selected unit.
        /// </summary>
        /// Currently <see cref="_treadReaderService"/> only supports one at a time.
        private void AddCurrent()
        {
            // An empty string means the service has no unit selected. Any selected unit is listed
            // as Selected because it is the service's current unit.
            if (_treadReaderService.SelectedUnit != "")
            {
                StoredUnits.Add(new WpfTreadReaderDevice
                {
                    Name = _treadReaderService.SelectedUnit,
                    Connected = _treadReaderService.IsConnected,
                    Selected = true,
                });
            }
        }

        /// <summary>
        /// Perform a search update event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _treadReaderService_ScanUpdate(object sender, JBleDevice e)
        {
            // StoredUnits is bound to the UI, so additions run through the dispatcher. Invoke
            // blocks the scanning caller until the entry is added. There is no duplicate check, so
            // a name reported twice, or matching the current unit, is listed twice.
            Dispatcher.Invoke(new Action(() =>
            {
                StoredUnits.Add(new WpfTreadReaderDevice
                {
                    Name = e.Name,
                    Connected = false,
                    Selected = false,
                });
            }));
        }

        /// <summary>
        /// Notify's of a connection event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _treadReaderService_ConnectionStatus(object sender, bool e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                // Only the entry whose Name equals SelectedUnit takes the reported state, and
                // every other entry is forced to disconnected, so at most one shows connected. A
                // disconnect leaves Selected unchanged.
                foreach (var storedUnit in StoredUnits)
                {
                    if (storedUnit.Name == _treadReaderService.SelectedUnit)
                    {
                        storedUnit.Connected = e;
                        if (storedUnit.Connected)
                        {
                            storedUnit.Selected = true;
                        }
                    }
                    else
                    {
                        storedUnit.Connected = false;
                    }
                }
            }));
        }

        /// <summary>
        /// Perform search complete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _treadReaderService_SearchComplete(object sender, DeviceScanResponseMessage e)
        {
            _searchDevice.Searching = false;
            if (!e.Success)
            {
                _MessageBox.Show(_translation.String_WarningCheckConnection, _translation.Error);
            }
        }

        #region User Interface Events
        /// <summary>
        /// Perform a connect button push event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Unit_Clicked(object sender, MouseButtonEventArgs e)
        {
            // The sender is the item's Border, whose Tag carries the unit name used to find the
            // entry.
            var clickedItem = sender as Border;
            var name = clickedItem.Tag as string;
            WpfTreadReaderDevice clickedUnit = StoredUnits.FirstOrDefault(x => x.Name == name);

            // Picking a different unit while one is connected disconnects first, so the service
            // never holds two connections.
            if (_treadReaderService.IsConnected && !clickedUnit.Selected)
            {
                await _treadReaderService.DisconnectUnit();
            }

            // Clicking the selected unit toggles it off and disconnects. Selecting only records
            // the name in the service; no connect call is made here.
            if (clickedUnit.Selected)
            {
                clickedUnit.Selected = false;
                await _treadReaderService.DisconnectUnit();
            }
            else
            {
                // Clear every flag so only one unit is ever marked selected.
                foreach (var storedUnit in StoredUnits)
                {
                    storedUnit.Selected = false;
                }
                clickedUnit.Selected = true;
                _treadReaderService.SelectedUnit = name;
            }

        }
        /// <summary>
        /// Perform a search unit button push event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Search_Clicked(object sender, MouseButtonEventArgs e)
        {
            // Clicks are ignored while a search runs. The list is rebuilt with just the current
            // unit, and scan results are appended as they arrive.
            if (!_searchDevice.Searching)
            {
                StoredUnits.Clear();
                AddCurrent();

                _searchDevice.Searching = true;
                _treadReaderService.Search(5000);
            }
        }
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Both values are always bool, so the bookmark is set on every visibility change, on
            // showing and on hiding.
            if (e.NewValue is bool newVisible && e.OldValue is bool oldVisible)
            {
                CALVENIA.HomeBase.Services.ServiceManager.Services.Service<IHelpSystem>().SetBookmark(
                    SettingsBookMark.TREAD_READER_COMMUNICATION);
            }

        }
        #endregion

    }
}
