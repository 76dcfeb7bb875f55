/*
 * Implements the synchronization and Adas parts of OrderSubject over the in-memory typed dataset
 * _dsOrders, together with the delete commands for current items, copying of configuration files
 * and command enabling. Lookup methods filter the dataset's tables and copy matching rows into
 * plain objects, so callers never hold DataRows. Write methods change rows in _dsOrders and then
 * call SaveChanges. Synchronization writes then raise SynchronizationsDataChanged, and Adas writes
 * made off the thread that owns Parent are first marshalled onto it with Control.Invoke. Fill and
 * Update overloads instead pass a caller's DataSet to a short-lived data-access object that is
 * disposed after the call. Position and data-change events are wired to handlers that set the
 * enabled state of the report, plugin and manufacturer delete commands.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;

using System.Xml.Serialization;
using System.Xml;
using CALVENIA.HomeBase.ds;
using AdasTypes = CALVENIA.HomeBase.ds.AdasTypes;
using AdasMeasurementTypes = CALVENIA.HomeBase.ds.AdasMeasurementTypes;
using NORVEDEX.Logging.Core;
using System.IO;

namespace CALVENIA.HomeBase.Data
{
    public partial class OrderSubject : IOrderSubject, IHomeBaseData,
        ISynchronizations, IAdasMeasurements, IAdasTypes, IAdasMeasurementTypes, IAdasMeasurementValues
    {
        #region Initialize

        static string filterString = string.Empty;
        #endregion

        #region Order Subject Implementations

        #region Synchronization

        #region FindMethods

        /// <summary>
        /// Finds the first current synchronization row for a PC name, order id and order detail id,
        /// and returns a copied Synchronization, or null when no row matches.
        /// </summary>
        Synchronization ISynchronizations.FindByPCAndOrderAndOrderDetailId(string pcname, int orderid, int orderDetailId)
        {
            Synchronization sync = null;

            // Single quotes in the PC name are doubled so the DataTable filter expression stays
            // valid: a name O'Hara becomes 'O''Hara'. A null name is treated as empty and then
            // matches only rows whose PCName is empty. CurrentRows leaves out rows marked deleted
            // but not yet saved.
            DataRow[] rows = _dsOrders.Synchronizations.Select("PCName='" + (pcname ?? string.Empty).Replace("'", "''") + "' AND OrderId=" + orderid + " AND OrderDetailId=" + orderDetailId, "", DataViewRowState.CurrentRows);
            if (rows.Length > 0)
            {
                // When several rows match, only the first one Select returns is copied.
                DatasetOrderSubject.SynchronizationsRow row = (DatasetOrderSubject.SynchronizationsRow)rows[0];
                if (row != null)
                {
                    sync = new Synchronization
                    {
                        SynchronizationId = row.SynchronizationId,
                        OrderId = row.OrderId,
                        OrderDetailId = row.OrderDetailId,
                        Cockie = row.Cockie,
                        Status = row.Status,
                        Action = row.Action,
                        Created = row.Created,
                        Updated = row.Updated,
                        PCName = row.PCName,
                        DeviceName = row.DeviceName,
                        Result = row.Result,
                        SessionId = row.SessionId
                    };
                }
            }
            return sync;
        }

        /// <summary>
        /// Works like FindByPCAndOrderAndOrderDetailId with DeviceName added to the filter. Both
        /// string arguments get the same quote doubling and the same null-to-empty handling.
        /// </summary>
        Synchronization ISynchronizations.FindByDeviceAndOrderAndOrderDetailId(string PCName, string device, int orderid, int orderDetailId)
        {
            Synchronization sync = null;

            DataRow[] rows = _dsOrders.Synchronizations.Select("PCName='" + (PCName ?? string.Empty).Replace("'", "''") + "' AND OrderId=" + orderid + " AND OrderDetailId=" + orderDetailId + " AND DeviceName='" + (device ?? string.Empty).Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
            if (rows.Length > 0)
            {
                DatasetOrderSubject.SynchronizationsRow row = (DatasetOrderSubject.SynchronizationsRow)rows[0];
                if (row != null)
                {
                    sync = new Synchronization
                    {
                        SynchronizationId = row.SynchronizationId,
                        OrderId = row.OrderId,
                        OrderDetailId = row.OrderDetailId,
                        Cockie = row.Cockie,
                        Status = row.Status,
                        Action = row.Action,
                        Created = row.Created,
                        Updated = row.Updated,
                        PCName = row.PCName,
                        DeviceName = row.DeviceName,
                        Result = row.Result,
                        SessionId = row.SessionId
                    };
                }
            }
            return sync;
        }

        /// <summary>
        /// Copies every current row of the session into a new array. When no row matches, the array
        /// is empty rather than null.
        /// </summary>
        Synchronization[] ISynchronizations.FindBySessionId(int sessionId)
        {
            ArrayList returnArray = new ArrayList();

            DataRow[] rows = _dsOrders.Synchronizations.Select("SessionId=" + sessionId, "", DataViewRowState.CurrentRows);
            if (rows.Length > 0)
            {
                foreach (DataRow row in rows)
                {
                    DatasetOrderSubject.SynchronizationsRow r = (DatasetOrderSubject.SynchronizationsRow)row;
                    Synchronization sync = new Synchronization
                    {
                        SynchronizationId = r.SynchronizationId,
                        OrderId = r.OrderId,
                        OrderDetailId = r.OrderDetailId,
                        Cockie = r.Cockie,
                        Status = r.Status,
                        Action = r.Action,
                        Created = r.Created,
                        Updated = r.Updated,
                        PCName = r.PCName,
                        DeviceName = r.DeviceName,
                        Result = r.Result,
                        SessionId = r.SessionId
                    };
                    returnArray.Add(sync);
                }
            }
            // ArrayList stores objects, so ToArray is given the element type to build a typed
            // array. The cast holds because only Synchronization instances were added.
            return (Synchronization[])returnArray.ToArray(typeof(Synchronization));

        }

        Synchronization ISynchronizations.FindBySynchronizationId(int synchronizationId)
        {
            Synchronization s = null;
            // Uses the table's primary-key lookup instead of a filter expression, so at most one
            // row can match.
            DatasetOrderSubject.SynchronizationsRow row = _dsOrders.Synchronizations.FindBySynchronizationId(synchronizationId);
            if (row != null)
            {
                s = new Synchronization
                {
                    SynchronizationId = row.SynchronizationId,
                    OrderId = row.OrderId,
                    OrderDetailId = row.OrderDetailId,
                    Cockie = row.Cockie,
                    Status = row.Status,
                    Action = row.Action,
                    Created = row.Created,
                    Updated = row.Updated,
                    PCName = row.PCName,
                    DeviceName = row.DeviceName,
                    Result = row.Result,
                    SessionId = row.SessionId
                };
            }
            return s;
        }

        Synchronization ISynchronizations.FindByOrderId(int orderId)
        {
            Synchronization sync = null;

            // Only OrderId is filtered. If an order has several synchronization rows, for example
            // one per detail or device, only the first row Select returns is used.
            DataRow[] rows = _dsOrders.Synchronizations.Select("OrderId=" + orderId, "", DataViewRowState.CurrentRows);
            if (rows.Length > 0)
            {
                DatasetOrderSubject.SynchronizationsRow row = (DatasetOrderSubject.SynchronizationsRow)rows[0];
                if (row != null)
                {
                    sync = new Synchronization
                    {
                        SynchronizationId = row.SynchronizationId,
                        OrderId = row.OrderId,
                        OrderDetailId = row.OrderDetailId,
                        Cockie = row.Cockie,
                        Status = row.Status,
                        Action = row.Action,
                        Created = row.Created,
                        Updated = row.Updated,
                        PCName = row.PCName,
                        DeviceName = row.DeviceName,
                        Result = row.Result,
                        SessionId = row.SessionId
                    };
                }
            }
            return sync;
        }

        /// <summary>
        /// Matches on the Cockie column. It returns null when nothing matches, otherwise a copy of
        /// the first matching row.
        /// </summary>
        Synchronization ISynchronizations.FindByCookie(int cookie)
        {
            DataRow[] rows = _dsOrders.Synchronizations.Select("Cockie=" + cookie, "", DataViewRowState.CurrentRows);
            if (rows.Length == 0)
                return null;
            DatasetOrderSubject.SynchronizationsRow row = (DatasetOrderSubject.SynchronizationsRow)rows[0];
            if (row == null)
                return null;

            return new Synchronization
            {
                SynchronizationId = row.SynchronizationId,
                OrderId = row.OrderId,
                OrderDetailId = row.OrderDetailId,
                Cockie = row.Cockie,
                Status = row.Status,
                Action = row.Action,
                Created = row.Created,
                Updated = row.Updated,
                PCName = row.PCName,
                DeviceName = row.DeviceName,
                Result = row.Result,
                SessionId = row.SessionId
            };

        }

        #endregion FindMethods

        /// <summary>
        /// Fills the caller's DataSet through a new Synchronizations data-access object, which the
        /// using block disposes as soon as Fill returns. The count comes back unchanged.
        /// </summary>
        int ISynchronizations.Fill(System.Data.DataSet dataSet)
        {
            using (Synchronizations synchronizations = new Synchronizations())
            {
                return synchronizations.Fill(dataSet);
            }
        }

        /// <summary>
        /// Same pattern as Fill. The count returned by the data-access object's Update is passed
        /// through.
        /// </summary>
        int ISynchronizations.Update(System.Data.DataSet dataSet)
        {
            using (Synchronizations synchronizations = new Synchronizations())
            {
                return synchronizations.Update(dataSet);
            }
        }

        void ISynchronizations.Delete(int synchronizationId)
        {
            // The id must be present in the loaded table, because the row found here is deleted
            // without a null check.
            DatasetOrderSubject.SynchronizationsRow drow = _dsOrders.Synchronizations.FindBySynchronizationId(synchronizationId);
            drow.Delete();
            // The deletion is persisted before the event fires. Handlers such as
            // DoSynchronizationsDataChanged therefore see the saved state.
            SaveChanges();
            FireSynchronizationsDataChanged(this, EventArgs.Empty);
        }

        int ISynchronizations.Add(Synchronization syncobj)
        {
            // No SynchronizationId is passed in, so the new row's id is read back after saving.
            DatasetOrderSubject.SynchronizationsRow row = _dsOrders.Synchronizations.AddSynchronizationsRow(syncobj.OrderId, syncobj.OrderDetailId, syncobj.Cockie, syncobj.Status, syncobj.Action, syncobj.Created, syncobj.Updated, syncobj.PCName, syncobj.DeviceName, syncobj.Result, syncobj.SessionId);
            SaveChanges();

            // The id is read only after SaveChanges. Both the caller's object and the return value
            // carry the id the row holds once it is saved.
            syncobj.SynchronizationId = row.SynchronizationId;
            FireSynchronizationsDataChanged(this, EventArgs.Empty);
            return row.SynchronizationId;
        }

        void ISynchronizations.Update(Synchronization syncobj)
        {
            // Precondition: syncobj.SynchronizationId must exist in the local table, since the row
            // is used directly.
            DatasetOrderSubject.SynchronizationsRow row = _dsOrders.Synchronizations.FindBySynchronizationId(syncobj.SynchronizationId);
            // BeginEdit suspends row change events and constraint checks until EndEdit. All eleven
            // fields below are therefore applied as a single edit.
            row.BeginEdit()
                ;
            row.OrderId = syncobj.OrderId;
            row.OrderDetailId = syncobj.OrderDetailId;
            row.Cockie = syncobj.Cockie;
            row.Status = syncobj.Status;
            row.Action = syncobj.Action;
            row.Created = syncobj.Created;
            row.Updated = syncobj.Updated;
            row.PCName = syncobj.PCName;
            row.DeviceName = syncobj.DeviceName;
            row.Result = syncobj.Result;
            row.SessionId = syncobj.SessionId;
            row.EndEdit();
            SaveChanges();
            // The event is raised only after SaveChanges, the same order used by Add and Delete.
            FireSynchronizationsDataChanged(this, EventArgs.Empty);
        }

        #endregion Synchronization

        #region Adas Measurmenets

        /// <summary>
        /// Declares the int(int) signature so Control.Invoke can call the int-returning Add
        /// overload on Parent's thread.
        /// </summary>
        delegate int AdasMeasurementsAddDelegate(int orderId);
        /// <summary>
        /// Only OrderId is read from the argument. The same instance is returned with its
        /// AdasMeasurementId replaced by the new row's id.
        /// </summary>
        AdasMeasurement IAdasMeasurements.Add(AdasMeasurement adasMeasurement)
        {
            adasMeasurement.AdasMeasurementId = AdasMeasurements.Add(adasMeasurement.OrderId);
            return adasMeasurement;
        }

        int IAdasMeasurements.Add(int orderId)
        {
            // When called from a thread other than the one that owns Parent, the call goes to that
            // thread through Control.Invoke. Invoke blocks until the call finishes, and its boxed
            // int result is unboxed and returned. All dataset changes therefore happen on Parent's
            // thread.
            if (Parent.InvokeRequired)
            {
                return (int)Parent.Invoke(new AdasMeasurementsAddDelegate(AdasMeasurements.Add), orderId);
            }

            // On the owning thread the row is added and saved. The id is read after SaveChanges,
            // as with synchronizations.
            DatasetOrderSubject.AdasMeasurementsRow row = _dsOrders.AdasMeasurements.AddAdasMeasurementsRow(orderId);
            SaveChanges();
            return row.AdasMeasurementId;
        }

        delegate void AdasMeasurementsDeleteDelegate(int adasMeasurementId);
        /// <summary>
        /// Uses the same marshalling as Add. Because Invoke is synchronous, the method returns only
        /// after the delete has run on Parent's thread.
        /// </summary>
        void IAdasMeasurements.Delete(int adasMeasurementId)
        {
            if (Parent.InvokeRequired)
            {
                Parent.Invoke(new AdasMeasurementsDeleteDelegate(AdasMeasurements.Delete), adasMeasurementId);
                return;
            }

            // The id must exist locally, because the row found here is deleted without a null
            // check.
            DatasetOrderSubject.AdasMeasurementsRow dr = _dsOrders.AdasMeasurements.FindByAdasMeasurementId(adasMeasurementId);
            dr.Delete();
            SaveChanges();
        }

        /// <summary>
        /// Fills all Adas measurements through a data-access object that is disposed right after
        /// the call.
        /// </summary>
        int IAdasMeasurements.Fill(DataSet dataset)
        {
            using (AdasMeasurements adasMeasurements = new AdasMeasurements())
            {
                return adasMeasurements.Fill(dataset);
            }
        }

        /// <summary>
        /// Passes orderId to the data-access object, so only that order's measurements are
        /// requested.
        /// </summary>
        int IAdasMeasurements.Fill(DataSet dataset, int orderId)
        {
            using (AdasMeasurements adasMeasurements = new AdasMeasurements())
            {
                return adasMeasurements.Fill(dataset, orderId);
            }
        }

        /// <summary>
        /// Reads only the local table and does not query the database, so measurements not yet
        /// filled for this order are not found. When none match, it returns an empty array.
        /// </summary>
        AdasMeasurement[] IAdasMeasurements.FindAdasMeasurements(int orderId)
        {
            List<AdasMeasurement> results = new List<AdasMeasurement>();
            // The cast works because a typed table's Select builds its result array with the
            // table's own row type.
            DatasetOrderSubject.AdasMeasurementsRow[] rows = (DatasetOrderSubject.AdasMeasurementsRow[])_dsOrders.AdasMeasurements.Select("OrderId = " + orderId);
            if (rows.Length > 0)
            {
                foreach (DatasetOrderSubject.AdasMeasurementsRow row in rows)
                {
                    AdasMeasurement adas = new AdasMeasurement();
                    adas.AdasMeasurementId = row.AdasMeasurementId;
                    adas.OrderId = row.OrderId;
                    results.Add(adas);
                }
            }
            return results.ToArray();

        }

        int IAdasMeasurements.Update(DataSet dataset)
        {
            using (AdasMeasurements adasMeasurements = new AdasMeasurements())
            {
                return adasMeasurements.Update(dataset);
            }
        }
        #endregion Adas Measurmenets

        #region Adas Measurement Values

        /// <summary>
        /// Passes measurement id, type id and value to the int-returning Add. The resulting id is
        /// stored on the same instance, which is then returned.
        /// </summary>
        AdasMeasurementValue IAdasMeasurementValues.Add(AdasMeasurementValue adasMeasurementValue)
        {
            adasMeasurementValue.AdasMeasurementValueId = AdasMeasurementValues.Add(adasMeasurementValue.AdasMeasurementId, adasMeasurementValue.AdasMeasurementTypeId, adasMeasurementValue.Value);
            return adasMeasurementValue;
        }

        delegate int AdasMeasurementValuesAddDelegate(int adasMeasurementId, int adasMeasurementTypeId, double value);

        /// <summary>
        /// Uses the same thread marshalling as measurement Add. Off Parent's thread, the three
        /// arguments go through Control.Invoke and the id it returns is unboxed.
        /// </summary>
        int IAdasMeasurementValues.Add(int adasMeasurementId, int adasMeasurementTypeId, double value)
        {
            if (Parent.InvokeRequired)
            {
                return (int)Parent.Invoke(new AdasMeasurementValuesAddDelegate(AdasMeasurementValues.Add), adasMeasurementId, adasMeasurementTypeId, value);
            }

            // The new row's id is read after SaveChanges, as with measurements.
            DatasetOrderSubject.AdasMeasurementValuesRow row = _dsOrders.AdasMeasurementValues.AddAdasMeasurementValuesRow(adasMeasurementId, adasMeasurementTypeId, value);
            SaveChanges();
            return row.AdasMeasurementValueId;
        }

        delegate void AdasMeasurementValuesDeleteDelegate(int adasMeasurementValueId);
        void IAdasMeasurementValues.Delete(int adasMeasurementValueId)
        {
            if (Parent.InvokeRequired)
            {
                Parent.Invoke(new AdasMeasurementValuesDeleteDelegate(AdasMeasurementValues.Delete), adasMeasurementValueId);
                return;
            }
            // The id must be present in the table, because the row found here is deleted without a
            // null check.
            DatasetOrderSubject.AdasMeasurementValuesRow dr = _dsOrders.AdasMeasurementValues.FindByAdasMeasurementValueId(adasMeasurementValueId);
            dr.Delete();
            SaveChanges();
        }

        int IAdasMeasurementValues.Fill(DataSet dataset)
        {
            using (AdasMeasurementValues adasMeasurementValues = new AdasMeasurementValues())
            {
                return adasMeasurementValues.Fill(dataset);
            }
        }

        /// <summary>
        /// Passes adasMeasurementId to the data-access object, so only one measurement's values are
        /// requested.
        /// </summary>
        int IAdasMeasurementValues.Fill(DataSet dataset, int adasMeasurementId)
        {
            using (AdasMeasurementValues adasMeasurementValues = new AdasMeasurementValues())
            {
                return adasMeasurementValues.Fill(dataset, adasMeasurementId);
            }
        }

        /// <summary>
        /// Copies all four fields of each local value row that belongs to the measurement. It
        /// returns an empty array when none match, and it never queries the database.
        /// </summary>
        AdasMeasurementValue[] IAdasMeasurementValues.FindAdasMeasurementValues(int adasMeasurementId)
        {
            List<AdasMeasurementValue> results = new List<AdasMeasurementValue>();
            DatasetOrderSubject.AdasMeasurementValuesRow[] rows = (DatasetOrderSubject.AdasMeasurementValuesRow[])_dsOrders.AdasMeasurementValues.Select("AdasMeasurementId = " + adasMeasurementId);
            if (rows.Length > 0)
            {
                foreach (DatasetOrderSubject.AdasMeasurementValuesRow row in rows)
                {
                    AdasMeasurementValue adas = new AdasMeasurementValue();
                    adas.AdasMeasurementValueId = row.AdasMeasurementValueId;
                    adas.AdasMeasurementId = row.AdasMeasurementId;
                    adas.AdasMeasurementTypeId = row.AdasMeasurementTypeId;
                    adas.Value = row.Value;
                    results.Add(adas);
                }
            }
            return results.ToArray();
        }

        int IAdasMeasurementValues.Update(DataSet dataset)
        {
            using (AdasMeasurementValues adasMeasurementValues = new AdasMeasurementValues())
            {
                return adasMeasurementValues.Update(dataset);
            }
        }

        delegate void AdasMeasurementValuesUpdateDelegate(int adasMeasurementValueId, int adasMeasurementTypeId, double value);
        /// <summary>
        /// Changes only the type and the value of an existing row, leaving AdasMeasurementId as it
        /// was. It marshals to Parent's thread the same way Add does.
        /// </summary>
        void IAdasMeasurementValues.Update(int adasMeasurementValueId, int adasMeasurementTypeId, double value)
        {
            if (Parent.InvokeRequired)
            {
                Parent.Invoke(new AdasMeasurementValuesUpdateDelegate(AdasMeasurementValues.Update), adasMeasurementValueId, adasMeasurementTypeId, value);
                return;
            }
            DatasetOrderSubject.AdasMeasurementValuesRow row = _dsOrders.AdasMeasurementValues.FindByAdasMeasurementValueId(adasMeasurementValueId);
            // An unknown id changes nothing locally, but SaveChanges below still runs.
            if (row != null)
            {
                row.BeginEdit();
                row.AdasMeasurementTypeId = adasMeasurementTypeId;
                row.Value = value;
                row.EndEdit();
            }
            SaveChanges();
        }

        #endregion Adas Measurement Values

        #region Adas Measurement Type

        /// <summary>
        /// Uses a primary-key lookup. It returns null when the type id is not loaded, otherwise a
        /// copy with its AdasTypeId and Description.
        /// </summary>
        AdasMeasurementType IAdasMeasurementTypes.Find(int adasMeasurementTypeId)
        {
            DatasetOrderSubject.AdasMeasurementTypesRow row = _dsOrders.AdasMeasurementTypes.FindByAdasMeasurementTypeId(adasMeasurementTypeId);
            if (row == null)
                return null;
            return new AdasMeasurementType
            {
                AdasMeasurementTypeId = row.AdasMeasurementTypeId,
                AdasTypeId = row.AdasTypeId,
                Description = row.Description
            };
        }

        int IAdasMeasurementTypes.Fill(DataSet dataset)
        {
            // AdasMeasurementTypes resolves through the using alias to the class in
            // CALVENIA.HomeBase.ds. That object is disposed as soon as Fill returns.
            using (AdasMeasurementTypes adasMeasurementTypes = new AdasMeasurementTypes())
            {
                return adasMeasurementTypes.Fill(dataset);
            }
        }
        #endregion Adas Measurement Type

        #region Adas Type

        /// <summary>
        /// Uses a primary-key lookup on AdasTypes. It returns null for an id that is not loaded,
        /// otherwise a copy of the id and Description.
        /// </summary>
        AdasType IAdasTypes.Find(int adasTypeId)
        {
            DatasetOrderSubject.AdasTypesRow row = _dsOrders.AdasTypes.FindByAdasTypeId(adasTypeId);
            if (row == null)
                return null;
            return new AdasType
            {
                AdasTypeId = row.AdasTypeId,
                Description = row.Description
            };
        }

        int IAdasTypes.Fill(DataSet dataset)
        {
            // AdasTypes resolves through the using alias to the CALVENIA.HomeBase.ds class. The
            // result of its Fill is returned unchanged.
            using (AdasTypes adasMeasurementType = new AdasTypes())
            {
                return adasMeasurementType.Fill(dataset);
            }
        }
        #endregion Adas Type


        #endregion

        //Order Subject Region
        #region Order Subject
        /// <summary>
        /// IOrderSubject
        /// Method needed to implement IOrderSubject
        /// </summary>
        public void DeleteCurrentVehicleItem()
        {
            // Does nothing when no vehicle is current. Otherwise the VehicleId column is converted
            // with Convert.ToInt32, which throws on a DBNull value, and then passed to
            // Vehicles.Delete.
            if (_currentVehicleItem != null)
            {
                Vehicles.Delete(Convert.ToInt32(_currentVehicleItem["VehicleId"]));
            }
        }

        public void DeleteCurrentOrderItem()
        {
            if (_currentOrderItem != null)
            {
                // Same pattern, taking the id from the current order's OrderId column.
                Orders.Delete(Convert.ToInt32(_currentOrderItem["OrderId"]));
            }
        }

        public void DeleteCurrentOrderDetailItem()
        {
            if (_currentOrderDetailItem != null)
            {
                // Same pattern, taking the id from the current order detail's OrderDetailId
                // column.
                OrderDetails.Delete(Convert.ToInt32(_currentOrderDetailItem["OrderDetailId"]));
            }
        }

        public void DeleteCurrentEmployeeItem()
        {
            if (_currentEmployeeItem != null)
            {
                Employees.Delete(Convert.ToInt32(_currentEmployeeItem["EmployeeId"]));
            }
        }

        public void DeleteCurrentCustomerItem()
        {
            // Unlike the other deletes here, this one reads the current customer through the
            // CurrentCustomerItem property rather than a field.
            if (CurrentCustomerItem != null)
            {
                Customers.Delete(Convert.ToInt32(CurrentCustomerItem["CustomerId"]));
            }
        }

        public void DeleteCurrentVehicleCriteriaItem()
        {
            if (_currentVehiclesCriteriaItem != null)
            {
                // Takes the id from the VehicleCriteriaId column of the current criteria item.
                VehiclesCriteria.Delete(Convert.ToInt32(_currentVehiclesCriteriaItem["VehicleCriteriaId"]));
            }
        }

        public void DeleteCurrentXMLVehicleCriteriaItem()
        {
            if (!String.IsNullOrEmpty(currentXmlVehicleCriteriaName))
            {
                // The path is relative to the working directory, so the name Truck deletes
                // Configurations\Truck.xml. File.Delete raises no error when that file does not
                // exist.
                File.Delete(@"Configurations\" + currentXmlVehicleCriteriaName + ".xml");
            }
        }

        public void DeleteFrameConfiguration()
        {
            if (!string.IsNullOrEmpty(SelectedFrameConfigurationName))
            {
                string filePath = "FrameConfigurations" + "\\" + SelectedFrameConfigurationName + ".xml";
                // A missing file is skipped. The path FrameConfigurations\<name>.xml is relative
                // to the working directory.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }

        public void DeleteCurrentManufacturerItem()
        {
            if (_currentManufacturerItem != null)
            {
                // Takes the id from the current manufacturer's ManufacturerId column.
                Manufacturers.Delete(Convert.ToInt32(_currentManufacturerItem["ManufacturerId"]));
            }
        }

        public void DeleteCurrentModelsItem()
        {
            if (_currentModelsItem != null)
            {
                // Takes the id from the ModelsId column of the current models item.
                Models.Delete(Convert.ToInt32(_currentModelsItem["ModelsId"]));
            }
        }

        public void CopyVehicleConfiguration()
        {
            if (!string.IsNullOrEmpty(currentXmlVehicleCriteriaName))
            {
                // GetFiles returns paths that include the Configurations\ prefix, so the Contains
                // test below runs against full paths.
                string[] fileNames = Directory.GetFiles("Configurations");
                // Example: with Truck.xml and Truck(1).xml present, one file contains Truck and
                // ends with ").xml". suffixNum becomes 2, so the copy is named Truck(2). Any other
                // path that contains the name and ends that way also raises the count.
                int suffixNum = 1;

                foreach (string fileName in fileNames)
                {
                    if (fileName.Contains(currentXmlVehicleCriteriaName))
                    {
                        if (fileName.EndsWith(").xml"))
                        {
                            suffixNum++;
                        }
                    }
                }
                AxleConfiguration config = new AxleConfiguration();
                XmlSerializer xml = new XmlSerializer(typeof(AxleConfiguration));

                // The source is read from Configurations\<name>.xml and deserialized. The result
                // replaces the empty instance created above.
                using (StreamReader sr = new StreamReader(@"Configurations\" + currentXmlVehicleCriteriaName + ".xml"))
                {
                    config = (AxleConfiguration)xml.Deserialize(sr);
                    sr.Close();
                    sr.Dispose();
                }

                // Only Name changes, so every other setting of the source configuration is carried
                // into the copy.
                config.Name = currentXmlVehicleCriteriaName + "(" + suffixNum + ")";

                // The copy is written under its new name. XmlWriter.Create overwrites any existing
                // file with that name.
                using (XmlWriter writer = XmlWriter.Create(@"Configurations\" + config.Name + ".xml"))
                {
                    XmlSerializer xmlserializer = new XmlSerializer(typeof(AxleConfiguration));
                    xmlserializer.Serialize(writer, config);
                }

                // The navigator is refreshed only after the new file has been written, so the copy
                // can appear in it.
                UpdateVehicleCriteriaNavigatorviewNode();
            }
        }

        public void SaveAxleConfiguration(string fileName, AxleConfiguration configuration)
        {
            // Configurations whose name starts with "Calvenia" are never saved and raise no
            // NewAxleConfiguration event; only other names reach Save.
            if (!configuration.Name.StartsWith("Calvenia"))
            {
                configuration.Save();
                // The event carries the saved name and is raised only after Save returns. With no
                // subscribers, the null-conditional call does nothing.
                NewAxleConfiguration?.Invoke(this, new NewAxleConfigurationArgs(configuration.Name));
            }
        }

        void IDisposable.Dispose()
        {
        }

        public void SetLogger(ILogger logger)
        {
            // Replaces any logger set before.
            _logger = logger;
        }
        #endregion Order Subject

        #region My Stuff

        #region Command Logic

        /// <summary>
        /// Contains command logic for diallowing access to certain commands.
        /// Things like editing/deleing orders, vehicle, customers, etc
        /// </summary>
        private void InitializeCommandLogic()
        {
            // Each line adds one handler, so calling this method twice would run every handler
            // twice per event. Most events go to UpdateCommandStatus. Manufacturer position
            // changes have their own handler.
            OnOrderPositionChanged += new EventHandler(OrderPositionChanged_Event);
            OnOrderDetailsPositionChanged += new EventHandler(OrderDetailsPositionChanged);
            OnEmployeesDataChanged += new EventHandler(EmployeesDataChanged);
            OnEmployeePositionChanged += new EventHandler(EmployeePositionChanged);
            OnVehiclesCriteriaDataChanged += new EventHandler(VehiclesCriteriaDataChanged);
            OnVehiclesCriteriaPositionChanged += new EventHandler(VehiclesCriteriaPositionChanged);
            OnVehiclesPositionChanged += new EventHandler(VehiclesPositionChanged);
            OnCustomersPositionChanged += new EventHandler(CustomersPositionChanged);
            OnFrameDataChanged += new EventHandler(FrameDataChanged);
            OnManufacturersPositionChanged += new EventHandler(ManufacturersPositionChanged);
            SynchronizationsDataChanged += new EventHandler(DoSynchronizationsDataChanged);
        }

        #region Events

        public void OrderPositionChanged_Event(object sender, EventArgs e)
        {
            UpdateCommandStatus(sender);
        }

        private void OrderDetailsPositionChanged(object sender, EventArgs e)
        {
            UpdateCommandStatus(sender);
        }

        private void EmployeesDataChanged(object sender, EventArgs e)
        {
            UpdateCommandStatus(sender);
        }

        private void EmployeePositionChanged(object sender, EventArgs e)
        {
            UpdateCommandStatus(sender);
        }

        private void VehiclesCriteriaDataChanged(object sender, EventArgs e)
        {
            UpdateCommandStatus(sender);
        }

        private void VehiclesCriteriaPositionChanged(object sender, EventArgs e)
        {
            UpdateCommandStatus(sender);
        }
        private void VehiclesPositionChanged(object sender, EventArgs e)
        {
            UpdateCommandStatus(sender);
        }

        private void CustomersPositionChanged(object sender, EventArgs e)
        {
            UpdateCommandStatus(sender);
        }

        private void FrameDataChanged(object sender, EventArgs e)
        {
            UpdateCommandStatus(sender);
        }

        private void ManufacturersPositionChanged(object sender, EventArgs e)
        {
            // The delete command is enabled only when a manufacturer is current and the logged-in
            // employee is an admin. Because && short-circuits, CurrentLoggedInEmployee is read
            // only when an item is current, and it must then be non-null.
            if (CurrentManufacturerItem != null && CurrentLoggedInEmployee.IsAdmin)
            {
                _commandManager.CommandManufacturerDelete.IsEnabled = true;
            }
            else
            {
                _commandManager.CommandManufacturerDelete.IsEnabled = false;
            }

        }

        private void DoSynchronizationsDataChanged(object sender, EventArgs e)
        {
            // Passes this rather than the event's sender.
            UpdateCommandStatus(this);
        }
        #endregion Events

        #region UpdateCommands
        private void UpdateCommandStatus(object sender)
        {
            // The report command is enabled only when an order item is current and CurrentOrderId
            // is not -1. Every other combination disables it.
            if (CurrentOrderItem != null)
            {
                if(CurrentOrderId != -1)
                {
                    _commandManager.CommandReport.IsEnabled = true;
                }
                else if(CurrentLoggedInEmployee != null && CurrentLoggedInEmployee.IsAdmin)
                {
                    _commandManager.CommandReport.IsEnabled = false;
                }
                else
                {
                    _commandManager.CommandReport.IsEnabled = false;
                }
            }
            else
            {
                _commandManager.CommandReport.IsEnabled = false;
            }

            // The plugin command changes only when the detail view exists and has at least one
            // row: enabled for an admin, disabled otherwise. With a null or empty view it keeps
            // its previous state. For example, it stays enabled after moving to an order with no
            // details.
            if (CurrentOrderDetailView != null)
            {
                if(CurrentOrderDetailView.Count > 0)
                {
                    if (CurrentLoggedInEmployee != null && CurrentLoggedInEmployee.IsAdmin)
                    {
                        _commandManager.CommandPlugin.IsEnabled = true;
                    }
                    else
                    {
                        _commandManager.CommandPlugin.IsEnabled = false;
                    }
                }
            }
        }
        #endregion UpdateCommands
        #endregion Command Logic

        #endregion My Stuff
    }
}
