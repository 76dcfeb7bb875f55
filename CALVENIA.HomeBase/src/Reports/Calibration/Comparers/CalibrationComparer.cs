using CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration;
using CALVENIA.HomeBase.Interfaces;
using System;
using System.Collections.Generic;

namespace CALVENIA.HomeBase.Reports.Calibration.Comparers
{
    /// <summary>
    /// Treats tread reader calibrations as duplicates when their serial numbers match, ignoring
    /// date and result.
    /// </summary>
    public class CalibrationComparer : IEqualityComparer<TreadReaderCalibration>
    {
        public bool Equals(TreadReaderCalibration x, TreadReaderCalibration y)
        {
            if (Object.ReferenceEquals(x, y)) return true;
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

            return x.UnitSerialNumber == y.UnitSerialNumber;
        }

        /// <summary>
        /// Null and empty serials both hash to 0, while Equals still tells them apart. Items that
        /// are equal therefore always get equal hashes.
        /// </summary>
        public int GetHashCode(TreadReaderCalibration calModel)
        {
            //Check whether the object is null 
            if (Object.ReferenceEquals(calModel, null)) return 0;
            
            //Get hash code for the UnitSerialNumber field if it is not null or empty. 
            int usHashCode = String.IsNullOrEmpty(calModel.UnitSerialNumber) ? 0 : calModel.UnitSerialNumber.GetHashCode();



            return usHashCode;
        }
    }
    /// <summary>
    /// Duplicates must match on both serial number and CalibrationType.
    /// </summary>
    public class CalibrationModelComparer : IEqualityComparer<CalibrationModel>
    {
        public bool Equals(CalibrationModel x, CalibrationModel y)
        {
            if (Object.ReferenceEquals(x, y)) return true;
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

            return x.UnitSerialNumber == y.UnitSerialNumber && x.CalibrationType == y.CalibrationType;
        }

        /// <summary>
        /// The summed hash stays consistent with Equals, since both parts come from the compared
        /// fields.
        /// </summary>
        public int GetHashCode(CalibrationModel calModel)
        {
            //Check whether the object is null 
            if (Object.ReferenceEquals(calModel, null)) return 0;
            
            //Get hash code for the UnitSerialNumber field if it is not null or empty. 
            int usHashCode = String.IsNullOrEmpty(calModel.UnitSerialNumber) ? 0 : calModel.UnitSerialNumber.GetHashCode();



            //Get hash code for the CalibrationType field. 
            int calTypeHashCode = calModel.CalibrationType.GetHashCode();

            //Combine the hash codes for the calibration. 
            return usHashCode + calTypeHashCode;
        }
    }
}
