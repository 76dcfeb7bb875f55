/*
 * Implements the employee, vehicle, frame and axle operations of the order subject against one
 * cached typed dataset, _dsOrders. Most edits change rows in that dataset, write them with
 * SaveChanges, and then raise change events so views refresh. Employee and vehicle edits also
 * raise an info event that carries a copy of the values and a row state. After an insert,
 * ValidateEmployeeId or ValidateVehicleId looks up an id map, and if the saved key maps to a
 * different one, reloads the table and switches to the mapped row. Frame and axle writes are
 * re-dispatched through Parent when called from another thread, and Fill/Update overloads delegate
 * to short-lived data-access objects.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.HomeBase.ds;
using CALVENIA.Utilities;
using NORVEDEX.Logging.Core;
using static CALVENIA.HomeBase.ds.DatabaseSettings;
using static CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Data
{
	public partial class OrderSubject : IOrderSubject
	{
		#region public methods
		#region IEmployees
		/// <summary>
		/// Update a employee.
		/// </summary>
		/// <param name="EmployeeId">The Employee Id to update.</param>
		/// <param name="LastName">Last name of employee.</param>
		/// <param name="FirstName">First name of employee.</param>
		/// <param name="EmployeeNumber">Employee number.</param>
		/// <param name="IsAdmin">Employee is Admin.</param>
		void IEmployees.Update(int EmployeeId, string LastName, string FirstName, int EmployeeNumber, string Password, string Salt, bool IsAdmin)
		{
			// The employee must already be cached in _dsOrders.Employees. FindByEmployeeId returns
			// null for an unknown id, and BeginEdit then throws before anything is saved.
			EmployeesRow row = _dsOrders.Employees.FindByEmployeeId(EmployeeId);
			// BeginEdit suspends constraint checks and row-changed notifications until EndEdit, so
			// all the field assignments are validated and announced once, as a single change.
			row.BeginEdit();
			row.LastName = LastName;
			row.FirstName = FirstName;
			row.EmployeeNumber = EmployeeNumber;
			// Password and Salt are written exactly as given, with no transformation here, so
			// callers pass the values in the form they should be stored.
			row.Password = Password;
			row.Salt = Salt;
			// Security, if trying to remove admin rights from administrator
			if (FirstName.Equals("Administrator") && !IsAdmin)
				IsAdmin = true;
			// Example: FirstName "Administrator" with IsAdmin false is saved and reported with
			// IsAdmin true. The comparison is ordinal, case-sensitive and on the first name only,
			// so a first name of "administrator" keeps the false value.
			row.IsAdmin = IsAdmin;
			row.EndEdit();
			// If SaveChanges or either notification throws, the catch rolls back the in-memory
			// table and rethrows to the caller.
			try													
			{
				SaveChanges();
                FireOnEmployeesDataChanged(this, EventArgs.Empty);
                // Subscribers receive a new Employee built from the arguments, including IsAdmin
                // after the administrator override, tagged DataRowState.Modified.
                OnEmployeesDataInfoChanged?.Invoke(new Employee()
                {
                    EmployeeId = EmployeeId,
                    EmployeeNumber = EmployeeNumber,
                    FirstName = FirstName,
                    IsAdmin = IsAdmin,
                    LastName = LastName,
                    Password = Password,
                    Salt = Salt
                },
                DataRowState.Modified);
            }
            catch
			{
				// RejectChanges undoes every pending change in the Employees table, not only this
				// row, and restores the values held since changes were last accepted.
				_dsOrders.Employees.RejectChanges();
				throw;
			}
		}

        /// <summary>
        /// Forwards to the field-by-field Add through Employees, so the uniqueness check, id
        /// reconciliation and notifications are the same for both overloads.
        /// </summary>
        int IEmployees.Add(Employee employee)
        {
            return Employees.Add(employee.LastName, employee.FirstName, employee.EmployeeNumber, employee.Password, employee.Salt, employee.IsAdmin);
        }

        /// <summary>
        /// Checks credentials through a data-access object that is created with a null logger and
        /// disposed on return. The cached dataset is not consulted, and the result of
        /// da.Authenticate is passed through unchanged.
        /// </summary>
        Employee IEmployees.Authenticate(string UserName, string Password)
        {
            using (CALVENIA.HomeBase.ds.Employees da = new CALVENIA.HomeBase.ds.Employees((ILogger)null))
            {
                return da.Authenticate(UserName, Password);
            }
        }

        /// <summary>
        /// Add a employee.
        /// </summary>
        /// <param name="LastName">Last name of Employee.</param>
        /// <param name="FirstName">First name of Employee</param>
        /// <param name="EmployeeNumber">Employee number.</param>
        /// <param name="IsAdmin">Employee is admin</param>
        int IEmployees.Add(string LastName, string FirstName, int EmployeeNumber, string Password, string Salt, bool IsAdmin)
		{
			// add unique constraint on number in employee table, to avoid multiple
			// employees with same number.
			UniqueConstraint unique = new UniqueConstraint(_dsOrders.Employees.Columns["EmployeeNumber"]);
			// The constraint is only meant to exist during this call. The finally block takes it
			// off again, so later edits to the table are not checked against it.
			try												
			{
                // The constraint is attached only when MSSQL is set. Adding it throws if the
                // cached rows already repeat a number. AddEmployeesRow throws if the new number
                // repeats an existing one. Both cases end in the catch.
                if (MSSQL)
                    _dsOrders.Employees.Constraints.Add(unique);
				// The row joins the cached table before saving. Its EmployeeId is checked against
				// the id map only after SaveChanges.
				EmployeesRow row = _dsOrders.Employees.AddEmployeesRow(LastName, FirstName, EmployeeNumber, Password, Salt, IsAdmin);
				SaveChanges();
				// Passed by ref so that, after a reload, row refers to the reloaded row and the
				// selection and return value below use the mapped id.
				ValidateEmployeeId(ref row);
				// Selection is skipped when the view is empty. Find searches the view's sort key
				// with the id as a string, so the view is expected to be sorted on EmployeeId.
				if (CurrentEmployeeView.Count > 0)
				{
                    CurrentEmployeeItem = CurrentEmployeeView[_currentEmployeeView.Find(row.EmployeeId.ToString())];
				}
				FireOnEmployeesDataChanged(this, EventArgs.Empty);
                OnEmployeesDataInfoChanged?.Invoke(new Employee()
                {
                    EmployeeId = row.EmployeeId,
                    LastName =  LastName,
                    FirstName=  FirstName,
                    EmployeeNumber = EmployeeNumber,
                    Password = Password,
                    Salt = Salt,
                    IsAdmin = IsAdmin
                }, DataRowState.Added);
                // Returns the id after reconciliation, so callers get the mapped key rather than
                // the one the row had when it was first added.
                return row.EmployeeId;
			}
			catch
			{
				// Rolls back the added row and any other pending employee changes, then rethrows.
				// The finally block still runs afterwards and removes the constraint.
				_dsOrders.Employees.RejectChanges();
				throw;
			}
			finally 
			{
                // Checking by name keeps Remove from being called for a constraint that was never
                // attached, as when MSSQL is false or Constraints.Add itself failed.
                if (_dsOrders.Employees.Constraints.Contains(unique.ConstraintName))
				    _dsOrders.Employees.Constraints.Remove(unique);
			}
		}

        /// <summary>
        /// Validate employee id
        /// </summary>
        /// <param name="row"></param>
        private void ValidateEmployeeId(ref EmployeesRow row)
        {
            // getNewEmployeeId returns -1 when _addedEmployeeIdMap has no entry for this id, and
            // the row is then kept as it is.
            int newId = getNewEmployeeId(row.EmployeeId);
            // Example: the row has id 5 and the map holds 5 → 12. The id-5 row is removed, the
            // Employees table is refilled from the database, and row becomes the cached row with
            // id 12.
            if (newId != row.EmployeeId && newId != -1)
            {
                // The row under the old key is removed first, so the table does not hold it next
                // to the reloaded row under the mapped key.
                _dsOrders.Employees.RemoveEmployeesRow(row);
                // Fill loads employee rows into _dsOrders itself, so every cached employee is
                // refreshed, not just the new one.
                CALVENIA.HomeBase.ds.Employees da = new CALVENIA.HomeBase.ds.Employees((ILogger)null);
                da.Fill(_dsOrders);
                // If the refill holds no row with newId, row becomes null and the caller's next
                // use of row.EmployeeId throws, ending in its catch.
                row = _dsOrders.Employees.FindByEmployeeId(newId);
            }
        }
        /// <summary>
        /// Get new Id of added employee.
        /// </summary>
        /// <param name="oldId"></param>
        /// <returns></returns>
        private int getNewEmployeeId(int oldId)
        {
            // Each entry is consumed: a hit removes it, so a second call with the same oldId
            // returns -1.
            if (!_addedEmployeeIdMap.ContainsKey(oldId))
                return -1;
            else
            {
                int newId = _addedEmployeeIdMap[oldId];
                _addedEmployeeIdMap.Remove(oldId);
                return newId;
            }
        }


        /// <summary>
        /// Retrieve all employes
        /// </summary>
        /// <returns></returns>
        Employee[] IEmployees.GetAll()
        {
            // Builds detached Employee copies, so callers can change the returned objects without
            // altering the cached rows.
            ArrayList employees = new ArrayList();

            // Select() with no filter returns current rows only, so rows marked Deleted are left
            // out. An empty table yields an empty array, never null.
            if (_dsOrders.Employees.Select().Length > 0)
            {
                foreach (EmployeesRow row in _dsOrders.Employees.Select())
                {
                    Employee e = new Employee()
                    {
                        EmployeeId = row.EmployeeId,
                        LastName = row.LastName,
                        FirstName = row.FirstName,
                        EmployeeNumber = row.EmployeeNumber,
                        Password = row.Password,
                        Salt = row.Salt,
                        IsAdmin = row.IsAdmin
                    };
                    employees.Add(e);
                }
            }
            // ToArray with the element type turns the untyped ArrayList into a typed Employee[].
            return (Employee[])employees.ToArray(typeof(Employee));
        }
		#endregion

		#region IVehicles
        int IVehicles.GetNumberOfVehicles()
        {
            // Rows.Count includes rows marked Deleted that have not yet been accepted, so it can
            // be larger than the length GetAll returns.
            return _dsOrders.Vehicles.Rows.Count;
        }
		/// <summary>
		/// Delete vehicle.
		/// </summary>
		/// <param name="VehicleId">Id of Vehicle.</param>
		void IVehicles.Delete(int VehicleId)
		{
			// Vehicle id 1 serves as the default vehicle. It is never deleted here, and the orders
			// of any deleted vehicle are moved onto it.
			if (VehicleId == 1)
				return;
			// CurrentRows limits the search to orders that are not deleted. The filter is an
			// integer comparison built from the id.
			DataRow[] orders = _dsOrders.Orders.Select("VehicleId=" + VehicleId.ToString(), "", DataViewRowState.CurrentRows);
			// set vehicle id to default for existing orders
			if (orders.Length > 0)
			{
				foreach (DataRow row in orders)
				{
					// Orders are reassigned before the vehicle row is deleted, so no order is left
					// pointing at the removed vehicle. ChangeDate records the local time of the
					// reassignment.
					row["VehicleId"] = 1;
					row["ChangeDate"] = DateTime.Now;
				}
			}
			// Find vehicle in dataset
			VehiclesRow vehiclesRow = _dsOrders.Vehicles.FindByVehicleId(VehicleId);
			// The vehicle must be cached. An unknown id leaves vehiclesRow null, and Delete throws
			// after the orders have already been changed in memory.
			vehiclesRow.Delete();
			// One SaveChanges writes both the reassigned orders and the deleted vehicle.
			SaveChanges();
			// Selection moves to the last vehicle in the view, or to null when none remain.
			CurrentVehicleItem = CurrentVehiclesView.Count > 0? CurrentVehiclesView[CurrentVehiclesView.Count-1] : null;
			// Both events fire because orders and vehicles changed in the same save.
			FireOnOrderDataChanged(this, EventArgs.Empty);
			FireOnVehiclesDataChanged(this, EventArgs.Empty);
		}

        /// <summary>
        /// Writes the vehicle changes held in the given dataset through a data-access object that
        /// is disposed after the call, and returns its result.
        /// </summary>
        int IVehicles.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Vehicles vdb = new CALVENIA.HomeBase.ds.Vehicles())
            {
                return vdb.Update(dataSet);
            }
        }

        /// <summary>
        /// Loads vehicles into the given dataset through a disposable data-access object and
        /// returns its result.
        /// </summary>
        int IVehicles.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Vehicles vdb = new CALVENIA.HomeBase.ds.Vehicles())
            {
                return vdb.Fill(dataSet);
            }
        }

        /// <summary>
        /// Returns null for an unknown id. Otherwise it returns a detached copy of every vehicle
        /// column.
        /// </summary>
        Vehicle IVehicles.Find(int VehicleId)
        {
            VehiclesRow vRow = _dsOrders.Vehicles.FindByVehicleId(VehicleId);
            if (vRow == null)
                return null;
            return new Vehicle()
            {
                VehicleId = vRow.VehicleId,
                VehicleType = vRow.VehicleType,
                RegNumber = vRow.RegNumber,
                OwnerId = vRow.OwnerId,
                ChassiNumber = vRow.ChassiNumber,
                RightHandDrive = vRow.RightHandDrive,
                Manufacturer = vRow.Manufacturer,
                Model = vRow.Model,
                VehicleCriteriaId = vRow.VehicleCriteriaId,
                VIN = vRow.VIN,
                ModelYear = vRow.ModelYear
            };
        }

        /// <summary>
        /// Same pattern as the employee GetAll: current rows only, detached copies, and an empty
        /// array when there are no vehicles.
        /// </summary>
        Vehicle[] IVehicles.GetAll()
        {
            ArrayList vehicles = new ArrayList();

            if (_dsOrders.Vehicles.Select().Length > 0)
            {
                foreach (VehiclesRow vRow in _dsOrders.Vehicles.Select())
                {
                    Vehicle v = new Vehicle()
                    {
                        VehicleId = vRow.VehicleId,
                        VehicleType = vRow.VehicleType,
                        RegNumber = vRow.RegNumber,
                        OwnerId = vRow.OwnerId,
                        ChassiNumber = vRow.ChassiNumber,
                        RightHandDrive = vRow.RightHandDrive,
                        Manufacturer = vRow.Manufacturer,
                        Model = vRow.Model,
                        VehicleCriteriaId = vRow.VehicleCriteriaId,
                        VIN = vRow.VIN,
                        ModelYear = vRow.ModelYear
                    };
                    vehicles.Add(v);
                }
            }
            return (Vehicle[])vehicles.ToArray(typeof(Vehicle));
        }
        /// <summary>
        /// Unpacks the object into the field-by-field Update, which also adds the vehicle when its
        /// id is not cached.
        /// </summary>
        void IVehicles.Update(Vehicle vehicle)
        {
            ((IVehicles)this).Update(vehicle.VehicleId, vehicle.VehicleType, vehicle.RegNumber, vehicle.OwnerId, vehicle.ChassiNumber, vehicle.RightHandDrive,
                vehicle.Manufacturer, vehicle.Model, vehicle.ModelYear, vehicle.VehicleCriteriaId, vehicle.VIN);
        }

        /// <summary>
        /// True only when no current vehicle has exactly this number. No row is excluded, so a
        /// vehicle's own unchanged number counts as taken.
        /// </summary>
        public bool CheckIfRegistrationNumberIsUniqe(string regNumber)
        {
            DataRow[] rows = _dsOrders.Vehicles.Select("RegNumber = '" + regNumber + "'", "RegNumber", DataViewRowState.CurrentRows);

            if (rows.Length == 0)            
                return true; 
            else
                return false;             
        }

        /// <summary>
        /// Add and Update use the result to decide whether a registration number gets a numeric
        /// suffix.
        /// </summary>
        public bool CheckForCopyOfRegNumbers(string regNumber, DataRow compareDataRow)
        {
            bool recordExist = false;
            DataRow[] rows = _dsOrders.Vehicles.Select("RegNumber = '" + regNumber + "'", "RegNumber", DataViewRowState.CurrentRows);

            // With a row to compare, that row is skipped by VehicleId, so a vehicle never
            // conflicts with its own number.
            if (compareDataRow != null)
            {
                foreach (DataRow row in rows)
                {
                    // Ids are compared through their string forms, which are equal exactly when
                    // the integer values are equal.
                    if (compareDataRow["VehicleId"].ToString() == row["VehicleId"].ToString())
                    {
                        continue;
                    }

                    // This comparison is ordinal and case-sensitive. If the table compares strings
                    // case-insensitively, Select can return a row that differs only in letter
                    // case, and that row is not counted here. Example: existing "abc1", new
                    // "ABC1".
                    if (row["RegNumber"].ToString() == regNumber)
                    {
                        recordExist = true;
                        break;
                    }
                }
            }
            else
            {
                // Without a compare row, any row returned by Select counts as a copy, including
                // one matched only through the table's own string comparison.
                if (rows.Length > 0)
                    recordExist = true;
            }


            return recordExist;
        }

        void IVehicles.Update(int vehicleId, int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear,
            int vehicleCriteriaId, string vIN)
		{
			VehiclesRow row = _dsOrders.Vehicles.FindByVehicleId(vehicleId);

            // An existing row is checked for copies only when its number actually changes, so
            // saving a vehicle with its current number never adds a suffix.
            if (row != null)
            {
                //If record exist igen, extention cancel if same VehicleID as update new
                if (row.RegNumber != regNumber)
                {
                    if (CheckForCopyOfRegNumbers(regNumber, row))
                    {
                        // Example: "AB123" is used by another vehicle and _count is 4, so the
                        // number becomes "AB123_4" and _count becomes 5. _count is shared with
                        // Add, and the suffixed number is not checked again.
                        regNumber = regNumber + "_" + _count.ToString();
                        _count++;
                    }
                }
            }
            else
            {
                // An unknown vehicleId adds a new vehicle instead, without the copy check. Its
                // VehicleId comes from the table, not from the argument.
                row = _dsOrders.Vehicles.AddVehiclesRow(vehicleType, regNumber, ownerId, chassiNumber, rightHandDrive, manufacturer, model, modelYear, vehicleCriteriaId, vIN);
            }
            


			// For a freshly added row, the edit writes the same values again, so both paths end in
			// the same save and notifications.
			row.BeginEdit();
			row.VehicleType			= vehicleType;
            row.RegNumber			= regNumber;
			row.OwnerId				= ownerId;
			row.ChassiNumber		= chassiNumber;
			row.RightHandDrive		= rightHandDrive;
			row.Manufacturer		= manufacturer;
			row.Model				= model;
			row.ModelYear			= modelYear;
			row.VehicleCriteriaId	= vehicleCriteriaId;
			row.VIN					= vIN;
			row.EndEdit();
			SaveChanges();
			FireOnVehiclesDataChanged(this, EventArgs.Empty);
            // The info event always passes DataRowState.Modified, including when the row was just
            // added, and carries the possibly suffixed registration number.
            OnVehiclesDataInfoChanged?.Invoke(new Vehicle()
            {
                ChassiNumber = chassiNumber,
                Manufacturer = manufacturer,
                Model = model,
                ModelYear = modelYear,
                OwnerId = ownerId,
                RegNumber = regNumber,
                RightHandDrive = rightHandDrive,
                VehicleCriteriaId = vehicleCriteriaId,
                VehicleId = row.VehicleId,
                VehicleType = vehicleType,
                VIN = vIN
            }, DataRowState.Modified);
		}

        /// <summary>
        /// Unpacks the object into the field-by-field Add and returns its id, or 0 when that add
        /// fails.
        /// </summary>
        int IVehicles.Add(Vehicle vehicle)
        {
            return ((IVehicles)this).Add(vehicle.VehicleType, vehicle.RegNumber, vehicle.OwnerId, vehicle.ChassiNumber, vehicle.RightHandDrive,
                            vehicle.Manufacturer, vehicle.Model, vehicle.ModelYear, vehicle.VehicleCriteriaId, vehicle.VIN);
        }

		/// <summary>
		/// Add vehicle.
		/// </summary>
		/// <param name="vehicleType">The type of vehicles, see Enum VehicleType.</param>
		/// <param name="regNumber">Registration number for vehicle.</param>
		/// <param name="ownerId">Id of owner for Customer.</param>
		/// <param name="chassiNumber">Chassi number for vehicle</param>
		/// <param name="rightHandDrive">Is vehicles steering on right side or left.</param>
		/// <param name="manufacturer">Manufacturer of the vehicle.</param>
		/// <param name="model">Vehicle model.</param>
		/// <param name="modelYear">Year when vehicle was made.</param>
		/// <param name="vehicleCriteriaId">Wheelbase of vehicle.</param>
		/// <param name="vIN">Vehicle identification nummber.</param>
        int IVehicles.Add(int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear,
            int vehicleCriteriaId, string vIN)
		{
			// The whole add sits inside the try, so failures are reported to the user and turned
			// into a 0 result instead of reaching the caller.
			try
			{
                // Any current vehicle with this exact number forces a suffix, using and then
                // advancing the shared _count.
                if (CheckForCopyOfRegNumbers(regNumber, null))
                {
                    regNumber = regNumber + "_" + _count.ToString();
                    _count++;
                }


				VehiclesRow row = _dsOrders.Vehicles.AddVehiclesRow(vehicleType, regNumber, ownerId, chassiNumber, rightHandDrive, manufacturer, model, modelYear,
					vehicleCriteriaId, vIN);
				SaveChanges();
				// Follows the same id-map flow as ValidateEmployeeId, so row and the returned id
				// reflect the mapped key.
				ValidateVehicleId(ref row);
				// Find looks up the id as a string on the view's sort key. Selection is skipped
				// when the view is empty.
				if (CurrentVehiclesView.Count > 0)
					CurrentVehicleItem = CurrentVehiclesView[CurrentVehiclesView.Find(row.VehicleId.ToString())];
				FireOnVehiclesDataChanged(this, EventArgs.Empty);
                OnVehiclesDataInfoChanged?.Invoke(new Vehicle()
                {
                    ChassiNumber = chassiNumber,
                    Manufacturer = manufacturer,
                    Model = model,
                    ModelYear = modelYear,
                    OwnerId = ownerId,
                    RegNumber = regNumber,
                    RightHandDrive = rightHandDrive,
                    VehicleCriteriaId = vehicleCriteriaId,
                    VehicleId = row.VehicleId,
                    VehicleType = vehicleType,
                    VIN = vIN
                }, DataRowState.Added);
                return row.VehicleId;
			}
			catch (Exception err)
			{
				// RejectChanges on the Vehicles table drops the added row together with any other
				// pending vehicle edits.
				_dsOrders.Vehicles.RejectChanges();
                Global.MainLog.Error(typeof(OrderSubject), "Add", err);

                // The exception is logged first, then shown in a modal dialog whose result is not
                // read.
                CALVENIA.WPFUtilities.MessageBox mBox = new CALVENIA.WPFUtilities.MessageBox("Error",
                    "Unable to save VIN entered, default name vill be used!\n\n" + err.Message, "Ok", "Cancel");
                mBox.ShowDialog();
                // 0 is the value callers receive when adding fails.
                return 0;
            }
		}

        /// <summary>
        /// Validate vehicle id
        /// </summary>
        /// <param name="row"></param>
        private void ValidateVehicleId(ref VehiclesRow row)
        {
            // Only a mapped id that differs from the current one causes the row to be removed,
            // Vehicles to be refilled into _dsOrders, and row to be looked up again. -1 means no
            // entry.
            int newId = getNewVehicleId(row.VehicleId);
            if (newId != row.VehicleId && newId != -1)
            {
                _dsOrders.Vehicles.RemoveVehiclesRow(row);
                CALVENIA.HomeBase.ds.Vehicles da = new CALVENIA.HomeBase.ds.Vehicles();
                da.Fill(_dsOrders);
                row = _dsOrders.Vehicles.FindByVehicleId(newId);
            }
        }


        /// <summary>
        /// Get new Id of added vehicle.
        /// </summary>
        /// <param name="oldId"></param>
        /// <returns></returns>
        private int getNewVehicleId(int oldId)
        {
            // As with employees, a hit removes the entry, so each mapping is used once.
            if (!_addedVehicleIdMap.ContainsKey(oldId))
                return -1;
            else
            {
                int newId = _addedVehicleIdMap[oldId];
                _addedVehicleIdMap.Remove(oldId);
                return newId;
            }
        }
		#endregion

		#region IFrames
		/// <summary>
		/// Delete a frame.
		/// </summary>
		/// <param name="FrameId">Id of frame to delete.</param>
		void IFrames.Delete(int FrameId)
		{
				// When called off the thread that owns Parent, the call is re-dispatched through
				// Parent.Invoke to Frames.Delete and this invocation returns without touching the
				// dataset. Frame rows therefore change only on Parent's thread.
				if (Parent.InvokeRequired)
				{
					Parent.Invoke(new FramesDeleteDelegate(Frames.Delete), new object[] {FrameId});
					return;
				}
			// An unknown FrameId leaves row null, and Delete throws before anything is saved.
			FramesRow row = _dsOrders.Frames.FindByFrameId(FrameId);
			row.Delete();
			SaveChanges();
			FireOnFrameDataChanged(this, EventArgs.Empty);
		}

        /// <summary>
        /// Writes frame changes from the given dataset through a data-access object that is
        /// disposed after the call.
        /// </summary>
        int IFrames.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Frames fdb = new CALVENIA.HomeBase.ds.Frames())
            {
                return fdb.Update(dataSet);
            }
        }

        /// <summary>
        /// Loads frames into the given dataset through a disposable data-access object and returns
        /// its result.
        /// </summary>
        int IFrames.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Frames da = new CALVENIA.HomeBase.ds.Frames())
            {
                return da.Fill(dataSet);
            }
        }


        /// <summary>
        /// Fills the frames of an order detail.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="orderDetailId">The order detail identifier.</param>
        /// <returns></returns>
        int IFrames.Fill(DataSet dataSet, int orderDetailId)
        {
            // Loads only the frames of one order detail, and returns the data-access object's
            // result.
            using (CALVENIA.HomeBase.ds.Frames da = new CALVENIA.HomeBase.ds.Frames())
            {
                return da.Fill(dataSet, orderDetailId);
            }
        }

        /// <summary>
        /// ReferenceAxleNumber is read from the TwistLeft column, and Update(Frame), SaveFrame and
        /// Add(Frame) write it back to that same column, so the value round-trips through
        /// TwistLeft.
        /// </summary>
        Frame IFrames.Find(int FrameId)
        {
            FramesRow fRow = _dsOrders.Frames.FindByFrameId(FrameId);
            if (fRow == null)
                return null;
            return new Frame()
            {
                FrameId = fRow.FrameId,
                OrderDetailId = fRow.OrderDetailId,
                Adjustment = fRow.Adjustment,
                FrameNumber = fRow.FrameNumber,
                FrameType = fRow.FrameType,
                ScaleDist = fRow.ScaleDist,
                HorsiontalRef = fRow.HorsiontalRef,
                VerticalRef = fRow.VerticalRef,
                Parallelism = fRow.Parallelism,
                ReferenceAxleNumber = fRow.TwistLeft,
                TwistRight = fRow.TwistRight,
                DrvPosFrLeft = fRow.DrvPosFrLeft,
                DrvPosFrRight = fRow.DrvPosFrRight,
                DrvPosBkLeft = fRow.DrvPosBkLeft,
                DrvPosBkRight = fRow.DrvPosBkRight,
                Calibrated = fRow.Calibrated,
                HightCheck = fRow.HightCheck
            };
        }

        /// <summary>
        /// Filters on two integers and returns detached copies of the matching frames. When nothing
        /// matches, an empty array is returned.
        /// </summary>
        Frame[] IFrames.FindFrames(int orderDetailId, int adjustment)
        {
            ArrayList frames = new ArrayList();

            if (_dsOrders.Frames.Select("OrderDetailId = " + orderDetailId.ToString() + " AND Adjustment = " + adjustment.ToString()).Length > 0)
            {
                foreach (FramesRow fRow in _dsOrders.Frames.Select("OrderDetailId = " + orderDetailId.ToString() + " AND Adjustment = " + adjustment.ToString()))
                {
                    Frame fr = new Frame()
                    {
                        FrameId = fRow.FrameId,
                        OrderDetailId = fRow.OrderDetailId,
                        Adjustment = fRow.Adjustment,
                        FrameNumber = fRow.FrameNumber,
                        FrameType = fRow.FrameType,
                        ScaleDist = fRow.ScaleDist,
                        HorsiontalRef = fRow.HorsiontalRef,
                        VerticalRef = fRow.VerticalRef,
                        Parallelism = fRow.Parallelism,
                        ReferenceAxleNumber = fRow.TwistLeft,
                        TwistRight = fRow.TwistRight,
                        DrvPosFrLeft = fRow.DrvPosFrLeft,
                        DrvPosFrRight = fRow.DrvPosFrRight,
                        DrvPosBkLeft = fRow.DrvPosBkLeft,
                        DrvPosBkRight = fRow.DrvPosBkRight,
                        Calibrated = fRow.Calibrated,
                        HightCheck = fRow.HightCheck
                    };
                    frames.Add(fr);
                }
            }
            return (Frame[])frames.ToArray(typeof(Frame));
        }

        /// <summary>
        /// Same as the two-key overload, but returns every frame of the order detail regardless of
        /// Adjustment.
        /// </summary>
        Frame[] IFrames.FindFrames(int orderDetailId)
        {
            ArrayList frames = new ArrayList();

            if (_dsOrders.Frames.Select("OrderDetailId = " + orderDetailId.ToString()).Length > 0)
            {
                foreach (FramesRow fRow in _dsOrders.Frames.Select("OrderDetailId = " + orderDetailId.ToString()))
                {
                    Frame fr = new Frame()
                    {
                        FrameId = fRow.FrameId,
                        OrderDetailId = fRow.OrderDetailId,
                        Adjustment = fRow.Adjustment,
                        FrameNumber = fRow.FrameNumber,
                        FrameType = fRow.FrameType,
                        ScaleDist = fRow.ScaleDist,
                        HorsiontalRef = fRow.HorsiontalRef,
                        VerticalRef = fRow.VerticalRef,
                        Parallelism = fRow.Parallelism,
                        ReferenceAxleNumber = fRow.TwistLeft,
                        TwistRight = fRow.TwistRight,
                        DrvPosFrLeft = fRow.DrvPosFrLeft,
                        DrvPosFrRight = fRow.DrvPosFrRight,
                        DrvPosBkLeft = fRow.DrvPosBkLeft,
                        DrvPosBkRight = fRow.DrvPosBkRight,
                        Calibrated = fRow.Calibrated,
                        HightCheck = fRow.HightCheck
                    };
                    frames.Add(fr);
                }
            }
            return (Frame[])frames.ToArray(typeof(Frame));
        }

        /// <summary>
        /// Passes ReferenceAxleNumber in the twistLeft position, matching how Find reads it.
        /// </summary>
        void IFrames.Update(Frame frame)
        {
            ((IFrames)this).Update(frame.FrameId, frame.OrderDetailId, frame.Adjustment, frame.FrameNumber, frame.FrameType, frame.ScaleDist, frame.HorsiontalRef, frame.VerticalRef,
                frame.Parallelism, frame.ReferenceAxleNumber, frame.TwistRight, frame.DrvPosFrLeft, frame.DrvPosFrRight, frame.DrvPosBkLeft, frame.DrvPosBkRight, frame.Calibrated, frame.HightCheck);
        }

        void IFrames.Update(int frameId, int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef,
            double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated, bool hightCheck)
        {
                // Off Parent's thread, all seventeen values are re-dispatched to Frames.Update
                // through Parent.Invoke, and this call returns without editing.
                if (Parent.InvokeRequired)
                {
                    Parent.Invoke(new FramesUpdateDelegate(Frames.Update),
                        new object[] {frameId, orderDetailId, adjustment, frameNumber, frameType,
																		 scaleDist, horsiontalRef, verticalRef, parallelism,
																		 twistLeft, twistRight, drvPosFrLeft, drvPosFrRight,
																		 drvPosBkLeft, drvPosBkRight, calibrated, hightCheck});
                    return;
                }
            // The frame must be cached. An unknown id leaves row null and BeginEdit throws.
            FramesRow row = _dsOrders.Frames.FindByFrameId(frameId);
            row.BeginEdit();
            row.OrderDetailId = orderDetailId;
            row.Adjustment = adjustment;
            row.FrameNumber = frameNumber;
            row.FrameType = frameType;
            row.ScaleDist = scaleDist;
            row.HorsiontalRef = horsiontalRef;
            row.VerticalRef = verticalRef;
            row.Parallelism = parallelism;
            row.TwistLeft = twistLeft;
            row.TwistRight = twistRight;
            row.DrvPosFrLeft = drvPosFrLeft;
            row.DrvPosFrRight = drvPosFrRight;
            row.DrvPosBkLeft = drvPosBkLeft;
            row.DrvPosBkRight = drvPosBkRight;
            row.Calibrated = calibrated;
            row.HightCheck = hightCheck;
            row.EndEdit();
            SaveChanges();
            FireOnFrameDataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Calles when done with calibration or measurement.
        /// </summary>
        /// <param name="frame"></param>
        public void SaveFrame(Frame frame)
        {
            // Unknown frames are ignored without error. Unlike Update, this method does not
            // re-dispatch to Parent's thread.
            FramesRow row = _dsOrders.Frames.FindByFrameId(frame.FrameId);
            if (row == null)
                return;
            row.BeginEdit();
            row.OrderDetailId = frame.OrderDetailId;
            row.Adjustment = frame.Adjustment;
            row.FrameNumber = frame.FrameNumber;
            row.FrameType = frame.FrameType;
            row.ScaleDist = frame.ScaleDist;
            row.HorsiontalRef = frame.HorsiontalRef;
            row.VerticalRef = frame.VerticalRef;
            row.Parallelism = frame.Parallelism;
            row.TwistLeft = frame.ReferenceAxleNumber;
            row.TwistRight = frame.TwistRight;
            row.DrvPosFrLeft = frame.DrvPosFrLeft;
            row.DrvPosFrRight = frame.DrvPosFrRight;
            row.DrvPosBkLeft = frame.DrvPosBkLeft;
            row.DrvPosBkRight = frame.DrvPosBkRight;
            row.Calibrated = frame.Calibrated;
            row.HightCheck = frame.HightCheck;
            row.EndEdit();
            // Writes through a Frames data-access object directly instead of SaveChanges, and
            // raises no frame-changed event.
            using (CALVENIA.HomeBase.ds.Frames frameSave = new CALVENIA.HomeBase.ds.Frames())
            {
                try
                {
                    // An empty filter and sort with these states select every pending Frames row,
                    // so other unsaved frame inserts, deletions and edits are written together
                    // with this one.
                    DataRow[] toUpdate = _dsOrders.Frames.Select("",
                        "", DataViewRowState.Added | DataViewRowState.Deleted |
                        DataViewRowState.ModifiedCurrent);
                    if (toUpdate.Length > 0)
                    {
                        // Update is skipped when no frame rows are pending, and otherwise receives
                        // exactly the selected rows.
                        frameSave.Update(toUpdate);
                    }
                }
                catch (DBConcurrencyException ex)
                {
                    // Only concurrency conflicts are caught and passed to
                    // HandleConcurrencyException. Other database errors reach the caller.
                    HandleConcurrencyException(ex);
                }
            }
        }

        /// <summary>
        /// Forwards through Frames with ReferenceAxleNumber in the twistLeft position, so Find
        /// returns it unchanged.
        /// </summary>
        int IFrames.Add(Frame frame)
        {
            return Frames.Add(frame.OrderDetailId, frame.Adjustment, frame.FrameNumber, frame.FrameType, frame.ScaleDist, frame.HorsiontalRef, frame.VerticalRef,
                frame.Parallelism, frame.ReferenceAxleNumber, frame.TwistRight, frame.DrvPosFrLeft, frame.DrvPosFrRight, frame.DrvPosBkLeft, frame.DrvPosBkRight, frame.Calibrated, frame.HightCheck);
        }

        int IFrames.Add(int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef,
            double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated,
            bool hightCheck)
        {
                if (Parent.InvokeRequired)
                {
                    // Parent.Invoke returns the forwarded call's result as an object, which is
                    // unboxed back to the new FrameId.
                    return (int)Parent.Invoke(new FramesAddDelegate(Frames.Add), new object[] {orderDetailId, adjustment, frameNumber, frameType, scaleDist,
																								  horsiontalRef, verticalRef, parallelism, twistLeft, twistRight,
																								  drvPosFrLeft, drvPosFrRight, drvPosBkLeft, drvPosBkRight, calibrated, hightCheck});
                }
            FramesRow row = _dsOrders.Frames.AddFramesRow(orderDetailId, adjustment, frameNumber, frameType, scaleDist, horsiontalRef, verticalRef, parallelism, twistLeft, twistRight,
              drvPosFrLeft, drvPosFrRight, drvPosBkLeft, drvPosBkRight, calibrated, hightCheck);
            // The flag is set before saving, so it stays true even if SaveChanges throws.
            _measurementWheelAlignementExist = true;
            SaveChanges();
            FireOnFrameDataChanged(this, EventArgs.Empty);
            // FrameId is read after SaveChanges, without the id-map step that employee and vehicle
            // adds use.
            return row.FrameId;
        }

		#endregion

		#region IAxles
		/// <summary>
		/// Delete a axle.
		/// </summary>
		/// <param name="AxleId">Id of the axle to delete.</param>
		void IAxles.Delete(int AxleId)
		{
				// Uses the same thread re-dispatch as the frame methods: off Parent's thread the
				// call goes through Parent.Invoke to Axles.Delete and returns.
				if (Parent.InvokeRequired)
				{
					Parent.Invoke(new AxlesDeleteDelegate(Axles.Delete), new object[] {AxleId});
					return;
				}
            // An unknown AxleId leaves row null, and Delete throws before anything is saved.
            AxlesRow row = _dsOrders.Axles.FindByAxleId(AxleId);
            row.Delete();
            SaveChanges();
            FireOnAxleDataChanged(this, EventArgs.Empty);
		}

        /// <summary>
        /// Loads axles into the given dataset through a disposable data-access object and returns
        /// its result.
        /// </summary>
        int IAxles.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Axles da = new CALVENIA.HomeBase.ds.Axles())
            {
                return da.Fill(dataSet);
            }
        }

        /// <summary>
        /// Fills the measurements axles.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="FrameId">The frame identifier.</param>
        /// <returns></returns>
        int IAxles.Fill(DataSet dataSet, int FrameId)
        {
            // Loads only the axles of one frame into the given dataset and returns the data-access
            // object's result.
            using (CALVENIA.HomeBase.ds.Axles da = new CALVENIA.HomeBase.ds.Axles())
            {
                return da.Fill(dataSet, FrameId);
            }
        }
		#endregion
		#endregion
	}
}
