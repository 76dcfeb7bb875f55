using System.IO;
using CALVENIA.Communication.BluetoothCommunication;
using CALVENIA.Communication.WpfUtility;
using NORVEDEX.Logging.Core;
using Xunit;

namespace CALVENIA.Tests.Communication
{
    public class SavedConnectionsTests
    {
        // BluetoothClass keeps its list in Bluetooth.xml in the working directory.
        [Fact]
        public void SavedDevicesAreReadBackOutOfRangeAndABrokenFileIsLogged()
        {
            try
            {
                var saver = new BluetoothClass(new Logger());
                saver.Devices.Add(new BluetoothDevice { Name = "41234", Address = "001122334455", InRange = true, Connected = true });
                saver.Devices.Add(new BluetoothDevice { Name = "JT712-7", Address = "00AABBCCDDEE", OffsetTool = true, InRange = true });
                saver.SaveConnections();

                var loader = new BluetoothClass(new Logger());
                bool complete = false;
                loader.FindComplete += (s, e) => complete = true;
                Assert.True(loader.FindCalveniaBluetoothDevices(false));
                Assert.True(complete);
                Assert.Equal(new[] { "41234", "JT712-7" }, new[] { loader.Devices[0].Name, loader.Devices[1].Name });
                Assert.True(loader.GetDeviceByAddress("00AABBCCDDEE").OffsetTool);
                Assert.All(loader.Devices, d => Assert.False(d.InRange || d.Connected));

                File.WriteAllText("Bluetooth.xml", "<Connection");
                var log = new Logger();
                Level? logged = null;
                log.OnLog += (s, e) => logged = e.Level;
                loader = new BluetoothClass(log);
                loader.FindCalveniaBluetoothDevices(false);
                Assert.Empty(loader.Devices);
                Assert.Equal(Level.Error, logged);
            }
            finally
            {
                File.Delete("Bluetooth.xml");
            }
        }
    }
}
