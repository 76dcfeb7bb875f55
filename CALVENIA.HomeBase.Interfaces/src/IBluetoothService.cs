/*
 * Contract for the Bluetooth device service: it keeps a list of stored units, searches for
 * devices, connects and disconnects them, and raises DeviceConnected and DeviceDisconnected with
 * ConnectionArgs, plus SearchComplete. Units can also be enabled or disabled by name, and typed
 * JBC and DistanceLaser handlers are fetched by index.
 */
using System.Collections.ObjectModel;
using CALVENIA.Communication.BluetoothCommunication;
using CALVENIA.Communication.WpfUtility;
using CALVENIA.Interfaces;

namespace CALVENIA.HomeBase.Interfaces
{
    public interface IBluetoothService : IService, IPlugin
    {
        event DeviceConnectedEventHandler DeviceConnected;
        event DeviceDisonnectedEventHandler DeviceDisconnected;
        event System.EventHandler SearchComplete;
        ObservableCollection<BluetoothDevice> StoredUnits { get; }
        BluetoothDevice GetBluetoothDevice(string name);
        BluetoothDevice GetBluetoothDevice(int index);
        bool IsConnected(BluetoothDevice device);
        bool ComputerHasBluetooth { get; }
        bool AirplaneMode { get;  }
        void Search();
        bool Connect(BluetoothDevice device);
        void Disconnect(BluetoothDevice device);
        void DisconnectAll();
        void StartAutoConnect();
        void StopAutoConnect();
        void Save();

        void DisableAllUnits();
        /// <summary>
        /// Enabling takes both a name and an index, while disabling takes only a name.
        /// </summary>
        void EnableUnit(string name, int Index);
        void DisableUnit(string name);
        bool UnitIsEnabled(string name);
        bool DisableDistanceLaser{get;set;}

        JBC GetJBCUnit(int index);
        DistanceLaser GetDistanceLaserUnit(int index);
    }
}
