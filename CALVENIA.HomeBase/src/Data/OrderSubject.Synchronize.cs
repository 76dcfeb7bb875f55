/*
 * Pushes pending changes from the in-memory orders data set _dsOrders to the database, one table
 * at a time, and then accepts them locally. Sychronize raises a started event and walks a fixed
 * sequence of tables. For each table it gathers the rows whose RowState is Added, Modified or
 * Deleted and passes them to Update on a per-table data object, which is created and disposed in a
 * using block. Customers, Employees and Vehicles are split three ways: added rows go through Add
 * with an id map field passed by reference, modified rows go through Update, and deleted rows wait
 * until every other table has been written.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Interfaces.Events;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CALVENIA.HomeBase.Data
{
	public partial class OrderSubject : IOrderSubject
	{
		#region Private Method(s)
		/// <summary>
		/// Each table block has its own try, so a DBConcurrencyException in one table goes to
		/// HandleConcurrencyException and the later tables are still written. Any other exception
		/// leaves the outer try, which skips the remaining tables and AcceptChanges and goes to
		/// HandleException.
		/// </summary>
		private void Sychronize()
		{
			// Raised outside the try, so an exception thrown here also skips the finished event in
			// the finally below.
			FireOnSynchronization_Started(this, EventArgs.Empty);
			try
			{
                #region VehiclesCriteria Table
                // This pattern repeats for every table below: select the changed rows, skip the
                // database when none are pending, and otherwise open the data object in a using
                // block so it is disposed once Update returns.
                try
                {
                    // ToArray takes a snapshot of the matching rows before Update runs, so the set
                    // handed over cannot shift if the call changes row states. Unchanged and
                    // Detached rows are never sent.
                    var rows = (from r in this._dsOrders.VehiclesCriteria where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
                    if (rows.Length > 0)
                    {
                        using (var tdata = new VehiclesCriteria())
                        { tdata.Update(rows); }
                    }
                }
                catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
                #endregion
                #region FramesCriteria Table
                try
                {
                    // Frame criteria rows in all three change states go out in a single Update
                    // call, right after the vehicle criteria.
                    var rows = (from r in this._dsOrders.FramesCriteria where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
                    if (rows.Length > 0)
                    {
                        using (var tdata = new FramesCriteria())
                        { tdata.Update(rows); }
                    }
                }
                catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
                #endregion
                #region AxlesCriteria Table
                try
                {
                    // Same pattern for axle criteria; a conflict here does not stop the wheel
                    // criteria that follow.
                    var rows = (from r in this._dsOrders.AxlesCriteria where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
                    if (rows.Length > 0)
                    {
                        using (var tdata = new AxlesCriteria())
                        { tdata.Update(rows); }
                    }
                }
                catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
                #endregion
                #region WheelsCriteria Table
                try
                {
                    // Last of the criteria tables; all four are written before any customer,
                    // employee or vehicle row.
                    var rows = (from r in this._dsOrders.WheelsCriteria where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
                    if (rows.Length > 0)
                    {
                        using (var tdata = new WheelsCriteria())
                        { tdata.Update(rows); }
                    }
                }
                catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
                #endregion
            #region Customers Table
			// Added customers go through Add rather than Update. _addedCustomerIdMap is passed by
			// ref, so Add may assign this field itself, and the result stays on this object after
			// the call.
			try
			{
                // Only Added rows are taken here; Modified rows follow in the next block, and
                // Deleted rows are held back until the Delete Customers region near the end.
                var rows = (from r in this._dsOrders.Customers where r.RowState == DataRowState.Added select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new Customers(_logger))
                    { tdata.Add(rows, ref _addedCustomerIdMap); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			// This is a separate try from the Add block, so a concurrency conflict while adding
			// does not stop modified customers from being updated.
			try
			{
                var rows = (from r in this._dsOrders.Customers where r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new Customers(_logger))
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Employees Table
			// Same split as Customers: added employees go through Add, which may reassign
			// _addedEmployeeIdMap through the ref parameter.
			try
			{
                var rows = (from r in this._dsOrders.Employees where r.RowState == DataRowState.Added select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new Employees(_logger))
                    { tdata.Add(rows, ref _addedEmployeeIdMap); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			// Modified employees are updated here, while deleted ones wait for the Delete
			// Employees region.
			try
			{
                var rows = (from r in this._dsOrders.Employees where r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new Employees(_logger))
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Vehicles Table
			// Added vehicles go through Add with _addedVehicleIdMap by ref. The data class is
			// written as ds.Vehicles to name the type in the ds namespace, not the Vehicles table
			// on _dsOrders.
			try
			{
                var rows = (from r in this._dsOrders.Vehicles where r.RowState == DataRowState.Added select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Vehicles())
                    { tdata.Add(rows, ref _addedVehicleIdMap); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			// Modified vehicles only; this is the last of the split add/update pairs before the
			// full-state tables.
			try
			{
                var rows = (from r in this._dsOrders.Vehicles where r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Vehicles())
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Orders Table
			// Orders are written after customers, employees and vehicles have been added and
			// updated, but before any of those three are deleted.
			try
			{
                var rows = (from r in this._dsOrders.Orders where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Orders()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Frames Table
			// Frames rows in all three change states follow Orders in one Update call.
			try
			{
                var rows = (from r in this._dsOrders.Frames where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Frames()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region OrderDetails Table
			// Order details come after both Orders and Frames have been written.
			try
			{
                var rows = (from r in this._dsOrders.OrderDetails where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.OrderDetails())
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Synchronization Table
			// Synchronizations rows are sent in the same sequence as the order data, not at the
			// end.
			try
			{
                var rows = (from r in this._dsOrders.Synchronizations where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Synchronizations()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region FramePoints Table
			// Frame points are written after Frames and before Axles.
			try
			{
                var rows = (from r in this._dsOrders.FramePoints where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.FramePoints()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Axle Table
			// Axles are written after Frames and FramePoints, and before Wheels and Tires.
			try
			{
                var rows = (from r in this._dsOrders.Axles where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Axles()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Wheels Table
			// Wheels follow Axles in the sequence.
			try
			{
                var rows = (from r in this._dsOrders.Wheels where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Wheels()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Tires Table
			// Tires follow Wheels, which makes them the last of the axle, wheel and tire chain.
			try
			{
                var rows = (from r in this._dsOrders.Tires where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Tires()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Model Table
			// Models are written after all order and frame data rather than before it.
			try
			{
                var rows = (from r in this._dsOrders.Models where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Models()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Manufacturer Table
			// Manufacturers are written after Models.
			try
			{
                var rows = (from r in this._dsOrders.Manufacturers where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.Manufacturers()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion 
			#region FrameMember Table
			// Frame members are written late in the sequence, after the frame, axle, wheel and
			// tire data.
			try
			{
                var rows = (from r in this._dsOrders.FrameMembers where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new ds.FrameMembers()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			#region Country Table
			// Countries use the unqualified Countries data class, like the criteria and ADAS
			// tables.
			try
			{
                var rows = (from r in this._dsOrders.Countries where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var tdata = new Countries()) 
                    { tdata.Update(rows); }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
            #region Adas Measurements Table
            // ADAS measurements are written before their values in the next block.
            try
            {
                var rows = (from r in this._dsOrders.AdasMeasurements where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
                if (rows.Length > 0)
                {
                    using (var tdata = new AdasMeasurements())
                    { tdata.Update(rows); }
                }
            }
            catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
            #endregion Adas Measurements Table
            #region Adas Measurement Values Table
            // ADAS measurement values are the last table handled with the full Added, Modified and
            // Deleted selection.
            try
            {
                var rows = (from r in this._dsOrders.AdasMeasurementValues where r.RowState == DataRowState.Added || r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified select r).ToArray();
                if (rows.Length > 0)
                {
                    using (var tdata = new AdasMeasurementValues())
                    { tdata.Update(rows); }
                }
            }
            catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
            #endregion
            #region Delete Customers
			// Customer deletes run only here, after every other table has been written. When
			// DatabaseSettings.MSSQL is true, the deleted rows go through Update. Otherwise Delete
			// is called once, with the CustomerId read from CurrentCustomerItem rather than from
			// the rows. A value that Convert.ToInt32 cannot convert throws past the concurrency
			// catch, so the later deletes and AcceptChanges are skipped.
			try
			{
                var rows = (from r in this._dsOrders.Customers where r.RowState == DataRowState.Deleted select r).ToArray();
				if (rows.Length > 0)
				{
                    using (Customers customers = new Customers(_logger))
                    {
                        if(DatabaseSettings.MSSQL) customers.Update(rows);
                        else customers.Delete(Convert.ToInt32(CurrentCustomerItem["CustomerId"]));
                    }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion 
			#region Delete Employees
			// Same rule for employees: on MSSQL the deleted rows go through Update; otherwise a
			// single Delete uses EmployeeId from CurrentEmployeeItem.
			try
			{
                var rows = (from r in this._dsOrders.Employees where r.RowState == DataRowState.Deleted select r).ToArray();
				if (rows.Length > 0)
				{
                    using (var employee = new Employees(_logger))
                    {
                        if (DatabaseSettings.MSSQL) employee.Update(rows);
                        else employee.Delete(Convert.ToInt32(CurrentEmployeeItem["EmployeeId"]));
                    }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion 
			#region Delete Vehicles
			// Vehicles are deleted last. On MSSQL this goes through Update; otherwise a single
			// Delete uses VehicleId from CurrentVehicleItem.
			try
			{
                var rows = (from r in this._dsOrders.Vehicles where r.RowState == DataRowState.Deleted select r).ToArray();
				if (rows.Length > 0)
				{
                    using (ds.Vehicles vehicles = new ds.Vehicles())
                    {
                        if (DatabaseSettings.MSSQL) vehicles.Update(rows);
                        else vehicles.Delete(Convert.ToInt32(CurrentVehicleItem["VehicleId"]));
                    }
				}
			}
			catch (DBConcurrencyException concurrencyException) { HandleConcurrencyException(concurrencyException); }
			#endregion
			// This line is reached only when no exception other than DBConcurrencyException
			// escaped a block. It marks every row Unchanged and removes Deleted rows from
			// _dsOrders. That includes rows in tables whose conflict was handled above, so those
			// changes are no longer pending afterwards.
			this._dsOrders.AcceptChanges();
			}
			catch (SqlException sqlException) { HandleException(sqlException); }
			catch (Exception exception) { HandleException(exception); }
			finally { FireOnSynchronization_Finished(this, EventArgs.Empty); }
		}
		#endregion

		#region Delegate(s)
		/// <summary>
		/// These private delegate types mirror the add, delete and update signatures for axles,
		/// frames, tires and wheels. Each Add delegate returns an int, and each Update and Delete
		/// delegate returns nothing; every Update signature is its Add signature with the row id
		/// placed first.
		/// </summary>
		private delegate int AxlesAddDelegate(int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right, double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer, double twinsteerPlay, double axlePlay, bool driven);
		private delegate void AxlesDeleteDelegate(int AxleId);
		private delegate void AxlesUpdateDelegate(int axleId, int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right, double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer, double twinsteerPlay, double axlePlay, bool driven);
		private delegate int FramesAddDelegate(int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef, double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated, bool hightCheck);
		private delegate void FramesDeleteDelegate(int FrameId);
		private delegate void FramesUpdateDelegate(int frameId, int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef, double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated, bool hightCheck);
		private delegate int TiresAddDelegate(int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue);
		private delegate void TiresDeleteDelegate(int TireId);
		private delegate void TiresUpdateDelegate(int tireId, int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue);
		private delegate int WheelsAddDelegate(int axleId, double tOOTRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tOOTLeft, double toeRunout, double camberRunout);
		private delegate void WheelsDeleteDelegate(int WheelId);
		private delegate void WheelsUpdateDelegate(int wheelId, int axleId, double tOOTRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tOOTLeft, double toeRunout, double camberRunout);
		#endregion
	}
}
