using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using CALVENIA.Communication.BluetoothCommunication;
using CALVENIA.Communication.WpfUtility;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Services.Bluetooth;
using CALVENIA.HomeBase.Services.Resources;
using CALVENIA.HomeBase.Services.TCDevice;
using CALVENIA.Tests.CameraController;
using CALVENIA.Tests.Communication;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Simulator.Models;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    /// <summary>
    /// ServiceManager.Services itself cannot be built under Mono: BluetoothService's constructor calls WPF's
    /// BindingOperations and LanguageService loads its translations through WPF. The configuration service,
    /// which the manager starts first, runs without WPF.
    /// </summary>
    public class ServiceTests
    {
        [Fact]
        public void ConfigurationService_RaisesChangesOfSettingsAndEquipment()
        {
            var service = new ConfigurationService();
            var changes = new List<string>();
            service.ConfigurationChanged += (s, name) => changes.Add(name);
            service.InitializeService();

            bool login = service.HomeBaseConfiguration.EnabledLogin;
            service.HomeBaseConfiguration.EnabledLogin = !login;
            service.HomeBaseConfiguration.Equipment.ADAS = service.HomeBaseConfiguration.Equipment.ADAS;
            service.HomeBaseConfiguration.EnabledLogin = login;

            Assert.Equal(new[] { "EnabledLogin", "ADAS", "EnabledLogin" }, changes);
            Assert.Equal("CALVENIA", service.HomeBaseConfiguration.Brand);
            service.UnloadService();
        }

        // A text string table (Strings.<language>.txt): a key with '=' and no value is refused, as the reader's own check
        // says, instead of taking the line break (or, after a bare LF, the whole next line) as its value.
        [Theory]
        [InlineData("Ok = Yes\r\nTitle=\r\nNext=1\r\n")]
        [InlineData("Ok = Yes\nTitle=\nNext=1\n")]
        public void ResourceService_TextTableKeyWithoutValue_IsRefused(string text)
        {
            string file = Path.Combine(Path.GetTempPath(), "hb-strings-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, text);
            var table = new Hashtable();
            MethodInfo read = typeof(ResourceService).GetMethod("ReadTextResources", BindingFlags.NonPublic | BindingFlags.Instance);
            var error = Assert.Throws<TargetInvocationException>(() => read.Invoke(new ResourceService(), new object[] { table, file }));
            File.Delete(file);
            Assert.Equal("NoName", error.InnerException.Message);
            Assert.Equal("Yes", table["Ok"]);
        }

        // The service class is internal to the program; the plug-ins reach it through ITreadReaderService.
        private static ITreadReaderService NewTreadReaderService()
        {
            var service = (AbstractService)Activator.CreateInstance(typeof(AbstractService).Assembly.GetType("CALVENIA.HomeBase.Services.TreadReader.TreadReaderService"), true);
            service.InitializeService();
            return (ITreadReaderService)service;
        }

        [Fact]
        public void TreadReaderService_WithoutAUnit_AnswersTheVersionQueryWithNothing()
        {
            ITreadReaderService service = NewTreadReaderService();
            Assert.Null(service.GetVersionNumbersAsync("TR1").Result);
        }

        [Fact]
        public void TreadReaderService_WithoutAUnit_ReturnsFromAFirmwareUpdate()
        {
            ITreadReaderService service = NewTreadReaderService();
            Assert.True(Task.Run(() => service.UpdateFirmware(new byte[] { 1 })).Wait(5000));
        }

        /// <summary>
        /// Head 1 on the simulator sees one target, as the camera sends it (front left over): the left front
        /// camera's default proxy passes its messages on.
        /// </summary>
        [Fact]
        public void TCDeviceService_DefaultProxyPassesOnASingleTargetOfItsCorner()
        {
            var service = new TCDeviceService();
            service.InitializeService();
            int passed = 0;
            service.DefaultCameraProxies[DefaultCameraProxy.LeftFrontCamera].CameraMessage += (s, e) => passed++;
            service.ActivateCameras();
            var cam = new CamData { Index = 1, InclZ = 1, Targets = { new SimTarget { Alpha = 0.02, Beta = 0.1, Z = 2, TargetType = (byte)TargetType.FRONT_LEFT_OVER } } };
            using (SimulatorFixture.Feed(cam, cam))
            {
                for (int i = 0; i < 400 && passed == 0; i++) Thread.Sleep(50);
            }
            service.UnloadService();
            Assert.NotEqual(0, passed);
        }
    }

    /// <summary>
    /// BluetoothService's constructor calls WPF's BindingOperations (see ServiceTests), so the service is made
    /// without running it; its first JBC slot holds a unit linked to the head simulator.
    /// </summary>
    [Collection("Head simulator")]
    public class BluetoothServiceTests
    {
        [Fact]
        public void IsConnected_AsksAConnectedJbcUnitWithoutPoweringItOff()
        {
            var service = (BluetoothService)FormatterServices.GetUninitializedObject(typeof(BluetoothService));
            var jbc = new JBC();
            var sim = MeasuringDeviceTests.Simulator(() => jbc.Open("sim0"));
            typeof(BluetoothService).GetField("jbcUnits", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, new[] { jbc, null });
            Assert.True(service.IsConnected(new BluetoothDevice { Address = "sim0" }));
            Assert.Equal(JBC_Command.NO_OP, (JBC_Command)MeasuringDeviceTests.Receive(sim, 9)[5]);
            jbc.Close();
        }
    }
}
