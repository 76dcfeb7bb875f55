using System;
using System.Data;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Data
{
    /// <summary>
    /// Summary description for OrderSubject.
    /// </summary>
    public partial class OrderSubject:
        IOrderSubject,

        #region HomeBase Subjects

        IFrames,
        IAxles,
        IWheels,
        ITires,
        ICustomers,

        IAxlesCriteria,
        ICountries,
        IFramesCriteria,
        IManufacturers,
        IModels,
        IVehicles,
        IWheelsCriteria,
        IFramePoints,
        IWorkTypes,
        ISystemTypes,
        IRegions,
        IUpdates,
        IFrameMembers
        #endregion
    {
        #region ICountries Members

        /// <summary>
        /// Add a new country and return the new CountriesId
        /// </summary>
        int ICountries.Add(string countriesName, string countriesIsoCode2, string countriesIsoCode3, int addressFormatId)
        {
            // The row is filled inside BeginEdit/EndEdit before it is added, so the table sees it
            // complete when it joins the collection.
            DatasetOrderSubject.CountriesRow row = _dsOrders.Countries.NewCountriesRow();
            row.BeginEdit();
            row.CountriesName = countriesName;
            row.CountriesIsoCode2 = countriesIsoCode2;
            row.CountriesIsoCode3 = countriesIsoCode3;
            row.AddressFormatId = addressFormatId;
            row.EndEdit();
            _dsOrders.Countries.AddCountriesRow(row);
            SaveChanges();
            // The key is read after SaveChanges, so it is the value present on the row once the
            // save has run.
            return row.CountriesId;
        }

        #endregion

        #region IManufacturers Members

        /// <summary>
        /// Delete the Manufacturer based on Primary Key ManufacturerId
        /// </summary>
        void IManufacturers.Delete(int ManufacturerId)
        {
            // FindByManufacturerId returns null for an unknown id, so an id not in the loaded
            // table throws on the Delete call below.
            DatasetOrderSubject.ManufacturersRow row = _dsOrders.Manufacturers.FindByManufacturerId(ManufacturerId);
            row.Delete();
            SaveChanges();
            // The first row of the view becomes current after the delete, or null when no
            // manufacturers remain; this happens before the view is rebuilt, so it reads the view
            // as it stands right after the save.
            this.CurrentManufacturerItem = (this.CurrentManufacturerView.Count > 0 ? this.CurrentManufacturerView[0] : null);
            this.PrepareManufacturersView();
            // Listeners are told only after the save and the view refresh, so handlers see the
            // persisted state and the rebuilt view.
            this.FireOnManufacturersDataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Update the current dataset to the persistent storage
        /// </summary>
        int IManufacturers.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Manufacturers adapter = new CALVENIA.HomeBase.ds.Manufacturers())
            {
                return adapter.Update(dataSet);
            }
        }

        /// <summary>
        /// Fill the DataSet with current data in the ManagufacturerTable
        /// </summary>
        int IManufacturers.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Manufacturers adapter = new CALVENIA.HomeBase.ds.Manufacturers())
            {
                return adapter.Fill(dataSet);
            }
        }

        /// <summary>
        /// Find a manufacturer based on the primary key
        /// </summary>
        /// <param name="ManufacturerId"></param>
        /// <returns>A manufacturer instance</returns>
        Manufacturer IManufacturers.Find(int ManufacturerId)
        {
            Manufacturer manufacturer = null;
            DatasetOrderSubject.ManufacturersRow row = _dsOrders.Manufacturers.FindByManufacturerId(ManufacturerId);
            if (row != null)
            {
                manufacturer = new Manufacturer()
                {
                    ManufacturerId = row.ManufacturerId,
                    ManufacturesName = row.ManufacturerName,
                };
            }

            return manufacturer;
        }

        /// <summary>
        /// Get all manufacturer in the current dataset
        /// </summary>
        /// <returns>an array of manufacturers</returns>
        Manufacturer[] IManufacturers.GetAll()
        {
            // Both tables are reloaded on every call, so the array reflects the database, not only
            // the rows already in memory; the false argument is passed through to FillByTableName
            // as it stands.
            this.FillByTableName("Manufacturers", false);
            this.FillByTableName("Models", false);
            System.Collections.ArrayList manufacturers = new System.Collections.ArrayList();
            // An empty filter string selects every current row in the table.
            DatasetOrderSubject.ManufacturersRow[] rows = (DatasetOrderSubject.ManufacturersRow[])this._dsOrders.Manufacturers.Select("");
            if (rows.Length != 0)
            {
                foreach (DatasetOrderSubject.ManufacturersRow row in rows)
                {
                    Manufacturer manufacturer = new Manufacturer()
                    {
                        ManufacturerId = row.ManufacturerId,
                        ManufacturesName = row.ManufacturerName,
                    };
                    manufacturers.Add(manufacturer);
                }
            }

            return (Manufacturer[])manufacturers.ToArray(typeof(Manufacturer));
        }

        /// <summary>
        /// Update the manufacturer in memory.
        /// </summary>
        void IManufacturers.Update(Manufacturer manufacturer)
        {
            this.Manufacturers.Update(manufacturer.ManufacturerId, manufacturer.ManufacturesName);
        }

        /// <summary>
        /// Update the manufacturer in memory
        /// </summary>
        /// <param name="ManufacturerId">The manufacturer primary key</param>
        /// <param name="ManufacturesName">The manufacturer name</param>
        void IManufacturers.Update(int ManufacturerId, string ManufacturesName)
        {
            // An id not in the loaded table gives a null row and throws on BeginEdit.
            DatasetOrderSubject.ManufacturersRow row = _dsOrders.Manufacturers.FindByManufacturerId(ManufacturerId);
            row.BeginEdit();
            row.ManufacturerName = ManufacturesName;
            row.EndEdit();
            SaveChanges();
            this.FireOnManufacturersDataChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Add a new Manufacturer
        /// </summary>
        /// <param name="ManufacturesName">The name of the manufacturer</param>
        /// <returns>The new primary key</returns>
        int IManufacturers.Add(CALVENIA.HomeBase.cs.Manufacturer manufacturer)
        {
            // The id returned by the untyped Add is written back into the instance before being
            // returned, so the caller's object carries the new key.
            return manufacturer.ManufacturerId = this.Manufacturers.Add(manufacturer.ManufacturesName);
        }
        int IManufacturers.Add(string ManufacturesName)
        {
            DatasetOrderSubject.ManufacturersRow row = _dsOrders.Manufacturers.AddManufacturersRow(ManufacturesName);
            SaveChanges();
            this.FireOnManufacturersDataChanged(this, EventArgs.Empty);
            // The key is read after SaveChanges, so it is the value present on the row once the
            // save has run.
            return row.ManufacturerId;
        }
        #endregion

        #region IModels Members

        /// <summary>
        /// Delete the Model based on the primary key ModelsId
        /// </summary>
        void IModels.Delete(int ModelsId)
        {
            // An id not in the loaded table gives a null row and throws on Delete.
            DatasetOrderSubject.ModelsRow row = _dsOrders.Models.FindByModelsId(ModelsId);
            row.Delete();
            SaveChanges();
            // The view is rebuilt before the change event fires so handlers read the list without
            // the deleted model.
            this.PrepareModelsView();
            this.FireOnModelsDataChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Delete all models that have the supplied ManufacturerId
        /// </summary>
        void IModels.DeleteAllByManufacturer(int ManufacturerId)
        {
            // Only CurrentRows are selected, so rows already marked deleted are not deleted a
            // second time, which would throw.
            DataRow[] rows = _dsOrders.Models.Select("ManufacturerId = " + ManufacturerId, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in rows)
            {
                row.Delete();
            }
            // All deletions are sent in one SaveChanges call after the loop; when no model
            // matches, the save still runs and the event still fires.
            SaveChanges();
            this.FireOnModelsDataChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Find models by the manufacturer primary key
        /// </summary>
        /// <param name="ManufacturerId">The manufacturers primary key</param>
        /// <returns>All models for the specified key</returns>
        Model[] IModels.FindByManufacturer(int ManufacturerId)
        {
            System.Collections.ArrayList models = new System.Collections.ArrayList();
            // The id is concatenated into the filter expression; an int cannot carry quotes or
            // operators, so the expression stays a plain equality test.
            DatasetOrderSubject.ModelsRow[] rows = (DatasetOrderSubject.ModelsRow[])this._dsOrders.Models.Select("ManufacturerId = " + ManufacturerId);
            if (rows.Length != 0)
            {
                foreach (DatasetOrderSubject.ModelsRow row in rows)
                {
                    Model model = new Model()
                    {
                        ModelsId = row.ModelsId,
                        ModelsName = row.ModelsName,
                        ManufacturerId = row.ManufacturerId,
                    };
                    models.Add(model);
                }
            }
            return (Model[])models.ToArray(typeof(Model));

        }

        /// <summary>
        /// Find the model based on the primary keys
        /// </summary>
        /// <param name="ModelsId"></param>
        /// <returns></returns>
        Model IModels.Find(int ModelsId)
        {
            DatasetOrderSubject.ModelsRow row = _dsOrders.Models.FindByModelsId(ModelsId);
            Model model = null;
            if (row != null)
            {
                model = new Model()
                {
                    ModelsId = row.ModelsId,
                    ModelsName = row.ModelsName,
                    ManufacturerId = row.ManufacturerId,
                };
            }

            return model;
        }

        /// <summary>
        /// update an existing model
        /// </summary>
        /// <param name="modelsId">The model primary key</param>
        /// <param name="manufacturerId">The manufacturer parent key</param>
        /// <param name="modelsName">The new name of the model</param>
        void IModels.Update(int modelsId, int manufacturerId, string modelsName)
        {
            // An id not in the loaded table gives a null row and throws on BeginEdit.
            DatasetOrderSubject.ModelsRow row = _dsOrders.Models.FindByModelsId(modelsId);
            row.BeginEdit();
            // The parent key can be changed here, which moves the model to another manufacturer in
            // the same edit as the rename.
            row.ManufacturerId = manufacturerId;
            row.ModelsName = modelsName;
            row.EndEdit();
            SaveChanges();
            this.FireOnModelsDataChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Update the model with a model instance
        /// </summary>
        /// <param name="model"></param>
        void IModels.Update(Model model)
        {
            this.Models.Update(model.ModelsId, model.ManufacturerId, model.ModelsName);
        }
        /// <summary>
        /// Add a new model
        /// </summary>
        /// <param name="modelsName">The name of the model</param>
        /// <param name="manufacturerId">The manufacturer parent key</param>
        /// <returns>The primary key</returns>
        int IModels.Add(int manufacturerId, string modelsName)
        {
            // The key is read only after SaveChanges has run, so it is the value present on the
            // row after the save.
            DatasetOrderSubject.ModelsRow row = _dsOrders.Models.AddModelsRow(manufacturerId, modelsName);
            SaveChanges();
            this.FireOnModelsDataChange(this, EventArgs.Empty);
            return row.ModelsId;
        }

        /// <summary>
        /// Add a new model based on the model info in the instance
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int IModels.Add(CALVENIA.HomeBase.cs.Model model)
        {
            return this.Models.Add(model.ManufacturerId, model.ModelsName);
        }


        /// <summary>
        /// Fill all the models in the supplied DataSet
        /// </summary>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        int IModels.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Models adapter = new CALVENIA.HomeBase.ds.Models())
            {
                return adapter.Fill(dataSet);
            }
        }

        int IModels.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Models adapter = new CALVENIA.HomeBase.ds.Models())
            {
                return adapter.Update(dataSet);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Save Frame Point changes to the current dataset
        /// </summary>
        /// <param name="framePoint">The framepoint to save</param>
        public void SaveFramePoint(CALVENIA.HomeBase.cs.FramePoint framePoint)
        {
            DatasetOrderSubject.FramePointsRow row = this._dsOrders.FramePoints.FindByFramePointId(framePoint.FramePointId);
            // An unknown FramePointId makes this a silent no-op: nothing is edited and nothing is
            // saved.
            if (row == null) return;
            row.BeginEdit();
            row.FrameId = framePoint.FrameId;
            row.PointNumber = framePoint.PointNumber;
            row.Angle = framePoint.Angle;
            row.Distance = framePoint.Distance;
            row.ScaleValue = framePoint.ScaleValue;
            row.PointGroup = framePoint.PointGroup;
            row.EndEdit();

            using (CALVENIA.HomeBase.ds.FramePoints adapter = new CALVENIA.HomeBase.ds.FramePoints())
            {
                try
                {
                    // The filter takes only added, deleted and modified rows, so the adapter
                    // writes pending changes for every frame point in the table, not just the one
                    // edited above. An empty result skips the adapter call entirely.
                    DataRow[] changedRow = _dsOrders.FramePoints.Select("", "", DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                    if (changedRow.Length > 0)
                        // try to save the data
                        adapter.Update(changedRow);
                }
                catch (DBConcurrencyException exc)
                {
                    HandleConcurrencyException(exc);
                }
            }
        }

        /// <summary>
        /// Delete a framepoint by its primary key
        /// </summary>
        /// <param name="FramePointId">Framepoint primary key</param>
        void IFramePoints.Delete(int FramePointId)
        {
            DatasetOrderSubject.FramePointsRow framePoint = this.dsOrders.FramePoints.FindByFramePointId(FramePointId);
            if (framePoint != null)
            {
                framePoint.Delete();
                this.SaveChanges();
            }
        }

        /// <summary>
        /// Delete all framepoints by its frame ID
        /// </summary>
        /// <param name="FrameId">The frames primary key</param>
        void IFramePoints.DeleteAllByFrame(int FrameId)
        {
            // The cast relies on the typed table returning typed rows; Select never returns null,
            // so the null check always passes and an empty result just skips the loop.
            DatasetOrderSubject.FramePointsRow[] framePoints = (DatasetOrderSubject.FramePointsRow[])this.dsOrders.FramePoints.Select("FrameId = " + FrameId.ToString());
            if (framePoints != null)
            {
                foreach (DatasetOrderSubject.FramePointsRow framePoint in framePoints)
                {
                    framePoint.Delete();
                    // SaveChanges runs once per deleted row, so each deletion is persisted
                    // separately and a failure partway leaves earlier deletions saved.
                    this.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Update the framepoints in this dataset to the DBMS
        /// </summary>
        /// <param name="dataSet">The dataset that is to be updated.</param>
        /// <returns></returns>
        int IFramePoints.Update(DataSet dataSet)
        {
            // This Update method sends the pending changes in the dataset to the database.
            using (CALVENIA.HomeBase.ds.FramePoints adapter = new CALVENIA.HomeBase.ds.FramePoints())
            {
                return adapter.Update(dataSet);
            }
        }

        /// <summary>
        /// Find a framepoint by its primary key
        /// </summary>
        /// <param name="framePointId">The FramePoint primary key</param>
        /// <returns>A FramePoint.</returns>
        CALVENIA.HomeBase.cs.FramePoint IFramePoints.Find(int framePointId)
        {
            DatasetOrderSubject.FramePointsRow row = this._dsOrders.FramePoints.FindByFramePointId(framePointId);
            // No null check: an unknown framePointId throws here, unlike the other Find methods
            // that return null.
            return new CALVENIA.HomeBase.cs.FramePoint(row.FramePointId, row.FrameId, row.Angle, row.PointGroup, row.PointNumber, row.Distance, row.ScaleValue);
        }

        /// <summary>
        /// Find framepoints by the frame primary key
        /// </summary>
        /// <param name="FrameId"></param>
        /// <returns></returns>
        public CALVENIA.HomeBase.cs.FramePoint[] FindByFrame(int FrameId)
        {
            DatasetOrderSubject.FramePointsRow[] rows = (DatasetOrderSubject.FramePointsRow[])this.dsOrders.FramePoints.Select("FrameId = " + FrameId.ToString());
            // The array is sized to the match count, so an unknown frame yields an empty array,
            // never null.
            CALVENIA.HomeBase.cs.FramePoint[] framePoints = new CALVENIA.HomeBase.cs.FramePoint[rows.Length];
            int i = 0;
            foreach (DatasetOrderSubject.FramePointsRow row in rows)
            {
                framePoints[i] = new CALVENIA.HomeBase.cs.FramePoint(row.FramePointId, row.FrameId, row.Angle, row.PointGroup, row.PointNumber, row.Distance, row.ScaleValue);
                i++;
            }

            return framePoints;
        }

        /// <summary>
        /// Update a framepoint in the dataset based on a framepoint instance
        /// </summary>
        /// <param name="framePoint">The framepoint instance</param>
        void IFramePoints.Update(CALVENIA.HomeBase.cs.FramePoint framePoint)
        {
            this.FramePoints.Update(framePoint.FramePointId, framePoint.FrameId, framePoint.Angle, framePoint.PointGroup, framePoint.PointNumber, framePoint.Distance, framePoint.ScaleValue);
        }

        /// <summary>
        /// Update a framepoint in the dataset bases on supplied parameters
        /// </summary>
        /// <param name="framePointId">The framepoint primary key</param>
        /// <param name="frameId">The framepoints parent Id (Frame)</param>
        /// <param name="angle">The angle of the point from the center of the Frame.</param>
        /// <param name="pointGroup">The grouping number.</param>
        /// <param name="pointNumber">The point number within the group.</param>
        /// <param name="distance">The distance from the center of the frame.</param>
        /// <param name="scaleValue">The asssigned scale value.</param>
        void IFramePoints.Update(int framePointId, int frameId, double angle, int pointGroup, int pointNumber, double distance, double scaleValue)
        {
            DatasetOrderSubject.FramePointsRow row = this._dsOrders.FramePoints.FindByFramePointId(framePointId);
            // Fields are set without BeginEdit/EndEdit, so each assignment raises its own column
            // change; an unknown id throws on the first assignment.
            row.FrameId = frameId;
            row.Angle = angle;
            row.PointGroup = pointGroup;
            row.PointNumber = pointNumber;
            row.Distance = distance;
            row.ScaleValue = scaleValue;
            this.SaveChanges();
        }

        /// <summary>
        /// Add a new FramePoint
        /// </summary>
        /// <param name="framePoint">The framepoint that is to be added</param>
        /// <returns>The FramePointId assigned</returns>
        int IFramePoints.Add(CALVENIA.HomeBase.cs.FramePoint framePoint)
        {
            return this.FramePoints.Add(framePoint.FrameId, framePoint.Angle, framePoint.PointGroup, framePoint.PointNumber, framePoint.Distance, framePoint.ScaleValue);
        }

        /// <summary>
        /// Add a framepoint based on supplied parameters
        /// </summary>
        /// <param name="frameId">The FrameId parent key</param>
        /// <param name="angle">The angle of the framepoint from the center of the frame.</param>
        /// <param name="pointGroup">The group number.</param>
        /// <param name="pointNumber">The point number.</param>
        /// <param name="distance">The distance that the point is from the center of the frame.</param>
        /// <param name="scaleValue">The scalevalue.</param>
        /// <returns>The FramePointId that is assigned to the new record.</returns>
        int IFramePoints.Add(int frameId, double angle, int pointGroup, int pointNumber, double distance, double scaleValue)
        {
            // The key is read after SaveChanges, so it is the value present on the row once the
            // save has run.
            DatasetOrderSubject.FramePointsRow row = dsOrders.FramePoints.AddFramePointsRow(frameId, angle, pointGroup, pointNumber, distance, scaleValue);
            this.SaveChanges();
            return row.FramePointId;
        }

        #endregion

        #region IFrameMembers Members

        /// <summary>
        /// Find a frame member by the specified criteria
        /// </summary>
        /// <param name="vehicleCriteriaId">The vehicle criteria Id</param>
        /// <returns>The frame member.</returns>
        CALVENIA.HomeBase.cs.FrameMember IFrameMembers.Find(int vehicleCriteriaId)
        {
            DatasetOrderSubject.FrameMembersRow[] frameMemberRows = (DatasetOrderSubject.FrameMembersRow[])this.dsOrders.FrameMembers.Select("VehicleCriteriaId = " + vehicleCriteriaId.ToString());
            // The -100000 values mark "not found": when no row matches the criteria, the caller
            // gets this placeholder instead of null and must check the id against it.
            CALVENIA.HomeBase.cs.FrameMember frameMember = new CALVENIA.HomeBase.cs.FrameMember(-100000, -100000, -100000);
            // Only the first matching row is used; any further frame members with the same
            // VehicleCriteriaId are ignored here.
            if (frameMemberRows.Length != 0)
            {
                frameMember.FrameMemberId = frameMemberRows[0].FrameMemberId;
                frameMember.VehicleCriteriaId = frameMemberRows[0].VehicleCriteriaId;
                frameMember.Distance = frameMemberRows[0].Distance;
            }
            return frameMember;
        }

        /// <summary>
        /// Find the vehicle criteria
        /// </summary>
        /// <param name="vehicleCriteriaId">The vehicle criteria Id</param>
        /// <returns>The frame member.</returns>
        CALVENIA.HomeBase.cs.FrameMember[] IFrameMembers.FindByVehicleCriteria(int vehicleCriteriaId)
        {
            DatasetOrderSubject.FrameMembersRow[] frameMemberRows = (DatasetOrderSubject.FrameMembersRow[])this.dsOrders.FrameMembers.Select("VehicleCriteriaId = " + vehicleCriteriaId.ToString());
            CALVENIA.HomeBase.cs.FrameMember[] frameMembers = new CALVENIA.HomeBase.cs.FrameMember[frameMemberRows.Length];
            int i = 0;
            foreach (DatasetOrderSubject.FrameMembersRow row in frameMemberRows)
            {
                // Each element starts from the same -100000 placeholder and then has every field
                // overwritten from the row, so no placeholder value survives in the returned
                // array.
                CALVENIA.HomeBase.cs.FrameMember frameMember = new CALVENIA.HomeBase.cs.FrameMember(-100000, -100000, -100000);
                frameMember.FrameMemberId = row.FrameMemberId;
                frameMember.VehicleCriteriaId = row.VehicleCriteriaId;
                frameMember.Distance = row.Distance;
                frameMembers[i++] = frameMember;
            }
            return frameMembers;
        }

        /// <summary>
        /// Add a new Frame Member
        /// </summary>
        /// <param name="vehicleCriteriaId">The vehicle criteria Id</param>
        /// <param name="distance">The angular distance 0 - 360</param>
        /// <returns>The primary key</returns>
        int IFrameMembers.Add(int vehicleCriteriaId, double distance)
        {
            // The key is read after SaveChanges, so it is the value present on the row once the
            // save has run.
            DatasetOrderSubject.FrameMembersRow row = this.dsOrders.FrameMembers.AddFrameMembersRow(vehicleCriteriaId, distance);
            this.SaveChanges();
            return row.FrameMemberId;
        }

        /// <summary>
        /// Add a new Frame Member
        /// </summary>
        /// <param name="frameMember">The frame member.</param>
        /// <returns>The new primary key.</returns>
        int IFrameMembers.Add(CALVENIA.HomeBase.cs.FrameMember frameMember)
        {
            return this.FrameMembers.Add(frameMember.VehicleCriteriaId, frameMember.Distance);
        }

        /// <summary>
        /// Update an existing FrameMember
        /// </summary>
        /// <param name="frameMemberId">The primary key</param>
        /// <param name="vehicleCriteriaId">The vehicle criteria Id.</param>
        /// <param name="distance">The angular distance from this frame member to next frame member.</param>
        void IFrameMembers.Update(int frameMemberId, int vehicleCriteriaId, double distance)
        {}

        /// <summary>
        /// Update an existing frame member
        /// </summary>
        /// <param name="frameMember">The frame member</param>
        void IFrameMembers.Update(CALVENIA.HomeBase.cs.FrameMember frameMember)
        {}

        /// <summary>
        /// Update the provided dataset with framemember level data
        /// </summary>
        /// <param name="dataSet">The dataset to update</param>
        /// <returns>Number of rows updated.</returns>
        int IFrameMembers.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.FrameMembers adapter = new CALVENIA.HomeBase.ds.FrameMembers())
            {
                // This Update method writes the pending frame member changes back to the database.
                return adapter.Update(dataSet);
            }
        }

        int IFrameMembers.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.FrameMembers adapter = new CALVENIA.HomeBase.ds.FrameMembers())
            {
                return adapter.Fill(dataSet);
            }
        }

        int IFrameMembers.Fill(DataSet dataSet, int vehicleCriteriaId)
        {
            using (CALVENIA.HomeBase.ds.FrameMembers adapter = new CALVENIA.HomeBase.ds.FrameMembers())
            {
                // The key limits the fill to the frame members of that vehicle criteria.
                return adapter.Fill(dataSet, vehicleCriteriaId);
            }
        }
        #endregion

        #region IWorkTypes Members

        /// <summary>
        /// Add a new work type
        /// </summary>
        /// <param name="workType">The new work type</param>
        /// <returns>The new primary key</returns>
        int IWorkTypes.Add(CALVENIA.HomeBase.cs.WorkType workType)
        {
            DatasetOrderSubject.WorkTypesRow row = _dsOrders.WorkTypes.AddWorkTypesRow(workType.SystemTypeId, workType.Name, workType.Description);
            this.SaveChanges();
            return row.WorkTypeId;
        }

        /// <summary>
        /// Update a worktype
        /// </summary>
        /// <param name="workType"></param>
        void IWorkTypes.Update(CALVENIA.HomeBase.cs.WorkType workType)
        {
            // FindByWorkTypeId returns null for an unknown id, so an unknown WorkTypeId throws on
            // BeginEdit.
            DatasetOrderSubject.WorkTypesRow row = this._dsOrders.WorkTypes.FindByWorkTypeId(workType.WorkTypeId);
            row.BeginEdit();
            row.SystemTypeId = workType.SystemTypeId;
            row.Name = workType.Name;
            row.Description = workType.Description;
            row.EndEdit();
            this.SaveChanges();
        }

        /// <summary>
        /// Find a worktype
        /// </summary>
        /// <param name="workTypeId">The primary key</param>
        /// <returns>The work type</returns>
        CALVENIA.HomeBase.cs.WorkType IWorkTypes.Find(int workTypeId)
        {
            CALVENIA.HomeBase.cs.WorkType workType = null;

            DatasetOrderSubject.WorkTypesRow row = _dsOrders.WorkTypes.FindByWorkTypeId(workTypeId);
            if (row != null)
            {
                workType = new CALVENIA.HomeBase.cs.WorkType()
                {
                    WorkTypeId = row.WorkTypeId,
                    SystemTypeId = row.SystemTypeId,
                    Name = row.Name,
                    Description = row.Description,
                };
            }

            return workType;
        }

        /// <summary>
        /// Find worktypes by the systemtypeId
        /// </summary>
        /// <param name="systemTypeId">The system type primary key</param>
        /// <returns>All worktypes with the same systemTypeId field</returns>
        CALVENIA.HomeBase.cs.WorkType[] IWorkTypes.FindBySystemType(int systemTypeId)
        {
            System.Collections.ArrayList workTypes = new System.Collections.ArrayList();
            DatasetOrderSubject.WorkTypesRow[] rows = (DatasetOrderSubject.WorkTypesRow[])this._dsOrders.WorkTypes.Select("SystemTypeId = " + systemTypeId.ToString());
            if (rows.Length != 0)
            {
                foreach (DatasetOrderSubject.WorkTypesRow row in rows)
                {
                    CALVENIA.HomeBase.cs.WorkType workType = new CALVENIA.HomeBase.cs.WorkType()
                    {
                        WorkTypeId = row.WorkTypeId,
                        SystemTypeId = row.SystemTypeId,
                        Name = row.Name,
                        Description = row.Description,
                    };
                    workTypes.Add(workType);
                }
            }
            return (CALVENIA.HomeBase.cs.WorkType[])workTypes.ToArray(typeof(CALVENIA.HomeBase.cs.WorkType));
        }

        /// <summary>
        /// Delete a worktype
        /// </summary>
        /// <param name="workTypeId">The primary key</param>
        void IWorkTypes.Delete(int workTypeId)
        {
            // An id not in the loaded table gives a null row and throws on Delete.
            DatasetOrderSubject.WorkTypesRow row = this._dsOrders.WorkTypes.FindByWorkTypeId(workTypeId);
            row.Delete();
            this.SaveChanges();
        }

        /// <summary>
        /// Delete all rows based on the systemTypeId
        /// </summary>
        /// <param name="systemTypeId">The system type primary key</param>
        void IWorkTypes.DeleteAllBySystemTypeId(int systemTypeId)
        {
            // Only CurrentRows are selected so rows already marked deleted are skipped; one
            // SaveChanges persists the whole batch.
            DataRow[] rows = _dsOrders.WorkTypes.Select("SystemTypeId = " + systemTypeId, "", DataViewRowState.CurrentRows);
            foreach (DataRow row in rows)
            {
                row.Delete();
            }
            this.SaveChanges();
        }

        int IWorkTypes.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.WorkTypes adapter = new CALVENIA.HomeBase.ds.WorkTypes())
            {
                return adapter.Update(dataSet);
            }
        }
        int IWorkTypes.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.WorkTypes adapter = new CALVENIA.HomeBase.ds.WorkTypes())
            {
                return adapter.Fill(dataSet);
            }
        }
        #endregion

        #region ISystemTypes Members
        /// <summary>
        /// Add a new system type to the database
        /// </summary>
        /// <param name="systemType">The sybstem type that is to be added</param>
        /// <returns>The new primary key</returns>
        int ISystemTypes.Add(CALVENIA.HomeBase.cs.SystemType systemType)
        {
            DatasetOrderSubject.SystemTypesRow row = this._dsOrders.SystemTypes.AddSystemTypesRow(systemType.Name, systemType.Description, systemType.SystemValue);
            this.SaveChanges();
            return row.SystemTypeId;
        }

        /// <summary>
        /// Update an existing system type
        /// </summary>
        /// <param name="systemType">The system type that is to be updated</param>
        void ISystemTypes.Update(CALVENIA.HomeBase.cs.SystemType systemType)
        {
            // An unknown SystemTypeId yields a null row and throws on BeginEdit.
            DatasetOrderSubject.SystemTypesRow row = this._dsOrders.SystemTypes.FindBySystemTypeId(systemType.SystemTypeId);
            row.BeginEdit();
            row.Name = systemType.Name;
            row.SystemValue = systemType.SystemValue;
            row.Description = systemType.Description;
            row.EndEdit();
            this.SaveChanges();
        }

        /// <summary>
        /// Find a system type based on its unique primary key.
        /// </summary>
        /// <param name="systemTypeId">The primary key</param>
        /// <returns>The SystemType instance or null if it can not be found.</returns>
        CALVENIA.HomeBase.cs.SystemType ISystemTypes.Find(int systemTypeId)
        {
            // Returns null when the key is not in the loaded table; callers must check before use.
            CALVENIA.HomeBase.cs.SystemType systemType = null;;
            DatasetOrderSubject.SystemTypesRow row = this._dsOrders.SystemTypes.FindBySystemTypeId(systemTypeId);
            if (row != null)
            {
                systemType = new CALVENIA.HomeBase.cs.SystemType()
                {
                    SystemTypeId = row.SystemTypeId,
                    Name = row.Name,
                    SystemValue = row.SystemValue,
                    Description = row.Description,
                };
            }
            return systemType;
        }

        /// <summary>
        /// Delete a system type from the database
        /// </summary>
        /// <param name="systemTypeId">The primary key</param>
        void ISystemTypes.Delete(int systemTypeId)
        {
            // The row is looked up in memory only, so the system type must be loaded; an unknown
            // id throws on Delete.
            DatasetOrderSubject.SystemTypesRow row = _dsOrders.SystemTypes.FindBySystemTypeId(systemTypeId);
            row.Delete();
            this.SaveChanges();
        }

        int ISystemTypes.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.SystemTypes adapter = new CALVENIA.HomeBase.ds.SystemTypes())
            {
                return adapter.Update(dataSet);
            }
        }
        int ISystemTypes.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.SystemTypes adapter = new CALVENIA.HomeBase.ds.SystemTypes())
            {
                return adapter.Fill(dataSet);
            }
        }
        #endregion

        #region IRegions Members

        /// <summary>
        /// Fill all regions rows in the dataset 
        /// </summary>
        /// <param name="dataSet">The dataset that is to be updated</param>
        /// <returns>The number of rows updated</returns>
        int IRegions.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Regions adapter = new CALVENIA.HomeBase.ds.Regions())
            {
                return adapter.Fill(dataSet);
            }
        }

        /// <summary>
        /// Find all rows that are in the specified countries
        /// </summary>
        /// <param name="countriesId">The primary key for the country</param>
        /// <returns>All regions for the indicated country</returns>
        public CALVENIA.HomeBase.cs.Region[] FindByCountrie(int countriesId)
        {
            System.Collections.ArrayList regions = new System.Collections.ArrayList();
            // The country key is concatenated as an int, so the filter is a plain equality test;
            // no match yields an empty array.
            DatasetOrderSubject.RegionsRow[] rows = (DatasetOrderSubject.RegionsRow[])this._dsOrders.Regions.Select("CountriesId = " + countriesId);
            if (rows.Length != 0)
            {
                foreach (DatasetOrderSubject.RegionsRow row in rows)
                {
                    CALVENIA.HomeBase.cs.Region region = new CALVENIA.HomeBase.cs.Region
                    {
                        RegionId = row.RegionId,
                        CountriesId = row.CountriesId,
                        Name = row.Name,
                        Description = row.Description
                    };
                    regions.Add(region);
                }
            }
            return (CALVENIA.HomeBase.cs.Region[])regions.ToArray(typeof(CALVENIA.HomeBase.cs.Region));
        }

        /// <summary>
        /// Find a region based upon the primary key.
        /// </summary>
        /// <param name="regionId">The Regions primary key</param>
        /// <returns>The region</returns>
        public CALVENIA.HomeBase.cs.Region Find(int regionId)
        {
            CALVENIA.HomeBase.cs.Region region = null;
            DatasetOrderSubject.RegionsRow row = this._dsOrders.Regions.FindByRegionId(regionId);
            if (row != null)
            {
                region = new CALVENIA.HomeBase.cs.Region()
                {
                    RegionId = row.RegionId,
                    CountriesId = row.CountriesId,
                    Name = row.Name,
                    Description = row.Description
                };
            }
            return region;
        }

        /// <summary>
        /// Get all regions from the dataset
        /// </summary>
        /// <returns>All regions in the dataset</returns>
        CALVENIA.HomeBase.cs.Region[] IRegions.GetAll()
        {
            System.Collections.ArrayList regions = new System.Collections.ArrayList();
            // An empty filter selects every current row; deleted rows are excluded.
            DatasetOrderSubject.RegionsRow[] rows = (DatasetOrderSubject.RegionsRow[])this._dsOrders.Regions.Select("");
            if (rows.Length != 0)
            {
                foreach (DatasetOrderSubject.RegionsRow row in rows)
                {
                    CALVENIA.HomeBase.cs.Region region = new CALVENIA.HomeBase.cs.Region
                    {
                        RegionId = row.RegionId,
                        CountriesId = row.CountriesId,
                        Name = row.Name,
                        Description = row.Description
                    };
                    regions.Add(region);
                }
            }
            return (CALVENIA.HomeBase.cs.Region[])regions.ToArray(typeof(CALVENIA.HomeBase.cs.Region));
        }

        /// <summary>
        /// Delete a region row
        /// </summary>
        /// <param name="regionId">The primary key for the region</param>
        public void Delete(int regionId)
        {
            // An id not in the loaded table gives a null row and throws on Delete.
            DatasetOrderSubject.RegionsRow row = this._dsOrders.Regions.FindByRegionId(regionId);
            row.Delete();
            this.SaveChanges();
        }

        int IRegions.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Regions adapter = new CALVENIA.HomeBase.ds.Regions())
            {
                return adapter.Update(dataSet);
            }
        }

        void IRegions.Update(CALVENIA.HomeBase.cs.Region region)
        {
            // An id not in the loaded table throws on BeginEdit; all three fields change within
            // one edit before the save.
            DatasetOrderSubject.RegionsRow row = this._dsOrders.Regions.FindByRegionId(region.RegionId);
            row.BeginEdit();
            row.CountriesId = region.CountriesId;
            row.Name = region.Name;
            row.Description = region.Description;
            row.EndEdit();
            this.SaveChanges();
        }

        int IRegions.Add(CALVENIA.HomeBase.cs.Region region)
        {
            // The key is read after SaveChanges, so it is the value present on the row once the
            // save has run.
            DatasetOrderSubject.RegionsRow row = this._dsOrders.Regions.AddRegionsRow(region.CountriesId, region.Name, region.Description);
            this.SaveChanges();
            return row.RegionId;
        }
        #endregion

        #region IUpdates Members

        /// <summary>
        /// Read the HomeBase Updates table returning the most recent values
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns>An update instance</returns>
        CALVENIA.HomeBase.cs.Update IUpdates.GetCurrentVersion(string moduleName)
        {
            Update update = null;
            // This adapter is created without a using block, so it is not disposed here, unlike
            // the adapters in the Fill and Update methods.
            CALVENIA.HomeBase.ds.Updates updatesAD = new CALVENIA.HomeBase.ds.Updates();
            update = updatesAD.GetCurrentVersion(moduleName);
            return update;
        }

        int IUpdates.Update(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Updates adapter = new CALVENIA.HomeBase.ds.Updates())
            {
                return adapter.Update(dataSet);
            }
        }

        int IUpdates.Fill(DataSet dataSet)
        {
            using (CALVENIA.HomeBase.ds.Updates adapter = new CALVENIA.HomeBase.ds.Updates())
            {
                return adapter.Fill(dataSet);
            }
        }
        #endregion
    }
}
