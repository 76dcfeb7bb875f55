/*
 * Gives callers a Calibrationdata instance, either loaded from Calibrations.xml or obtained from
 * the instance's calibration list.
 */
using CALVENIA.HomeBase;
using System.IO;

namespace CALVENIA.itrack2.CalibrationData
{
    public class CalibrationDataHandler
    {
        #region Constructing

        public CalibrationDataHandler()
        {
        }

        #endregion

        #region Public methods

        public Calibrationdata LoadCalibrationData()
        {
            Calibrationdata data = new Calibrationdata();

            // The relative path resolves against the process working directory; if the file is
            // missing, Save is called on the fresh instance instead of Load.
            if (File.Exists("Calibrations.xml"))
                data.Load();
            else
                data.Save();

            return data;
        }

        public Calibrationdata LoadCalibrationValues()
        {
            // Unlike LoadCalibrationData, this does not check for the file first.
            return new Calibrationdata().GetCalibrationList();
        }

        #endregion
    }
}
