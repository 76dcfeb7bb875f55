/*
 * Builds one criterion object per vehicle measurement type, each created against the database of
 * the plugin host reached through BasicHandler.GetInstance(), refreshes each once, and then
 * derives the displayed unit of length from the unit-of-length criterion.
 * InitializeCriteriaObjects must run before any criterion property is read, because every one of
 * them is assigned only there and is null until then. UpdateCriterion writes new values for a
 * given criterion back as XML but recomputes nothing here, so UnitOfMeasurement changes only when
 * InitializeCriteriaObjects runs again.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities;

namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// Class that communciates with Homebase.
    /// </summary>
    public class Controller
    {
        /// <summary>
        /// The unit of measurement. Equals either Centimeter or Meter
        /// </summary>
        public WPFUtilities.UnitOfMeasurement UnitOfMeasurement { get; private set; }
        /// <summary>
        /// Initializes all criteria objects.
        /// </summary>
        public void InitializeCriteriaObjects()
        {
            // The two numeric arguments here are the Chassie and Trailer enum values cast to
            // double, and every later criterion is created against the same host database.
            VehicleTypeCriteria =
                CriterionBasic.CreateCriterion(HomeBase.cs.DataType.VehicleType, (double)VehicleTypes.Chassie,
                    (double)VehicleTypes.Trailer, (IDatabasePlugin)BasicHandler.GetInstance().PluginHost.Database);

            // The same LaserAMFrameUtils.NoPermanentFramePointReadValue is passed for both numeric
            // arguments here and in the three distance criteria below.
            VehicleLengthCriteria = CriterionBasic.CreateCriterion(HomeBase.cs.DataType.OverallLength,
                        CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue, (IDatabasePlugin)BasicHandler.GetInstance().PluginHost.Database);

            DistControlFlAxleCriteria = CriterionBasic.CreateCriterion(HomeBase.cs.DataType.DistControlFlAxle,
                        CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue, (IDatabasePlugin)BasicHandler.GetInstance().PluginHost.Database);

            DistFlStWlCriteria = CriterionBasic.CreateCriterion(HomeBase.cs.DataType.DistFlTsdWl,
                        CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        (IDatabasePlugin)BasicHandler.GetInstance().PluginHost.Database);

            DistStWlTlCriteria = CriterionBasic.CreateCriterion(HomeBase.cs.DataType.DistTsdWlTl,
                        CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        (IDatabasePlugin)BasicHandler.GetInstance().PluginHost.Database);

            // Frame point criteria take an array instead of two numbers, and both this one and the
            // shadow criterion below are created with a ten-element array holding only
            // NoPermanentFramePointReadValue.
            FramePointsCriteria =
                CriterionFramePoints.CreatePermanentFramePointsCriterion(new double[] {
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue, 
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue
                }, (IDatabasePlugin)BasicHandler.GetInstance().PluginHost.Database);

            FramePointForShadowCriteria =
                CriterionFramePoints.CreatePermanentFramePointsCriterion(new double[] {
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                        WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue
                }, (IDatabasePlugin)BasicHandler.GetInstance().PluginHost.Database);

            // The arguments 1 and 4 are the same two Draft values that SetUnitOfMeasurement maps
            // to Centimeter and Meter.
            UnitOfMeasurementCriteria =
                CriterionBasic.CreateCriterion(HomeBase.cs.DataType.UnitOfLength, 1, 4, BasicHandler.GetInstance().PluginHost.Database);

            AxleDistancesCriteria =
                CriterionBasic.CreateCriterion(HomeBase.cs.DataType.AxleDistances,
                CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                CALVENIA.WPFUtilities.LaserAMFrameUtils.NoPermanentFramePointReadValue,
                    BasicHandler.GetInstance().PluginHost.Database);

            // Like the unit criterion, the axle type criterion takes the numbers 1 and 4 rather
            // than the placeholder value.
            AxleTypesCriteria =
                CriterionBasic.CreateCriterion(HomeBase.cs.DataType.AxleType, 1, 4, BasicHandler.GetInstance().PluginHost.Database);

            // Each criterion is updated once here.
            VehicleLengthCriteria.UpdateCriterion();
            DistControlFlAxleCriteria.UpdateCriterion();
            DistFlStWlCriteria.UpdateCriterion();
            DistStWlTlCriteria.UpdateCriterion();
            FramePointsCriteria.UpdateCriterion();
            FramePointForShadowCriteria.UpdateCriterion();
            VehicleTypeCriteria.UpdateCriterion();
            UnitOfMeasurementCriteria.UpdateCriterion();
            AxleDistancesCriteria.UpdateCriterion();
            AxleTypesCriteria.UpdateCriterion();
            // Runs after every update above, including that of UnitOfMeasurementCriteria, so the
            // unit is read from that criterion's items as they stand once it has been updated.
            SetUnitOfMeasurement();
        }
        /// <summary>
        /// Saves new values for a criterion to the database.
        /// </summary>
        public void UpdateCriterion(CriterionBasic criterion, double[] newValues)
        {
            // ToXml turns the array into the criterion's XML form and SaveToDatabase stores it;
            // nothing on this controller, including UnitOfMeasurement, is refreshed by this call.
            criterion.SaveToDatabase(criterion.ToXml(newValues));
        }

        /// <summary>
        /// Enumerates every item of UnitOfMeasurementCriteria: an item whose Draft is 1 sets
        /// Centimeter, one whose Draft is 4 sets Meter, and other values are skipped. The last
        /// matching item wins, so items with Draft 4 then 1 end at Centimeter; with no items or no
        /// match the property keeps its previous value.
        /// </summary>
        private void SetUnitOfMeasurement()
        {
            System.Collections.IEnumerator enumerator = UnitOfMeasurementCriteria.GetEnumerator();
            do
            {
                if (enumerator.MoveNext())
                {
                    // Each item must be a HomeBase UnitOfMeasurement; any other item type makes
                    // this cast throw InvalidCastException.
                    CALVENIA.HomeBase.cs.UnitOfMeasurement u = ((CALVENIA.HomeBase.cs.UnitOfMeasurement)enumerator.Current);
                    if (u.Draft == 1)
                    {
                        this.UnitOfMeasurement = WPFUtilities.UnitOfMeasurement.Centimeter;
                    }
                    else if (u.Draft == 4)
                    {
                        this.UnitOfMeasurement = WPFUtilities.UnitOfMeasurement.Meter;
                    }
                }
                else
                {
                    // MoveNext returning false ends the loop, and this return is its only exit.
                    return;
                }
            } while (true);
        }

        /// <summary>
        /// This and the other criterion properties below are set only in InitializeCriteriaObjects
        /// and stay null until it runs.
        /// </summary>
        internal CriterionBasic VehicleTypeCriteria { get; private set; }

        internal CriterionBasic VehicleLengthCriteria { get; private set; }

        internal CriterionBasic DistControlFlAxleCriteria { get; private set; }

        internal CriterionBasic DistFlStWlCriteria { get; private set; }

        internal CriterionBasic DistStWlTlCriteria { get; private set; }

        internal CriterionFramePoints FramePointsCriteria { get; private set; }

        internal CriterionFramePoints FramePointForShadowCriteria { get; private set; }

        internal CriterionBasic UnitOfMeasurementCriteria { get; private set; }

        public CriterionBasic AxleTypesCriteria { get; private set; }

        public CriterionBasic AxleDistancesCriteria { get; private set; }
    }
}
