using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Logging;
using CALVENIA.HomeBase.Utils;
using CALVENIA.Utilities;
using CreateSQLiteDB;
using Microsoft.Win32;
using OtpNet;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    /// <summary>
    /// The order subject as FormMain_Load sets it up, over the SQLite database that SQLiteDB.Create makes at
    /// its fixed path (shared with the 001 and 035 tests, hence the collection).
    /// </summary>
    [Collection("HomeBase SQLite file")]
    public class DataLayerTests : IDisposable
    {
        private readonly OrderSubject _orderSubject;

        public DataLayerTests()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Calvenia"))
                key.SetValue("UseMSSQL", "0");
            DatabaseSettings.Initialize();
            DeleteDatabase();
            if (Environment.GetEnvironmentVariable("MONO_IOMAP") != null) Directory.CreateDirectory("C:/CalveniaSQLlite");

            _orderSubject = new OrderSubject { Parent = new Form() };
            _orderSubject.SetLogger(new RotatingLog("DatabaseLog", false));
            _orderSubject.Initialize();
            // FormMain.InitializeActions gives the command manager its commands before the data is loaded.
            foreach (var property in typeof(ICommandManager).GetProperties())
                if (property.PropertyType == typeof(ICommand) && property.CanWrite)
                    property.SetValue(_orderSubject.CmdMgr, new Command(s => { }, property.Name));
        }

        public void Dispose() => DeleteDatabase();

        private static void DeleteDatabase()
        {
            SQLiteConnection.ClearAllPools();
            ConnectionManager.GetSqLiteConnection().Close();
            File.Delete(SQLiteDB.GetSqlFileLocation());
            if (Directory.Exists("C:")) Directory.Delete("C:", true);
        }

        private void Fill()
        {
            _orderSubject.dsOrders.EnforceConstraints = false;
            _orderSubject.GetOrders(true);
            _orderSubject.GetAllOrderDetails(true);
            _orderSubject.GetLookUpTables(true);
            _orderSubject.GetCriterias(true);
            _orderSubject.dsOrders.EnforceConstraints = true;
        }

        [Fact]
        public void Connect_CreatesTheDatabaseAtTheWantedVersion_AndFillsTheDataSet()
        {
            Assert.True(SQLiteDB.Create());
            Assert.False(SQLiteDB.Create());
            Update version = _orderSubject.Updates.GetCurrentVersion("HOMEBASEDB");
            Assert.Equal(7.6, version.Major + version.Minor / 10.0, 3);

            Fill();
            int orderId = _orderSubject.Orders.Add(new Order { OrderStr = "A1", Comments = "", EmployeeId = 1, CustomerId = 1, VehicleId = 1, OrderDate = DateTime.Today, ChangeDate = DateTime.Today });
            _orderSubject.dsOrders.Orders.Clear();
            Fill();

            Assert.Equal("A1", _orderSubject.dsOrders.Orders.FindByOrderId(orderId).OrderStr);
            Assert.Equal(7, _orderSubject.dsOrders.WorkTypes.Count);
            Assert.Equal(1, _orderSubject.dsOrders.VehiclesCriteria.Count);
            Assert.Equal(1, _orderSubject.dsOrders.Employees.Count);
        }

        [Fact]
        public void Login_LetsTheRightEmployeeIn_AndTheAdminResetTakesOnlyACurrentCode()
        {
            SQLiteDB.Create();
            Fill();
            string salt = PasswordProtection.GetSalt();
            _orderSubject.Employees.Add("SMITH", "John", 7, PasswordProtection.HashString(salt + "secret"), salt, false);

            Assert.Equal("John", _orderSubject.Employees.Authenticate("SMITH", "secret").FirstName);
            Assert.Null(_orderSubject.Employees.Authenticate("SMITH", "Secret"));
            Assert.Null(_orderSubject.Employees.Authenticate("JONES", "secret"));

            var otp = new OtpManager();
            string key = otp.GenerateOtpSecretKey();
            var totp = new Totp(Base32Encoding.ToBytes(key), 600);
            Assert.True(otp.ValidateOtp(totp.ComputeTotp(), key));
            Assert.False(otp.ValidateOtp(totp.ComputeTotp(DateTime.UtcNow.AddMinutes(-20)), key));
        }

        [Fact]
        public void VehicleCriteria_KeepTheirFrameData_ThroughFindAndUpdate()
        {
            SQLiteDB.Create();
            Fill();
            IVehiclesCriteria criteria = _orderSubject.VehiclesCriteria;
            int id = criteria.Add(1, 2, false, "Volvo", "FH", "6x2", "", 9.5, true, 0, 0, "SWE", 2, 1.2, 0.8);
            VehicleCriteria found = criteria.Find(id);
            found.Name = "6x4";
            criteria.Update(found);

            _orderSubject.GetCriterias(true);
            var row = _orderSubject.dsOrders.VehiclesCriteria.FindByVehicleCriteriaId(id);
            Assert.Equal(new object[] { "6x4", 2, 1.2, 0.8 }, new object[] { row.Name, row.FrameType, row.CabTowerLength, row.ThroatLength });
        }

        [Fact]
        public void SaveChanges_WritesAnOrderDetailImageAddedToTheDataSet()
        {
            SQLiteDB.Create();
            Fill();
            _orderSubject.dsOrders.OrderDetailImages.AddOrderDetailImagesRow(1, "Front", "", new byte[] { 1, 2 }, 3, 4);
            _orderSubject.SaveChanges();

            Assert.Equal("Front", Assert.Single(new OrderDetailImages().FindByOrderDetail(1)).Name);
        }
    }
}
