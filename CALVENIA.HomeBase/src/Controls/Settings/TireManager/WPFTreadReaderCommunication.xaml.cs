/*
 * Settings page for choosing and connecting a tread reader unit through the tread reader service.
 * The stored-unit list starts with the service's selected unit, is refilled by a search whose
 * results arrive one by one through SearchUpdate, and tracks connection state from
 * ConnectionStatus; service events are marshalled onto the UI thread before the bound collection
 * changes. Clicking a unit selects it in the service or, if already selected, deselects and
 * disconnects it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CALVENIA.BLECommunication;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Windows;
using CALVENIA.TreadReaderController.WpfUtility;

namespace CALVENIA.HomeBase.Controls.Settings.TireManager
{
    /// <summary>
    /// Interaction logic for WPFTreadReaderCommunication.xaml
    /// </summary>
    public partial class WPFTreadReaderCommunication : UserControl
    {
        private readonly ITreadReaderService _treadReaderService;
        private readonly dynamic _translation;
        /// <summary>
        /// Holds only _searchDevice, added in the constructor.
        /// </summary>
        private readonly ObservableCollection<SearchDevice> _controlUnits = new ObservableCollection<SearchDevice>();
        private readonly SearchDevice _searchDevice = new SearchDevice();
        public ObservableCollection<WpfTreadReaderDevice> StoredUnits { get; } = new ObservableCollection<WpfTreadReaderDevice>();

        public WPFTreadReaderCommunication()
        {
            _translation = ServiceManager.Services.Service<ILanguageService>().Translate;
            _treadReaderService = ServiceManager.Services.Service<ITreadReaderService>();
            _treadReaderService.SearchComplete += _treadReaderService_SearchComplete;
            _treadReaderService.SearchUpdate += _treadReaderService_ScanUpdate;
            _treadReaderService.ConnectionStatus += _treadReaderService_ConnectionStatus;
            _controlUnits.Add(_searchDevice);
            AddCurrent();

            DataContext = new
            {
                Translation = _translation,
                Equipment = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.Equipment,
                ControlUnits = _controlUnits,
                StoredUnits = StoredUnits,

            };
            InitializeComponent();
        }

        private void AddCurrent()
        {
            // An empty name means no unit is selected, so the list starts empty.
            if (_treadReaderService.SelectedUnit != "")
            {
                StoredUnits.Add(new WpfTreadReaderDevice()
                {
                    Name = _treadReaderService.SelectedUnit,
                    Connected = _treadReaderService.IsConnected,
                    Selected = true
                });
            }
        }

        private void _treadReaderService_ScanUpdate(object sender, JBleDevice e)
        {
            // Invoke blocks until the UI thread has added the row, since StoredUnits is bound to
            // the view.
            Dispatcher.Invoke(() =>
            {
                StoredUnits.Add(new WpfTreadReaderDevice()
                {
                    Name = e.Name,
                    Connected = false,
                    Selected = false
                });
            });
        }


        private void _treadReaderService_ConnectionStatus(object sender, bool e)
        {
            Dispatcher.Invoke(() =>
            {
                foreach (WpfTreadReaderDevice storedUnit in StoredUnits)
                {
                    // Only the service's selected unit takes the reported status; every other row
                    // is marked disconnected, and a successful connection also marks the selected
                    // row as selected.
                    if (storedUnit.Name == _treadReaderService.SelectedUnit)
                    {
                        storedUnit.Connected = e;
                        if (storedUnit.Connected) storedUnit.Selected = true;
                    }
                    else
                    {
                        storedUnit.Connected = false;
                    }
                }
            });
        }

        private void _treadReaderService_SearchComplete(object sender, DeviceScanResponseMessage e)
        {
            // Clears the flag so Search_Clicked accepts a new search; a failed scan also shows a
            // warning.
            _searchDevice.Searching = false;
            if (!e.Success)
            {
                _MessageBox.Show(_translation.String_WarningCheckConnection, _translation.Error);
            }
        }

        private async void Unit_Clicked(object sender, MouseButtonEventArgs e)
        {
            var unit = sender as Border;
            var name = unit.Tag as string;
            var clickedUnit = StoredUnits.FirstOrDefault(x => x.Name == name);
            // Clicking a different unit while connected drops the current connection first.
            if (_treadReaderService.IsConnected && !clickedUnit.Selected) await _treadReaderService.DisconnectUnit();
            // Clicking the selected unit toggles it off and disconnects, leaving SelectedUnit
            // unchanged.
            if (clickedUnit.Selected)
            {
                clickedUnit.Selected = false;
                await _treadReaderService.DisconnectUnit();
                return;
            }

            // Selection is exclusive: all rows are cleared before the clicked one is marked.
            foreach (WpfTreadReaderDevice storedUnit in StoredUnits)
            {
                storedUnit.Selected = false;
            }

            clickedUnit.Selected = true;
            _treadReaderService.SelectedUnit = name;
        }

        private void Search_Clicked(object sender, MouseButtonEventArgs e)
        {
            // The Searching flag ignores clicks while a search runs, so only one search is active
            // at a time.
            if (!_searchDevice.Searching)
            {
                // The list is rebuilt from the current unit alone, so only results from the new
                // search are added to it.
                StoredUnits.Clear();
                AddCurrent();
                _searchDevice.Searching = true;
                _treadReaderService.Search(5000);
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Sets the bookmark on any bool-to-bool change, hiding included.
            if (!(e.NewValue is bool) || !(e.OldValue is bool))
                return;
            ServiceManager.Services.Service<IHelpSystem>().SetBookmark(SettingsBookMark.TireManager_Communication);
            
        }
    }
}
