using System;
using System.IO;
using CALVENIA.CamAligner.CalibrationData;
using CallaRio.CameraController.Controller.Enums;
using Xunit;

namespace CALVENIA.Tests.CamAligner
{
    public class CalibrationFileTests : CamAlignerOrder
    {
        /// <summary>
        /// A camera calibration file that cannot be read (here: cut off mid-record) is left as it is:
        /// the field calibration's record is refused instead of written over the stored ones.
        /// </summary>
        [Fact]
        public void Calibration_AddedOverAnUnreadableFile_LeavesTheFile()
        {
            const string file = "CamAligner.Calibrations.xml";
            try
            {
                string damaged = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<calibrationdata>\n  <Calibration>\n    <UnitSerialNumber>255</UnitSerialNumber>\n";
                File.WriteAllText(file, damaged);
                object added = CalibrationStoreTests.Call(typeof(CalibrationDataHandler), "AddCalibration", new Calibration { DateTime = new DateTime(2026, 1, 2), UnitSerialNumber = 1 }, DeviceType.Camera);
                Assert.False((bool)added);
                Assert.Equal(damaged, File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
