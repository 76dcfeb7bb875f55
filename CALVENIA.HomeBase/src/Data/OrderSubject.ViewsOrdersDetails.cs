/*
 * Keeps a set of DataViews and their "current item" rows in step with the in-memory order dataset
 * _dsOrders, and implements order, order-detail and employee reads and writes over its typed
 * tables. Each Prepare method takes the first row of its view as the current item (or null) and
 * then raises the matching data-changed event. PrepareCurrentOrderDetailView also filters the
 * detail view by the current order and loads that order's customer, vehicle, detail, frame, axle,
 * wheels and matching criteria into fields through short-lived data-access objects. Mutating
 * methods edit _dsOrders rows, call SaveChanges, move the current items and fire events. The Fill
 * and Update(DataSet) members work on the caller's DataSet through a new data-access object
 * created and disposed per call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

using NORVEDEX.Logging.Core;

using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Interfaces.Events;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using DataSets = CALVENIA.HomeBase.cs.DataSets;

namespace CALVENIA.HomeBase.Data
{
    public partial class OrderSubject : IOrderSubject, IDataLayer, IOrders, IEntity, IDisposable, IOrderDetails, IVehiclesCriteria, IEmployees, IFrames, IAxles, IWheels, ITires, ICustomers, IAxlesCriteria, ICountries, IFramesCriteria, IManufacturers, IModels, IVehicles, IWheelsCriteria, IFramePoints, IWorkTypes, ISystemTypes, IRegions, IUpdates, ISynchronizations, IHomeBaseData, IFrameMembers, IAdasMeasurements, IAdasTypes, IAdasMeasurementTypes, IAdasMeasurementValues
    {
        /// <summary>
        /// Filters the detail view to the current order, then reloads the per-order fields (_order,
        /// _customer, _vehicle, _orderDetail, frames, axles, wheels and their criteria) that other
        /// members read. CurrentFrameNumber and CurrentAxleNumber must already be set, because they
        /// choose which frame and axle are loaded.
        /// </summary>
        private void PrepareCurrentOrderDetailView()
        {
            if (_currentOrderItem != null)
            {
                // Builds a RowFilter from the order's id and stores it in the shared filterString
                // field; for example, OrderId 42 gives "OrderId=42".
                filterString = "OrderId=" + _currentOrderItem["OrderId"]?.ToString();

                _currentOrderDetailView.RowFilter = filterString;
                // The first row of the filtered view becomes the current detail; an order with no
                // details leaves it null.
                CurrentOrderDetailItem = (_currentOrderDetailView.Count>0)?_currentOrderDetailView[0]:null;
            }

            // This check uses the property, not the field. With no current order the method
            // returns here and OnOrderDetailsDataChanged is not raised.
            if (CurrentOrderItem == null) return;

            // Every data-access object sits in a using block, so each one is disposed when the
            // block ends, even if a lookup throws. The entities stored in fields stay available
            // after disposal.
            using (VehiclesCriteria _dsvehiclescriteria = new VehiclesCriteria())
            {
                using (FramesCriteria _dsframescriteria = new FramesCriteria())
                {
                    using (WheelsCriteria _dswheelscriteria = new WheelsCriteria())
                    {
                        using (AxlesCriteria _dsaxlescriteria = new AxlesCriteria())
                        {
                            using (OrderDetails _dsorderdetails = new OrderDetails())
                            using (Customers _dscustomer = new Customers(null))
                            using (Vehicles _dsvehicle = new Vehicles())
                            using (Frames _dsframe = new Frames())
                            using (Wheels _dswheel = new Wheels())
                            using (Orders _dsorders = new Orders())
                            using (Axles _dsaxle = new Axles())
                            {
                                // Both lookups convert the same OrderId cell to int. The details
                                // are queried separately from the order row.
                                IEnumerable<OrderDetail> orderdetails = _dsorderdetails.FindByOrder(Convert.ToInt32(CurrentOrderItem["OrderId"]));
                                _order = _dsorders.Find(Convert.ToInt32(CurrentOrderItem["OrderId"]));

                                // The customer and vehicle are looked up through the foreign keys
                                // on the order that was just found.
                                _customer = _dscustomer.Find(_order.CustomerId);
                                _vehicle = _dsvehicle.Find(_order.VehicleId);
                                // With several detail rows the last one enumerated wins, and with
                                // none _orderDetail is null. The current frame, axle and their
                                // criteria are reset likewise, so a miss does not keep the previous
                                // order's ones.
                                _orderDetail = null;
                                _frameCriteria = null;
                                _axleCriteria = null;
                                foreach (OrderDetail od in orderdetails)
                                {
                                    // there should be only 1 OrderDetail with given OrderId value,
                                    // the last one found is taken
                                    _orderDetail = od;
                                }
                                if (_orderDetail != null)
                                {
                                    // The frames are loaded only when the order has a detail row,
                                    // and they are keyed by that detail's id.
                                    _frames = _dsframe.FindFrames(_orderDetail.OrderDetailId);
                                    if (_frames != null)
                                    {
                                        _frame = null;
                                        _axle = null;
                                        foreach (Frame f in _frames)
                                        {
                                            // The whole list is scanned with no break, so when
                                            // frame numbers repeat the last match is kept. For
                                            // example, with frames numbered 1, 2, 2 and
                                            // CurrentFrameNumber 2, _frame ends up as the second
                                            // frame numbered 2.
                                            if (f.FrameNumber == CurrentFrameNumber)
                                            {
                                                _frame = f;
                                            }
                                        }
                                        if (_frame != null)
                                        {
                                            // The axles are loaded only for a matched frame. The
                                            // axle scan below also keeps the last match for
                                            // CurrentAxleNumber.
                                            _axles = _dsaxle.FindAxles(_frame.FrameId);
                                            if (_axles != null)
                                            {
                                                foreach (Axle axle in _axles)
                                                {
                                                    if (axle.AxleNumber == CurrentAxleNumber)
                                                    {
                                                        _axle = axle;
                                                    }
                                                }
                                            }
                                            // The wheels are fetched only when an axle matched.
                                            // Otherwise _wheels is not assigned here and keeps its
                                            // previous value.
                                            if (_axle != null)
                                                _wheels = _dswheel.FindWheels(_axle.AxleId);
                                        }
                                    }

                                    // Vehiclescriteria dla OrderDetailsId
                                    // it's vehicleCriteria for _orderDetail
                                    _vehicleCriteria = _dsvehiclescriteria.Find(_orderDetail.VehicleCriteriaId);
                                    // The criteria chain (vehicle, frame, axle, wheel) mirrors the
                                    // frame, axle and wheel chain above. Each level is loaded only
                                    // when its parent was found.
                                    if (_vehicleCriteria != null)
                                    {
                                        _frameCriterias = _dsframescriteria.FindByVehicle(_vehicleCriteria.VehicleCriteriaId);
                                        if (_frameCriterias != null)
                                        {
                                            foreach (FrameCriteria fc in _frameCriterias)
                                            {
                                                // Frame criteria are matched against the
                                                // _currentFrameNumber field, while the frame scan
                                                // above uses the CurrentFrameNumber property. The
                                                // last match wins.
                                                if (fc.FrameNumber == _currentFrameNumber)
                                                    _frameCriteria = fc;
                                            }
                                            if (_frameCriteria != null)
                                            {
                                                // The axle criteria belong to the chosen frame
                                                // criteria. The last one whose AxleNumber equals
                                                // CurrentAxleNumber is kept.
                                                _axleCriterias = _dsaxlescriteria.FindByFrame(_frameCriteria.FrameCriteriaId);
                                                foreach (AxleCriteria ax in _axleCriterias)
                                                {
                                                    if (ax.AxleNumber == CurrentAxleNumber)
                                                        _axleCriteria = ax;
                                                }
                                                // The wheel criteria are loaded only for a matched
                                                // axle criteria. Otherwise _wheelCriterias keeps its
                                                // previous value.
                                                if (_axleCriteria != null)
                                                    _wheelCriterias = _dswheelscriteria.FindByAxleCriteria(_axleCriteria.AxleCriteriaId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // fire event, OrderDetails were loaded
            FireOnOrderDetailsDataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Takes the first row of the vehicles-criteria view as current, or null when the view is
        /// empty, and then notifies listeners.
        /// </summary>
        private void PrepareVehiclesCriteriaView()
        {
            _currentVehiclesCriteriaItem = (_VehiclesCriteriaView.Count>0)?_VehiclesCriteriaView[0]:null;

            FireOnVehiclesCriteriaDataChanged(this, EventArgs.Empty);
        }

        private void PrepareEmployeesView()
        {
            // Takes the first visible employee as current, or null when the view is empty, before
            // raising the event.
            _currentEmployeeItem = (_currentEmployeeView.Count>0)?_currentEmployeeView[0]:null;

            FireOnEmployeesDataChanged(this, EventArgs.Empty);
        }

        private void PrepareManufacturersView()
        {
            // A non-empty view sets the field directly. The empty case goes through the
            // CurrentManufacturerItem property instead, so any logic in that setter runs only when
            // the view is empty.
            if (_currentManufacturerView.Count >0)
            {
                _currentManufacturerItem = _currentManufacturerView[0];
            }
            else
            {
                CurrentManufacturerItem = null;
            }

            FireOnManufacturersDataChanged(this, EventArgs.Empty);
        }

        private void PrepareModelsView()
        {
            // Restricts the models to the current manufacturer. For example, ManufacturerId 7
            // gives "ManufacturerId = 7". With no current manufacturer the filter is cleared and
            // every model is shown.
            if (CurrentManufacturerItem!= null)
            {
                _currentModelsView.RowFilter="ManufacturerId = "+CurrentManufacturerItem["ManufacturerId"]?.ToString();
            }
            else
            {
                _currentModelsView.RowFilter = "";
            }
            // The first model in the newly filtered view becomes current, so changing the
            // manufacturer also resets the current model.
            _currentModelsItem = (_currentModelsView.Count>0)?_currentModelsView[0]:null;

            FireOnModelsDataChange(this, EventArgs.Empty);
        }

        private void PrepareCustomersView()
        {
            // Takes the first customer in the view as current, or null, and then raises the
            // customers event.
            _currentCustomerItem = _currentCustomersView.Count > 0 ? _currentCustomersView[0] : null;
            FireOnCustomersDataChanged(this, EventArgs.Empty);
        }

        private void PrepareVehiclesView()
        {
            // Takes the first vehicle in the view as current, or null, and then raises the
            // vehicles event.
            _currentVehicleItem = _currentVehiclesView.Count > 0 ? _currentVehiclesView[0] : null;
            FireOnVehiclesDataChanged(this, EventArgs.Empty);
        }

        #region public methods used by data source
        /// <summary>
        /// Turns the enum into a numeric filter expression. For example, a status whose value is 2
        /// gives "Status=2". The view is then re-prepared.
        /// </summary>
        public void VehiclesCriteriaFilter(VehiclesCriteriaStatusType status)
        {
            _VehiclesCriteriaFilter = "Status=" + Convert.ToInt32(status).ToString();
            PrepareVehiclesCriteriaView();
        }
        /// <summary>
        /// Stores the caller's filter expression exactly as given, so it must be valid DataView
        /// filter syntax.
        /// </summary>
        public void VehiclesCriteriaFilter(string filter)
        {
            _VehiclesCriteriaFilter = filter;
            PrepareVehiclesCriteriaView();
        }
        #endregion

        #region other private methods
        /// <summary>
        /// Method checks any kind of exception, if its an SqlException
        /// specific behavior is executed - so Exception_Message is not
        /// neccessary visible to client.
        /// </summary>
        /// <param name="ex">Exception to be checked and handled</param>
        private void HandleException(Exception ex)
        {
            SqlException sqlEx = ex as SqlException;
            if (sqlEx != null)
            {
                // Class is the SQL Server error severity. Only severity 16 is logged, so
                // SqlExceptions of any other severity return here without any log entry.
                if (sqlEx.Class == (byte)16)
                {
                    Global.MainLog?.Error(typeof(OrderSubject), sqlEx.Message, sqlEx);
                }
            }
            else
            {
                // Every exception that is not an SqlException is logged with its message. Because
                // of the null-conditional, nothing is written when MainLog is null.
                Global.MainLog?.Error(typeof(OrderSubject), ex.Message, ex);
            }
        }
        #endregion

        #region IOrders methods

        public string CreateNewOrderStr()
        {
            // Builds the order string from the local time to the second plus the table's row count
            // padded to three digits. For example, 5 rows give a suffix of "-005", and a count of
            // 1234 prints all four digits. Two calls in the same second with an unchanged table
            // return the same string.
            return DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture) + "-" + _dsOrders.Orders.Count.ToString("000");
        }

        int IOrders.Fill(DataSet dataSet)
        {
            // A new data-access object fills the caller's DataSet and is disposed straight after.
            // The return value is whatever its Fill reports.
            using (ds.Orders dsOrders = new ds.Orders()) { return dsOrders.Fill(dataSet); }
        }

        int IOrders.Fill(DataSet dataSet, int orderId)
        {
            using (ds.Orders dsOrders = new ds.Orders()) { return dsOrders.Fill(dataSet,orderId); }
        }

        /// <summary>
        /// Reads only from the in-memory _dsOrders and returns null when no row has that id.
        /// </summary>
        Order IOrders.Find(int OrderId)
        {
            Order order = null;
            DataSets.DatasetOrderSubject.OrdersRow dbrow = _dsOrders.Orders.FindByOrderId(OrderId);

            if (dbrow != null)
            {
                order = new Order()
                {
                    OrderId = dbrow.OrderId,
                    CustomerId = dbrow.CustomerId,
                    OrderStr = dbrow.OrderStr,
                    OrderDate = dbrow.OrderDate,
                    ChangeDate = dbrow.IsChangeDateNull() ? dbrow.OrderDate : dbrow.ChangeDate,
                    OrderState = dbrow.OrderState,
                    VehicleId = dbrow.VehicleId,
                    Comments = dbrow.Comments,
                    EmployeeId = dbrow.EmployeeId,
                    Milage = dbrow.Milage,
                    Milage2 = dbrow.IsMilage2Null() ? 0 : dbrow.Milage2,
                    VehicleId2 = dbrow.IsVehicleId2Null() ? 1 : dbrow.VehicleId2
                };

            }

            return order;
        }

        Order[] IOrders.FindOrdersByVehicle(int vehicleId)
        {
            ArrayList orders = new ArrayList();
            // Select with only a filter returns current rows, so rows already marked Deleted are
            // left out.
            DataSets.DatasetOrderSubject.OrdersRow[] rows = (DataSets.DatasetOrderSubject.OrdersRow[])
                _dsOrders.Orders.Select("VehicleId = "+vehicleId.ToString());

            // When no order matches, an empty array is returned rather than null.
            if (rows.Length == 0)
                return (Order[])orders.ToArray(typeof(Order));

            foreach (DataSets.DatasetOrderSubject.OrdersRow row in rows)
            {
                Order order = new Order()
                {
                    OrderId = row.OrderId,
                    CustomerId = row.CustomerId,
                    OrderStr = row.OrderStr,
                    OrderDate = row.OrderDate,
                    ChangeDate = row.IsChangeDateNull() ? row.OrderDate : row.ChangeDate,
                    OrderState = row.OrderState,
                    VehicleId = row.VehicleId,
                    Comments = row.Comments,
                    EmployeeId = row.EmployeeId,
                    Milage = row.Milage,
                    Milage2 = row.IsMilage2Null() ? 0 : row.Milage2,
                    VehicleId2 = row.IsVehicleId2Null() ? 1 : row.VehicleId2
                };

                orders.Add(order);
            }

            return (Order[])orders.ToArray(typeof(Order));
        }

        Order[] IOrders.GetAllOrders()
        {
            ArrayList orders = new ArrayList();

            // Select with no arguments returns every current row of the orders table. Each row is
            // mapped the same way as in Find.
            DataSets.DatasetOrderSubject.OrdersRow[] rows = (DataSets.DatasetOrderSubject.OrdersRow[]) 
                _dsOrders.Orders.Select();

            if (rows.Length == 0)
                return (Order[])orders.ToArray(typeof(Order));

            foreach (DataSets.DatasetOrderSubject.OrdersRow row in rows)
            {
                Order order = new Order()
                {
                    OrderId = row.OrderId,
                    CustomerId = row.CustomerId,
                    OrderStr = row.OrderStr,
                    OrderDate = row.OrderDate,
                    ChangeDate = row.IsChangeDateNull() ? row.OrderDate : row.ChangeDate,
                    OrderState = row.OrderState,
                    VehicleId = row.VehicleId,
                    Comments = row.Comments,
                    EmployeeId = row.EmployeeId,
                    Milage = row.Milage,
                    Milage2 = row.IsMilage2Null()? 0 : row.Milage2,
                    VehicleId2 = row.IsVehicleId2Null()? 1 : row.VehicleId2
                };

                orders.Add(order);
            }

            return (Order[])orders.ToArray(typeof(Order));
        }
        void IOrders.DeleteAllByVehicle(int VehicleId)
        {
            // Deleted rows are excluded explicitly. With no match the method returns before saving
            // or firing any event.
            DataRow[] rows = _dsOrders.Orders.Select("VehicleId = "+VehicleId.ToString(),"",DataViewRowState.CurrentRows);

            if (rows.Length == 0)
                return;

            foreach(DataRow orderRow in rows)
            {
                // Delete only marks each row, and SaveChanges then persists all the marked rows
                // together.
                orderRow.Delete();
            }
            SaveChanges();

            // The first row left in the order view becomes current. When none is left, the current
            // detail is cleared as well. This variant does not call PrepareCurrentOrderView
            // afterwards.
            if (_currentOrderView.Count>0)
                CurrentOrderItem = _currentOrderView[0];
            else
            {
                CurrentOrderItem = null;
                CurrentOrderDetailItem = null;
            }

            FireOnOrderDataChanged(this, EventArgs.Empty);
        }
        void IOrders.DeleteAllByEmployee(int EmployeeId)
        {
            // This works like DeleteAllByVehicle but filters on EmployeeId. With no match, nothing
            // is saved or fired.
            DataRow[] rows = _dsOrders.Orders.Select("EmployeeId = "+EmployeeId.ToString(),"",DataViewRowState.CurrentRows);

            if (rows.Length == 0)
                return;

            foreach(DataRow orderRow in rows)
            {
                orderRow.Delete();
            }
            SaveChanges();

            if (_currentOrderView.Count>0)
                CurrentOrderItem = _currentOrderView[0];
            else
            {
                CurrentOrderItem = null;
                CurrentOrderDetailItem = null;
            }

            // Re-prepares the current order view after the current item has been moved, and before
            // the event is raised.
            PrepareCurrentOrderView();

            FireOnOrderDataChanged(this, EventArgs.Empty);
        }
        void IOrders.DeleteAllByCustomer(int CustomerId)
        {
            // Filters on CustomerId. Here the current item is chosen before SaveChanges runs,
            // while the two methods above choose it afterwards.
            DataRow[] rows = _dsOrders.Orders.Select("CustomerId = " + CustomerId.ToString(), "", DataViewRowState.CurrentRows);

            if (rows.Length == 0)
                return;

            foreach (DataRow orderRow in rows)
            {
                orderRow.Delete();
            }

            if (_currentOrderView.Count > 0)
                CurrentOrderItem = _currentOrderView[0];
            else
            {
                CurrentOrderItem = null;
                CurrentOrderDetailItem = null;
            }

            SaveChanges();
            PrepareCurrentOrderView();

            FireOnOrderDataChanged(this, EventArgs.Empty);
        }

        public void SetOrderState(int OrderId, OrderStateTypes state)
        {
            // OrderId must exist in _dsOrders.Orders, because a missing id returns a null row and
            // the edit below would throw.
            DataSets.DatasetOrderSubject.OrdersRow row = _dsOrders.Orders.FindByOrderId(OrderId);
            // BeginEdit and EndEdit make the ChangeDate stamp and the new state one row edit.
            row.BeginEdit();
            row.ChangeDate = DateTime.Now;
            row.OrderState = (int)state;
            row.EndEdit();

            this.SaveChanges();
        }

        public void ChangeAllOrderState(OrderStateTypes fromState, OrderStateTypes toState)
        {        
            // Every current order in fromState is moved to toState and stamped with the local
            // time.
            DataSets.DatasetOrderSubject.OrdersRow[] rows = (DataSets.DatasetOrderSubject.OrdersRow[])_dsOrders.Orders.Select(
                "OrderState = "+((int)fromState).ToString(),"",DataViewRowState.CurrentRows);

            foreach (DataSets.DatasetOrderSubject.OrdersRow row in rows)
            {
                row.BeginEdit();
                row.ChangeDate = DateTime.Now;
                row.OrderState = (int)toState;
                // No SaveChanges or event follows, so these edits stay pending in _dsOrders until
                // something else saves.
                row.EndEdit();
            }
        }

        void IOrders.Delete(int OrderId)
        {
            // The row must exist, since its OrderState is read without a null check.
            DataSets.DatasetOrderSubject.OrdersRow row = _dsOrders.Orders.FindByOrderId(OrderId);

            // Delete is two-stage. A first call only marks the order Deleted and saves; only a
            // call on an already Deleted order removes its synchronizations, its vehicle criteria
            // and the order row itself.
            if (row.OrderState != (int)OrderStateTypes.Deleted)
            {
                row.BeginEdit();
                row.ChangeDate = DateTime.Now;
                row.OrderState = (int)OrderStateTypes.Deleted;
                row.EndEdit();
                SaveChanges();
            }
            else
            {
                DataRow[] rows;

                // delete synchronizations
                rows = _dsOrders.Synchronizations.Select("OrderId=" + OrderId.ToString(), "",
                                                            DataViewRowState.CurrentRows);
                if (rows.Length!=0)
                {
                    foreach (DataRow sync_row in rows)
                    {
                        sync_row.Delete();
                    }
                }

                // Looks up the same order row again to read its id for the detail query.
                DataSets.DatasetOrderSubject.OrdersRow orderRow = _dsOrders.Orders.FindByOrderId(OrderId);
                DataRow[] orderDetailRows = 
                    _dsOrders.OrderDetails.Select("OrderId=" + orderRow.OrderId.ToString(), "", DataViewRowState.CurrentRows);

                foreach (DataRow orderDetailRow in orderDetailRows)
                {
                    int vehicleCriteriaId = Convert.ToInt32(orderDetailRow["VehicleCriteriaId"]);
                    // Detail rows whose VehicleCriteriaId is 1 leave their criteria row in place.
                    // Every other referenced criteria row is marked for deletion.
                    if (vehicleCriteriaId != 1)
                    {
                        DataRow[] vehicleCriteriaRows = 
                            _dsOrders.VehiclesCriteria.Select("VehicleCriteriaId=" + vehicleCriteriaId.ToString(), "", DataViewRowState.CurrentRows);

                        foreach (DataRow vehicleCriteriaRow in vehicleCriteriaRows)
                        {
                            vehicleCriteriaRow.Delete();
                        }
                    }
                }
                // The order row is deleted after its dependent rows, and one SaveChanges persists
                // all of them.
                orderRow.Delete();
                SaveChanges();
                if (_currentOrderView.Count > 0)
                    CurrentOrderItem = _currentOrderView[_currentOrderView.Count-1];
                else
                {
                    CurrentOrderItem = null;
                    CurrentOrderDetailItem = null;
                }
 
            }

            // Both events fire after either stage, so listeners refresh on a soft delete as well
            // as on a final removal.
            FireOnOrderDataChanged(this, EventArgs.Empty);
            FireOnOrderDetailsDataChanged(this, EventArgs.Empty);
        }

        int IOrders.Update(DataSet dsChangedOrders)
        {
            // Pushes the caller's changed DataSet through a new data-access object, which is
            // disposed after the call.
            using (ds.Orders dsOrders = new ds.Orders()) { return dsOrders.Update(dsChangedOrders); }
        }

        void IOrders.Update(Order order)
        {
            // Forwards every field except Milage2 and VehicleId2, so this path does not write
            // those two.
            Orders.Update(order.OrderId, order.CustomerId, order.OrderStr, order.OrderDate, 
                              order.ChangeDate, order.OrderState, order.VehicleId, order.Comments,
                              order.EmployeeId, order.Milage);
        }

        void IOrders.Update(int orderId, int customerId, string orderStr, DateTime orderDate, DateTime changeDate, 
                                int orderState, int vehicleId, string comments, int employeeId, int milage)
        {
            // Runs before the lookups below, which then see whatever this call leaves in
            // _dsOrders.
            UpdateAllTablesInDataSet(true, false);
            DataSets.DatasetOrderSubject.VehiclesRow vehicle        = _dsOrders.Vehicles.FindByVehicleId(vehicleId);
            DataSets.DatasetOrderSubject.EmployeesRow employee      = _dsOrders.Employees.FindByEmployeeId(employeeId);
            DataSets.DatasetOrderSubject.CustomersRow customer      = _dsOrders.Customers.FindByCustomerId(customerId);

            DataSets.DatasetOrderSubject.OrdersRow row = _dsOrders.Orders.FindByOrderId(orderId);
            row.BeginEdit();

            // A foreign key is overwritten only when the referenced customer, vehicle or employee
            // row exists locally. Otherwise the row keeps its old key.
            if (customer!=null)
            {
                row.CustomerId      = customerId;
            }
            // orderStr and comments are trimmed, so both must be non-null. Dates, state and
            // mileage are written as given.
            row.OrderStr            = orderStr.Trim();
            row.OrderDate           = orderDate;
            row.ChangeDate          = changeDate;
            row.OrderState          = orderState;
            if (vehicle!=null)
            {
                row.VehicleId           = vehicleId;
            }
            row.Comments            = comments.Trim();
            if (employee!=null)
            {
                row.EmployeeId          = employeeId;
            }
            row.Milage              = milage;

            row.EndEdit();
            SaveChanges();
                
            FireOnOrderDataChanged(this, EventArgs.Empty);
        }

        public int Add(Order order)
        {
            // Unlike Update(Order), this forwards Milage2 and VehicleId2 too.
            return Orders.Add(order.CustomerId, order.OrderStr, order.OrderDate,
                              order.ChangeDate, order.OrderState, order.VehicleId, order.Comments,
                              order.EmployeeId, order.Milage, order.Milage2, order.VehicleId2);
        }
        int IOrders.Add(int customerId, string orderStr, DateTime orderDate, DateTime changeDate, 
                        int orderState, int vehicleId, string comments, int employeeId, int milage)
        {
            return 0;
        }
        int IOrders.Add(int customerId, string orderStr, DateTime orderDate, DateTime changeDate, 
                        int orderState, int vehicleId, string comments, int employeeId, int milage,
                        int milage2, int vehicleId2)
        {

            // The strings are trimmed before the row is added to the local table.
            DataSets.DatasetOrderSubject.OrdersRow orderRow = _dsOrders.Orders.AddOrdersRow(customerId, 
                orderStr.Trim(), orderDate, changeDate, orderState, vehicleId, comments.Trim(), employeeId, milage,
                milage2, vehicleId2);

            SaveChanges();

            // OrderId is read after SaveChanges, so the id returned and announced is the one the
            // row holds once the save has run.
            CurrentOrderId = orderRow.OrderId;

            // The new order becomes current, and its id is carried in the event arguments.
            FireOnNewOrderCreated(this, new NewOrderIdEvent(CurrentOrderId));

            return orderRow.OrderId;
        }

        #endregion
        #region IOrderDetails methods
        int IOrderDetails.Fill(DataSet dataSet, int OrderId)
        {
            // Fills the caller's DataSet with one order's details through a new data-access
            // object.
            using (OrderDetails dsOrderDetails = new OrderDetails()) { return dsOrderDetails.Fill(dataSet, OrderId); }
        }

        OrderDetail IOrderDetails.Find(int OrderDetailId)
        {
            OrderDetail orderDetail = null;

            // Returns null when the id is unknown. Otherwise the columns are copied without any
            // null-default handling.
            DataSets.DatasetOrderSubject.OrderDetailsRow row = _dsOrders.OrderDetails.FindByOrderDetailId(OrderDetailId);
            if (row != null)
            {
                orderDetail = new OrderDetail()
                {
                    OrderDetailId   = row.OrderDetailId,
                    OrderId         = row.OrderId,
                    Price           = row.Price,
                    WorkType        = row.WorkType,
                    Status          = row.Status,
                    VehicleCriteriaId = row.VehicleCriteriaId,
                    EmployeeId      = row.EmployeeId,
                    StartDate       = row.StartDate,
                    EndDate         = row.EndDate,
                    Comment         = row.Comment,
                    Title           = row.Title,
                    PriorityId      = row.PriorityId
                };
            }

            return orderDetail;
        }

        int IOrderDetails.Add(OrderDetail orderDetail)
        {
            // Unpacks the entity into AddOrderDetails, which saves the row and raises the details
            // event.
            return AddOrderDetails(orderDetail.OrderId, orderDetail.Price, orderDetail.WorkType,
                            orderDetail.Status, orderDetail.VehicleCriteriaId, orderDetail.EmployeeId,
                            orderDetail.StartDate, orderDetail.EndDate, orderDetail.Comment, orderDetail.Title,
                            orderDetail.PriorityId);
        }

        private int AddOrderDetails(int orderId, decimal price, int workType, 
                            int status, int vehicleCriteriaId, int employeeId,
                            DateTime startDate, DateTime endDate, string comment, string title, int priorityId)
        {
            DataSets.DatasetOrderSubject.OrderDetailsRow row;
            // Strings are stored untrimmed here, unlike in the order Add and Update methods.
            row = _dsOrders.OrderDetails.AddOrderDetailsRow(orderId, price, workType, 
                            status, vehicleCriteriaId, employeeId,
                            startDate, endDate, comment, title, priorityId);
            SaveChanges();

            FireOnOrderDetailsDataChanged(this, EventArgs.Empty);

            // The id is read after SaveChanges, as in the order Add method.
            return row.OrderDetailId;
        }

        private void UpdateOrderDetail(int orderDetailId, int orderId, decimal price, int workType, int status,
                            int vehicleCriteriaId, int employeeId, DateTime startDate, DateTime endDate,
                            string comment, string title, int priorityId)
        {
            // orderDetailId must exist, because a null row would make BeginEdit throw. Every
            // column is overwritten, including OrderId.
            DataSets.DatasetOrderSubject.OrderDetailsRow row = _dsOrders.OrderDetails.FindByOrderDetailId(orderDetailId);
            row.BeginEdit();
            row.OrderId       = orderId;
            row.Price         = price;
            row.WorkType      = workType;
            row.Status        = status;
            row.VehicleCriteriaId     = vehicleCriteriaId;
            row.EmployeeId    = employeeId;
            row.StartDate     = startDate;
            row.EndDate       = endDate;
            row.Comment       = comment;
            row.Title         = title;
            row.PriorityId    = priorityId;
            row.EndEdit();
            SaveChanges();

            FireOnOrderDetailsDataChanged(this, EventArgs.Empty);
        }

        public void Update(OrderDetail orderDetail)
        {
            // Passes every field of the entity through to UpdateOrderDetail.
            UpdateOrderDetail(orderDetail.OrderDetailId, orderDetail.OrderId, orderDetail.Price, orderDetail.WorkType,
                orderDetail.Status, orderDetail.VehicleCriteriaId, orderDetail.EmployeeId, orderDetail.StartDate,
                orderDetail.EndDate, orderDetail.Comment, orderDetail.Title, orderDetail.PriorityId);
        }

        int IOrderDetails.Fill(DataSet dataSet)
        {
            using (OrderDetails dsOrderDetails = new OrderDetails()) { return dsOrderDetails.Fill(dataSet); }
        }

        OrderDetail[] IOrderDetails.FindByOrder(int OrderId)
        {
            ArrayList orderDetailList = new ArrayList();

            // Only current detail rows of the order are returned. With no match the result is an
            // empty array, not null.
            DataSets.DatasetOrderSubject.OrderDetailsRow[] rows = (DataSets.DatasetOrderSubject.OrderDetailsRow[])
                _dsOrders.OrderDetails.Select("OrderId = " + OrderId.ToString());

            if (rows.Length!=0)
            {
                foreach(DataSets.DatasetOrderSubject.OrderDetailsRow row in rows)
                {
                    OrderDetail orderDetail = new OrderDetail()
                    {
                        OrderDetailId   = row.OrderDetailId,
                        OrderId         = row.OrderId,
                        Price           = row.Price,
                        WorkType        = row.WorkType,
                        Status          = row.Status,
                        VehicleCriteriaId = row.VehicleCriteriaId,
                        EmployeeId      = row.EmployeeId,
                        StartDate       = row.StartDate,
                        EndDate         = row.EndDate,
                        Comment         = row.Comment,
                        Title           = row.Title,
                        PriorityId      = row.PriorityId
                    };
                    orderDetailList.Add(orderDetail);
                }
            }

            return (OrderDetail[])orderDetailList.ToArray(typeof(OrderDetail));
        }

        void IOrderDetails.DeleteAllByOrder(int OrderId)
        {
            // Delegates without saving or raising an event in this method.
            OrderDetails.DeleteAllByOrder(OrderId);
        }

        void IOrderDetails.Delete(int OrderDetailId)
        {
            // The detail id must exist. The row is removed by the SaveChanges below.
            DataSets.DatasetOrderSubject.OrderDetailsRow row = _dsOrders.OrderDetails.FindByOrderDetailId(OrderDetailId);
            row.Delete();
            SaveChanges();

            // The first row left in the current detail view becomes the current detail, or null
            // when the view is empty.
            CurrentOrderDetailItem = (CurrentOrderDetailView.Count > 0)? CurrentOrderDetailView[0]: null;

            FireOnOrderDetailsDataChanged(this, EventArgs.Empty);
        }

        int IOrderDetails.Update(DataSet dataSet)
        {
            using (OrderDetails dsOrderDetails = new OrderDetails()) { return dsOrderDetails.Update(dataSet); }
        }

        #endregion
        #region IEmployees methods
        int IEmployees.Update(DataSet dataSet)
        {
            // Employees is built with a null argument and disposed after pushing the caller's
            // changes.
            using (Employees dsEmployees = new Employees(null)) { return dsEmployees.Update(dataSet); }
        }

        int IEmployees.Fill(DataSet dataSet)
        {
            using (Employees dsEmployees = new Employees(null)) { return dsEmployees.Fill(dataSet); }
        }

        Employee IEmployees.Find(int EmployeeId)
        {
            // Returns null for an unknown id. Password and Salt are copied exactly as stored in
            // the row.
            DataSets.DatasetOrderSubject.EmployeesRow row = _dsOrders.Employees.FindByEmployeeId(EmployeeId);
            if (row == null)
                return null;

            return new Employee()
            {
                EmployeeId      = row.EmployeeId,
                LastName        = row.LastName,
                FirstName       = row.FirstName,
                EmployeeNumber  = row.EmployeeNumber,
                Password        = row.Password,
                Salt            = row.Salt,
                IsAdmin         = row.IsAdmin
            };
        }


        void IEmployees.Delete(int EmployeeId)
        {
            // Employee 1 is never deleted, and these orders are reassigned to it.
            if (EmployeeId == 1)
                return;

            // orders mozliwe ze Employee 1 - reassigned
            DataRow[] rows = _dsOrders.Orders.Select("EmployeeId=" + EmployeeId.ToString(), "", DataViewRowState.CurrentRows);
            if (rows.Length != 0)
            {
                foreach(DataRow row in rows)
                {
                    row["EmployeeId"] = 1;
                    row["ChangeDate"] = DateTime.Now;
                }
            }

            DataSets.DatasetOrderSubject.EmployeesRow dbrow = _dsOrders.Employees.FindByEmployeeId(EmployeeId);
            // The employee row must exist, because a null row would make Delete throw.
            dbrow.Delete();
            SaveChanges();

            // After the delete, the last employee in the view becomes current.
            CurrentEmployeeItem = CurrentEmployeeView.Count > 0 ? CurrentEmployeeView[CurrentEmployeeView.Count - 1] : null;

            FireOnOrderDataChanged(this, EventArgs.Empty);
            FireOnEmployeesDataChanged(this, EventArgs.Empty);

            OnEmployeesDataInfoChanged?.Invoke(new Employee()
            {
                EmployeeId = EmployeeId
            }, DataRowState.Deleted);
        }


        void IEmployees.Update(Employee employee)
        {
            // Explicit interface members can only be reached through an interface reference, so
            // this is cast to IEmployees to call the seven-argument Update overload.
            IEmployees _employees = this;
            
            _employees.Update(employee.EmployeeId, employee.LastName, employee.FirstName, 
                              employee.EmployeeNumber, employee.Password, employee.Salt, employee.IsAdmin);
        }
        #endregion
    }
}
