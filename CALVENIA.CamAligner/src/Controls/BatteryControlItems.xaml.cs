/*
 * Keeps an observable list of BatteryControl entries, one per saved device from the device
 * service, and moves each entry's Level as devices connect, disconnect or report status. Connect
 * and disconnect handlers are attached once in the constructor. The status-message handler is
 * attached only while the control is visible, and becoming visible rebuilds the whole list first.
 * Each change ends by raising PropertyChanged for Devices so bindings re-read it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.DeviceTypeCache;

namespace CALVENIA.CamAligner.Controls
{
    /// <summary>
    /// Interaction logic for BatteryControlItems.xaml
    /// </summary>
    public partial class BatteryControlItems : UserControl, INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify the bound items that there was a property change
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// RefreshBatteries refills this instance in place, so the collection the view is bound to
        /// is never replaced.
        /// </summary>
        public ObservableCollection<BatteryControl> Devices { get; set; } = new ObservableCollection<BatteryControl>();

        /// <summary>
        /// Status messages from these ids never trigger a rebuild, even when no entry matches them.
        /// </summary>
        readonly List<int> _simulatorIds = new List<int> { 0, 1 };

        public BatteryControlItems()
        {
            InitializeComponent();
            this.DataContext = this;
            Global.TCDeviceService.DeviceDisconnected += TCDeviceService_OnDeviceDisconnected;
            Global.TCDeviceService.DeviceConnected += TCDeviceService_OnDeviceConnected;
        }
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Refreshing before subscribing means the first status message already finds the
            // entries. Hiding unsubscribes, so status updates stop while hidden.
            if ((bool)e.NewValue)
            {
                RefreshBatteries();
                Global.TCDeviceService.StatusMessage += TCDeviceService_StatusMessage;
                return;
            }
            Global.TCDeviceService.StatusMessage -= TCDeviceService_StatusMessage;
        }

        void RefreshBatteries()
        {
            ReadOnlyCollection<DeviceTypeMap> devicesOfInterest = Global.TCDeviceService.SavedDevicesMap();
            // Clear and Add run on the UI thread because the collection is bound to the view and
            // this may be reached from a service event.
            Dispatcher.Invoke(() =>
            {
                Devices.Clear();
                foreach (DeviceTypeMap d in devicesOfInterest)
                {
                    // Every entry starts at Level 200, the same value the disconnect handler and a
                    // not-connected status message set.
                    Devices.Add(new BatteryControl { Id = d.Id, Level = 200, Type = d.DeviceType });
                }
            });
            OnPropertyChanged(nameof(Devices));
        }

        private void TCDeviceService_OnDeviceConnected(object sender, OnDeviceConnectedEventArgs e)
        {
            // Searches a snapshot copy of the list; events for ids without an entry are ignored.
            BatteryControl device = Devices.ToList().Find(x => x.Id == e.Id);
            if (device == null)
            {
                return;
            }
            Dispatcher.Invoke(() =>
            {
                device.Level = 0;
            });
            OnPropertyChanged(nameof(Devices));
        }
        private void TCDeviceService_OnDeviceDisconnected(object sender, int e)
        {
            BatteryControl device = Devices.ToList().Find(x => x.Id == e);
            if (device == null)
            {
                return;
            }
            Dispatcher.Invoke(() =>
            {
                device.Level = 200;
            });
            OnPropertyChanged(nameof(Devices));
        }
        private void TCDeviceService_StatusMessage(object sender, StatusMessage e)
        {
            BatteryControl device = Devices.ToList().Find(x => x.Id == e.Id);
            if (device == null)
            {
                // An unknown id other than 0 or 1 means the saved device set may have changed, so
                // the list is rebuilt instead of updated.
                if (!_simulatorIds.Contains(e.Id))
                {
                    RefreshBatteries();
                }
                return;
            }
            // For example, a connected message with BatteryStatus 57 sets Level to 57, while a
            // not-connected one sets 200.
            device.Level = e.ParsedData.IsConnected ? e.ParsedData.BatteryStatus : 200;
            OnPropertyChanged(nameof(Devices));
        }
    }
}
