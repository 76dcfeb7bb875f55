/*
 * Lets the user find and enable Bluetooth measuring units. The constructor binds the stored units,
 * a one-item search list, the equipment configuration and the translations to the view. Clicking
 * the search entry sets its Searching flag and starts a service search, and the service's
 * SearchComplete event clears the flag again. Clicking a unit switches it on or off, picks a slot
 * for it when enabling, and saves. Each time the control becomes visible it warns when the
 * computer has no Bluetooth or is in airplane mode.
 */
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Windows;
using CALVENIA.Utilities;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CALVENIA.HomeBase.Controls.Settings.ITrack
{
    /// <summary>
    /// Interaction logic for WPFBluetoothCommunication.xaml
    /// </summary>
    public partial class WPFCommunication : UserControl
    {
        private readonly Interfaces.IBluetoothService _bluetoothService;
        private readonly ObservableCollection<CALVENIA.HomeBase.Utils.SearchDevice> _controlUnits = new ObservableCollection<Utils.SearchDevice>();
        /// <summary>
        /// The single search entry; its Searching flag is what stops a second search from starting
        /// while one is still running.
        /// </summary>
        private readonly CALVENIA.HomeBase.Utils.SearchDevice _searchDevice = new CALVENIA.HomeBase.Utils.SearchDevice();
        private readonly dynamic _translation;

        public WPFCommunication()
        {
            _bluetoothService = ServiceManager.Services.Service<Interfaces.IBluetoothService>();
            // Clearing the flag here is the only thing that lets Search_Clicked start another
            // search.
            _bluetoothService.SearchComplete += (s, e) =>
            {
                _searchDevice.Searching = false;
            };
            _controlUnits.Add(_searchDevice);
            _translation = ServiceManager.Services.Service<Interfaces.ILanguageService>().Translate;

            // Bindings look up these anonymous property names, so renaming one breaks the matching
            // binding without any compile error.
            DataContext = new
            {
                _translation,
                _equipment = ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.Equipment,
                _units = _bluetoothService.StoredUnits,
                _searchDevices = _controlUnits
            };

            InitializeComponent();
        }

        private void Search_Clicked(object sender, MouseButtonEventArgs e)
        {
            // Clicks made while a search is running are ignored, so searches never overlap.
            if (!_searchDevice.Searching)
            {
                _searchDevice.Searching = true;
                _bluetoothService.Search();

            }
        }

        private void Unit_Clicked(object sender, MouseButtonEventArgs e)
        {
            // The clicked Border carries the unit's name in its Tag; any other sender or tag is
            // ignored.
            if (sender is Border border && border.Tag is string name)
            {
                // An enabled unit is always disabled, whatever slot it holds.
                if (_bluetoothService.UnitIsEnabled(name)) _bluetoothService.DisableUnit(name);
                else
                {
                    // The ! assumes the name always resolves to a known device.
                    if (!_bluetoothService.GetBluetoothDevice(name)!.OffsetTool)
                    {
                        // Ordinary units take the first free slot, 0 and then 1. If slot 0 is
                        // taken and slot 1 is free, the unit goes to 1. If both are taken, the
                        // click changes nothing.
                        if (_bluetoothService.GetBluetoothDevice(0) is null)
                        {
                            _bluetoothService.EnableUnit(name, 0);
                        }
                        else if (_bluetoothService.GetBluetoothDevice(1) is null)
                        {
                            _bluetoothService.EnableUnit(name, 1);
                        }
                    }
                    else
                    {
                        // Offset tools only ever go to slot 2, and only when the centre line tool
                        // is configured; otherwise the click has no effect.
                        if (ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.Equipment.CentreLineTool) _bluetoothService.EnableUnit(name, 2);
                    }
                }
                // Runs after every handled click, including ones that changed nothing.
                _bluetoothService.Save();
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(e.NewValue is bool newValue && e.OldValue is bool oldValue)
            {
                // The driver is checked only on a hidden-to-visible change, but the help bookmark
                // below is also set when the control hides.
                if(newValue && !oldValue)
                {
                    ValidateDriver();
                }
                ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.SettingsBookMark.ItrackII_Communication);
            }
        }

        private void ValidateDriver()
        {
            if(!_bluetoothService.ComputerHasBluetooth || _bluetoothService.AirplaneMode)
            {
                // InvokeAsync delays the message box until after the visibility-change handler has
                // returned.
                Dispatcher.InvokeAsync(() =>
                {
                    _MessageBox.Show(_translation.String_WarningCheckConnection, _translation.Error, MessageBoxButton.OK);
                });
            }
        }
    }
}
