/*
 * Imports vehicles from an older SQLite alignment database into the HomeBase data model, one old
 * vehicle row at a time. ImportData backs up the local database, loads the old Vehicle, axle and
 * wheel tables, and hands each vehicle row to ImportVehicle through ImportShowProgress.
 * ImportVehicle rebuilds per-vehicle fields (order, employee, vehicle, criteria, frames, axles,
 * wheels) and SaveToDatabase inserts them through the shared OrderSubject, parents first so
 * children get their ids. Wheels and wheel criteria are keyed by signed axle number. Missing or
 * unparsable old values become the dbHandler_NoValue sentinel.
 */
#pragma warning disable IDE0034 // Simplify 'default' expression

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Windows;

using Microsoft.Win32;

using Axle = CALVENIA.HomeBase.cs.Axle;
using AxleCriteria = CALVENIA.HomeBase.cs.AxleCriteria;
using Employee = CALVENIA.HomeBase.cs.Employee;
using Frame = CALVENIA.HomeBase.cs.Frame;
using FrameCriteria = CALVENIA.HomeBase.cs.FrameCriteria;
using Order = CALVENIA.HomeBase.cs.Order;
using OrderDetail = CALVENIA.HomeBase.cs.OrderDetail;
using ReferenceType = CALVENIA.HomeBase.cs.ReferenceType;
using Vehicle = CALVENIA.HomeBase.cs.Vehicle;
using VehicleCriteria = CALVENIA.HomeBase.cs.VehicleCriteria;
using Wheel = CALVENIA.HomeBase.cs.Wheel;
using WheelCriteria = CALVENIA.HomeBase.cs.WheelCriteria;

namespace CALVENIA.HomeBase.Data
{
    /// <summary>
    /// Keeps the state of the vehicle being imported in fields, so one instance handles vehicles
    /// strictly one after another; ResetData clears that state at the start of each ImportVehicle
    /// call.
    /// </summary>
    class DatabaseImport
    {

        /// <summary>
        /// Sentinel for "no value": converters return it for empty, NaN or unparsable input,
        /// calculations skip any operand equal to it, and constructors fill unused slots with it,
        /// cast to -100000 where an int is expected.
        /// </summary>
        private double dbHandler_NoValue = -100000;

        /// <summary>
        /// Translation object used through dynamic, so members such as StartImportQuestion are
        /// resolved by name only when read.
        /// </summary>
        private dynamic Language = ServiceManager.Services.Service<HomeBase.Interfaces.ILanguageService>().Translate;

        /// <summary>
        /// Number of vehicles fully saved in this run; it is the suffix of each order string and,
        /// when above zero, triggers the dataset refresh at the end of ImportData.
        /// </summary>
        private int _importCounter = 0;
        /// <summary>
        /// Set from the highest stored employee number each time a new employee is built; the new
        /// employee gets the next number.
        /// </summary>
        private int _maxEmployeeNumber = 0;
        /// <summary>
        /// True when CreateVehicle found no stored vehicle with the same registration number; only
        /// then are vehicle, frame, axle and wheel criteria built and saved.
        /// </summary>
        private bool _createNewVehicle = false;
   
        /// <summary>
        /// Out-of-square values of the before and after frames, filled by AddToOOSList from
        /// CreateAxle and reduced to max minus min by getParallellism.
        /// </summary>
        private List<double> _listOOSBefore = new List<double>();
        private List<double> _listOOSAfter = new List<double>();

        /// <summary>
        /// Axles of the before and after frames in the order the old axle rows were read;
        /// SaveToDatabase attaches each to its stored frame.
        /// </summary>
        private List<Axle> _axleListBefore = new List<Axle>();
        private List<Axle> _axleListAfter = new List<Axle>();
        
        /// <summary>
        /// One entry per axle, filled only for a new vehicle; each needs a left and a right entry
        /// in _wheelCriteriaDict under the same axle number.
        /// </summary>
        private List<AxleCriteria> _axleCriteriaList = new List<AxleCriteria>();

        /// <summary>
        /// Keyed by signed axle number: for axle 2 the left wheel is at -2 and the right at 2.
        /// Writing an existing key replaces the earlier wheel.
        /// </summary>
        private Dictionary<int, HomeBase.cs.Wheel> _wheelDictBefore = new Dictionary<int, Wheel>();       
        private Dictionary<int, HomeBase.cs.Wheel> _wheelDictAfter = new Dictionary<int, Wheel>();

        /// <summary>
        /// Uses the same keys as the wheel dictionaries, negative for the left wheel and positive
        /// for the right.
        /// </summary>
        private Dictionary<int, HomeBase.cs.WheelCriteria> _wheelCriteriaDict = new Dictionary<int, WheelCriteria>();

        /// <summary>
        /// Connection to the chosen old file; each table reader opens and closes it in turn.
        /// </summary>
        private SQLiteConnection sqlLite;
        /// <summary>
        /// Data service resolved in ImportData; all lookups of existing vehicles and employees and
        /// every insert go through it.
        /// </summary>
        private OrderSubject _orderSubject;
        /// <summary>
        /// Whole copies of the old tables; axle and wheel rows are filtered per vehicle with
        /// DataTable.Select.
        /// </summary>
        private DataTable _vehicles;
        private DataTable _axles;
        private DataTable _wheels;

 
        #region New Database Objects

        /// <summary>
        /// Objects for the vehicle being imported; ImportVehicle fills them and SaveToDatabase
        /// writes them.
        /// </summary>
        private Order _newOrder;
        private OrderDetail _newOrderDetail;
        private Employee _newEmployee;
        private Vehicle _newVehicle;
        private VehicleCriteria _newVehicleCriteria;
        private FrameCriteria _newFrameCriteria;
        private Frame _newFrameBefore;
        private Frame _newFrameAfter;


        /// <summary>
        /// Clears every per-vehicle list, dictionary and object so nothing from the previous
        /// vehicle reaches the next; _newEmployee is not cleared here but ImportVehicle always
        /// assigns it again.
        /// </summary>
        private void ResetData()
        {
            _listOOSBefore.Clear();
            _listOOSAfter.Clear();

            _axleListBefore.Clear();
            _axleListAfter.Clear();

            _axleCriteriaList.Clear();

            _wheelDictBefore.Clear();
            _wheelDictAfter.Clear();

            _wheelCriteriaDict.Clear();

            _newOrder = null;
            _newOrderDetail = null;
            _newVehicle = null;
            _newVehicleCriteria = null;
            _newFrameCriteria = null;
            _newFrameBefore = null;
            _newFrameAfter = null;
            _createNewVehicle = false;
        }
        #endregion


        /// <summary>
        /// Returns without importing when the backup fails, the file dialog is cancelled, the user
        /// declines or the vehicle table cannot be read.
        /// </summary>
        public void ImportData()
        {
            // Both counters restart each run, so order string suffixes start again at 000.
            _importCounter = 0;
            _maxEmployeeNumber = 0;

            // Needs backup of the database because of risks
            if (!HomeBase.ds.DatabaseSettings.MSSQL)
            {
                // Only the local SQLite store is copied; with MSSQL no backup is made. A failed
                // copy stops the import before any data is touched.
                if (!createDbBackup())
                {
                    Console.WriteLine("Failed to make a backup of Homebase database");
                    return;
                }
            }

            string fileName = "";

            // The filter offers files named Vehicle.db first, with any file as a fallback.
            OpenFileDialog openFile = new OpenFileDialog()
            {
                Filter = "Old Database File|Vehicle.db|All files|*.*"
            };

            if (openFile.ShowDialog() == true)
            {
                fileName = openFile.FileName;
            }
            else
            {
                return;
            }

            Console.WriteLine("Old Camaligner database path {0}",fileName);
            // Nothing is read unless the user confirms; on Cancel _importCounter stays zero and
            // the refresh below is skipped.
            if (_MessageBox.Show(Language.StartImportQuestion, "", MessageBoxButton.OKCancel))
            {
                // The selected path is used directly as the SQLite data source.
                string con = "Data Source=" + fileName;
                sqlLite = new SQLiteConnection(con);

                _vehicles = GetAllVehicles(sqlLite);

                // Null means the vehicle query failed and the user has been told; the axle and
                // wheel readers return an empty table on failure instead.
                if (_vehicles == null)
                {
                    return;
                }

                _axles = GetAllAxles(sqlLite);

                _wheels = GetAllWheels(sqlLite);

                // Needed by CreateVehicle and CreateEmployee during the loop, so it must be set
                // before ImportShowProgress runs.
                _orderSubject = (OrderSubject)ServiceManager.Services.Service < HomeBase.Interfaces.ICommandService>().OrderSubject;

                ImportShowProgress();

            }

            // Runs only when at least one vehicle was saved, which also means _orderSubject was
            // assigned above.
            if (_importCounter > 0)
            {
                _orderSubject.UpdateAllTablesInDataSet(true, true);
            }
        }

        /// <summary>
        /// Copies the local database file into an importBackup folder beside it, named as the
        /// original name plus a yyMMdd_HHmmss timestamp and the original extension. File.Copy does
        /// not overwrite, so an existing target name, like any other exception, returns false.
        /// </summary>
        private bool createDbBackup()
        {
            try
            {
                // Create backup directory and database.                
                string fileName = CreateSQLiteDB.SQLiteDB.GetSqlFileLocation();
                string dirName = Path.GetDirectoryName(fileName);
                string backupDirPath = dirName + @"\importBackup";

                if (!Directory.Exists(backupDirPath))
                {
                    Directory.CreateDirectory(backupDirPath);
                }

                // Create file name
                string origFile = Path.GetFileNameWithoutExtension(fileName);
                string ext = Path.GetExtension(fileName);
                string newFile = String.Format("{0}_{1:yyMMdd_HHmmss}{2}", origFile, DateTime.Now, ext);
                string newFilePath = Path.Combine(backupDirPath, newFile);

                System.IO.File.Copy(fileName, newFilePath);
            }
            catch (Exception)
            {

                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows a message without buttons and imports each row, updating the text before each one,
        /// e.g. "3(10)" while the third of ten rows runs. An exception escaping ImportVehicle, such
        /// as from its save step or the VehicleId and RegNo reads outside its try block, ends the
        /// loop, shows an error and skips SaveChanges.
        /// </summary>
        private void ImportShowProgress()
        {
            try
            {

                int nCount = 0;

                int totalNumberofVehicles = _vehicles.Rows.Count;
                object dontAbortStr = Language.ImportingDontAbort;
                _MessageBox.ShowNoButtons(String.Format("{0}: 0({1})", dontAbortStr, totalNumberofVehicles), false);

                foreach (DataRow row in _vehicles.Rows)
                {
                    _MessageBox.Update(String.Format("{0}: {1}({2})", dontAbortStr, ++nCount, totalNumberofVehicles));
                    ImportVehicle(row);
                }
            }
            catch (Exception)
            {
                _MessageBox.Close();
                _MessageBox.Show(Language.ImportDbError);
                return;
            }

            // SaveChanges is called once, only after every row has gone through ImportVehicle.
            _orderSubject.SaveChanges();
            _MessageBox.Close();
            _MessageBox.Show(Language.FinishedDbImport);

            return;
        }

        /// <summary>
        /// Builds all objects for one old vehicle row and saves them. Rows whose registration
        /// number decodes to an empty string are skipped, and any exception while building skips
        /// the vehicle before anything of it is saved.
        /// </summary>
        private void ImportVehicle(DataRow vehicleRow)
        {
            this.ResetData();

            int vehicleId = Convert.ToInt32(vehicleRow["VehicleId"]);
            string regNumber = ConvertToString(vehicleRow["RegNo"], true);
            Console.WriteLine("Add vehicle with Reg no: " + regNumber);

            // Don't save without correct reg number
            if (regNumber != "")
            {
                try
                {
                    #region Create Vehicle
                    int vehicleType = ConvertToVehicleType(ConvertToDoubleDatabase(vehicleRow["Type"], 1));
                    // bool.Parse accepts only True or False in any case; other decoded text throws
                    // and the vehicle is skipped.
                    bool isRightHandSide = bool.Parse(ConvertToString(vehicleRow["Side"], false));

                    _newOrder = CreateOrder(vehicleRow);
                    _newOrderDetail = this.CreateOrderDetail(vehicleRow);
                    _newEmployee = this.CreateEmployee(vehicleRow);
                    _newVehicle = this.CreateVehicle(vehicleRow, vehicleType, isRightHandSide, regNumber);
                    // CreateVehicle returns either a stored vehicle with a non-zero id or a new
                    // one with id 0; only the new one needs criteria objects.
                    _createNewVehicle = (_newVehicle.VehicleId == 0);//vehicle needed to be created
                    if (_createNewVehicle)
                    {
                        _newVehicleCriteria = this.CreateVehicleCriteria(vehicleType, isRightHandSide);
                        _newFrameCriteria = this.CreateFrameCriteria();
                    }
                    _newFrameBefore = CreateFrame(true);
                    _newFrameAfter = CreateFrame(false);
                    #endregion

                    // Axle rows are matched on VehicleId compared as a quoted string inside the
                    // DataTable filter expression.
                    DataRow[] axlesRow = _axles.Select("VehicleId = '" + vehicleId.ToString() + "'");
                    // SteerboxB, scaled by 1000, becomes the toe center point of both before-frame
                    // wheels and SteerboxA that of both after-frame wheels.
                    double steerboxLeftWheel = ConvertToDoubleDatabase(vehicleRow["SteerboxB"], 1000.0);
                    double steerboxRightWheel = ConvertToDoubleDatabase(vehicleRow["SteerboxA"], 1000.0);

                    bool hasDrivenAxle = false;
                    foreach (DataRow axleRow in axlesRow)
                    {
                        string axleId = axleRow["AxleId"].ToString();
                        // The raw AxleType text sets both the driven flag and the mapped type, so
                        // only "Driven" gives driven true and NonSteeringDriven.
                        bool driven = (ConvertToString(axleRow["AxleType"], false) == "Driven");
                        int axleType = ConvertAxleType(ConvertToString(axleRow["AxleType"], false));
                        // Example: old position 0 becomes axle number 1, which is also the
                        // absolute key of the wheels on that axle.
                        int axlePosition = (ConvertToInt(ConvertToString(axleRow["AxlePosition"], false)) + 1); // Old database starts with 0
                        if (!hasDrivenAxle)
                        {
                            hasDrivenAxle = driven;
                        }

                        AxleType axType = new AxleType() { Type = axleType, AxleNo = axlePosition, Driven = driven };

                        // Criteria for a new vehicle are built with id 0; the real parent ids are
                        // set in SaveToDatabase.
                        if (_createNewVehicle)
                        {
                            this.CreateAxleCriteria(axType);
                            this.CreateWheelCritera(0, axType, true);
                            this.CreateWheelCritera(0, axType, false);
                        }

                        // FirstOrDefault gives null when a side has no wheel row; reading a column
                        // of that null row in CreateAxle throws and the vehicle is skipped.
                        DataRow leftWheel = _wheels.Select("AxleId = '" + axleId + "' AND LeftSide = 'True'").FirstOrDefault();
                        DataRow rightWheel = _wheels.Select("AxleId = '" + axleId + "' AND LeftSide = 'False'").FirstOrDefault();

                        // Each old axle yields one axle for the before frame and one for the after
                        // frame, plus four wheels: left and right for each frame.
                        this.CreateAxle(axleType, axlePosition, driven, leftWheel, rightWheel, true);
                        this.CreateAxle(axleType, axlePosition, driven, leftWheel, rightWheel, false);
                        
                        this.CreateWheel(axlePosition, true, leftWheel, steerboxLeftWheel, true);
                        this.CreateWheel(axlePosition, false, rightWheel, steerboxLeftWheel, true);
                        this.CreateWheel(axlePosition, true, leftWheel, steerboxRightWheel, false);
                        this.CreateWheel(axlePosition, false, rightWheel, steerboxRightWheel, false);
                    }

                    // Get reference axle for old vehicles
                    if (hasDrivenAxle)
                    {
                        // Takes the lowest-numbered NonSteeringDriven axle. hasDrivenAxle is true
                        // only if some row had type "Driven", the only text that maps to
                        // NonSteeringDriven, so First() always finds an element.
                        _newFrameBefore.ReferenceAxleNumber = _axleListBefore.Where(axle => axle.AxleType == (int)cs.AxleTypes.NonSteeringDriven).Select(axle => axle.AxleNumber).OrderBy(axle => axle).First();
                        _newFrameAfter.ReferenceAxleNumber = _axleListAfter.Where(axle => axle.AxleType == (int)cs.AxleTypes.NonSteeringDriven).Select(axle => axle.AxleNumber).OrderBy(axle => axle).First();
                    }

                    // Uses the OOS values CreateAxle collected for this vehicle; with none,
                    // Parallelism stays the sentinel.
                    _newFrameBefore.Parallelism = getParallellism(true);
                    _newFrameAfter.Parallelism = getParallellism(false);
                }
                catch (Exception)
                {
                    return;
                }
                // Reached only when every build step above succeeded.
                this.SaveToDatabase();
            }
        }

        /// <summary>
        /// Inserts the current vehicle's objects so each child receives the id that Add returned
        /// for its parent: criteria, vehicle, employee, order, order detail, both frames, axle
        /// criteria with their wheel criteria, then axles with their wheels. Each axle number in
        /// the lists must have both its negative and positive key in the matching dictionary, or
        /// the lookup throws.
        /// </summary>
        private void SaveToDatabase()
        {
            int vehicleCriteriaId =0;
            int frameCriteriaId = 0;

            // For a reused vehicle no criteria are written, frameCriteriaId stays 0 and the order
            // detail takes the vehicle's stored criteria id.
            if (_createNewVehicle)
            {
                vehicleCriteriaId = _orderSubject.VehiclesCriteria.Add(_newVehicleCriteria);
                _newFrameCriteria.VehicleCriteriaId = vehicleCriteriaId;
                
                frameCriteriaId = _orderSubject.FramesCriteria.Add(_newFrameCriteria);    
                _newVehicle.VehicleCriteriaId = vehicleCriteriaId;
            }
            else
            {
                vehicleCriteriaId = _newVehicle.VehicleCriteriaId;
            }


            // Id 0 marks an object not yet stored; a stored vehicle or employee, including the
            // fixed id 1 given for an empty sign, is used without an insert.
            int vehicleId = (_newVehicle.VehicleId == 0) ? _orderSubject.Vehicles.Add(_newVehicle) : _newVehicle.VehicleId;
            int employeeId = (_newEmployee.EmployeeId == 0) ? _orderSubject.Employees.Add(_newEmployee) : _newEmployee.EmployeeId;

            _newOrder.VehicleId = vehicleId;
            _newOrder.EmployeeId = employeeId;
            int orderId = _orderSubject.Orders.Add(_newOrder);

            _newOrderDetail.VehicleCriteriaId = vehicleCriteriaId;
            _newOrderDetail.OrderId = orderId;
            int orderDetailId = _orderSubject.OrderDetails.Add(_newOrderDetail);

            _newFrameBefore.OrderDetailId = orderDetailId;
            _newFrameAfter.OrderDetailId = orderDetailId;


            int frameBeforeId = _orderSubject.Frames.Add(_newFrameBefore);
            int frameAfterId = _orderSubject.Frames.Add(_newFrameAfter);

            // _axleCriteriaList is empty for a reused vehicle, so this loop writes nothing then.
            foreach (var axleCriteria in _axleCriteriaList)
            {
                axleCriteria.FrameCriteriaId = frameCriteriaId;
                int axleCriteriaDBId = _orderSubject.AxlesCriteria.Add(axleCriteria);

                // The left criteria at the negative key and the right one at the positive key both
                // receive the new axle criteria id.
                cs.WheelCriteria wc = _wheelCriteriaDict[-axleCriteria.AxleNumber];
                wc.AxleCriteriaId = axleCriteriaDBId;
                _orderSubject.WheelsCriteria.Add(wc);

                wc = _wheelCriteriaDict[axleCriteria.AxleNumber];
                wc.AxleCriteriaId = axleCriteriaDBId;
                _orderSubject.WheelsCriteria.Add(wc);
            }

            // Must calculate TwinSteer
            CalculateTwinSteer(_newVehicle.RightHandDrive);

            // TwinSteer has to be set by CalculateTwinSteer before this point, because the axle
            // objects are passed to Add here with whatever value they carry.
            foreach (var axle in _axleListBefore)
            {
                axle.FrameId = frameBeforeId;
                int axleDBId = _orderSubject.Axles.Add(axle);

                // Wheels are added right after their axle so they can carry its new id; for axle 1
                // the left wheel is key -1 and the right key 1.
                var wheel = _wheelDictBefore[-axle.AxleNumber];
                wheel.AxleId = axleDBId;
                _orderSubject.Wheels.Add(wheel);

                wheel = _wheelDictBefore[axle.AxleNumber];
                wheel.AxleId = axleDBId;
                _orderSubject.Wheels.Add(wheel);
            }

            foreach (var axle in _axleListAfter)
            {
                axle.FrameId = frameAfterId;
                int axleDBId = _orderSubject.Axles.Add(axle);

                var wheel = _wheelDictAfter[-axle.AxleNumber];
                wheel.AxleId = axleDBId;
                _orderSubject.Wheels.Add(wheel);

                wheel = _wheelDictAfter[axle.AxleNumber];
                wheel.AxleId = axleDBId;
                _orderSubject.Wheels.Add(wheel);
            }

            // Incremented only after a full save, so the next order string gets the next suffix.
            _importCounter++;
        }

        /// <summary>
        /// Only non-steering, driven, trailer and first or second twin-steer axle types contribute;
        /// steering axles and sentinel values are ignored, so they never affect parallelism.
        /// </summary>
        public void AddToOOSList(int axleType, double outOfSquare, bool isBefore)
        {
            switch (axleType)
            {
                case (int)cs.AxleTypes.NonSteeringDriven:
                case (int)cs.AxleTypes.NonSteering:
                case (int)cs.AxleTypes.TrailerNonDriven:
                case (int)cs.AxleTypes.AXLE_FIRST_IN_TWIN_STEER:
                case (int)cs.AxleTypes.AXLE_SECOND_IN_TWIN_STEER:
                    if (outOfSquare != dbHandler_NoValue)
                    {
                        if (isBefore)
                        {
                            _listOOSBefore.Add(outOfSquare);
                        }
                        else
                        {
                            _listOOSAfter.Add(outOfSquare);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// True for SecondarySteering and the four twin-steer types; PrimarySteering passes the
        /// switch but is excluded by the final check, so the first steered axle is not compared
        /// with itself.
        /// </summary>
        private bool IsTwinsteerAxle(cs.Axle axle)
        {
            bool retVal = false;
            switch ((cs.AxleTypes)axle.AxleType)
            {
                case cs.AxleTypes.PrimarySteering:
                case cs.AxleTypes.SecondarySteering:
                case cs.AxleTypes.AXLE_FIRST_IN_TWIN_STEER:
                case cs.AxleTypes.AXLE_SECOND_IN_TWIN_STEER:
                case cs.AxleTypes.AXLE_THIRD_IN_TWIN_STEER:
                case cs.AxleTypes.AXLE_FORTH_IN_TWIN_STEER:
                    retVal = true;
                    break;
                default:
                    retVal = false;
                    break;
            }
            return (retVal && axle.AxleType != (int)cs.AxleTypes.PrimarySteering);
        }

        /// <summary>
        /// For each frame, sets TwinSteer on every matching axle to the toe of the first
        /// PrimarySteering axle minus that axle's toe, read from the right wheel (positive key)
        /// when RightSteer is true and the left wheel otherwise. Example: right toe 1.5 on the
        /// first axle and 0.9 on a second steered axle gives 0.6. Without a PrimarySteering axle,
        /// or when either toe is the sentinel, TwinSteer is left unchanged.
        /// </summary>
        public void CalculateTwinSteer(bool RightSteer)
        {
            var firstSteeredAxleBefore = _axleListBefore.FirstOrDefault(x => x.AxleType == (int)cs.AxleTypes.PrimarySteering);
            var firstSteeredAxleAfter = _axleListAfter.FirstOrDefault(x => x.AxleType == (int)cs.AxleTypes.PrimarySteering);

            var twinsteeredAxlesBefore = _axleListBefore.Where(IsTwinsteerAxle).ToList();
            var twinsteeredAxlesAfter = _axleListAfter.Where(IsTwinsteerAxle).ToList();

			// Check if axles is not null
            if (firstSteeredAxleBefore != null && twinsteeredAxlesBefore.Count > 0)
            {
                foreach (var twinsteeredAxle in twinsteeredAxlesBefore)
                {
                    double toe_first = dbHandler_NoValue;
                    double toe_twin = dbHandler_NoValue;
                    if (RightSteer)
                    {
                        toe_first = this._wheelDictBefore[firstSteeredAxleBefore.AxleNumber].Toe;
                        toe_twin = this._wheelDictBefore[twinsteeredAxle.AxleNumber].Toe;
                    }
                    else
                    {
                        toe_first = this._wheelDictBefore[-firstSteeredAxleBefore.AxleNumber].Toe;
                        toe_twin = this._wheelDictBefore[-twinsteeredAxle.AxleNumber].Toe;
                    }

                    if (toe_first != dbHandler_NoValue && toe_twin != dbHandler_NoValue)
                    {
                        twinsteeredAxle.TwinSteer = toe_first - toe_twin;
                    }
                }
            }

            if (firstSteeredAxleAfter != null && twinsteeredAxlesAfter.Count > 0)
            {
                foreach (var twinsteeredAxle in twinsteeredAxlesAfter)
                {
                    double toe_first = dbHandler_NoValue;
                    double toe_twin = dbHandler_NoValue;

                    if (RightSteer)
                    {
                        toe_first = this._wheelDictAfter[firstSteeredAxleAfter.AxleNumber].Toe;
                        toe_twin = this._wheelDictAfter[twinsteeredAxle.AxleNumber].Toe;
                    }
                    else
                    {
                        toe_first = this._wheelDictAfter[-firstSteeredAxleAfter.AxleNumber].Toe;
                        toe_twin = this._wheelDictAfter[-twinsteeredAxle.AxleNumber].Toe;
                    }

                    if (toe_first != dbHandler_NoValue && toe_twin != dbHandler_NoValue)
                    {
                        twinsteeredAxle.TwinSteer = toe_first - toe_twin;
                    }
                }
            }
        }

        /// <summary>
        /// Example: OOS values -0.2, 0.1 and 0.3 give 0.3 - (-0.2) = 0.5; a single value gives 0
        /// and an empty list the sentinel.
        /// </summary>
        private double getParallellism(bool isBefore)
        {
            // OOS is the difference between the wheel toe addisions.
            // Parallelism is max-min OOS
            double parallelism = dbHandler_NoValue;

            if (isBefore)
            {
                if (_listOOSBefore.Count > 0)
                {
                    parallelism = _listOOSBefore.Max() - _listOOSBefore.Min();
                }
            }
            else
            {
                if (_listOOSAfter.Count > 0)
                {
                    parallelism = _listOOSAfter.Max() - _listOOSAfter.Min();
                }
            }
            return parallelism;
        }

        #region CreateCsObject


        #region Create Frame
        /// <summary>
        /// Builds an empty frame whose third argument is 0 for the before frame and 1 for the after
        /// frame; measurement slots start as the sentinel, and ReferenceAxleNumber, Parallelism and
        /// OrderDetailId are set later.
        /// </summary>
        private Frame CreateFrame(bool isBefore)
        {
            var frame = new Frame(0, 0, isBefore ? 0 : 1, 1, 0,
                dbHandler_NoValue, (int)dbHandler_NoValue, (int)dbHandler_NoValue, dbHandler_NoValue, (int)dbHandler_NoValue, (int)dbHandler_NoValue, (int)dbHandler_NoValue, (int)dbHandler_NoValue, (int)dbHandler_NoValue, (int)dbHandler_NoValue, false, false,
                0, 0, 0);
            return frame;
        }
        #endregion

        #region Create Axle Wheel
        /// <summary>
        /// Reads the B (before) or A (after) columns of both wheel rows. Toe is scaled by 1000;
        /// total toe is lToe + rToe and out-of-square (rToe - lToe) / 2, e.g. left 1200 and right
        /// 800 give 2000 and -200. Setback comes from the "A" columns scaled by 1. A missing input
        /// leaves the derived value at the sentinel.
        /// </summary>
        private void CreateAxle(int typeOfAxle, int axlePosition, bool isDriven, DataRow leftWheel, DataRow rightWheel, bool isBefore)
        {
            string toe = isBefore ? "B" : "A";
            double lToe = ConvertToDoubleDatabase(leftWheel["Toe" + toe], 1000.0);
            double rToe = ConvertToDoubleDatabase(rightWheel["Toe" + toe], 1000.0);

            double oostoa = dbHandler_NoValue;
            double oosToa = dbHandler_NoValue;
            if (lToe != dbHandler_NoValue && rToe != dbHandler_NoValue)
            {
                oostoa = lToe + rToe;  // TotalToe
                oosToa = (rToe - lToe) / 2.0; // OutOfSquare>
            }

            AddToOOSList(typeOfAxle, oosToa, isBefore);

            // Factor -1000 reverses the sign of the stored value as well as scaling it.
            double lToot = ConvertToDoubleDatabase(leftWheel["Toot" + toe], -1000.0);
            double rToot = ConvertToDoubleDatabase(rightWheel["Toot" + toe], -1000.0);

            double lTurn = ConvertToDoubleDatabase(leftWheel["A" + toe], 1.0);
            double rTurn = ConvertToDoubleDatabase(rightWheel["A" + toe], 1.0);

            double setBackAxle = dbHandler_NoValue;
            if (lTurn != dbHandler_NoValue && rTurn != dbHandler_NoValue)
            {
                setBackAxle = (rTurn - lTurn) / 2.0;
            }

            // Id and frame id are 0 here; SaveToDatabase sets FrameId from the stored frame before
            // adding the axle.
            var axle = new Axle(0, 0, axlePosition, typeOfAxle, oostoa, lToot, rToot, dbHandler_NoValue, dbHandler_NoValue, oosToa, (int)dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, setBackAxle, isDriven);
            if (isBefore)
            {
                _axleListBefore.Add(axle);
            }
            else
            {
                _axleListAfter.Add(axle);
            }
        }


        /// <summary>
        /// Stores the wheel under -axlePosition for the left side and +axlePosition for the right,
        /// in the before or after dictionary. Turn is scaled by -1000 and toe, camber, KPI and the
        /// Castor column by 1000; a missing value becomes the sentinel.
        /// </summary>
        private Wheel CreateWheel(int axlePosition, bool isLeft, DataRow wheel, double toeCenterPoint, bool isBefore)
        {
            int leftSide = isLeft ? -axlePosition : axlePosition;
            string toe = isBefore ? "B" : "A";

            double toeValue = ConvertToDoubleDatabase(wheel["Toe" + toe], 1000.0);
            double turn = ConvertToDoubleDatabase(wheel["Turn" + toe], -1000.0);
            double camber = ConvertToDoubleDatabase(wheel["Camber" + toe], 1000.0);
            double kpi = ConvertToDoubleDatabase(wheel["KPI" + toe], 1000.0);
            double caster = ConvertToDoubleDatabase(wheel["Castor" + toe], 1000.0);

            // The third argument is true for the right wheel.
            var csWheel = new Wheel(0, leftSide, !isLeft, toeValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, toeCenterPoint, turn, camber, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, kpi, caster, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, (int)dbHandler_NoValue, (int)dbHandler_NoValue, (int)dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue);
            if (isBefore)
            {
                _wheelDictBefore[leftSide] = csWheel;
            }
            else
            {
                _wheelDictAfter[leftSide] = csWheel;
            }

            return csWheel;
        }

        #endregion

        #region Create AxleCriteria Wheelcriteria
        /// <summary>
        /// Frame criteria id 0 is a placeholder replaced in SaveToDatabase once the frame criteria
        /// is stored.
        /// </summary>
        private void CreateAxleCriteria(AxleType axleType)
        {
            var axleCriteria = GetAxleCriteriaFromAxleType(axleType, 0);
            _axleCriteriaList.Add(axleCriteria);
        }

        /// <summary>
        /// Uses the wheel dictionaries' signed keys so SaveToDatabase can pair each axle criteria
        /// with both of its wheel criteria.
        /// </summary>
        private void CreateWheelCritera(int axleCriteriaId, AxleType axleType, bool isLeftSide)
        {
            // Note: -axle.AxleNumber;
            if (isLeftSide)
            {
                _wheelCriteriaDict[-axleType.AxleNo] = GetLeftWheelCriteriaFromAxleType(axleType, axleCriteriaId);                
            }
            else
            {
                _wheelCriteriaDict[axleType.AxleNo] = GetRightWheelCriteriaFromAxleType(axleType, axleCriteriaId);
            }
        }
        #endregion




        #endregion

        #region Get lists from Database
        /// <summary>
        /// Reads the whole Vehicle table over the sqlLite field. Any failure, such as a file
        /// without that table, shows a message and returns null, which stops ImportData.
        /// </summary>
        private DataTable GetAllVehicles(SQLiteConnection sqlite)
        {
            DataTable dataTable = new DataTable();
            try
            {
                sqlLite.Open();

                SQLiteCommand command = sqlLite.CreateCommand();
                command.CommandText = "SELECT * from Vehicle";

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                adapter.Fill(dataTable);
            }
            catch (Exception)
            {
                _MessageBox.Show(Language.WrongDatabase, "", MessageBoxButton.OK);
                return null;
            }

            sqlLite.Close();

            return dataTable;
        }

        /// <summary>
        /// Failures are swallowed and the table comes back empty, so vehicles then find no axle
        /// rows and get no axles.
        /// </summary>
        private DataTable GetAllAxles(SQLiteConnection sqlite)
        {
            DataTable dataTable = new DataTable();

            try
            {
                sqlLite.Open();

                SQLiteCommand command = sqlLite.CreateCommand();
                command.CommandText = "SELECT * from axle";

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                adapter.Fill(dataTable);

            }
            catch (Exception)
            {

            }
            sqlLite.Close();

            return dataTable;
        }

        private DataTable GetAllWheels(SQLiteConnection sqlite)
        {
            DataTable dataTable = new DataTable();

            try
            {
                sqlLite.Open();

                SQLiteCommand command = sqlLite.CreateCommand();
                command.CommandText = "SELECT * from wheel";

                SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
                adapter.Fill(dataTable);

            }
            catch (Exception)
            {

            }
            sqlLite.Close();

            return dataTable;
        }
        #endregion

        #region Handling of CameraAligner Database


        #region New Objects

        /// <summary>
        /// Looks for a stored vehicle whose registration number equals the one truncated to 30
        /// characters and returns it if found. Otherwise a new vehicle with id 0, the make type
        /// truncated to 50 characters and fixed defaults is returned.
        /// </summary>
        private Vehicle CreateVehicle(DataRow vehicleRow, int vehicleType, bool isRightHandSide, string regNumber)
        {
            regNumber = LimitString(regNumber, 30);
            string makerType = LimitString(ConvertToString(vehicleRow["MakeType"], false), 50);

            Vehicle[] vehicles = _orderSubject.Vehicles.GetAll();
            Vehicle existingVehicle = vehicles.FirstOrDefault(v => v.RegNumber == regNumber);

            if (existingVehicle != null) { return existingVehicle; }

            Vehicle vehicle = new Vehicle(0,
                                          vehicleType, regNumber, 1, string.Empty, isRightHandSide, makerType, string.Empty, new DateTime(1901, 1, 1), 1, string.Empty);
            return vehicle;
        }

        /// <summary>
        /// Tries day-first with slashes, year-first with slashes, year-first with dashes and
        /// day-first with dots, in that order; text matching none, including an empty string,
        /// yields the current time.
        /// </summary>
        public DateTime TryParseDate(string dateString)
        {
            DateTime date;
            if (DateTime.TryParseExact(dateString, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) { return date; }
            else if (DateTime.TryParseExact(dateString, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) { return date; }
            else if (DateTime.TryParseExact(dateString, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) { return date; }
            else if (DateTime.TryParseExact(dateString, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) { return date; }
            else { return DateTime.Now; }
        }

        /// <summary>
        /// CustomerData and InfoPage are added to the note only when non-empty, each on a new line
        /// with a label; the order is created in the DONE state with the parsed date and mileage.
        /// </summary>
        private Order CreateOrder(System.Data.DataRow vehicleRow)
        {
            string dateString    = ConvertToString(vehicleRow["Date"], false);
            DateTime date        = this.TryParseDate(dateString);
            // Empty or non-numeric Milage text gives 0.
            int mileage          = ConvertToInt(ConvertToString(vehicleRow["Milage"], false));
            string orderStrNew   = CreateNewOrderStr(date);
            string customerData  = ConvertToString(vehicleRow["CustomerData"], false);
            string infoPage      = ConvertToString(vehicleRow["InfoPage"], false);
            string orderinfoNote = customerData.Length > 0 ? "\nCustomerData:" + customerData : "";
            orderinfoNote       += infoPage.Length > 0 ? "\nNotes:" + infoPage : "";

            Order order = new Order(1, 1, 
                                    orderStrNew, date, DateTime.Now, Convert.ToInt32(cs.OrderStateTypes.DONE), 1, orderinfoNote, 1, mileage, 0, 1);
            return order;
        }

        /// <summary>
        /// An empty Sign gives id 1 and number -1, which SaveToDatabase treats as already stored.
        /// Otherwise an employee with FirstName equal to the sign and an empty LastName is reused;
        /// if none exists, the new one gets the highest stored number plus one, skipping 0, e.g.
        /// highest -1 gives 1.
        /// </summary>
        private Employee CreateEmployee(System.Data.DataRow vehicleRow)
        {
            // Create new dummy password with salt
            string passwordUnencrypted = "";
            string salt = CALVENIA.Utilities.PasswordProtection.GetSalt();
            string cryptoPassword = CALVENIA.Utilities.PasswordProtection.HashString(salt + passwordUnencrypted);
            string employeeName = LimitString(ConvertToString(vehicleRow["Sign"], false), 40);
            int eNum = 0;
            int id = 0;

            if (employeeName == "")
            {
                eNum = -1;
                id = 1;
            }
            else
            {

                Employee[] employees = _orderSubject.Employees.GetAll();
                Employee existingEmployee = employees.FirstOrDefault(emp => emp.FirstName == employeeName && emp.LastName == "");
                if (existingEmployee != null) { return existingEmployee; }

                _maxEmployeeNumber = employees.Select(x => x.EmployeeNumber).Max();

                eNum = _maxEmployeeNumber + 1;
                if (eNum == 0) { eNum++; }
            }

            return new Employee(id, "", employeeName, eNum, cryptoPassword, salt, false);

        }

        /// <summary>
        /// Example: counter 7 gives the date as yyyyMMdd followed by "-007"; counts above 999 print
        /// more digits.
        /// </summary>
        public string CreateNewOrderStr(DateTime dateTime)
        {
            return dateTime.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "-" +
                _importCounter.ToString("000");
        }

        /// <summary>
        /// All fields are fixed except ReferenceType, taken from RefType; non-numeric RefType
        /// throws and the vehicle is skipped.
        /// </summary>
        private OrderDetail CreateOrderDetail(System.Data.DataRow vehicleRow)
        {
            string pluginName = "Old Camaligner";

            OrderDetail orderDetail = new OrderDetail
            {
                OrderId = 0,
                Price = decimal.Zero,
                WorkType = (int)cs.OrderDetailWorkType.TruckAlignerWork,
                Status = (int)cs.OrderDetailStatusType.Open,
                VehicleCriteriaId = 0,
                EmployeeId = 1,
                StartDate = DateTime.Now,
                EndDate = DateTime.Now,
                Comment = string.Empty,
                Title = "Wheel Alignment" + "(" + pluginName + ")",
                PriorityId = 1,
				SoftwareVersion = "",
                PluginTitle = "Old Camera System",
                ReferenceType = ConvertToReferenceType(vehicleRow["RefType"]),
                UseFixedScales = false,
                UseScalesOnVehicle = false,
            };

            return orderDetail;
        }

        /// <summary>
        /// Built only for a new vehicle and stored with History status and UseCriteria false.
        /// </summary>
        private VehicleCriteria CreateVehicleCriteria(int vehicleType, bool isRightHandSide)
        {
            VehicleCriteria vehicleCriteria = new VehicleCriteria
            {
                VehicleType = vehicleType,
                RightHandDrive = isRightHandSide,
                Name = "",
                Comment = "",
                UseCriteria = false,
                Status = Convert.ToInt32(cs.VehiclesCriteriaStatusType.History),
                RoadType = Convert.ToInt32(cs.VehicleRoadType.Highway),
                LoadType = Convert.ToInt32(cs.VehicleLoadType.NoLoad),
                CountriesIsoCode3 = "",

                Manufacturer = "",
                Model = ""
            };

            return vehicleCriteria;
        }

        /// <summary>
        /// Its vehicle criteria id is filled in by SaveToDatabase after the vehicle criteria is
        /// stored.
        /// </summary>
        private FrameCriteria CreateFrameCriteria()
        {

            return new FrameCriteria(0, 0, 1, dbHandler_NoValue, dbHandler_NoValue, "", "");
        }

        /// <summary>
        /// Copies the limits from the AxleType object; id -1 and the given frame criteria id are
        /// placeholders, and slots without a limit get the sentinel.
        /// </summary>
        private AxleCriteria GetAxleCriteriaFromAxleType(AxleType axleType, int frameCriteriaId)
        {
            return new AxleCriteria(-1, frameCriteriaId, "", "", "", "",
                axleType.Type, axleType.AxleNo, false,

                dbHandler_NoValue, axleType.TotalToeMax, axleType.TotalToeMin, axleType.TOOTLeft20Max,
                axleType.TOOTLeft20Min, axleType.TOOTRight20Max, axleType.TOOTRight20Min,

                dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue,
                dbHandler_NoValue,

                axleType.OutOfSquareMax, axleType.OutOfSquareMin, dbHandler_NoValue,
                dbHandler_NoValue,

                axleType.TwinSteerMax, axleType.TwinSteerMin, dbHandler_NoValue,
                dbHandler_NoValue,

                dbHandler_NoValue, dbHandler_NoValue,

				axleType.Driven,

                axleType.ToeCenterPointMax, axleType.ToeCenterPointMin);
        }

        /// <summary>
        /// The right and left builders differ in name, side flag and the camber, KPI and caster
        /// limits of their side; the turn limits passed are the same for both.
        /// </summary>
        private WheelCriteria GetRightWheelCriteriaFromAxleType(AxleType axleType, int axleCriteriaId)
        {
            return new WheelCriteria(-1, "RightWheel", "", axleCriteriaId, true,

                dbHandler_NoValue, dbHandler_NoValue, axleType.MaxTurnRightMax, axleType.MaxTurnLeftMax,
                axleType.MaxTurnRightMin, axleType.MaxTurnLeftMin,

                axleType.CamberRightMax, axleType.CamberRightMin, axleType.KPIRightMax,
                axleType.KPIRightMin,
                axleType.CasterRightMax, axleType.CasterRightMin,
                dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue,
                dbHandler_NoValue);
        }

        private WheelCriteria GetLeftWheelCriteriaFromAxleType(AxleType axleType, int axleCriteriaId)
        {
            return new WheelCriteria(-1, "LeftWheel", "", axleCriteriaId, false,

               dbHandler_NoValue, dbHandler_NoValue, axleType.MaxTurnRightMax, axleType.MaxTurnLeftMax,
               axleType.MaxTurnRightMin, axleType.MaxTurnLeftMin,

               axleType.CamberLeftMax, axleType.CamberLeftMin, axleType.KPILeftMax, axleType.KPILeftMin,
               axleType.CasterLeftMax, axleType.CasterLeftMin,
               dbHandler_NoValue, dbHandler_NoValue, dbHandler_NoValue,
               dbHandler_NoValue);
        }
        #endregion

        #region Convert
        /// <summary>
        /// Values made of space-separated hexadecimal byte tokens are decoded as UTF-16
        /// little-endian text. If the first token is FF or the second is FE, the first two tokens
        /// are dropped; any U+FEFF left at either end is trimmed. Text without a space is returned
        /// unchanged, and makeUpper applies only to decoded values.
        /// </summary>
        private string ConvertToString(object inputObject, bool makeUpper = false)
        {
            string decodestr = inputObject.ToString();

            var rest = decodestr.Split(' ');
            string[] array;

            if (rest.Length > 1)
            {
                if (rest[0] == "FF" || rest[1] == "FE")
                {
                    array = new string[rest.Length - 2];
                    for (int i = 0; i < rest.Length - 2; i++)
                    {
                        array[i] = Convert.ToString(rest[i + 2]);
                    }
                }
                else
                {
                    array = rest;
                }
            }
            else
            {
                return decodestr;
            }


            byte[] dataByteArray = new byte[array.Length];
            int iCounter = 0;
            foreach (string str in array)
            {
                // Convert.ToByte with base 16 throws on a token that is not hexadecimal, such as a
                // word in plain text containing a space; the exception propagates to the caller.
                dataByteArray[iCounter++] = Convert.ToByte(str, 16);
            }

            var str11 = System.Text.Encoding.Unicode.GetString(dataByteArray);
            str11 = str11.Trim(new Char[] { '\uFEFF' });
            if (makeUpper)
            {
                str11 = str11.ToUpper();
            }
            return str11;

        }

        /// <summary>
        /// Empty or unparsable text gives 0, so 0 also stands for a missing number.
        /// </summary>
        private int ConvertToInt(string numberString)
        {

            if (numberString == "") { return 0; }

            int intValue = 0;
            try
            {
                if (int.TryParse(numberString, out intValue) == false)
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }

            return intValue;
        }

        /// <summary>
        /// Decodes the value, parses it with any number style in invariant culture and multiplies
        /// by factor, e.g. "0.25" with 1000 gives 250; a comma is read as a thousands separator, so
        /// "1,5" gives 15. Empty, NaN or unparsable text returns the sentinel unscaled, so callers
        /// can compare with dbHandler_NoValue directly.
        /// </summary>
        private double ConvertToDoubleDatabase(object inputObject, double factor = 1.0)
        {
            string str = ConvertToString(inputObject);
            if (str == "" || str == "NaN") { return this.dbHandler_NoValue; }
            double dataDecode = this.dbHandler_NoValue;
            try
            {
                if (double.TryParse(str, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out dataDecode) == false)
                {
                    return dbHandler_NoValue;
                }
            }
            catch (Exception)
            {
                return dbHandler_NoValue;
            }
            return dataDecode * factor;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer; codes 0 to 3 map to car, truck, bus and
        /// trailer, and anything else, including the sentinel from a missing Type, becomes truck.
        /// </summary>
        private int ConvertToVehicleType(double vehicleDouble)
        {
            try
            {
                int vType = Convert.ToInt32(vehicleDouble);

                switch (vType)
                {
                    case 0:
                        return (int)cs.VehicleTypes.Car;
                    case 1:
                        return (int)cs.VehicleTypes.Truck;
                    case 2:
                        return (int)cs.VehicleTypes.Bus;
                    case 3:
                        return (int)cs.VehicleTypes.Trailer;
                    default:
                        return (int)cs.VehicleTypes.Truck;
                }
            }
            catch (Exception)
            {
                return (int)cs.VehicleTypes.Truck;
            }
        }


        /// <summary>
        /// Unknown text, including an empty string, falls back to NonSteering.
        /// </summary>
        private int ConvertAxleType(string axleType)
        {
            switch (axleType)
            {
                case "FirstSteered": return (int)cs.AxleTypes.PrimarySteering;
                case "Steered": return (int)cs.AxleTypes.SecondarySteering;
                case "Driven": return (int)cs.AxleTypes.NonSteeringDriven;
                case "Stiff": return (int)cs.AxleTypes.NonSteering;
                case "Trailer": return (int)cs.AxleTypes.TrailerNonDriven;
                default: return (int)cs.AxleTypes.NonSteering;
            }
        }


        /// <summary>
        /// Parses RefType as an invariant-culture number and rounds it; text that is not numeric
        /// throws.
        /// </summary>
        private ReferenceType ConvertToReferenceType(object refObject)
        {
            string refString = refObject.ToString();
            double refDouble = double.Parse(refString, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture);
          
            int refInt = Convert.ToInt32(refDouble);

            // Codes 0 and 2 map directly; every other code, including 1, maps to Geometric.
            switch (refInt)
            {
                case 0:
                    return ReferenceType.Frame;
                case 2:
                    return ReferenceType.Axle;
                default:
                    return ReferenceType.Geometric;
            }
        }

        /// <summary>
        /// Null and empty input pass through; longer input is cut to its first noOfChars
        /// characters.
        /// </summary>
        private string LimitString(string input, int noOfChars)
        {
            if (string.IsNullOrEmpty(input)) { return input; }
            
            return (input.Length <= noOfChars) ? input : input.Substring(0, noOfChars);
        }
        #endregion


        #endregion
    }
}
