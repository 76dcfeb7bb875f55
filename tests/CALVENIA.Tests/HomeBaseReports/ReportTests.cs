using System;
using System.Linq;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Reports.Calibration.Comparers;
using CALVENIA.HomeBase.Reports.WheelAlignment;
using CALVENIA.Math;
using Xunit;

namespace CALVENIA.Tests.HomeBaseReports
{
    /// <summary>
    /// HomeBase's own report models derive from 010's ReportModel/ContentModel, whose WPF page types Mono cannot
    /// load; the data they show runs through these classes, built as the models build them.
    /// </summary>
    public class ReportTests
    {
        [Fact]
        public void WheelAlignmentValues_AreColouredByTheirLimits()
        {
            (double?, double?) totalToe = (-2, 2);
            var values = new[] { -3, -2, 2, 3 }.Select(v => new LimitAngle(v, totalToe, AngleUnit.MillimeterMeter)).ToArray();

            Assert.Equal(new[] { EnumLimitType.Under, EnumLimitType.Equal, EnumLimitType.Equal, EnumLimitType.Over }, values.Select(v => v.LimitType).ToArray());
            Assert.Equal(new[] { "3.0", "-2.0", "2.0" }, new[] { values[3].ToString(), values[3].Min, values[3].Max });
            // Individual toe has no limits, and criteria without limits hold -100000: both are shown uncoloured.
            Assert.Equal(EnumLimitType.None, new LimitAngle(1.5, (null, null), AngleUnit.MillimeterMeter).LimitType);
            Assert.Equal(EnumLimitType.None, new LimitAngle(1.5, (-100000, -100000), AngleUnit.MillimeterMeter).LimitType);
            // A wheel or axle without a reading (null, or the -100000 marker) is not shown.
            Assert.Equal(new[] { false, false, false }, new ILimitType[] { new LimitAngle(null, totalToe, null), new LimitAngle(-100000, totalToe, null), LimitAngle.Empty }.Select(v => v.Valid).ToArray());
            Assert.Equal(EnumLimitType.Over, new LimitLength(0.012, (-0.01, 0.01), LenghtUnit.Millimeter).LimitType);
            Assert.False(LimitLength.Empty.Valid);
        }

        [Fact]
        public void CalibrationReport_KeepsTheNewestCalibrationOfEachUnitAndType()
        {
            var calibrations = new[]
            {
                new CalibrationModel { UnitSerialNumber = "00001A", CalibrationType = 0, DateTime = new DateTime(2024, 1, 1) },
                new CalibrationModel { UnitSerialNumber = "00001A", CalibrationType = 0, DateTime = new DateTime(2024, 3, 1) },
                new CalibrationModel { UnitSerialNumber = "00001A", CalibrationType = 1, DateTime = new DateTime(2024, 2, 1) },
                new CalibrationModel { UnitSerialNumber = "00002B", CalibrationType = 0, DateTime = null, CalibrationResult = -1 },
            };

            var kept = calibrations.OrderByDescending(x => x.DateTime).Distinct(new CalibrationModelComparer()).ToList();

            Assert.Equal(new[] { calibrations[1], calibrations[2], calibrations[3] }, kept);
        }
    }
}
