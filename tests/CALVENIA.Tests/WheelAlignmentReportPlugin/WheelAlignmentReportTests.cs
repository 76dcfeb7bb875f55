using System.Linq;
using CALVENIA.Math;
using CALVENIA.Types;
using CALVENIA.WheelAlignmentReport;
using Xunit;

namespace CALVENIA.Tests.WheelAlignmentReportPlugin
{
    /// <summary>
    /// The report models (ReportModel, ContentModel) hold WPF page types that Mono cannot load; the values the
    /// wheel alignment pages show are these limit types, built as WheelAlignmentContentModel builds them.
    /// </summary>
    public class LimitValueTests
    {
        [Fact]
        public void AngleValues_ShowTheirLimitsAndEqualOverUnder()
        {
            (double Min, double Max) totalToe = (-2, 2);
            var values = new[] { -3, -2, 0, 2, 3 }.Select(v => new LimitAngle(v, totalToe, AngleUnit.MillimeterMeter, isIndicated: true)).ToList();

            Assert.Equal(new[] { EnumLimitType.Under, EnumLimitType.Equal, EnumLimitType.Equal, EnumLimitType.Equal, EnumLimitType.Over }, values.Select(v => v.LimitType).ToArray());
            Assert.Equal(new[] { "3.0", "-2.0", "2.0" }, new[] { values[4].ToString(), values[4].Min, values[4].Max });
            // Toe or cross camber without limits are shown uncoloured; missing readings are not shown.
            Assert.Equal(EnumLimitType.None, new LimitAngle(value: 1.5, unit: AngleUnit.MillimeterMeter, isIndicated: true).LimitType);
            Assert.Equal(new[] { false, false, false }, new[] { new LimitAngle(null, totalToe), new LimitAngle(-100000, totalToe), LimitAngle.Empty }.Select(v => v.Valid));
            // Max wheel turn (isIndicated false) keeps one decimal in degrees, the other angles two.
            Assert.Equal(new[] { "1.15°", "1.1°" }, new[] { true, false }.Select(i => new LimitAngle(20, unit: AngleUnit.DecimalDegrees, isIndicated: i).ToString()));
        }

        [Fact]
        public void LengthValues_ShowTheirLimitsAndEqualOverUnder()
        {
            var offset = new LimitLength(0.012, (-0.01, 0.01), LenghtUnit.Millimeter);

            Assert.Equal(EnumLimitType.Over, offset.LimitType);
            Assert.Equal(new[] { "12.0", "-10.0", "10.0" }, new[] { offset.ToString(), offset.Min, offset.Max });
            Assert.Equal(EnumLimitType.Equal, new LimitLength(0.01, (-0.01, 0.01), LenghtUnit.Millimeter).LimitType);
            Assert.False(LimitLength.Empty.Valid);
        }
    }
}
