/*
 * Keeps tires, customers, vehicle criteria and frame criteria in the shared typed dataset
 * _dsOrders and writes each change back to storage. Most mutating methods follow one sequence:
 * find or add a row in _dsOrders, set its columns, call SaveChanges, then raise the matching
 * change event, so listeners only see data that has already been saved. The overloads that take a
 * Tire, Customer, VehicleCriteria or FrameCriteria object unpack it and call the field-by-field
 * overload through the Tires, Customers, VehiclesCriteria or FramesCriteria members. The Fill and
 * Update overloads that take a DataSet skip _dsOrders and use a short-lived object from the ds
 * namespace. Customer id 1 and vehicle criteria id 1 are never deleted, and records that point at
 * a deleted one are moved onto id 1.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Windows.Forms;

using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.HomeBase.Interfaces;

using NORVEDEX.Logging.Core;

namespace CALVENIA.HomeBase.Data
{
    public partial class OrderSubject : IOrderSubject, ITires, ICustomers, IVehiclesCriteria, IFramesCriteria
    {
        #region Interface ITires Members

        /// <summary>
        /// Passes every Tire property to the field-by-field overload, so the thread marshalling,
        /// saving and event raising all happen there.
        /// </summary>
        void ITires.Update(Tire tire)
        {
            Tires.Update(tire.TireId, tire.WheelId, tire.TireNumber, tire.Size, tire.LifeTime, tire.Pressure, tire.BalanceInOvality, tire.RimDeviation, tire.Manufacture, tire.Model, tire.PatternInner, tire.PatternCenter, tire.PatternInnerCenter, tire.PatternOuter, tire.Height, tire.Width, tire.AspectRatio, tire.RadialConstructionType, tire.PatternImage, tire.TireType, tire.DiagnosticIssue);
        }

        /// <summary>
        /// Creates a temporary ds.Tires loader, fills the caller's DataSet and disposes the loader
        /// when done. It returns the loader's count unchanged and never touches _dsOrders.
        /// </summary>
        int ITires.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Tires dsTires = new CALVENIA.HomeBase.ds.Tires())
            {
                return dsTires.Fill(dataSet);
            }
        }

        /// <summary>
        /// Same as the single-argument Fill, except the loader also receives WheelId.
        /// </summary>
        int ITires.Fill(DataSet dataSet, int WheelId)
        {
            using (CALVENIA.HomeBase.ds.Tires dsTires = new CALVENIA.HomeBase.ds.Tires())
            {
                return dsTires.Fill(dataSet, WheelId);
            }
        }

        /// <summary>
        /// Parent.InvokeRequired is true when the caller is not on the thread that owns Parent. In
        /// that case the call is sent back into this same method through Parent.Invoke with the
        /// same arguments. On the owning thread InvokeRequired is false, so that second pass takes
        /// the else branch and edits the row.
        /// </summary>
        void ITires.Update(int tireId, int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue)
        {
            if (Parent.InvokeRequired)
            {
                Parent.Invoke(new TiresUpdateDelegate(((ITires)this).Update), tireId, wheelId, tireNumber, size, lifeTime, pressure, balanceInOvality, rimDeviation, manufacture, model, patternInner, patternCenter, patternInnerCenter, patternOuter, height, width, aspectRatio, radialConstructionType, patternImage, tireType, diagnosticIssue);
            }
            else
            {
                // Does the edit on the owning thread. FindByTireId looks the row up by primary key
                // in the shared dataset.
                DatasetOrderSubject.TiresRow tiresRow = this._dsOrders.Tires.FindByTireId(tireId);
                // BeginEdit and EndEdit wrap all the assignments, so the row's change
                // notifications fire once at EndEdit with every column already set.
                tiresRow.BeginEdit();
                tiresRow.WheelId = wheelId;
                tiresRow.TireNumber = tireNumber;
                tiresRow.Size = size;
                tiresRow.LifeTime = lifeTime;
                tiresRow.Pressure = pressure;
                tiresRow.BalanceInOvality = balanceInOvality;
                tiresRow.RimDeviation = rimDeviation;
                tiresRow.Manufacture = manufacture;
                tiresRow.Model = model;
                tiresRow.PatternInner = patternInner;
                tiresRow.PatternCenter = patternCenter;
                tiresRow.PatternOuter = patternOuter;
                tiresRow.Height = height;
                tiresRow.Width = width;
                tiresRow.AspectRatio = aspectRatio;
                tiresRow.RadialConstructionType = radialConstructionType;
                tiresRow.PatternImage = patternImage;
                tiresRow.PatternInnerCenter = patternInnerCenter;
                // The column is a short, so tireType is narrowed. In an unchecked context a value
                // above 32767 wraps around, for example 40000 becomes -25536.
                tiresRow.TireType = (short)tireType;
                tiresRow.DiagnosticIssue = diagnosticIssue;
                tiresRow.EndEdit();

                // Saves before raising the event, so handlers that reload tires get the stored
                // values.
                SaveChanges();
                this.FireOnTiresDataChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes every Tire property to the field-by-field Add, which does the marshalling, saving
        /// and event raising.
        /// </summary>
        int ITires.Add(Tire tire)
        {
            return Tires.Add(tire.WheelId, tire.TireNumber, tire.Size, tire.LifeTime, tire.Pressure, tire.BalanceInOvality, tire.RimDeviation, tire.Manufacture, tire.Model, tire.PatternInner, tire.PatternCenter, tire.PatternInnerCenter, tire.PatternOuter, tire.Height, tire.Width, tire.AspectRatio, tire.RadialConstructionType, tire.PatternImage, tire.TireType, tire.DiagnosticIssue);
        }

        /// <summary>
        /// Uses the same marshalling as Update. Parent.Invoke returns the inner call's return value
        /// as an object, so it is cast back to int to hand the new TireId to a caller on another
        /// thread.
        /// </summary>
        int ITires.Add(int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue)
        {
            if (Parent.InvokeRequired)
            {
                return (int)Parent.Invoke(new TiresAddDelegate(((ITires)this).Add), wheelId, tireNumber, size, lifeTime, pressure, balanceInOvality, rimDeviation, manufacture, model, patternInner, patternCenter, patternInnerCenter, patternOuter, height, width, aspectRatio, radialConstructionType, patternImage, tireType, diagnosticIssue);
            }
            else
            {
                // AddTiresRow takes the table's columns in their own order, not this method's
                // parameter order. That is why patternInnerCenter goes after patternImage here and
                // tireType is narrowed to short.
                DatasetOrderSubject.TiresRow tiresRow = this._dsOrders.Tires.AddTiresRow(wheelId, tireNumber, size, lifeTime, pressure, balanceInOvality, rimDeviation, manufacture, model, patternInner, patternCenter, patternOuter, height, width, aspectRatio, radialConstructionType, patternImage, patternInnerCenter, (short)tireType, diagnosticIssue);
                SaveChanges();
                this.FireOnTiresDataChange(this, EventArgs.Empty);
                // Reads TireId after SaveChanges, so the caller gets whatever id the row holds
                // once it has been saved.
                return tiresRow.TireId;
            }
        }

        /// <summary>
        /// Unlike Update and Add, this method does not marshal onto Parent's thread and runs on the
        /// calling thread.
        /// </summary>
        void ITires.DeleteAllByWheel(int WheelId)
        {
            // Builds the filter from the numeric id. The typed table creates its Select result as
            // a TiresRow array, which is why the cast works.
            DatasetOrderSubject.TiresRow[] tiresRows = (DatasetOrderSubject.TiresRow[])_dsOrders.Tires.Select("WheelId = " + WheelId.ToString());
            // With no matching tires it returns early, so nothing is saved and no event is raised.
            if (tiresRows.Length == 0) return;

            // Delete marks each row as deleted, and the single SaveChanges after the loop removes
            // all of them from storage together.
            foreach (DatasetOrderSubject.TiresRow tiresRow in tiresRows)
                tiresRow.Delete();
            SaveChanges();
            this.FireOnTiresDataChange(this, EventArgs.Empty);
        }
        #endregion Interface ITires Members

        #region Interface ICustomers Members

        /// <summary>
        /// Writes the caller's DataSet through a temporary ds.Customers object. _dsOrders, the
        /// current customer item and the customer events are all left alone.
        /// </summary>
        int ICustomers.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Customers dsCustomers = new CALVENIA.HomeBase.ds.Customers(null))
            {
                return dsCustomers.Update(dataSet);
            }
        }

        /// <summary>
        /// Fills the caller's DataSet through a temporary ds.Customers object and returns its
        /// count. _dsOrders is not filled here.
        /// </summary>
        int ICustomers.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Customers dsCustomers = new CALVENIA.HomeBase.ds.Customers(null))
            {
                return dsCustomers.Fill(dataSet);
            }
        }

        void ICustomers.Delete(int CustomerId)
        {
            // Do not delete the universal customer
            if (CustomerId == 1) return;

            // Find orders by the customer;  If any exist, move
            // them to the universal customer
            DataRow[] customerOrders = this._dsOrders.Orders.Select("CustomerId=" + CustomerId.ToString(), "", DataViewRowState.CurrentRows);
            // Only rows in DataViewRowState.CurrentRows are matched, so orders already marked
            // deleted are not moved.
            if (customerOrders.Length != 0)
            {
                foreach (DataRow customerOrder in customerOrders)
                {
                    customerOrder["CustomerId"] = 1;
                    // Setting ChangeDate along with the new owner makes each moved order look
                    // modified when it is saved.
                    customerOrder["ChangeDate"] = System.DateTime.Now;
                }
            }

            //find the customer by id
            DatasetOrderSubject.CustomersRow customerRow = this._dsOrders.Customers.FindByCustomerId(CustomerId);
            // Deleting the customer row and moving its orders are saved by the same SaveChanges
            // call.
            customerRow.Delete();
            SaveChanges();
            // Moves the current customer to the last entry of CurrentCustomersView, or to null if
            // the view is empty, so it never stays on the deleted customer.
            this._currentCustomerItem = (this.CurrentCustomersView.Count > 0) ? CurrentCustomersView[CurrentCustomersView.Count - 1] : null;
            // The order event fires before the customer events because the customer's orders were
            // moved to customer 1.
            this.FireOnOrderDataChanged(this, EventArgs.Empty);
            this.FireOnCustomersDataChanged(this, EventArgs.Empty);
            OnCustomersDataInfoChanged?.Invoke(new Customer() { CustomerId = customerRow.CustomerId },  DataRowState.Deleted);
        }

        /// <summary>
        /// Returns null when no row has CustomerId. Otherwise it returns a new Customer copied from
        /// the row, so changing that object does not change the dataset.
        /// </summary>
        Customer ICustomers.Find(int CustomerId)
        {
            Customer customer = null;
            DatasetOrderSubject.CustomersRow customerRow = this._dsOrders.Customers.FindByCustomerId(CustomerId);
            if (customerRow != null)
            {
                customer = new Customer()
                {
                    CustomerId = customerRow.CustomerId,
                    CompanyName = customerRow.CompanyName,
                    FirstName = customerRow.FirstName,
                    LastName = customerRow.LastName,
                    ContactTitle = customerRow.ContactTitle,
                    Address = customerRow.Address,
                    City = customerRow.City,
                    Region = customerRow.Region,
                    PostalCode = customerRow.PostalCode,
                    Country = customerRow.Country,
                    Phone = customerRow.Phone,
                    Fax = customerRow.Fax,
                    Email = customerRow.Email,
                    PasswordHash = customerRow.PasswordHash,
                    Salt = customerRow.Salt
                };
            }
            return customer;
        }

        /// <summary>
        /// Passes every Customer property, including PasswordHash and Salt, to the field-by-field
        /// overload.
        /// </summary>
        void ICustomers.Update(Customer customer)
        {
            Customers.Update(customer.CustomerId, customer.CompanyName, customer.FirstName, customer.LastName, customer.ContactTitle, customer.Address, customer.City, customer.Region, customer.PostalCode, customer.Country, customer.Phone, customer.Fax, customer.Email, customer.PasswordHash, customer.Salt);
        }

        /// <summary>
        /// Every column is overwritten, including PasswordHash and Salt. A caller that only wants
        /// to change the address still has to pass the current values of all the other fields.
        /// </summary>
        void ICustomers.Update(int customerId, string companyName, string firstName, string lastName, string contactTitle, string address, string city, string region, string postalCode, string country, string phone, string fax, string email, string passwordHash, string salt)
        {
            DatasetOrderSubject.CustomersRow customersRow = this._dsOrders.Customers.FindByCustomerId(customerId);
            customersRow.BeginEdit();
            customersRow.CompanyName = companyName;
            customersRow.FirstName = firstName;
            customersRow.LastName = lastName;
            customersRow.ContactTitle = contactTitle;
            customersRow.Address = address;
            customersRow.City = city;
            customersRow.Region = region;
            customersRow.PostalCode = postalCode;
            customersRow.Country = country;
            customersRow.Phone = phone;
            customersRow.Fax = fax;
            customersRow.Email = email;
            customersRow.PasswordHash = passwordHash;
            customersRow.Salt = salt;
            customersRow.EndEdit();

            SaveChanges();

            this.FireOnCustomersDataChanged(this, EventArgs.Empty);
            // Builds the Customer for OnCustomersDataInfoChanged from the arguments, not from the
            // row, and marks it DataRowState.Modified so subscribers can tell it apart from an add
            // or a delete.
            OnCustomersDataInfoChanged?.Invoke(new Customer() { CustomerId = customerId,  Address = address, City = city, CompanyName = companyName, ContactTitle = contactTitle, Country = country, Email = email, Fax = fax, FirstName = firstName, LastName = lastName, PasswordHash = passwordHash, Phone = phone, PostalCode = postalCode, Region = region, Salt = salt }, DataRowState.Modified);
        }

        /// <summary>
        /// Passes the Customer's fields to the field-by-field Add. CustomerId is not passed because
        /// the row is given a new id.
        /// </summary>
        int ICustomers.Add(Customer customer)
        {
            return Customers.Add(customer.CompanyName, customer.FirstName, customer.LastName, customer.ContactTitle, customer.Address, customer.City, customer.Region, customer.PostalCode, customer.Country, customer.Phone, customer.Fax, customer.Email, customer.PasswordHash, customer.Salt);
        }

        int ICustomers.Add(string companyName, string firstName, string lastName, string contactTitle , string address, string city, string region, string postalCode, string country, string phone, string fax, string email, string passwordHash, string salt)
        {
            //Add row to Orders Dataset
            DatasetOrderSubject.CustomersRow customerRow = this._dsOrders.Customers.AddCustomersRow(companyName, firstName, lastName, contactTitle, address, city, region, postalCode, country, phone, fax, email, passwordHash, salt);
            // ValidateCustomerId runs only after SaveChanges, because the entry in
            // _addedCustomerIdMap that it looks up is keyed by the id the row had when it was
            // added.
            SaveChanges();
            // customerRow is passed by ref because ValidateCustomerId may replace it with a
            // different row for the same customer, and every later line reads the replacement.
            this.ValidateCustomerId(ref customerRow);

            //Update current item...
            if (this._currentCustomersView.Count > 0)
            {
                // Find gives the new id's position in _currentCustomersView, and that position
                // selects the item that becomes CurrentCustomerItem.
                this.CurrentCustomerItem = this._currentCustomersView[this._currentCustomersView.Find(Convert.ToInt32(customerRow.CustomerId))];
            }

            this.FireOnCustomersDataChanged(this, EventArgs.Empty);
            // The event carries the id after validation together with the field values the caller
            // passed, marked DataRowState.Added.
            OnCustomersDataInfoChanged?.Invoke(new Customer() { CustomerId = customerRow.CustomerId, Address = address, City = city, CompanyName = companyName, ContactTitle = contactTitle, Country = country, Email = email, Fax = fax, FirstName = firstName, LastName = lastName, PasswordHash = passwordHash, Phone = phone, PostalCode = postalCode, Region = region, Salt = salt}, DataRowState.Added);
            // Returns the id from the row that may have been replaced, so callers get the id after
            // validation.
            return customerRow.CustomerId;
        }

        /// <summary>
        /// Compares the row's id with the id stored for it in _addedCustomerIdMap. For example, if
        /// the row has id 57 and the map holds 57→63, the row with id 57 is removed, the Customers
        /// table is filled again from storage, and row then points at the row with id 63.
        /// </summary>
        private void ValidateCustomerId(ref DatasetOrderSubject.CustomersRow row)
        {
            int tempId = this.getSavedCustomerId(row.CustomerId);
            // Returns without changes when the stored id equals the row's id or when no entry
            // exists. The row stays as it is in both cases.
            if (tempId == row.CustomerId || tempId == -1) return;

            this._dsOrders.Customers.RemoveCustomersRow(row);
            CALVENIA.HomeBase.ds.Customers customers = new CALVENIA.HomeBase.ds.Customers(null);
            // Fills _dsOrders again so that the row with the stored id is in memory before
            // FindByCustomerId looks for it.
            customers.Fill(this._dsOrders);

            row = this._dsOrders.Customers.FindByCustomerId(tempId);
        }

        /// <summary>
        /// Each entry can be read only once: it is removed as it is returned. A second call with
        /// the same oldId returns -1. An id that was actually stored as -1 also looks the same as a
        /// missing entry.
        /// </summary>
        private int getSavedCustomerId(int oldId)
        {
            if(!this._addedCustomerIdMap.ContainsKey(oldId)) return -1;

            int id = this._addedCustomerIdMap[oldId];
            this._addedCustomerIdMap.Remove(oldId);
            return id;
        }

        /// <summary>
        /// Returns an empty array, not null, when the table has no rows. Each Customer is a copy,
        /// so changing it does not change the dataset.
        /// </summary>
        Customer[] ICustomers.GetAll()
        {
            ArrayList altReturn = new ArrayList();
            DatasetOrderSubject.CustomersRow[] customersRows = (DatasetOrderSubject.CustomersRow[])_dsOrders.Customers.Select();
            if (customersRows.Length != 0)
            {
                foreach (DatasetOrderSubject.CustomersRow customersRow in customersRows)
                {
                    Customer customer = new Customer()
                    {
                        CustomerId = customersRow.CustomerId,
                        CompanyName = customersRow.CompanyName,
                        FirstName = customersRow.FirstName,
                        LastName = customersRow.LastName,
                        ContactTitle = customersRow.ContactTitle,
                        Address = customersRow.Address,
                        City = customersRow.City,
                        Region = customersRow.Region,
                        PostalCode = customersRow.PostalCode,
                        Country = customersRow.Country,
                        Phone = customersRow.Phone,
                        Fax = customersRow.Fax,
                        Email = customersRow.Email,
                        PasswordHash = customersRow.PasswordHash,
                        Salt = customersRow.Salt
                    };
                    altReturn.Add(customer);
                }
            }
            // ToArray with typeof(Customer) creates a typed array, so the cast to Customer[]
            // succeeds.
            return (Customer[])altReturn.ToArray(typeof(Customer));
        }

        #endregion Interface ICustomers Members

        #region Interface IVehiclesCriteria Members

        /// <summary>
        /// Copies the whole tree under one vehicle criterion into new rows: the vehicle criterion,
        /// its frames, each frame's axles and each axle's wheels. For example, a source with 2
        /// frames, 3 axles per frame and 2 wheels per axle yields 1+2+6+12 = 21 new rows.
        /// </summary>
        int IVehiclesCriteria.CopyVehicleCriteria(int vehicleCriteriaId)
        {
            DatasetOrderSubject.VehiclesCriteriaRow vehicleCriteriaRow = null;

            DatasetOrderSubject.VehiclesCriteriaRow existVehicleCriteriaRow = this._dsOrders.VehiclesCriteria.FindByVehicleCriteriaId(vehicleCriteriaId);
            if (existVehicleCriteriaRow != null)
            {
                // The copy's status is set to 3, not to the source's Status. Every other column is
                // copied from the source row.
                vehicleCriteriaRow = this._dsOrders.VehiclesCriteria.AddVehiclesCriteriaRow(3,
                    existVehicleCriteriaRow.VehicleType, existVehicleCriteriaRow.RightHandDrive,
                    existVehicleCriteriaRow.Manufacturer, existVehicleCriteriaRow.Model,
                    existVehicleCriteriaRow.Name, existVehicleCriteriaRow.Comment, existVehicleCriteriaRow.Length,
                    existVehicleCriteriaRow.UseCriteria, existVehicleCriteriaRow.LoadType, existVehicleCriteriaRow.RoadType,
                    existVehicleCriteriaRow.CountriesIsoCode3, existVehicleCriteriaRow.FrameType, existVehicleCriteriaRow.CabTowerLength,
                    existVehicleCriteriaRow.ThroatLength);

                // Children are selected by the source's ids. The new frames point at the new
                // vehicle criterion id, so this filter never matches them.
                DatasetOrderSubject.FramesCriteriaRow[] framesCriteriaRows = (DatasetOrderSubject.FramesCriteriaRow[])_dsOrders.FramesCriteria.Select("VehicleCriteriaId=" + existVehicleCriteriaRow.VehicleCriteriaId.ToString());
                foreach (DatasetOrderSubject.FramesCriteriaRow frameCriteriaRow in framesCriteriaRows)
                {
                    // Each child row is linked through the id that the new parent row got when it
                    // was added. So ids have to be available before SaveChanges is called.
                    DatasetOrderSubject.FramesCriteriaRow newFrameCriteriaRow = this._dsOrders.FramesCriteria.AddFramesCriteriaRow(vehicleCriteriaRow.VehicleCriteriaId, frameCriteriaRow.FrameNumber, frameCriteriaRow.MaxParallelism, frameCriteriaRow.MinParallelism, frameCriteriaRow.Name, frameCriteriaRow.Comment);

                    // Looks up the axles of the source frame, not the new one. The new axles
                    // therefore never show up in this loop.
                    DatasetOrderSubject.AxlesCriteriaRow[] axlesCriteriaRows = (DatasetOrderSubject.AxlesCriteriaRow[])_dsOrders.AxlesCriteria.Select("FrameCriteriaId=" + frameCriteriaRow.FrameCriteriaId.ToString());
                    foreach (DatasetOrderSubject.AxlesCriteriaRow axleCriteriaRow in axlesCriteriaRows)
                    {
                        DatasetOrderSubject.AxlesCriteriaRow newAxleCriteriaRow = this._dsOrders.AxlesCriteria.AddAxlesCriteriaRow(newFrameCriteriaRow.FrameCriteriaId,
                            axleCriteriaRow.Name, axleCriteriaRow.Manufacturer, axleCriteriaRow.Model, axleCriteriaRow.Comment, axleCriteriaRow.AxleType, axleCriteriaRow.AxleNumber, axleCriteriaRow.DoMeasure, axleCriteriaRow.FrontDistance,
                            axleCriteriaRow.MaxTotalToe, axleCriteriaRow.MinTotalToe, axleCriteriaRow.MaxToot20Left, axleCriteriaRow.MinToot20Left, axleCriteriaRow.MaxToot20Right, axleCriteriaRow.MinToot20Right,
                            axleCriteriaRow.MaxTootMaxLeft, axleCriteriaRow.MinTootMaxLeft, axleCriteriaRow.MaxTootMaxRight, axleCriteriaRow.MinTootMaxRight, axleCriteriaRow.MaxOutOfSquare, axleCriteriaRow.MinOutOfSquare, axleCriteriaRow.MaxRatio,
                            axleCriteriaRow.MinRatio, axleCriteriaRow.MaxTwinSteerParallelism, axleCriteriaRow.MinTwinSteerParallelism, axleCriteriaRow.MaxTwinsteerPlay, axleCriteriaRow.MinTwinsteerPlay, axleCriteriaRow.MaxAxlePlay, axleCriteriaRow.MinAxlePlay,
                            axleCriteriaRow.Driven, axleCriteriaRow.MaxToeCentrePoint, axleCriteriaRow.MinToeCentrePoint);

                        DatasetOrderSubject.WheelsCriteriaRow[] wheelsCriteriaRows = (DatasetOrderSubject.WheelsCriteriaRow[])_dsOrders.WheelsCriteria.Select("AxleCriteriaId=" + axleCriteriaRow.AxleCriteriaId.ToString());
                        foreach (DatasetOrderSubject.WheelsCriteriaRow wheelsCriteriaRow in wheelsCriteriaRows)
                        {
                            // AddWheelsCriteriaRow takes Name and Comment before the parent
                            // AxleCriteriaId, following the table's column order.
                            DatasetOrderSubject.WheelsCriteriaRow newWheelsCriteriaRow = this._dsOrders.WheelsCriteria.AddWheelsCriteriaRow(wheelsCriteriaRow.Name, wheelsCriteriaRow.Comment, newAxleCriteriaRow.AxleCriteriaId, wheelsCriteriaRow.RightWheel, wheelsCriteriaRow.MaxToe, wheelsCriteriaRow.MinToe, wheelsCriteriaRow.MaxMaxTurnRight, wheelsCriteriaRow.MaxMaxTurnLeft, wheelsCriteriaRow.MinMaxTurnRight, wheelsCriteriaRow.MinMaxTurnLeft, wheelsCriteriaRow.MaxCamber, wheelsCriteriaRow.MinCamber, wheelsCriteriaRow.MaxKPI, wheelsCriteriaRow.MinKPI, wheelsCriteriaRow.MaxCaster, wheelsCriteriaRow.MinCaster,
                                wheelsCriteriaRow.MaxTOOTLeft, wheelsCriteriaRow.MaxTOOTRight, wheelsCriteriaRow.MinTOOTLeft, wheelsCriteriaRow.MinTOOTRight);
                        }
                    }
                }
            }
            // A single SaveChanges stores the whole copied tree once every row has been added.
            SaveChanges();
            this.FireOnVehiclesCriteriaDataChanged(this, System.EventArgs.Empty);
            return vehicleCriteriaRow.VehicleCriteriaId;
        }

        /// <summary>
        /// Vehicle criterion 1 is the fallback and is never deleted. Vehicles that use any other
        /// criterion are moved onto it first.
        /// </summary>
        void IVehiclesCriteria.Delete(int VehicleCriteriaId)
        {
            if (VehicleCriteriaId == 1) return;

            DataRow[] vehicles = this._dsOrders.Vehicles.Select("VehicleCriteriaId=" + VehicleCriteriaId.ToString(), "", DataViewRowState.CurrentRows);
            if (vehicles.Length != 0)
            {
                foreach (DataRow vehicleCriteria in vehicles)
                    vehicleCriteria["VehicleCriteriaId"] = 1;
                // The vehicles event fires before SaveChanges, so its handlers see the change in
                // memory before it is stored.
                this.FireOnVehiclesDataChanged(this, System.EventArgs.Empty);
            }

            DatasetOrderSubject.VehiclesCriteriaRow vehicleCriteriaRow = this._dsOrders.VehiclesCriteria.FindByVehicleCriteriaId(VehicleCriteriaId);
            vehicleCriteriaRow.Delete();
            SaveChanges();
            // PrepareVehiclesCriteriaView runs before the criteria event is raised, so handlers
            // reading the view do not see the deleted row.
            PrepareVehiclesCriteriaView();
            this.FireOnVehiclesCriteriaDataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the caller's DataSet through a temporary ds.VehiclesCriteria object and returns
        /// its count. _dsOrders is not involved.
        /// </summary>
        int IVehiclesCriteria.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.VehiclesCriteria dsVehiclesCriteria = new CALVENIA.HomeBase.ds.VehiclesCriteria())
            {
                return dsVehiclesCriteria.Update(dataSet);
            }
        }

        /// <summary>
        /// Fills the caller's DataSet through a temporary ds.VehiclesCriteria object and returns
        /// its count.
        /// </summary>
        int IVehiclesCriteria.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.VehiclesCriteria dsVehiclesCriteria = new CALVENIA.HomeBase.ds.VehiclesCriteria())
            {
                return dsVehiclesCriteria.Fill(dataSet);
            }
        }

        VehicleCriteria IVehiclesCriteria.Find(int VehiclesCriteriaId)
        {
            if (this._vehicleCriteria != null)
                return this._vehicleCriteria;
            using (CALVENIA.HomeBase.ds.VehiclesCriteria dsVehiclesCriteria = new CALVENIA.HomeBase.ds.VehiclesCriteria())
            {
                this._vehicleCriteria = dsVehiclesCriteria.Find(VehiclesCriteriaId);
            }
            return this._vehicleCriteria;
        }

        /// <summary>
        /// Passes every property, including Status, to the field-by-field overload.
        /// </summary>
        void IVehiclesCriteria.Update(VehicleCriteria vehicleCriteria)
        {
            VehiclesCriteria.Update(vehicleCriteria.VehicleCriteriaId, vehicleCriteria.Status, vehicleCriteria.VehicleType, vehicleCriteria.RightHandDrive, vehicleCriteria.Manufacturer, vehicleCriteria.Model,
                vehicleCriteria.Name, vehicleCriteria.Comment, vehicleCriteria.Length,
                vehicleCriteria.UseCriteria, vehicleCriteria.LoadType,
                vehicleCriteria.RoadType, vehicleCriteria.CountriesIsoCode3,
                vehicleCriteria.FrameType, vehicleCriteria.CabTowerLength,
                vehicleCriteria.ThroatLength);
        }

        /// <summary>
        /// Overwrites every column of the row whose id is vehicleCriteriaId. The frames, axles and
        /// wheels below it are not touched.
        /// </summary>
        void IVehiclesCriteria.Update(int vehicleCriteriaId, int status, int vehicleType, bool rightHandDrive, string manufacturer, string model,
            string name, string comment, double length, bool useCriteria, int loadType, int roadType,
            string countriesIsoCode3, int frameType, double cabTowerLength, double throatLength)
        {
            DatasetOrderSubject.VehiclesCriteriaRow vehicleCriteriaRow = this._dsOrders.VehiclesCriteria.FindByVehicleCriteriaId(vehicleCriteriaId);

            vehicleCriteriaRow.BeginEdit();
            vehicleCriteriaRow.Status = status;
            vehicleCriteriaRow.VehicleType = vehicleType;
            vehicleCriteriaRow.RightHandDrive = rightHandDrive;
            vehicleCriteriaRow.Manufacturer = manufacturer;
            vehicleCriteriaRow.Model = model;
            vehicleCriteriaRow.Name = name;
            vehicleCriteriaRow.Comment = comment;
            vehicleCriteriaRow.Length = length;
            vehicleCriteriaRow.UseCriteria = useCriteria;
            vehicleCriteriaRow.LoadType = loadType;
            vehicleCriteriaRow.RoadType = roadType;
            vehicleCriteriaRow.CountriesIsoCode3 = countriesIsoCode3;
            vehicleCriteriaRow.FrameType = frameType;
            vehicleCriteriaRow.CabTowerLength = cabTowerLength;
            vehicleCriteriaRow.ThroatLength = throatLength;
            vehicleCriteriaRow.EndEdit();

            SaveChanges();

            this.FireOnVehiclesCriteriaDataChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Writes the new id back into the vehicleCriteria object that was passed in, and returns
        /// that same id.
        /// </summary>
        int IVehiclesCriteria.Add(VehicleCriteria vehicleCriteria)
        {
            vehicleCriteria.VehicleCriteriaId = VehiclesCriteria.Add(vehicleCriteria.Status, vehicleCriteria.VehicleType,
                vehicleCriteria.RightHandDrive, vehicleCriteria.Manufacturer, vehicleCriteria.Model,
                vehicleCriteria.Name, vehicleCriteria.Comment, vehicleCriteria.Length,
                vehicleCriteria.UseCriteria, vehicleCriteria.LoadType, vehicleCriteria.RoadType,
                vehicleCriteria.CountriesIsoCode3, vehicleCriteria.FrameType, vehicleCriteria.CabTowerLength,
                vehicleCriteria.ThroatLength);
            return vehicleCriteria.VehicleCriteriaId;
        }

        /// <summary>
        /// Adds the row, saves it and raises the criteria event. It returns the id the row holds
        /// once saved.
        /// </summary>
        int IVehiclesCriteria.Add(int status, int vehicleType, bool rightHandDrive, string manufacturer, string model, string name, string comment, double length, bool useCriteria, int loadType, int roadType, string countriesIsoCode3, int frameType, double cabTowerLength, double throatLength)
        {
            DatasetOrderSubject.VehiclesCriteriaRow newVehicleCriteriaRow = this._dsOrders.VehiclesCriteria.AddVehiclesCriteriaRow(status, vehicleType,
                rightHandDrive, manufacturer, model, name, comment, length, useCriteria, loadType, roadType, countriesIsoCode3, frameType, cabTowerLength, throatLength);
            SaveChanges();
            this.FireOnVehiclesCriteriaDataChanged(this, System.EventArgs.Empty);
            return newVehicleCriteriaRow.VehicleCriteriaId;
        }
        #endregion Interface IVehiclesCriteria Members

        #region Interface IFramesCriteria Members

        /// <summary>
        /// Deletes only the frame criterion row. Axles and wheels under it are not handled here.
        /// </summary>
        void IFramesCriteria.Delete(int frameCriteriaId)
        {
            DatasetOrderSubject.FramesCriteriaRow frameCriteriaRow = this._dsOrders.FramesCriteria.FindByFrameCriteriaId(frameCriteriaId);
            frameCriteriaRow.Delete();
            SaveChanges();
            this.FireFramesCriteriaDataChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Writes the caller's DataSet through a temporary ds.FramesCriteria object and returns its
        /// count.
        /// </summary>
        int IFramesCriteria.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.FramesCriteria dsFramesCriteria = new CALVENIA.HomeBase.ds.FramesCriteria())
            {
                return dsFramesCriteria.Update(dataSet);
            }
        }

        /// <summary>
        /// Fills the caller's DataSet through a temporary ds.FramesCriteria object and returns its
        /// count.
        /// </summary>
        int IFramesCriteria.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.FramesCriteria dsFramesCriteria = new CALVENIA.HomeBase.ds.FramesCriteria())
            {
                return dsFramesCriteria.Fill(dataSet);
            }
        }

        /// <summary>
        /// Returns a new FrameCriteria built from the row through its positional constructor, in
        /// the constructor's parameter order.
        /// </summary>
        FrameCriteria IFramesCriteria.Find(int frameCriteriaId)
        {
            DatasetOrderSubject.FramesCriteriaRow frameCriteriaRow = this._dsOrders.FramesCriteria.FindByFrameCriteriaId(frameCriteriaId);
            return new FrameCriteria(frameCriteriaRow.FrameCriteriaId, frameCriteriaRow.VehicleCriteriaId, frameCriteriaRow.FrameNumber, frameCriteriaRow.MaxParallelism, frameCriteriaRow.MinParallelism, frameCriteriaRow.Name, frameCriteriaRow.Comment);
        }

        /// <summary>
        /// Returns null, not an empty array, when the vehicle criterion has no frames. Otherwise
        /// frames come back sorted by ascending FrameCriteriaId, and deleted rows are left out
        /// through CurrentRows.
        /// </summary>
        public FrameCriteria[] FindByVehicle(int VehicleCriteriaId)
        {
            FrameCriteria[] frameCriteriaArray = null;
            int counter = 0;

            DatasetOrderSubject.FramesCriteriaRow[] frameCriteriaRows = (DatasetOrderSubject.FramesCriteriaRow[])_dsOrders.FramesCriteria.Select("VehicleCriteriaId = " + VehicleCriteriaId.ToString(), "FrameCriteriaId", DataViewRowState.CurrentRows);
            if (frameCriteriaRows.Length != 0)
            {
                // The array is sized to the number of rows found, so counter, which advances once
                // per row, always stays inside its bounds.
                frameCriteriaArray = new FrameCriteria[frameCriteriaRows.Length];
                foreach (DatasetOrderSubject.FramesCriteriaRow frameCriteriaRow in frameCriteriaRows)
                {
                    frameCriteriaArray[counter] = new FrameCriteria()
                    {
                        FrameCriteriaId = frameCriteriaRow.FrameCriteriaId,
                        VehicleCriteriaId = frameCriteriaRow.VehicleCriteriaId,
                        FrameNumber = frameCriteriaRow.FrameNumber,
                        MaxParallelism = frameCriteriaRow.MaxParallelism,
                        MinParallelism = frameCriteriaRow.MinParallelism,
                        Name = frameCriteriaRow.Name,
                        Comment = frameCriteriaRow.Comment
                    };
                    counter++;
                }
            }
            return frameCriteriaArray;
        }

        /// <summary>
        /// Unlike DeleteAllByWheel, this method saves and raises the frames event even when no rows
        /// match.
        /// </summary>
        public void DeleteAllByVehicleCriteria(int VehicleCriteriaId)
        {
            DatasetOrderSubject.FramesCriteriaRow[] frameCriteriaRows_ = (DatasetOrderSubject.FramesCriteriaRow[])_dsOrders.FramesCriteria.Select("VehicleCriteriaId = " + VehicleCriteriaId.ToString());
            foreach (DatasetOrderSubject.FramesCriteriaRow row in frameCriteriaRows_)
                row.Delete();
            SaveChanges();
            this.FireFramesCriteriaDataChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Passes every property to the field-by-field overload, including VehicleCriteriaId.
        /// </summary>
        void IFramesCriteria.Update(FrameCriteria frameCriteria)
        {
            FramesCriteria.Update(frameCriteria.FrameCriteriaId, frameCriteria.VehicleCriteriaId, frameCriteria.FrameNumber, frameCriteria.MaxParallelism, frameCriteria.MinParallelism, frameCriteria.Name, frameCriteria.Comment);
        }

        /// <summary>
        /// Because vehicleCriteriaId is written too, this can move a frame to a different vehicle
        /// criterion as well as change its limits.
        /// </summary>
        void IFramesCriteria.Update(int frameCriteriaId, int vehicleCriteriaId, int frameNumber, double maxParallelism, double minParallelism, string name, string comment)
        {
            DatasetOrderSubject.FramesCriteriaRow frameCriteriaRow = this._dsOrders.FramesCriteria.FindByFrameCriteriaId(frameCriteriaId);
            frameCriteriaRow.BeginEdit();
            frameCriteriaRow.VehicleCriteriaId = vehicleCriteriaId;
            frameCriteriaRow.FrameNumber = frameNumber;
            frameCriteriaRow.MaxParallelism = maxParallelism;
            frameCriteriaRow.MinParallelism = minParallelism;
            frameCriteriaRow.Name = name;
            frameCriteriaRow.Comment = comment;
            frameCriteriaRow.EndEdit();
            SaveChanges();
            this.FireFramesCriteriaDataChanged(this, System.EventArgs.Empty);
            return;
        }

        /// <summary>
        /// Writes the new id back into the frameCriteria object that was passed in, and returns
        /// that same id.
        /// </summary>
        int IFramesCriteria.Add(FrameCriteria frameCriteria)
        {
            frameCriteria.FrameCriteriaId = FramesCriteria.Add(frameCriteria.VehicleCriteriaId, frameCriteria.FrameNumber, frameCriteria.MaxParallelism, frameCriteria.MinParallelism, frameCriteria.Name, frameCriteria.Comment);
            return frameCriteria.FrameCriteriaId;
        }

        #endregion Interface IFramesCriteria Members

    }
}
