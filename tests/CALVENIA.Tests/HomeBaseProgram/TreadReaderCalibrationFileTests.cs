using System;
using System.IO;
using System.Reflection;
using CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    public class TreadReaderCalibrationFileTests
    {
        /// <summary>
        /// A tread reader calibration log that cannot be read (here: cut off mid-record) is left as it
        /// is: the finished calibration's record is refused instead of written over the stored ones.
        /// </summary>
        [Fact]
        public void Calibration_AddedOverAnUnreadableLog_LeavesTheLog()
        {
            const string file = "TreadReader.Calibrations.xml";
            try
            {
                string damaged = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<calibrationdata>\n  <Calibration>\n    <UnitSerialNumber>TR1</UnitSerialNumber>\n";
                File.WriteAllText(file, damaged);
                object added = typeof(CalibrationDataHandler).GetMethod("AddCalibration", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new TreadReaderCalibration { DateTime = new DateTime(2026, 1, 2), UnitSerialNumber = "TR2", Success = true } });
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
