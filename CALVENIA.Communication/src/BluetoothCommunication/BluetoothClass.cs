/*
 * Keeps an observable list of Bluetooth measuring devices. The list is filled first from
 * Bluetooth.xml and then, when asked, from an asynchronous discovery run. InitLocalBluetooth must
 * create the client before FindCalveniaBluetoothDevices can start a discovery; without a client,
 * only the saved list is offered. Discovery results pass through name filters that sort devices
 * into plain tools and offset tools, update entries already listed under the same address, and add
 * new ones. When discovery ends, the list is written back to the file and FindComplete is raised.
 * Reads and writes of Devices take the public Lock object, which callers can also hold while they
 * enumerate the list.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using InTheHand.Net;
using InTheHand.Net.Sockets;
using InTheHand.Net.Bluetooth;
using NORVEDEX.Logging.Core;


using System.Xml.Serialization;
using CALVENIA.Communication.WpfUtility;
using CALVENIA.Communication.XmlUtility;

namespace CALVENIA.Communication.BluetoothCommunication
{
    /// <summary>
    ///     Scans bt and fills the Devices list.
    ///     It also sends events of some actions.
    /// </summary>
    public class BluetoothClass
    {
        /// <summary>
        /// Local Bluetooth client; null until InitLocalBluetooth succeeds, and its presence is the
        /// only gate for starting a discovery.
        /// </summary>
        private BluetoothClient _client;
        /// <summary>
        /// Relative path, so the file is read and written in the process's current working
        /// directory.
        /// </summary>
        private const string SaveFileName = "Bluetooth.xml";
        private readonly ILogger _logger;

        /// <summary>
        /// Raised with null event args once a search is over: right away when no discovery runs, or
        /// after discovery has finished and the list has been saved.
        /// </summary>
        public event EventHandler FindComplete;

        /// <summary>
        /// Monitor lock guarding Devices; it is reentrant for the thread that holds it, so a
        /// FindComplete handler raised inside it can take it again.
        /// </summary>
        public object Lock { get; } = new object();

        /// <summary>
        /// Public field bound by callers; ObservableCollection raises its change events on
        /// whichever thread adds or clears items, including the discovery callback.
        /// </summary>
        public ObservableCollection<BluetoothDevice> Devices = new ObservableCollection<BluetoothDevice>();

        public BluetoothClass(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Rebuilds Devices from the saved file, then starts discovery when inquiry is true or
        /// nothing was loaded, provided a client exists. Example: inquiry false with two saved
        /// devices raises FindComplete at once, while inquiry false with an empty file starts a
        /// discovery. Returns true in every case; the real outcome arrives through FindComplete.
        /// </summary>
        public bool FindCalveniaBluetoothDevices(bool inquiry)
        {
            lock (Lock)
            {
                // Clearing first keeps saved entries from being appended again on repeated
                // searches.
                Devices.Clear();
            }

            LoadConnections();

            lock (Lock)
            {
                if ((inquiry || (Devices.Count == 0)) && (_client != null))
                {
                    // A new component is made for each search, so handlers attached for earlier
                    // searches are not on it. Results come back in batches through the progress
                    // handler and end with the complete handler.
                    var btComp = new BluetoothComponent();
                    btComp.DiscoverDevicesProgress += BtComp_DiscoverDevicesProgress;
                    btComp.DiscoverDevicesComplete += BtComp_DiscoverDevicesComplete;

                    btComp.DiscoverDevicesAsync(255, false, false, false, true, 99);
                }
                else
                {
                    // No discovery runs here, so the loaded list is final and completion is
                    // reported immediately, while Lock is still held.
                    FindComplete?.Invoke(this, null);
                }
            }
            return true;
        }

        /// <summary>
        /// Merges one batch of discovered devices into Devices. A name accepted by
        /// CheckIfJt731Device yields an entry with OffsetTool false, and a name accepted by
        /// CheckIfFrameTool yields OffsetTool true; names matching neither are only logged. An
        /// entry already listed under the same address keeps its flags, gets InRange set, and takes
        /// the reported name only if its stored name is empty.
        /// </summary>
        private void BtComp_DiscoverDevicesProgress(object sender, DiscoverDevicesEventArgs e)
        {
            lock (Lock)
            {
                foreach (var dev in e.Devices)
                {
                    _logger.Debug($"{this} Asyc Found: {dev.DeviceName} @{dev.DeviceAddress}");
                    if (CheckIfJt731Device(dev.DeviceName))
                    {
                        // The address text is the match key, the same string form SaveConnections
                        // writes to the file.
                        var foundDevice = GetDeviceByAddress(dev.DeviceAddress.ToString());
                        if (foundDevice != null)
                        {
                            if (foundDevice.Name == "")
                                foundDevice.Name = dev.DeviceName;

                            foundDevice.InRange = true;
                        }
                        else
                        {
                            var newDevice = new BluetoothDevice
                            {
                                Name = dev.DeviceName,
                                Address = dev.DeviceAddress.ToString(),
                                OffsetTool = false,
                                InRange = true
                            };

                            Devices.Add(newDevice);
                        }
                    }

                    if (CheckIfFrameTool(dev.DeviceName))
                    {
                        var foundDevice = GetDeviceByAddress(dev.DeviceAddress.ToString());
                        if (foundDevice != null)
                        {
                            if (foundDevice.Name == "")
                                foundDevice.Name = dev.DeviceName;

                            foundDevice.InRange = true;
                        }
                        else
                        {
                            var newDevice = new BluetoothDevice
                            {
                                Name = dev.DeviceName,
                                Address = dev.DeviceAddress.ToString(),
                                OffsetTool = true,
                                InRange = true
                            };

                            Devices.Add(newDevice);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saving before FindComplete means handlers see a list that is already on disk, including
        /// the InRange flags set during this run.
        /// </summary>
        private void BtComp_DiscoverDevicesComplete(object sender, DiscoverDevicesEventArgs e)
        {
            SaveConnections();
            FindComplete?.Invoke(this, null);
        }

        /// <summary>   Gets a device by address. </summary>
        /// <param name="address">  The address to get. </param>
        /// <returns>   The device by address. </returns>
        public BluetoothDevice GetDeviceByAddress(string address)
        {
            lock (Lock)
            {
                if (Devices == null)
                {
                    return null;
                }

                // An empty address returns null without searching; otherwise the first entry with
                // an exactly equal address wins.
                if (address != "")
                {
                    var tmp = Devices.Where(x => x.Address == address);
                    if (tmp.Any())
                    {
                        return tmp.First();
                    }
                }

                return null;
            }
        }

        /// <summary>   Gets a device by name. </summary>
        /// <param name="name">  The name to get. </param>
        /// <returns>   The device by name. </returns>
        public BluetoothDevice GetDeviceByName(string name)
        {
            lock (Lock)
            {
                if (Devices == null)
                {
                    return null;
                }

                // Only the empty string is excluded, so a null argument still matches entries
                // whose Name is null.
                if (name != "")
                {
                    var tmp = Devices.Where(x => x.Name == name);
                    if (tmp.Any())
                    {
                        return tmp.First();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Index -1 is the default of every WpfCommunicationDevice and marks no index, so it is
        /// rejected instead of matching all unassigned entries.
        /// </summary>
        public BluetoothDevice GetDeviceByIndex(int index)
        {
            lock (Lock)
            {
                if (Devices == null)
                {
                    return null;
                }

                if (index != -1)
                {
                    var tmp = Devices.Where(x => x.Index == index);
                    if (tmp.Any())
                    {
                        return tmp.First();
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Replaces any previous client with a new one; returns false and logs the error if
        /// creating it throws.
        /// </summary>
        public bool InitLocalBluetooth()
        {

            try
            {
                _client?.Dispose();

                _client = new BluetoothClient();
            }
            catch (Exception e)
            {
                _logger.Error($"{this} InitLocalBluetooth", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts names that parse as an unsigned integer from 40000 to 49999. Example: "41234"
        /// gives true, "50000" gives false, and "JT712-1" fails to parse, becomes 0 and gives
        /// false.
        /// </summary>
        private bool CheckIfJt731Device(string name)
        {
            bool wasNumber;
            uint myItem;

            try
            {
                wasNumber = uint.TryParse(name, out myItem);
                if (!wasNumber)
                {
                    myItem = 0;
                }
            }
            catch
            {
                return false;
            }

            if (myItem is > 39999 and < 50000)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Prefix test on the device name; a match makes the progress handler list the device as an
        /// offset tool.
        /// </summary>
        private bool CheckIfFrameTool(string name)
        {
            if (name.StartsWith("JT712-"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires more than 14 characters and compares the first nine with a fixed prefix; the
        /// length check keeps Substring from throwing on short names.
        /// </summary>
        private bool CheckIfCalveniaControlUnit(string name)
        {
            if ((name.Length > 14) && (name.Substring(0, 9) == "blu2im II"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Serializes a snapshot of Devices into Bluetooth.xml, overwriting the file. Any write
        /// error is swallowed, so callers get no sign of a failed save.
        /// </summary>
        public void SaveConnections()
        {
            lock (Lock)
            {
                SavedConnections<BluetoothDevice> connections = new SavedConnections<BluetoothDevice>
                {
                    DeviceItems = Devices.ToList()
                };

                XmlSerializer xmlToFile = new XmlSerializer(typeof(SavedConnections<BluetoothDevice>));
                try
                {
                    TextWriter tw = new StreamWriter(SaveFileName);
                    xmlToFile.Serialize(tw, connections);
                    tw.Close();
                }
                catch (Exception)
                {
                    //do nothing
                }
            }
        }

        /// <summary>
        /// Adds three simulator entries with addresses sim0, sim1 and sim2 unless they are already
        /// present, so repeated calls do not duplicate them. Addresses starting with "sim" are the
        /// ones BluetoothMeasuringDevice.Open routes to a local TCP endpoint instead of Bluetooth.
        /// </summary>
        private void AddSimDevices()
        {
            lock (Devices)
            {
                if (!Devices.Any(x => x.Address == "sim0"))
                {
                    var newDevice = new BluetoothDevice
                    {
                        Address = "sim0",
                        Connected = false,
                        InRange = true,
                        Name = "90000"
                    };

                    Devices.Add(newDevice);
                }

                if (!Devices.Any(x => x.Address == "sim1"))
                {
                    var newDevice = new BluetoothDevice
                    {
                        Address = "sim1",
                        Connected = false,
                        InRange = true,
                        Name = "90001"
                    };

                    Devices.Add(newDevice);
                }

                if (!Devices.Any(x => x.Address == "sim2"))
                {
                    var newDevice = new BluetoothDevice
                    {
                        Address = "sim2",
                        Connected = false,
                        InRange = true,
                        Name = "JT718-Sim",
                        OffsetTool = true
                    };

                    Devices.Add(newDevice);
                }
            }
        }

        /// <summary>
        /// Appends each device from the file after clearing InRange and Connected, so saved entries
        /// show as absent and unconnected until discovery sees them again. A missing file leaves
        /// Devices unchanged; a read or parse error is logged, not thrown.
        /// </summary>
        private void LoadConnections()
        {
            try
            {
                if (File.Exists(SaveFileName))
                {
                    XmlSerializer xmlFromFile =
                        new XmlSerializer(typeof(SavedConnections<BluetoothDevice>));
                    FileStream myFile = new FileStream(SaveFileName, FileMode.Open);

                    var connections = (SavedConnections<BluetoothDevice>)xmlFromFile.Deserialize(myFile);

                    foreach (var device in connections.DeviceItems)
                    {
                        device.InRange = false;
                        device.Connected = false;

                        lock (Lock)
                        {
                            Devices.Add(device);
                        }
                    }

                    myFile.Close();
                }
            }
            catch (Exception e)
            {
                _logger.Error($"{this} LoadConnections", e);
            }
        }
    }
}
