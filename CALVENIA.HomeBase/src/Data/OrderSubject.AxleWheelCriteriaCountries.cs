/*
 * Manages axle-criteria, wheel-criteria and country records held in the shared in-memory dataset
 * _dsOrders, plus one frame-criteria insert. Each method that edits _dsOrders follows the same
 * order: change the row, call SaveChanges to persist it, then raise the matching data-changed
 * event so subscribers learn of the change. Country edits save but raise no event. Lookups copy
 * dataset rows into cs.AxleCriteria, cs.WheelCriteria or cs.Country objects. The object-taking Add
 * and Update overloads unpack those objects into flat parameter-list overloads. The DataSet-based
 * Fill and Update methods leave _dsOrders alone and hand the caller's DataSet to a ds object that
 * is created for the call and disposed in a using block.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Metadata;
using CALVENIA.Utilities;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Application = System.Windows.Forms.Application;
using Exception = System.Exception;

namespace CALVENIA.HomeBase.Data
{
    public partial class OrderSubject : IOrderSubject, IDataLayer, cs.IOrders, cs.IEntity, IDisposable,
        cs.IOrderDetails, cs.IVehiclesCriteria, cs.IEmployees, cs.IFrames, cs.IAxles, cs.IWheels, cs.ITires,
        cs.ICustomers, cs.IAxlesCriteria, cs.ICountries, cs.IFramesCriteria, cs.IManufacturers, cs.IModels,
        cs.IVehicles, cs.IWheelsCriteria, cs.IFramePoints, cs.IWorkTypes, cs.ISystemTypes, cs.IRegions,
        cs.IUpdates, cs.ISynchronizations, IHomeBaseData, cs.IFrameMembers, cs.IAdasMeasurements,
        cs.IAdasTypes, cs.IAdasMeasurementTypes, cs.IAdasMeasurementValues
    {
        /// <summary>
        /// The generated AddFramesCriteriaRow creates and attaches the row in one call. The id is
        /// read only after SaveChanges, so the caller receives the key the row holds once the save
        /// has run.
        /// </summary>
        int cs.IFramesCriteria.Add(int vehicleCriteriaId, int frameNumber, double maxParallelism, double minParallelism, string name, string comment)
        {
            var frameCriteria = _dsOrders.FramesCriteria.AddFramesCriteriaRow(vehicleCriteriaId, frameNumber, maxParallelism, minParallelism, name, comment);

            SaveChanges();
            FireFramesCriteriaDataChanged(this, EventArgs.Empty);

            return frameCriteria.FrameCriteriaId;
        }

        /// <summary>
        /// Removes one axle-criteria row and persists the removal. The id must exist in _dsOrders:
        /// FindByAxleCriteriaId yields null for an unknown key, and the Delete call on the next
        /// line then throws.
        /// </summary>
        void cs.IAxlesCriteria.Delete(int axleCriteriaId)
        {
            var row = _dsOrders.AxlesCriteria.FindByAxleCriteriaId(axleCriteriaId);
            // For a row that was already saved, Delete only marks it Deleted. It then drops out of
            // CurrentRows selections, and SaveChanges can still see it to remove it from storage.
            row.Delete();
            SaveChanges();
            FireAxlesCriteriaDataChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Works on the caller's DataSet, not on _dsOrders. The using block disposes the
        /// ds.AxlesCriteria object even if Update throws, and its return value is passed back
        /// unchanged. No event is raised.
        /// </summary>
        int cs.IAxlesCriteria.Update(DataSet dataSet)
        {
            using (ds.AxlesCriteria fillIn = new ds.AxlesCriteria())
            {
                return fillIn.Update(dataSet);
            }
        }
        /// <summary>
        /// Same pattern as the DataSet Update above, but loads axle criteria into the given
        /// DataSet. The returned count comes straight from ds.AxlesCriteria.Fill.
        /// </summary>
        int cs.IAxlesCriteria.Fill(DataSet dataSet)
        {
            using (ds.AxlesCriteria fillIn = new ds.AxlesCriteria())
            {
                return fillIn.Fill(dataSet);
            }
        }
        /// <summary>
        /// Copies one row into a cs.AxleCriteria, using the constructor's positional argument
        /// order.
        /// </summary>
        cs.AxleCriteria cs.IAxlesCriteria.Find(int axleCriteriaId)
        {
            // There is no null check: an unknown id makes row null, and the first property read
            // throws. The typed row properties also throw if a column holds DBNull, unlike
            // FindByFrame, which turns null text columns into empty strings.
            DatasetOrderSubject.AxlesCriteriaRow row = _dsOrders.AxlesCriteria.FindByAxleCriteriaId(axleCriteriaId);

            cs.AxleCriteria axleCriteria = new cs.AxleCriteria(
                row.AxleCriteriaId, row.FrameCriteriaId, row.Name, row.Manufacturer,
                row.Model, row.Comment, row.AxleType, row.AxleNumber, row.DoMeasure,
                row.FrontDistance, row.MaxTotalToe, row.MinTotalToe,
                row.MaxToot20Left, row.MinToot20Left, row.MaxToot20Right, row.MinToot20Right,
                row.MaxTootMaxLeft, row.MinTootMaxLeft, row.MaxTootMaxRight,
                row.MinTootMaxRight, row.MaxOutOfSquare, row.MinOutOfSquare,
                row.MaxRatio, row.MinRatio, row.MaxTwinSteerParallelism, row.MinTwinSteerParallelism,
                row.MaxTwinsteerPlay, row.MinTwinsteerPlay, row.MaxAxlePlay, row.MinAxlePlay, row.Driven,
                row.MaxToeCentrePoint, row.MinToeCentrePoint);
            return axleCriteria;
        }
        /// <summary>
        /// Returns the axle criteria of one frame, sorted by AxleNumber. For example, rows with
        /// AxleNumber 2, 1, 3 come back in the order 1, 2, 3.
        /// </summary>
        cs.AxleCriteria[] cs.IAxlesCriteria.FindByFrame(int FrameCriteriaId)
        {
            // CurrentRows excludes rows already marked Deleted. No match gives an empty array, not
            // null. The filter concatenates an int, so only digits and a minus sign reach the
            // expression parser.
            var rows = _dsOrders.AxlesCriteria.Select("FrameCriteriaId = " + FrameCriteriaId.ToString(), "AxleNumber", DataViewRowState.CurrentRows);

            // The array is sized to the selection up front, and cnt fills it in the same order as
            // rows, which keeps the AxleNumber sort.
            cs.AxleCriteria[] results = new cs.AxleCriteria[rows.Length];
            int cnt = 0;

            foreach (var row in rows)
            {
                results[cnt] = new cs.AxleCriteria(Convert.ToInt32(row["AxleCriteriaId"]),
                    Convert.ToInt32(row["FrameCriteriaId"]),
                    row["Name"].ToString(),
                    row["Manufacturer"].ToString(), row["Model"].ToString(), row["Comment"].ToString(),
                    Convert.ToInt32(row["AxleType"]), Convert.ToInt32(row["AxleNumber"]),
                    Convert.ToBoolean(row["DoMeasure"]),
                    Convert.ToDouble(row["FrontDistance"]),
                    Convert.ToDouble(row["MaxTotalToe"]), Convert.ToDouble(row["MinTotalToe"]),
                    Convert.ToDouble(row["MaxToot20Left"]), Convert.ToDouble(row["MinToot20Left"]),
                    Convert.ToDouble(row["MaxToot20Right"]), Convert.ToDouble(row["MinToot20Right"]),
                    Convert.ToDouble(row["MaxTootMaxLeft"]), Convert.ToDouble(row["MinTootMaxLeft"]),
                    Convert.ToDouble(row["MaxTootMaxRight"]),
                    Convert.ToDouble(row["MinTootMaxRight"]),
                    Convert.ToDouble(row["MaxOutOfSquare"]), Convert.ToDouble(row["MinOutOfSquare"]),
                    Convert.ToDouble(row["MaxRatio"]), Convert.ToDouble(row["MinRatio"]),
                    Convert.ToDouble(row["MaxTwinSteerParallelism"]),
                    Convert.ToDouble(row["MinTwinSteerParallelism"]),
                    Convert.ToDouble(row["MaxTwinsteerPlay"]),
                    Convert.ToDouble(row["MinTwinsteerPlay"]),
                    Convert.ToDouble(row["MaxAxlePlay"]),
                    Convert.ToDouble(row["MinAxlePlay"]),
                    Convert.ToBoolean(row["Driven"]),
                    Convert.ToDouble(row["MaxToeCentrePoint"]),
                    Convert.ToDouble(row["MinToeCentrePoint"]));
                cnt++;
            }
            return results;
        }
        /// <summary>
        /// Explicit interface members can only be called through an interface-typed reference,
        /// hence the local. The flat overload takes the twin-steer play, axle play, Driven and
        /// toe-centre-point values right after FrameCriteriaId and before Name. This differs from
        /// the constructor order used by Find.
        /// </summary>
        void cs.IAxlesCriteria.Update(cs.AxleCriteria axleCriteria)
        {
            cs.IAxlesCriteria axles = this;
            axles.Update(axleCriteria.AxleCriteriaId,
                    axleCriteria.FrameCriteriaId,
                    axleCriteria.MaxTwinsteerPlay,
                    axleCriteria.MinTwinsteerPlay,
                    axleCriteria.MaxAxlePlay,
                    axleCriteria.MinAxlePlay,
                    axleCriteria.Driven,
                    axleCriteria.MaxToeCentrePoint,
                    axleCriteria.MinToeCentrePoint,
                    axleCriteria.Name,
                    axleCriteria.Manufacturer,
                    axleCriteria.Model,
                    axleCriteria.Comment,
                    axleCriteria.AxleType,
                    axleCriteria.AxleNumber,
                    axleCriteria.DoMeasure,
                    axleCriteria.FrontDistance,
                    axleCriteria.MaxTotalToe,
                    axleCriteria.MinTotalToe,
                    axleCriteria.MaxToot20Left,
                    axleCriteria.MinToot20Left,
                    axleCriteria.MaxToot20Right,
                    axleCriteria.MinToot20Right,
                    axleCriteria.MaxTootMaxLeft,
                    axleCriteria.MinTootMaxLeft,
                    axleCriteria.MaxTootMaxRight,
                    axleCriteria.MinTootMaxRight,
                    axleCriteria.MaxOutOfSquare,
                    axleCriteria.MinOutOfSquare,
                    axleCriteria.MaxRatio,
                    axleCriteria.MinRatio,
                    axleCriteria.MaxTwinSteerParallelism,
                    axleCriteria.MinTwinSteerParallelism
                );
        }
        /// <summary>
        /// Overwrites every column of an existing row, including FrameCriteriaId, so a criteria row
        /// can be moved to another frame. The id must be present in _dsOrders, or row is null and
        /// BeginEdit throws.
        /// </summary>
        void cs.IAxlesCriteria.Update(int axleCriteriaId, int frameCriteriaId,
                double maxTwinsteerPlay, double minTwinsteerPlay, double maxAxlePlay,
                double minAxlePlay, bool driven, double maxToeCentrePoint,
                double minToeCentrePoint, string name, string manufacturer,
                string model, string comment, int axleType, int axleNumber,
                bool doMeasure, double frontDistance, double maxTotalToe,
                double minTotalToe, double maxToot20Left, double minToot20Left,
                double maxToot20Right, double minToot20Right, double maxTootMaxLeft,
                double minTootMaxLeft, double maxTootMaxRight, double minTootMaxRight,
                double maxOutOfSquare, double minOutOfSquare, double maxRatio,
                double minRatio, double maxTwinSteerParallelism, double minTwinSteerParallelism)
        {
            DatasetOrderSubject.AxlesCriteriaRow row = _dsOrders.AxlesCriteria.FindByAxleCriteriaId(axleCriteriaId);
            // BeginEdit holds back change events and constraint checks until EndEdit. The row is
            // therefore validated once with all new values, not after each single assignment.
            row.BeginEdit();
            row.FrameCriteriaId = frameCriteriaId;
            row.MaxTwinsteerPlay = maxTwinsteerPlay;
            row.MinTwinsteerPlay = minTwinsteerPlay;
            row.MaxAxlePlay = maxAxlePlay;
            row.MinAxlePlay = minAxlePlay;
            row.Driven = driven;
            row.MaxToeCentrePoint = maxToeCentrePoint;
            row.MinToeCentrePoint = minToeCentrePoint;

            row.Name = name;
            row.Manufacturer = manufacturer;
            row.Model = model;
            row.Comment = comment;

            row.AxleType = axleType;
            row.AxleNumber = axleNumber;

            row.DoMeasure = doMeasure;
            row.FrontDistance = frontDistance;

            row.MaxTotalToe = maxTotalToe;
            row.MinTotalToe = minTotalToe;
            row.MaxToot20Left = maxToot20Left;
            row.MinToot20Left = minToot20Left;
            row.MaxToot20Right = maxToot20Right;
            row.MinToot20Right = minToot20Right;
            row.MaxTootMaxLeft = maxTootMaxLeft;
            row.MinTootMaxLeft = minTootMaxLeft;
            row.MaxTootMaxRight = maxTootMaxRight;
            row.MinTootMaxRight = minTootMaxRight;
            row.MaxOutOfSquare = maxOutOfSquare;
            row.MinOutOfSquare = minOutOfSquare;
            row.MaxRatio = maxRatio;
            row.MinRatio = minRatio;
            row.MaxTwinSteerParallelism = maxTwinSteerParallelism;
            row.MinTwinSteerParallelism = minTwinSteerParallelism;
            row.EndEdit();

            // The row is saved before the id check below, so the check sees the key as it stands
            // after SaveChanges.
            SaveChanges();

            // With the MSSQL setting nothing more happens here. The reload below runs only for
            // other database settings.
            if (ds.DatabaseSettings.MSSQL)
            {
            }
            else
            {
                // A negative AxleCriteriaId after the save triggers a full reload of the criteria
                // tables through GetCriterias(true).
                if (row.AxleCriteriaId < 0)
                {
                    // Constraints on dsOrders are switched off around the reload, so refilling
                    // related tables does not hit parent/child checks partway through. Setting
                    // EnforceConstraints back to true re-validates the whole dataset and throws if
                    // the reloaded data breaks a constraint.
                    dsOrders.EnforceConstraints = false;
                    GetCriterias(true);
                    dsOrders.EnforceConstraints = true;
                    row = (DatasetOrderSubject.AxlesCriteriaRow)dsOrders.AxlesCriteria.Rows[dsOrders.AxlesCriteria.Rows.Count - 1];
                }
            }

            // The event fires for both database settings and after any reload, so subscribers see
            // the refreshed tables.
            FireAxlesCriteriaDataChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Delegates to the flat overload through the AxlesCriteria member. It writes the returned
        /// id back onto the passed object, so the caller's instance carries its new key as well as
        /// the return value.
        /// </summary>
        int cs.IAxlesCriteria.Add(cs.AxleCriteria axleCriteria)
        {
            axleCriteria.AxleCriteriaId = AxlesCriteria.Add(axleCriteria.FrameCriteriaId,
                axleCriteria.MaxTwinsteerPlay,
                axleCriteria.MinTwinsteerPlay,
                axleCriteria.MaxAxlePlay,
                axleCriteria.MinAxlePlay,
                axleCriteria.Driven,
                axleCriteria.MaxToeCentrePoint,
                axleCriteria.MinToeCentrePoint,
                axleCriteria.Name, axleCriteria.Manufacturer, axleCriteria.Model, axleCriteria.Comment,
                axleCriteria.AxleType, axleCriteria.AxleNumber, axleCriteria.DoMeasure, axleCriteria.FrontDistance,
                axleCriteria.MaxTotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxToot20Left, axleCriteria.MinToot20Left,
                axleCriteria.MaxToot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxTootMaxLeft, axleCriteria.MinTootMaxLeft,
                axleCriteria.MaxTootMaxRight, axleCriteria.MinTootMaxRight, axleCriteria.MaxOutOfSquare, axleCriteria.MinOutOfSquare,
                axleCriteria.MaxRatio, axleCriteria.MinRatio, axleCriteria.MaxTwinSteerParallelism, axleCriteria.MinTwinSteerParallelism);

            return axleCriteria.AxleCriteriaId;
        }
        /// <summary>
        /// Builds a detached row with NewAxlesCriteriaRow, fills every column, and only then
        /// attaches it, so the table never holds a half-filled row. The parameter order matches the
        /// flat Update overload, not the cs.AxleCriteria constructor.
        /// </summary>
        int cs.IAxlesCriteria.Add(int frameCriteriaId,
                double maxTwinsteerPlay, double minTwinsteerPlay, double maxAxlePlay,
                double minAxlePlay, bool driven, double maxToeCentrePoint,
                double minToeCentrePoint, string name, string manufacturer,
                string model, string comment, int axleType, int axleNumber,
                bool doMeasure, double frontDistance, double maxTotalToe,
                double minTotalToe, double maxToot20Left, double minToot20Left,
                double maxToot20Right, double minToot20Right, double maxTootMaxLeft,
                double minTootMaxLeft, double maxTootMaxRight, double minTootMaxRight,
                double maxOutOfSquare, double minOutOfSquare, double maxRatio,
                double minRatio, double maxTwinSteerParallelism, double minTwinSteerParallelism)
        {
            DatasetOrderSubject.AxlesCriteriaRow row = _dsOrders.AxlesCriteria.NewAxlesCriteriaRow();
            row.BeginEdit();
            row.FrameCriteriaId = frameCriteriaId;
            row.Name = name;
            row.Manufacturer = manufacturer;
            row.Model = model;
            row.Comment = comment;

            row.AxleType = axleType;
            row.AxleNumber = axleNumber;

            row.DoMeasure = doMeasure;
            row.FrontDistance = frontDistance;

            row.MaxTotalToe = maxTotalToe;
            row.MinTotalToe = minTotalToe;
            row.MaxToot20Left = maxToot20Left;
            row.MinToot20Left = minToot20Left;
            row.MaxToot20Right = maxToot20Right;
            row.MinToot20Right = minToot20Right;
            row.MaxTootMaxLeft = maxTootMaxLeft;
            row.MinTootMaxLeft = minTootMaxLeft;
            row.MaxTootMaxRight = maxTootMaxRight;
            row.MinTootMaxRight = minTootMaxRight;
            row.MaxOutOfSquare = maxOutOfSquare;
            row.MinOutOfSquare = minOutOfSquare;
            row.MaxRatio = maxRatio;
            row.MinRatio = minRatio;
            row.MaxTwinSteerParallelism = maxTwinSteerParallelism;
            row.MinTwinSteerParallelism = minTwinSteerParallelism;
            row.MaxTwinsteerPlay = maxTwinsteerPlay;
            row.MinTwinsteerPlay = minTwinsteerPlay;
            row.MaxAxlePlay = maxAxlePlay;
            row.MinAxlePlay = minAxlePlay;
            row.Driven = driven;
            row.MaxToeCentrePoint = maxToeCentrePoint;
            row.MinToeCentrePoint = minToeCentrePoint;

            // EndEdit completes the edit on the still-detached row. AddAxlesCriteriaRow then
            // attaches it, and the table's constraints are checked at that point.
            row.EndEdit();
            _dsOrders.AxlesCriteria.AddAxlesCriteriaRow(row);
            SaveChanges();
            FireAxlesCriteriaDataChanged(this, EventArgs.Empty);
            // As in IFramesCriteria.Add, the id is read after SaveChanges.
            return row.AxleCriteriaId;
        }
        /// <summary>
        /// Deletes every current axle-criteria row of one frame. Select copies the matches into an
        /// array first, so deleting inside the loop does not change what is being walked.
        /// SaveChanges and the event run once for the whole batch, and also when nothing matched.
        /// </summary>
        void cs.IAxlesCriteria.DeleteByFrameCriteria(int frameCriteriaId)
        {
            var rows = _dsOrders.AxlesCriteria.Select("FrameCriteriaId = " + frameCriteriaId.ToString(), "", DataViewRowState.CurrentRows);
            foreach (var row in rows)
            {
                row.Delete();
            }
            SaveChanges();
            FireAxlesCriteriaDataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same contract as the axle Delete: the id must exist, there is one save, and then the
        /// wheel-criteria event fires.
        /// </summary>
        void cs.IWheelsCriteria.Delete(int wheelCriteriaId)
        {
            var row = _dsOrders.WheelsCriteria.FindByWheelCriteriaId(wheelCriteriaId);
            row.Delete();
            SaveChanges();
            FireWheelsCriteriaDataChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Pass-through to a ds.WheelsCriteria object that works on the caller's DataSet and is
        /// disposed afterwards. _dsOrders is not touched and no event fires.
        /// </summary>
        int cs.IWheelsCriteria.Update(DataSet dataSet)
        {
            using (ds.WheelsCriteria fillIn = new ds.WheelsCriteria())
            {
                return fillIn.Update(dataSet);
            }
        }
        /// <summary>
        /// Loads wheel criteria into the caller's DataSet and returns the count from
        /// ds.WheelsCriteria.Fill.
        /// </summary>
        int cs.IWheelsCriteria.Fill(DataSet dataSet)
        {
            using (ds.WheelsCriteria fillIn = new ds.WheelsCriteria())
            {
                return fillIn.Fill(dataSet);
            }
        }
        cs.WheelCriteria cs.IWheelsCriteria.Find(int wheelCriteriaId)
        {
            DatasetOrderSubject.WheelsCriteriaRow criteria = _dsOrders.WheelsCriteria.FindByWheelCriteriaId(wheelCriteriaId);

            // Unlike the axle Find, an unknown id returns null instead of throwing, so callers
            // must check the result.
            if (criteria == null) return null;

            // Columns are copied through the typed row properties, so a DBNull column throws here.
            return new cs.WheelCriteria()
            {
                WheelCriteriaId = criteria.WheelCriteriaId,
                Name = criteria.Name,
                Comment = criteria.Comment,
                AxleCriteriaId = criteria.AxleCriteriaId,
                RightWheel = criteria.RightWheel,
                MaxToe = criteria.MaxToe,
                MinToe = criteria.MinToe,
                MaxMaxTurnRight = criteria.MaxMaxTurnRight,
                MaxMaxTurnLeft = criteria.MaxMaxTurnLeft,
                MinMaxTurnRight = criteria.MinMaxTurnRight,
                MinMaxTurnLeft = criteria.MinMaxTurnLeft,
                MaxCamber = criteria.MaxCamber,
                MinCamber = criteria.MinCamber,
                MaxKPI = criteria.MaxKPI,
                MinKPI = criteria.MinKPI,
                MaxCaster = criteria.MaxCaster,
                MinCaster = criteria.MinCaster,
                MaxTOOTLeft = criteria.MaxTOOTLeft,
                MaxTOOTRight = criteria.MaxTOOTRight,
                MinTOOTLeft = criteria.MinTOOTLeft,
                MinTOOTRight = criteria.MinTOOTRight
            };
        }
        /// <summary>
        /// This method is public rather than an explicit interface member, so it can be called on
        /// OrderSubject directly. It deletes every current wheel-criteria row of one axle criteria,
        /// then saves once and raises the wheel event, even when nothing matched.
        /// </summary>
        public void DeleteByAxleCriteria(int AxleCriteriaId)
        {
            DataRow[] rows = _dsOrders.WheelsCriteria.Select("AxleCriteriaId = " + AxleCriteriaId.ToString(), "", DataViewRowState.CurrentRows);
            foreach (DataRow row in rows)
            {
                row.Delete();
            }
            SaveChanges();
            FireWheelsCriteriaDataChanged(this, EventArgs.Empty);
        }
        public cs.WheelCriteria[] FindByAxleCriteria(int axleCriteriaId)
        {
            // results stays null when no wheel criteria match. Callers therefore get null rather
            // than an empty array, in contrast to the axle FindByFrame.
            cs.WheelCriteria[] results = null;
            int Cnt = 0;

            // The empty sort string requests no ordering, so left and right wheels have no fixed
            // positions in the array. Use RightWheel to tell them apart.
            DataRow[] rows = _dsOrders.WheelsCriteria.Select("AxleCriteriaId = " + axleCriteriaId.ToString(), "", DataViewRowState.CurrentRows);
            if (rows.Length != 0)
            {
                results = new cs.WheelCriteria[rows.Length];

                foreach (DataRow row in rows)
                {
                    // Convert.ToString turns a DBNull Name or Comment into an empty string, while
                    // the numeric and boolean conversions throw on DBNull.
                    results[Cnt] = new cs.WheelCriteria()
                    {
                        WheelCriteriaId = Convert.ToInt32(row["WheelCriteriaId"]),
                        Name = Convert.ToString(row["Name"]),
                        Comment = Convert.ToString(row["Comment"]),
                        AxleCriteriaId = Convert.ToInt32(row["AxleCriteriaId"]),
                        RightWheel = Convert.ToBoolean(row["RightWheel"]),
                        MaxToe = Convert.ToDouble(row["MaxToe"]),
                        MinToe = Convert.ToDouble(row["MinToe"]),
                        MaxMaxTurnRight = Convert.ToDouble(row["MaxMaxTurnRight"]),
                        MaxMaxTurnLeft = Convert.ToDouble(row["MaxMaxTurnLeft"]),
                        MinMaxTurnRight = Convert.ToDouble(row["MinMaxTurnRight"]),
                        MinMaxTurnLeft = Convert.ToDouble(row["MinMaxTurnLeft"]),
                        MaxCamber = Convert.ToDouble(row["MaxCamber"]),
                        MinCamber = Convert.ToDouble(row["MinCamber"]),
                        MaxKPI = Convert.ToDouble(row["MaxKPI"]),
                        MinKPI = Convert.ToDouble(row["MinKPI"]),
                        MaxCaster = Convert.ToDouble(row["MaxCaster"]),
                        MinCaster = Convert.ToDouble(row["MinCaster"]),
                        MaxTOOTLeft = Convert.ToDouble(row["MaxTOOTLeft"]),
                        MaxTOOTRight = Convert.ToDouble(row["MaxTOOTRight"]),
                        MinTOOTLeft = Convert.ToDouble(row["MinTOOTLeft"]),
                        MinTOOTRight = Convert.ToDouble(row["MinTOOTRight"])
                    };
                    Cnt++;
                }
            }
            return results;
        }
        /// <summary>
        /// Unpacks the object into the flat overload through an interface-typed local. Here the
        /// parameter order follows the property order of cs.WheelCriteria, from the id and names
        /// through to the TOOT limits.
        /// </summary>
        void cs.IWheelsCriteria.Update(cs.WheelCriteria wheelCriteria)
        {
            cs.IWheelsCriteria wheels = this;
            wheels.Update(wheelCriteria.WheelCriteriaId,
                wheelCriteria.Name, wheelCriteria.Comment, wheelCriteria.AxleCriteriaId,
                wheelCriteria.RightWheel, wheelCriteria.MaxToe, wheelCriteria.MinToe,
                wheelCriteria.MaxMaxTurnRight, wheelCriteria.MaxMaxTurnLeft,
                wheelCriteria.MinMaxTurnRight, wheelCriteria.MinMaxTurnLeft,
                wheelCriteria.MaxCamber, wheelCriteria.MinCamber, wheelCriteria.MaxKPI,
                wheelCriteria.MinKPI, wheelCriteria.MaxCaster, wheelCriteria.MinCaster,
                wheelCriteria.MaxTOOTLeft, wheelCriteria.MaxTOOTRight,
                wheelCriteria.MinTOOTLeft, wheelCriteria.MinTOOTRight);
        }
        /// <summary>
        /// Overwrites all columns of an existing wheel-criteria row, including AxleCriteriaId,
        /// inside one BeginEdit/EndEdit pair. The id must exist, or row is null and BeginEdit
        /// throws. Unlike the axle Update, no reload step follows the save.
        /// </summary>
        void cs.IWheelsCriteria.Update(int wheelCriteriaId, string name,
                string comment, int axleCriteriaId, bool rightWheel,
                double maxToe, double minToe, double maxMaxTurnRight,
                double maxMaxTurnLeft, double minMaxTurnRight,
                double minMaxTurnLeft, double maxCamber, double minCamber,
                double maxKPI, double minKPI, double maxCaster, double minCaster,
                double maxTOOTLeft, double maxTOOTRight,
                double minTOOTLeft, double minTOOTRight)
        {
            DatasetOrderSubject.WheelsCriteriaRow row = _dsOrders.WheelsCriteria.FindByWheelCriteriaId(wheelCriteriaId);
            row.BeginEdit();
            row.Name = name;
            row.Comment = comment;
            row.AxleCriteriaId = axleCriteriaId;
            row.RightWheel = rightWheel;
            row.MaxToe = maxToe;
            row.MinToe = minToe;
            row.MaxMaxTurnRight = maxMaxTurnRight;
            row.MaxMaxTurnLeft = maxMaxTurnLeft;
            row.MinMaxTurnRight = minMaxTurnRight;
            row.MinMaxTurnLeft = minMaxTurnLeft;
            row.MaxCamber = maxCamber;
            row.MinCamber = minCamber;
            row.MaxKPI = maxKPI;
            row.MinKPI = minKPI;
            row.MaxCaster = maxCaster;
            row.MinCaster = minCaster;
            row.MaxTOOTLeft = maxTOOTLeft;
            row.MaxTOOTRight = maxTOOTRight;
            row.MinTOOTLeft = minTOOTLeft;
            row.MinTOOTRight = minTOOTRight;
            row.EndEdit();

            SaveChanges();
            FireWheelsCriteriaDataChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Writes the new id back onto the passed object before returning it, as the axle Add does.
        /// </summary>
        int cs.IWheelsCriteria.Add(cs.WheelCriteria wheelCriteria)
        {
            cs.IWheelsCriteria wheels = this;
            wheelCriteria.WheelCriteriaId = wheels.Add(wheelCriteria.Name, wheelCriteria.Comment, wheelCriteria.AxleCriteriaId,
                    wheelCriteria.RightWheel, wheelCriteria.MaxToe, wheelCriteria.MinToe,
                    wheelCriteria.MaxMaxTurnRight, wheelCriteria.MaxMaxTurnLeft,
                    wheelCriteria.MinMaxTurnRight, wheelCriteria.MinMaxTurnLeft,
                    wheelCriteria.MaxCamber, wheelCriteria.MinCamber, wheelCriteria.MaxKPI,
                    wheelCriteria.MinKPI, wheelCriteria.MaxCaster, wheelCriteria.MinCaster,
                    wheelCriteria.MaxTOOTLeft, wheelCriteria.MaxTOOTRight,
                    wheelCriteria.MinTOOTLeft, wheelCriteria.MinTOOTRight);

            return wheelCriteria.WheelCriteriaId;
        }
        int cs.IWheelsCriteria.Add(string name, string comment, int axleCriteriaId,
                bool rightWheel, double maxToe, double minToe,
                double maxMaxTurnRight, double maxMaxTurnLeft,
                double minMaxTurnRight, double minMaxTurnLeft,
                double maxCamber, double minCamber, double maxKPI,
                double minKPI, double maxCaster, double minCaster,
                double maxTOOTLeft, double maxTOOTRight,
                double minTOOTLeft, double minTOOTRight)
        {
            // The generated AddWheelsCriteriaRow creates and attaches the row in one step. Its
            // arguments follow the typed table's column order, and the id returned below is read
            // after SaveChanges.
            DatasetOrderSubject.WheelsCriteriaRow row = _dsOrders.WheelsCriteria.AddWheelsCriteriaRow(
                    name, comment, axleCriteriaId,
                    rightWheel, maxToe, minToe,
                    maxMaxTurnRight, maxMaxTurnLeft,
                    minMaxTurnRight, minMaxTurnLeft,
                    maxCamber, minCamber, maxKPI,
                    minKPI, maxCaster, minCaster,
                    maxTOOTLeft, maxTOOTRight,
                    minTOOTLeft, minTOOTRight);

            SaveChanges();
            FireWheelsCriteriaDataChanged(this, EventArgs.Empty);
            return row.WheelCriteriaId;
        }

        /// <summary>
        /// Deletes a country row and saves. Unlike the criteria methods, no data-changed event is
        /// raised. The id must exist, or the Delete call throws.
        /// </summary>
        void cs.ICountries.Delete(int countriesId)
        {
            var row = _dsOrders.Countries.FindByCountriesId(countriesId);
            row.Delete();
            SaveChanges();
        }
        /// <summary>
        /// Same disposable pass-through as the criteria Fill and Update methods, using ds.Countries
        /// on the caller's DataSet.
        /// </summary>
        int cs.ICountries.Update(DataSet dataSet)
        {
            using (ds.Countries fillIn = new ds.Countries())
            {
                return fillIn.Update(dataSet);
            }
        }
        int cs.ICountries.Fill(DataSet dataSet)
        {
            using (ds.Countries fillIn = new ds.Countries())
            {
                return fillIn.Fill(dataSet);
            }
        }
        /// <summary>
        /// Returns null for an unknown id. A found row is copied field by field into a new
        /// cs.Country.
        /// </summary>
        cs.Country cs.ICountries.Find(int countriesId)
        {
            cs.Country country = null;

            DatasetOrderSubject.CountriesRow row = _dsOrders.Countries.FindByCountriesId(countriesId);
            if (row != null)
            {
                country = new cs.Country()
                {
                    CountriesId = row.CountriesId,
                    CountriesName = row.CountriesName,
                    CountriesIsoCode2 = row.CountriesIsoCode2,
                    CountriesIsoCode3 = row.CountriesIsoCode3,
                    AddressFormatId = row.AddressFormatId
                };
            }

            return country;
        }
        /// <summary>
        /// This public member returns every country. Rows are gathered in an ArrayList and
        /// converted with ToArray(typeof(cs.Country)), so an empty table yields an empty array,
        /// never null.
        /// </summary>
        public cs.Country[] GetAll()
        {
            ArrayList countries = new ArrayList();

            // Select with an empty filter matches all current rows. The typed table returns its
            // rows as a CountriesRow array, which is why this cast holds.
            DatasetOrderSubject.CountriesRow[] rows = (DatasetOrderSubject.CountriesRow[])_dsOrders.Countries.Select("");
            if (rows.Length != 0)
            {
                foreach (DatasetOrderSubject.CountriesRow row in rows)
                {
                    cs.Country country = new cs.Country()
                    {
                        CountriesId = row.CountriesId,
                        CountriesName = row.CountriesName,
                        CountriesIsoCode2 = row.CountriesIsoCode2,
                        CountriesIsoCode3 = row.CountriesIsoCode3,
                        AddressFormatId = row.AddressFormatId
                    };
                    countries.Add(country);
                }
            }
            return (cs.Country[])countries.ToArray(typeof(cs.Country));
        }
        /// <summary>
        /// Unpacks the country into the flat overload through an interface-typed local, as the
        /// criteria Update overloads do.
        /// </summary>
        void cs.ICountries.Update(cs.Country country)
        {
            cs.ICountries countries = this;
            countries.Update(country.CountriesId, country.CountriesName,
                 country.CountriesIsoCode2, country.CountriesIsoCode3,
                 country.AddressFormatId);
        }
        /// <summary>
        /// Overwrites the name, both ISO codes and the address format of an existing row in one
        /// edit, then saves. No event follows, and the id must exist, or BeginEdit throws on a null
        /// row.
        /// </summary>
        void cs.ICountries.Update(int countriesId, string countriesName,
            string countriesIsoCode2, string countriesIsoCode3, int addressFormatId)
        {
            DatasetOrderSubject.CountriesRow row = _dsOrders.Countries.FindByCountriesId(countriesId);
            row.BeginEdit();
            row.CountriesName = countriesName;
            row.CountriesIsoCode2 = countriesIsoCode2;
            row.CountriesIsoCode3 = countriesIsoCode3;
            row.AddressFormatId = addressFormatId;
            row.EndEdit();

            SaveChanges();
        }
        /// <summary>
        /// Delegates to the four-argument Add and returns its id. Unlike the axle and wheel Add
        /// overloads, this method does not write the id back onto the passed cs.Country, so
        /// country.CountriesId keeps whatever value it had.
        /// </summary>
        int cs.ICountries.Add(cs.Country country)
        {
            cs.ICountries countries = this;
            return countries.Add(country.CountriesName,
                country.CountriesIsoCode2, country.CountriesIsoCode3,
                country.AddressFormatId);
        }
    }
}
