/*
 * Holds one axle's display state: its tire data, axle number, type, stored axle id and driven
 * flag. IsDoubleMountedAxle is a Visibility, set to Visible for Dual or Tridem axles and Hidden
 * otherwise by the plugin.
 */
using System.Windows;

namespace CALVENIA.TireManagment
{
    public class TireOverview
    {
        public TireOverview(CALVENIA.WpfUtilities.TireManagement.TireData tireData, Visibility isDoubleMountedAxle,
            int axleNumber, CALVENIA.HomeBase.cs.AxleTypes axleType, int axleId, bool driven)
        {
            TireData = tireData;
            IsDoubleMountedAxle = isDoubleMountedAxle;
            AxleNumber = axleNumber;
            AxleId = axleId;
            AxleType = axleType;
            Driven = driven;
        }

        public CALVENIA.HomeBase.cs.AxleTypes AxleType { get; private set; }

        /// <summary>
        /// 0 means no stored axle record exists yet. CreateAxleIfNotExists sets it once the record
        /// is added.
        /// </summary>
        public int AxleId { get; set; }

        public CALVENIA.WpfUtilities.TireManagement.TireData TireData { get; set; }

        public Visibility IsDoubleMountedAxle { get; set; }

        public int AxleNumber { get; set; }

        public bool Driven { get; set; }
    }
}
