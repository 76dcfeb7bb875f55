/*
 * Loads order data from the database into the shared _dsOrders dataset and writes its changes
 * back. Every Get method except GetAllOrderDetails fills its table adapters into a new temporary
 * DatasetOrderSubject, then optionally clears the matching tables of _dsOrders, then merges the
 * temporary set in. As a result, _dsOrders is only touched after every Fill has succeeded.
 * SaveChanges pushes each table through its adapter in a fixed order, accepts the changes and
 * reloads criteria, lookups and orders. A DBConcurrencyException during the save goes to
 * HandleConcurrencyException, which either saves that table again through UpdateByTableName or
 * reloads the affected tables by name.
 */
using System;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs.DataSets;
using System.Data;

using CALVENIA.HomeBase.ds;
using AdasTypes = CALVENIA.HomeBase.ds.AdasTypes;
using AdasMeasurementTypes = CALVENIA.HomeBase.ds.AdasMeasurementTypes;
using CALVENIA.HomeBase.cs;
using NORVEDEX.Logging.Core;

namespace CALVENIA.HomeBase.Data
{
    public partial class OrderSubject : IOrderSubject
    {
        #region IOrderSubject Members

        /// <summary>
        /// Loads the criterias into the order dataset
        /// </summary>
        /// <param name="clearData">true to clear the current criterias first</param>
        public void GetCriterias(Boolean clearData)
        {
            // Any exception from the fills, the clears or the merge goes to HandleException
            // instead of leaving this method directly.
            try
            {
                // Rows are gathered in a throwaway dataset first. If any Fill throws, control
                // jumps to the catch before the clear below runs, so _dsOrders keeps its previous
                // criteria rows.
                using (DatasetOrderSubject tmpDataSet = new DatasetOrderSubject())
                {
                    using (VehiclesCriteria vehiclesCriteria = new VehiclesCriteria())
                    using(FramesCriteria framesCriteria = new FramesCriteria())
                    using(AxlesCriteria axlesCriteria = new AxlesCriteria())
                    using(WheelsCriteria wheelsCriteria = new WheelsCriteria())
                    {
                        // Each adapter fills its own table of the temporary dataset, and none of
                        // the four calls depends on another's result.
                        vehiclesCriteria.Fill(tmpDataSet);
                        framesCriteria.Fill(tmpDataSet);
                        axlesCriteria.Fill(tmpDataSet);
                        wheelsCriteria.Fill(tmpDataSet);
                        // The clear only runs after all four fills succeeded. With false, existing
                        // rows stay, and the merge overwrites those with a matching primary key
                        // and adds the rest.
                        if (clearData)
                        {
                            // The order runs from WheelsCriteria up to VehiclesCriteria,
                            // dependents before parents. DataTable.Clear throws when clearing a
                            // table would orphan rows of an enforced child relation.
                            _dsOrders.WheelsCriteria.Clear();
                            _dsOrders.AxlesCriteria.Clear();
                            _dsOrders.FramesCriteria.Clear();
                            _dsOrders.VehiclesCriteria.Clear();
                        }
                        // With preserveChanges false, DataSet.Merge lets the loaded values replace
                        // the current values of rows matched by primary key, including unsaved
                        // edits in _dsOrders.
                        _dsOrders.Merge(tmpDataSet, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown here, so whatever HandleException does decides
                // whether the caller learns of the failure.
                HandleException(ex);
            }
        }

        /// <summary>
        /// Brings back the lookup tables
        /// </summary>
        /// <param name="doClear">set to true to clear the order dataset first</param>
        public void GetLookUpTables(Boolean doClear)
        {
            try
            {
                // This uses the same two-phase load as GetCriterias: fifteen lookup adapters fill
                // a temporary dataset, then _dsOrders is cleared and merged.
                using (DatasetOrderSubject tmpDataSet = new DatasetOrderSubject())
                {
                    // Employees and Customers are built with a null argument here, while
                    // SaveChanges passes a MirthLogger to the same constructors.
                    using(Updates updates = new Updates())
                    using(Prioritys prioritys = new Prioritys())
                    using (Countries countries = new Countries())
                    using (Regions regions = new Regions())
                    using (Manufacturers mfgs = new Manufacturers())
                    using (Models models = new Models())
                    using (WorkTypes types = new WorkTypes())
                    using (SystemTypes times = new SystemTypes())
                    using (Employees employees = new Employees(null))
                    using (Customers customers = new Customers(null))
                    using (Vehicles vehicles = new Vehicles())
                    using (AdasMeasurements adasMeasurements = new AdasMeasurements())
                    using (AdasMeasurementTypes adasMeasurementTypes = new AdasMeasurementTypes())
                    using (AdasTypes adasTypes = new AdasTypes())
                    using (AdasMeasurementValues adasMeasurementValues = new AdasMeasurementValues())
                    {
                        // The fills run in this fixed sequence. An exception in any of them skips
                        // the remaining fills and leaves _dsOrders unchanged, because the clear
                        // and merge come later.
                        updates.Fill(tmpDataSet);
                        prioritys.Fill(tmpDataSet);
                        countries.Fill(tmpDataSet);
                        regions.Fill(tmpDataSet);
                        mfgs.Fill(tmpDataSet);
                        models.Fill(tmpDataSet);
                        types.Fill(tmpDataSet);
                        times.Fill(tmpDataSet);
                        employees.Fill(tmpDataSet);
                        customers.Fill(tmpDataSet);
                        vehicles.Fill(tmpDataSet);
                        adasMeasurements.Fill(tmpDataSet);
                        adasMeasurementTypes.Fill(tmpDataSet);
                        adasTypes.Fill(tmpDataSet);
                        adasMeasurementValues.Fill(tmpDataSet);
                        // The clear list covers thirteen of the fifteen filled tables. Updates and
                        // AdasTypes are not cleared, so their loaded rows are merged over whatever
                        // _dsOrders already holds.
                        if (doClear)
                        {
                            // Regions is cleared before Countries and Models before Manufacturers.
                            // This dependent-first order keeps DataTable.Clear from failing if an
                            // enforced relation links such a pair.
                            _dsOrders.Prioritys.Clear();
                            _dsOrders.Regions.Clear();
                            _dsOrders.Countries.Clear();
                            _dsOrders.Models.Clear();
                            _dsOrders.Manufacturers.Clear();
                            _dsOrders.WorkTypes.Clear();
                            _dsOrders.SystemTypes.Clear();
                            _dsOrders.Employees.Clear();
                            _dsOrders.Customers.Clear();
                            _dsOrders.Vehicles.Clear();
                            _dsOrders.AdasMeasurements.Clear();
                            _dsOrders.AdasMeasurementTypes.Clear();
                            _dsOrders.AdasMeasurementValues.Clear();
                        }
                        // With doClear false, unsaved edits to matching lookup rows are replaced
                        // by the loaded values, because the merge does not preserve changes.
                        _dsOrders.Merge(tmpDataSet, false);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Brings back all orders in the database.
        /// </summary>
        /// <param name="doClear">true to clear all orders and order information first</param>
        public void GetOrders(Boolean doClear)
        {
            try
            {
                // Orders and Synchronizations are loaded together, so both tables refresh in a
                // single merge.
                using (Orders orders = new Orders())
                using (Synchronizations synchronizations = new Synchronizations())
                {
                    using (DatasetOrderSubject tmpDataSet = new DatasetOrderSubject())
                    {
                        orders.Fill(tmpDataSet);
                        synchronizations.Fill(tmpDataSet);
                        // Only these two tables are cleared. Order details and the rest of the
                        // order tree stay in _dsOrders.
                        if (doClear)
                        {
                            _dsOrders.Synchronizations.Clear();
                            _dsOrders.Orders.Clear();
                        }
                        // Rows are matched by primary key, so a false doClear updates known orders
                        // and adds new ones, but does not drop orders missing from the database.
                        _dsOrders.Merge(tmpDataSet, false);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Loads one order by id through the same temporary-dataset merge. Only the Orders table is
        /// filled, using the Fill overload that takes the id.
        /// </summary>
        public void GetOrderById(Boolean doClear, Int32 orderId)
        {
            try
            {
                using (Orders orders = new Orders())
                {
                    using (DatasetOrderSubject tmpDataSet = new DatasetOrderSubject())
                    {
                        orders.Fill(tmpDataSet, orderId);
                        // doClear empties the same eight tables as
                        // ClearAllOrdersAndOrderInformationInDataSet. The single loaded order then
                        // has no details, frames, axles, wheels, tires or measurements in
                        // _dsOrders until they are loaded again, for example by
                        // GetOrderDetailsByOrderId.
                        if (doClear)
                        {
                            _dsOrders.Tires.Clear();
                            _dsOrders.Wheels.Clear();
                            _dsOrders.Axles.Clear();
                            _dsOrders.Frames.Clear();
                            _dsOrders.OrderDetails.Clear();
                            _dsOrders.Orders.Clear();
                            _dsOrders.AdasMeasurements.Clear();
                            _dsOrders.AdasMeasurementValues.Clear();
                        }
                        // The merge brings in only the Orders rows returned for orderId. With
                        // doClear false, other orders already in _dsOrders stay.
                        _dsOrders.Merge(tmpDataSet, false);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Empties the order tree and its measurement tables in _dsOrders without touching the
        /// database or the lookup tables. Tables go from Tires up to Orders, so dependent rows are
        /// removed before their parents. There is no try here, so a failing Clear reaches the
        /// caller.
        /// </summary>
        public void ClearAllOrdersAndOrderInformationInDataSet()
        {
            _dsOrders.Tires.Clear();
            _dsOrders.Wheels.Clear();
            _dsOrders.Axles.Clear();
            _dsOrders.Frames.Clear();
            _dsOrders.OrderDetails.Clear();
            _dsOrders.Orders.Clear();
            _dsOrders.AdasMeasurements.Clear();
            _dsOrders.AdasMeasurementValues.Clear();
        }

        /// <summary>
        /// Loads the whole tree under one order. Details come by orderId, frames by detail, axles
        /// and frame points by frame, wheels by axle and tires by wheel. Measurements come by the
        /// detail's OrderId and values by measurement. Everything is built in a temporary dataset
        /// and merged at the end.
        /// </summary>
        public void GetOrderDetailsByOrderId(Boolean doClear, Int32 orderId)
        {
            try
            {
                // The temporary dataset sits in the same using chain as the adapters, so all of
                // them are disposed when the block exits, after the merge.
                using (DatasetOrderSubject tmpDataSet = new DatasetOrderSubject())
                using (OrderDetails orderDetails = new OrderDetails())
                using(Frames frames = new Frames())
                using (Axles axles = new Axles())
                using (Wheels wheels = new Wheels())
                using (Tires tires = new Tires())
                using (FramePoints framePoints = new FramePoints())
                    using (AdasMeasurements adasMeasurements = new AdasMeasurements())
                    using (AdasMeasurementValues adasMeasurementValues = new AdasMeasurementValues())
                {
                    // BeginLoadData suspends notifications, index maintenance and constraint
                    // checks while rows load. EndLoadData switches them back on and throws if the
                    // loaded rows break a constraint.
                    tmpDataSet.OrderDetails.BeginLoadData();
                    orderDetails.Fill(tmpDataSet, orderId);
                    tmpDataSet.OrderDetails.EndLoadData();
                    // Each pass takes the key of a row just loaded and uses it as the filter for
                    // the next level down.
                    foreach (DatasetOrderSubject.OrderDetailsRow orderDetailRows in tmpDataSet.OrderDetails.Rows)
                    {
                        tmpDataSet.Frames.BeginLoadData();
                        frames.Fill(tmpDataSet, orderDetailRows.OrderDetailId);
                        tmpDataSet.Frames.EndLoadData();
                        // This loop walks every row now in tmpDataSet.Frames, not only the rows
                        // returned for the current detail. The same holds for the axle and wheel
                        // loops below.
                        foreach (DatasetOrderSubject.FramesRow frameRows in tmpDataSet.Frames.Rows)
                        {
                            tmpDataSet.Axles.BeginLoadData();
                            axles.Fill(tmpDataSet, frameRows.FrameId);
                            // Frame points are filled from the same frame key inside the Axles
                            // load window. The FramePoints table gets no BeginLoadData of its own.
                            framePoints.Fill(tmpDataSet, frameRows.FrameId);
                            tmpDataSet.Axles.EndLoadData();
                            foreach (DatasetOrderSubject.AxlesRow axleRows in tmpDataSet.Axles.Rows)
                            {
                                tmpDataSet.Wheels.BeginLoadData();
                                wheels.Fill(tmpDataSet, axleRows.AxleId);
                                tmpDataSet.Wheels.EndLoadData();
                                foreach (DatasetOrderSubject.WheelsRow wheelRow in tmpDataSet.Wheels.Rows)
                                {
                                    tmpDataSet.Tires.BeginLoadData();
                                    tires.Fill(tmpDataSet, wheelRow.WheelId);
                                    tmpDataSet.Tires.EndLoadData();
                                }
                            }
                        }
                        tmpDataSet.AdasMeasurements.BeginLoadData();
                        // Measurements are looked up by the detail's OrderId, not its
                        // OrderDetailId. Every detail row of this order therefore passes the same
                        // key.
                        adasMeasurements.Fill(tmpDataSet, orderDetailRows.OrderId);
                        tmpDataSet.AdasMeasurements.EndLoadData();
                        foreach (DatasetOrderSubject.AdasMeasurementsRow row in tmpDataSet.AdasMeasurements.Rows)
                        {
                            tmpDataSet.AdasMeasurementValues.BeginLoadData();
                            // Values are filled per measurement id, for every measurement row
                            // currently in the temporary table.
                            adasMeasurementValues.Fill(tmpDataSet, row.AdasMeasurementId);
                            tmpDataSet.AdasMeasurementValues.EndLoadData();
                        }
                    }
                    // The clear runs only after the whole tree has loaded. Orders is not in this
                    // list, unlike GetOrderById, so the parent order row stays in _dsOrders.
                    if (doClear)
                    {
                        _dsOrders.Tires.Clear();
                        _dsOrders.Wheels.Clear();
                        _dsOrders.Axles.Clear();
                        _dsOrders.Frames.Clear();
                        _dsOrders.OrderDetails.Clear();
                        _dsOrders.AdasMeasurements.Clear();
                        _dsOrders.AdasMeasurementValues.Clear();
                    }
                    // The merge adds the loaded tree. Without doClear, matching rows are
                    // overwritten and rows from other orders stay.
                    _dsOrders.Merge(tmpDataSet, false);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Gets all order details, tires, wheels, axles, frames
        /// </summary>
        /// <param name="doClear">true to clear all orders and order information first</param>
        public void GetAllOrderDetails(Boolean doClear)
        {
            // Unlike the other loaders, this method fills _dsOrders directly, with no temporary
            // dataset. A failure part-way leaves _dsOrders holding only the tables filled up to
            // that point.
            try
            {
                using(OrderDetails orderDetails = new OrderDetails())
                using(Frames frames = new Frames())
                using (Axles axles = new Axles())
                using (Wheels wheels = new Wheels())
                using (Tires tires = new Tires())
                using (FramePoints framePoints = new FramePoints())
                using (FrameMembers frameMembers = new FrameMembers())
                using (AdasMeasurements adasMeasurements = new AdasMeasurements())
                using (AdasMeasurementValues adasMeasurementValues = new AdasMeasurementValues())
                {
                    // Clearing comes before the fills here because rows load straight into these
                    // tables. The list starts with the deepest tables, Tires and Wheels.
                    if (doClear)
                    {
                        _dsOrders.Tires.Clear();
                        _dsOrders.Wheels.Clear();
                        _dsOrders.Axles.Clear();
                        _dsOrders.Frames.Clear();
                        _dsOrders.OrderDetails.Clear();
                        _dsOrders.FramePoints.Clear();
                        _dsOrders.FrameMembers.Clear();
                        _dsOrders.AdasMeasurements.Clear();
                        _dsOrders.AdasMeasurementValues.Clear();
                    }
                    // These are unfiltered Fill calls, so rows for every order are loaded. Parents
                    // are filled before children, from details down to tires, then frame points,
                    // frame members and the measurement tables.
                    orderDetails.Fill(_dsOrders);
                    frames.Fill(_dsOrders);
                    axles.Fill(_dsOrders);
                    wheels.Fill(_dsOrders);
                    tires.Fill(_dsOrders);
                    framePoints.Fill(_dsOrders);
                    frameMembers.Fill(_dsOrders);
                    adasMeasurements.Fill(_dsOrders);
                    adasMeasurementValues.Fill(_dsOrders);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Goes through each dataset and runs and updates the database
        /// with all changes
        /// </summary>
        public void SaveChanges()
        {
            // The whole save, including the reload in finally, runs inside the delegate handed to
            // WpfDispatcherUtils.Execute.
            WpfDispatcherUtils.Execute(() =>
            {
                try
                {
                    // Adapters are declared outside the inner try and created inside it, so a
                    // constructor that throws meets the same catch clauses as a failing Update.
                    Axles AxlesAdapter = null;
                    AdasMeasurements AdasMeasurementsAdapter = null;
                    AdasMeasurementValues AdasMeasurementValuesAdapter = null;
                    AxlesCriteria AxlesCriteriaAdapter = null;
                    Countries CountriesAdapter = null;
                    Customers CustomersAdapter = null;
                    Employees EmployeesAdapter = null;
                    FramePoints FramePointsAdapter = null;
                    Frames FramesAdapter = null;
                    FramesCriteria FramesCriteriaAdapter = null;
                    Manufacturers ManufacturersAdapter = null;
                    Models ModelsAdapter = null;
                    OrderDetailImages OrderDetailImagesAdapter = null;
                    OrderDetails OrderDetailsAdapter = null;
                    Orders OrdersAdapter = null;
                    Prioritys PrioritysAdapter = null;
                    Regions RegionsAdapter = null;
                    Synchronizations SynchronizationsAdapter = null;
                    SystemTypes SystemTypesAdapter = null;
                    Tires TiresAdapter = null;
                    Updates UpdatesAdapter = null;
                    Vehicles VehiclesAdapter = null;
                    VehiclesCriteria VehiclesCriteriaAdapter = null;
                    Wheels WheelsAdapter = null;
                    WheelsCriteria WheelsCriteriaAdapter = null;
                    WorkTypes WorkTypesAdapter = null;

                    try
                    {
                        // Every adapter is constructed before the first Update, so nothing is
                        // written if any constructor throws.
                        AxlesAdapter = new Axles();
                        AdasMeasurementsAdapter = new AdasMeasurements();
                        AdasMeasurementValuesAdapter = new AdasMeasurementValues();
                        AxlesCriteriaAdapter = new AxlesCriteria();
                        CountriesAdapter = new Countries();
                        CustomersAdapter = new Customers(new MirthLogger());
                        EmployeesAdapter = new Employees(new MirthLogger());
                        FramePointsAdapter = new FramePoints();
                        FramesAdapter = new Frames();
                        FramesCriteriaAdapter = new FramesCriteria();
                        ManufacturersAdapter = new Manufacturers();
                        ModelsAdapter = new Models();
                        OrderDetailImagesAdapter = new OrderDetailImages();
                        OrderDetailsAdapter = new OrderDetails();
                        OrdersAdapter = new Orders();
                        PrioritysAdapter = new Prioritys();
                        RegionsAdapter = new Regions();
                        SynchronizationsAdapter = new Synchronizations();
                        SystemTypesAdapter = new SystemTypes();
                        TiresAdapter = new Tires();
                        UpdatesAdapter = new Updates();
                        VehiclesAdapter = new Vehicles();
                        VehiclesCriteriaAdapter = new VehiclesCriteria();
                        WheelsAdapter = new Wheels();
                        WheelsCriteriaAdapter = new WheelsCriteria();
                        WorkTypesAdapter = new WorkTypes();

                        // Tables are saved parents first: employees, customers and vehicles, then
                        // orders, details and their images, frames, axles, wheels and tires, so an inserted child
                        // finds its parent key already in the database. Keep this order when
                        // adding a table.
                        EmployeesAdapter.Update(_dsOrders);
                        CustomersAdapter.Update(_dsOrders);
                        VehiclesAdapter.Update(_dsOrders);
                        // Each Update receives the whole dataset. Which table it writes is decided
                        // inside the adapter.
                        OrdersAdapter.Update(_dsOrders);
                        OrderDetailsAdapter.Update(_dsOrders);
                        OrderDetailImagesAdapter.Update(_dsOrders);
                        FramesAdapter.Update(_dsOrders);
                        AxlesAdapter.Update(_dsOrders);
                        WheelsAdapter.Update(_dsOrders);
                        TiresAdapter.Update(_dsOrders);

                        // Lookup and criteria tables are saved after the order tree, then frame
                        // points, frame members and the driver-assistance tables.
                        SynchronizationsAdapter.Update(_dsOrders);
                        UpdatesAdapter.Update(_dsOrders);
                        PrioritysAdapter.Update(_dsOrders);
                        CountriesAdapter.Update(_dsOrders);
                        RegionsAdapter.Update(_dsOrders);
                        ManufacturersAdapter.Update(_dsOrders);
                        ModelsAdapter.Update(_dsOrders);
                        WorkTypesAdapter.Update(_dsOrders);
                        SystemTypesAdapter.Update(_dsOrders);
                        VehiclesCriteriaAdapter.Update(_dsOrders);
                        FramesCriteriaAdapter.Update(_dsOrders);
                        AxlesCriteriaAdapter.Update(_dsOrders);
                        WheelsCriteriaAdapter.Update(_dsOrders);

                        FramePointsAdapter.Update(_dsOrders);
                        // FrameMembers is the only adapter here created in a using, so it is
                        // disposed right after its Update. UpdateByTableName has no FrameMembers
                        // case, so a conflict on it cannot be saved again there.
                        using (var frameMembersAdapter = new FrameMembers()) frameMembersAdapter.Update(_dsOrders);
                        // Adas
                        AdasMeasurementsAdapter.Update(_dsOrders);
                        AdasMeasurementValuesAdapter.Update(_dsOrders);
                    }
                    catch (ConstraintException ex)
                    {
                        // A constraint violation is handed to ErrorLog.ShowErrors along with the
                        // dataset. The Updates after the failing one are skipped, and execution
                        // continues to AcceptChanges.
                        ErrorLog.ShowErrors(ex, _dsOrders);
                    }
                    catch (DBConcurrencyException dbcEx)
                    {
                        // dbcEx.Row is the row the database rejected. HandleConcurrencyException
                        // deals with that row's table, and the Updates after the failing one in
                        // this sequence are not run again here.
                        HandleConcurrencyException(dbcEx);
                    }

                    // Marks every row of _dsOrders unchanged, so the next save only sends edits
                    // made after this point. It also runs after either handled exception, but any
                    // other exception skips it and goes to finally.
                    _dsOrders.AcceptChanges();

                }
                finally
                {
                    // These reloads run whether or not the save succeeded. Each merges fresh
                    // values into _dsOrders without clearing it, so rows deleted on the server are
                    // not removed from the dataset here.
                    GetCriterias(false);
                    GetLookUpTables(false);
                    GetOrders(false);
                }
            });
        }

        /// <summary>
        /// Trys to save the row by checking if the row exists on the server, if it does not
        /// there is a conflict where the data does not exist or was already updated but the timestamp does not match.
        /// (No possible solution)
        /// If it does (same primary), it sets the row with the new information.
        /// </summary>
        /// <param name="dbcEx">the concurrency exception which has the row being saved</param>
        private void HandleConcurrencyException(DBConcurrencyException dbcEx)
        {
            // retVal records whether common.UpdateRow reported success. It stays false when any
            // step in the try throws.
            bool retVal = false;
            DataRow row = null;
            DataRow newRow = null;

            // Constraint checking is suspended while tables are refilled one at a time below, so a
            // child table loaded before its parent does not throw. It is switched back on at the
            // end.
            _dsOrders.EnforceConstraints = false;

            try
            {
                // row is a detached scratch row of the conflicting table. It only holds a copy of
                // the local values across the UpdateRow call.
                row = _dsOrders.Tables[dbcEx.Row.Table.TableName].NewRow();
                // The local row is found by the first primary-key column alone. If it is missing,
                // Find returns null, the next line throws, and the catch leaves retVal false,
                // which leads to the reload path.
                newRow = _dsOrders.Tables[dbcEx.Row.Table.TableName].Rows.Find(dbcEx.Row[dbcEx.Row.Table.PrimaryKey[0].ColumnName]);
                // Only writable columns are copied, both here and when the values are copied back
                // later.
                foreach (DataColumn dc in newRow.Table.Columns)
                {
                    if (!dc.ReadOnly)
                    {
                        row[dc.ColumnName] = newRow[dc.ColumnName];
                    }
                }
                using (Common common = new Common())
                {
                    // The key value must convert to Int32. A conversion failure also ends in the
                    // catch with retVal false.
                    retVal = common.UpdateRow(_dsOrders, dbcEx.Row.Table.TableName,
                        dbcEx.Row.Table.PrimaryKey[0].ColumnName,
                        Convert.ToInt32(dbcEx.Row[dbcEx.Row.Table.PrimaryKey[0].ColumnName]));
                }
            }
            //Shouldn't get here
            catch (Exception)
            {
                // Do nothing since either we just hade the concurrency error or there no record
                // and retVal will tell us.
            }

            // When UpdateRow did not report success, the tables related to the conflicting one are
            // reloaded through FillByTableName. The _current…Item fields tied to them are set to
            // null.
            if (!retVal)
            {
                // Each case lists the tables to refill for a conflict in the named table. A table
                // with no case, such as Countries, only gets its own refill after the switch.
                switch (dbcEx.Row.Table.TableName)
                {
                    // Models and Manufacturers each refill the other, and both null the current
                    // manufacturer and model items.
                    case "Models":
                        FillByTableName("Manufacturers", true);
                        _currentManufacturerItem = null;
                        _currentModelsItem = null;
                        break;
                    case "Manufacturers":
                        FillByTableName("Models", true);
                        _currentManufacturerItem = null;
                        _currentModelsItem = null;
                        break;
                    // Tires, Wheels, Axles and Frames refill their ancestors up to OrderDetails,
                    // each case one level shorter than the one above it.
                    case "Tires":
                        FillByTableName("OrderDetails", true);
                        FillByTableName("Frames", true);
                        FillByTableName("Axles", true);
                        FillByTableName("Wheels", true);
                        break;
                    case "Wheels":
                        FillByTableName("OrderDetails", true);
                        FillByTableName("Frames", true);
                        FillByTableName("Axles", true);
                        break;
                    case "Axles":
                        FillByTableName("OrderDetails", true);
                        FillByTableName("Frames", true);
                        break;
                    case "Frames":
                        FillByTableName("OrderDetails", true);
                        break;
                    // Each criteria table refills OrderDetails, Vehicles, and the FramesCriteria,
                    // AxlesCriteria and WheelsCriteria tables other than itself. Each nulls the
                    // same four current-item fields.
                    case "WheelsCriteria":
                        FillByTableName("OrderDetails", true);
                        FillByTableName("Vehicles", true);
                        FillByTableName("FramesCriteria", true);
                        FillByTableName("AxlesCriteria", true);
                        _currentVehiclesCriteriaItem = null;
                        _currentOrderDetailItem = null;
                        _currentOrderItem = null;
                        _currentVehicleItem = null;
                        break;
                    case "FramesCriteria":
                        FillByTableName("OrderDetails", true);
                        FillByTableName("Vehicles", true);
                        FillByTableName("AxlesCriteria", true);
                        FillByTableName("WheelsCriteria", true);
                        _currentVehiclesCriteriaItem = null;
                        _currentOrderDetailItem = null;
                        _currentOrderItem = null;
                        _currentVehicleItem = null;
                        break;
                    case "AxlesCriteria":
                        FillByTableName("OrderDetails", true);
                        FillByTableName("Vehicles", true);
                        FillByTableName("FramesCriteria", true);
                        FillByTableName("WheelsCriteria", true);
                        _currentVehiclesCriteriaItem = null;
                        _currentOrderDetailItem = null;
                        _currentOrderItem = null;
                        _currentVehicleItem = null;
                        break;
                    case "VehiclesCriteria":
                        FillByTableName("OrderDetails", true);
                        FillByTableName("Vehicles", true);
                        FillByTableName("FramesCriteria", true);
                        FillByTableName("AxlesCriteria", true);
                        FillByTableName("WheelsCriteria", true);
                        _currentVehiclesCriteriaItem = null;
                        _currentOrderDetailItem = null;
                        _currentOrderItem = null;
                        _currentVehicleItem = null;
                        break;
                    // Employees refills Orders and OrderDetails, Customers refills Orders and
                    // Vehicles, and Vehicles refills only Orders. Each nulls the current items of
                    // the tables involved.
                    case "Employees":
                        FillByTableName("Orders", true);
                        FillByTableName("OrderDetails", true);
                        _currentOrderDetailItem = null;
                        _currentOrderItem = null;
                        _currentVehicleItem = null;
                        _currentEmployeeItem = null;
                        break;
                    case "Customers":
                        FillByTableName("Orders", true);
                        FillByTableName("Vehicles", true);
                        _currentOrderItem = null;
                        _currentVehicleItem = null;
                        _currentCustomerItem = null;
                        break;
                    case "Vehicles":
                        FillByTableName("Orders", true);
                        _currentOrderItem = null;
                        _currentVehicleItem = null;
                        break;
                    // An Orders conflict reloads the widest set: the order tree down to Wheels,
                    // all four criteria tables, and Vehicles, Customers and Employees.
                    case "Orders":
                        FillByTableName("OrderDetails", true);
                        FillByTableName("Frames", true);
                        FillByTableName("Axles", true);
                        FillByTableName("Wheels", true);
                        FillByTableName("VehiclesCriteria", true);
                        FillByTableName("FramesCriteria", true);
                        FillByTableName("AxlesCriteria", true);
                        FillByTableName("WheelsCriteria", true);
                        FillByTableName("Vehicles", true);
                        FillByTableName("Customers", true);
                        FillByTableName("Employees", true);
                        _currentOrderItem = null;
                        _currentOrderDetailItem = null;
                        _currentVehicleItem = null;
                        break;
                }
                // The conflicting table itself is refilled last, after its related tables, whether
                // or not a case matched.
                FillByTableName(dbcEx.Row.Table.TableName, true);
            }
            else
            {
                // newRow cannot be null here, because retVal only becomes true after the copy loop
                // above has run on it. The local values saved in row are written back into it.
                foreach (DataColumn dc in newRow.Table.Columns)
                {
                    if (!dc.ReadOnly)
                    {
                        newRow[dc.ColumnName] = row[dc.ColumnName];
                    }
                }
                try
                {
                    // The whole table is saved again through its adapter, not just this row.
                    UpdateByTableName(dbcEx.Row.Table.TableName);
                }
                catch (Exception)
                {
                    // If the second save throws, only Vehicles and Orders refill their related
                    // tables. Any table is then refilled itself.
                    switch (dbcEx.Row.Table.TableName)
                    {
                        case "Vehicles":
                            FillByTableName("VehiclesCriteria", true);
                            FillByTableName("FramesCriteria", true);
                            FillByTableName("AxlesCriteria", true);
                            FillByTableName("WheelsCriteria", true);
                            FillByTableName("Customers", true);
                            break;
                        case "Orders":
                            FillByTableName("OrderDetails", true);
                            FillByTableName("Frames", true);
                            FillByTableName("Axles", true);
                            FillByTableName("Wheels", true);
                            FillByTableName("VehiclesCriteria", true);
                            FillByTableName("FramesCriteria", true);
                            FillByTableName("AxlesCriteria", true);
                            FillByTableName("WheelsCriteria", true);
                            FillByTableName("Vehicles", true);
                            FillByTableName("Customers", true);
                            FillByTableName("Employees", true);
                            _currentOrderItem = null;
                            _currentOrderDetailItem = null;
                            _currentVehicleItem = null;
                            _currentVehiclesCriteriaItem = null;
                            _currentEmployeeItem = null;
                            _currentCustomerItem = null;
                            break;
                    }
                    FillByTableName(dbcEx.Row.Table.TableName, true);
                }
            }
            // Commits every pending change in _dsOrders, not only those of the conflicting table.
            _dsOrders.AcceptChanges();
            // Turning enforcement back on checks all rows at once. It throws ConstraintException
            // if a refill left a row without its parent or with a duplicate key.
            _dsOrders.EnforceConstraints = true;
        }

        /// <summary>
        /// Saves one table of _dsOrders by name through a new adapter that is disposed right away.
        /// A name without a case does nothing, including FrameMembers and AdasMeasurementTypes.
        /// </summary>
        public void UpdateByTableName(String tableName)
        {
            // tmpDataSet is a second reference to _dsOrders, not a copy, so the adapter writes the
            // shared dataset's pending changes.
            DatasetOrderSubject tmpDataSet = _dsOrders;
            // Any exception thrown by an adapter ends in the empty catch below and is not passed
            // on to the caller.
            try
            {
                // Names must match the case labels exactly, because a C# string switch compares
                // case-sensitively.
                switch (tableName)
                {
                    case "Axles":
                        using (Axles AxlesAdapter = new Axles())
                        {
                            AxlesAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "AxlesCriteria":
                        using (AxlesCriteria AxlesCriteriaAdapter = new AxlesCriteria())
                        {
                            AxlesCriteriaAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Countries":
                        using (Countries CountriesAdapter = new Countries())
                        {
                            CountriesAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Customers":
                        // Customers and Employees are built with a null argument here, as in
                        // GetLookUpTables, rather than the MirthLogger used by SaveChanges.
                        using (Customers CustomersAdapter = new Customers(null))
                        {
                            CustomersAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Employees":
                        using (Employees EmployeesAdapter = new Employees(null))
                        {
                            EmployeesAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "FramePoints":
                        using(FramePoints FramePointsAdapter = new FramePoints())
                        {
                            FramePointsAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Frames":
                        using (Frames FramesAdapter = new Frames())
                        {
                            FramesAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "FramesCriteria":
                        using (FramesCriteria FramesCriteriaAdapter = new FramesCriteria())
                        {
                            FramesCriteriaAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Manufacturers":
                        using (Manufacturers ManufacturersAdapter = new Manufacturers())
                        {
                            ManufacturersAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Models":
                        using (Models ModelsAdapter = new Models())
                        {
                            ModelsAdapter.Update(tmpDataSet); 
                        }
                        break;
                    case "OrderDetailImages":
                        using (OrderDetailImages OrderDetailImagesAdapter = new OrderDetailImages())
                        {
                            OrderDetailImagesAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "OrderDetails":
                        using (OrderDetails OrderDetailsAdapter = new OrderDetails())
                        {
                            OrderDetailsAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Orders":
                        using (Orders OrdersAdapter = new Orders())
                        {
                            OrdersAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Prioritys":
                        using (Prioritys PrioritysAdapter = new Prioritys())
                        {
                            PrioritysAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Regions":
                        using (Regions RegionsAdapter = new Regions())
                        {
                            RegionsAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Synchronizations":
                        using (Synchronizations SynchronizationsAdapter = new Synchronizations())
                        {
                            SynchronizationsAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "SystemTypes":
                        using (SystemTypes SystemTypesAdapter = new SystemTypes())
                        {
                            SystemTypesAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Tires":
                        using (Tires TiresAdapter = new Tires())
                        {
                            TiresAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Updates":
                        using (Updates UpdatesAdapter = new Updates())
                        {
                            UpdatesAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Vehicles":
                        using (Vehicles VehiclesAdapter = new Vehicles())
                        {
                            VehiclesAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "VehiclesCriteria":
                        using (VehiclesCriteria VehiclesCriteriaAdapter = new VehiclesCriteria())
                        {
                            VehiclesCriteriaAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "Wheels":
                        using (Wheels WheelsAdapter = new Wheels())
                        {
                            WheelsAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "WheelsCriteria":
                        using (WheelsCriteria WheelsCriteriaAdapter = new WheelsCriteria())
                        {
                            WheelsCriteriaAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "WorkTypes":
                        using (WorkTypes WorkTypesAdapter = new WorkTypes())
                        {
                            WorkTypesAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "AdasMeasurements":
                        using (AdasMeasurements AdasMeasurementsAdapter = new AdasMeasurements())
                        {
                            AdasMeasurementsAdapter.Update(tmpDataSet);
                        }
                        break;
                    case "AdasMeasurementValues":
                        using (AdasMeasurementValues adasMeasurementValuesAdapter = new AdasMeasurementValues())
                        {
                            adasMeasurementValuesAdapter.Update(tmpDataSet);
                        }
                        break;
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
