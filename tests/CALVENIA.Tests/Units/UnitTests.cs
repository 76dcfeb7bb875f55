/*
 * Pins angle, length and pressure conversion, formatting and parsing in each settings unit, mostly
 * around one steering wheel limit of 1.5 degrees. Angles are stored in mm/m, lengths in metres and
 * pressure in bar. Each test checks that a shown or typed form maps back to that stored value.
 */
using System;
using System.Globalization;
using CALVENIA.Math;
using CALVENIA.Math.Geometry2D;
using Xunit;

namespace CALVENIA.Tests.Units
{
    public class UnitTests
    {
        // 1.5 degrees, as the steering wheel limits store it.
        static readonly double Limit = Angle.FromDegrees(1.5).MillimetersPerMeter;

        [Fact]
        public void SteeringWheelLimit_ShowsAndReadsBackInEachSettingsUnit()
        {
            // As AngleUnitConverter: shown without unit marks, typed text read back to mm/m.
            var angle = Angle.FromMillimetersPerMeter(Limit);
            angle.NoUnitUsed = true;

            Assert.Equal("1.50", angle.ToStringDecimalDegrees());
            Assert.Equal("26.18", angle.ToStringMillimetersPerMeter(2));
            Assert.Equal("1°30", angle.ToStringDegMin());
            Assert.Equal("1 1/2", angle.ToStringDegreesFraction());

            Assert.Equal(Limit, Angle.FromDegrees(1.5).MillimetersPerMeter, 9);
            Assert.Equal(Limit, Angle.ParseDms("1°30").MillimetersPerMeter, 9);
            Assert.Equal(Limit, Angle.ParseDecimalFraction("1 1/2").MillimetersPerMeter, 9);
            // WPFAngleBox builds "-0°15'00\" from a lone negative minute box.
            Assert.Equal(-0.25, Angle.ParseDms("-0°15'00\\").Degrees, 9);
            Assert.Equal(-1.75, Angle.ParseDecimalFraction("-1 3/4").Degrees, 9);
            // A comma is refused as a separator, and a fraction with three parts is refused.
            Assert.Throws<FormatException>(() => Angle.FromDms("1,5"));
            Assert.Throws<FormatException>(() => Angle.ParseDecimalFraction("1 2 3"));
        }

        [Fact]
        public void Format_ShowsTheConfiguredUnitAndNothingForMissingValues()
        {
            Assert.Equal("1°30'", Angle.Format(Limit, AngleUnit.DegreeMinutes));
            // A sixth of 1.5 degrees is a quarter degree, shown as -0°15' with the sign kept on
            // the zero degree part.
            Assert.Equal("-0°15'", Angle.Format(-Limit / 6, AngleUnit.Dms));
            Assert.Equal("1.5°", Angle.Format(Limit, AngleUnit.Degrees));
            Assert.Equal("1.50°", Angle.Format(Limit, AngleUnit.Degree, true));
            Assert.Equal("26.2 mm/m", Angle.Format(Limit, AngleUnit.MillimeterPerMeter, useAngleUnitSuffix: true));
            Assert.Equal("1 1/2°", Angle.Format(Limit, AngleUnit.FractionalDegrees));
            // Toe over the 40 inch (1.016 m) wheel the reports use: 4.6875 mm/m is 3/16 inch.
            Assert.Equal("3/16\"", Angle.Format(4.6875, AngleUnit.MultipleToeFormat));
            Assert.Equal("(mm/m)", Angle.GetAngleUnitLabel(AngleUnit.MillimetersPerMeter, true));
            Assert.Equal("", Angle.GetAngleUnitLabel(AngleUnit.Degrees, true));
            // -100000 and NaN both count as missing and give empty text, the latter even with no
            // unit.
            Assert.Equal("", Angle.Format(-100000, AngleUnit.Degrees));
            Assert.Equal("", Angle.Format(double.NaN, null));
            Assert.Equal(90, Angle.RadiansToDegrees(1570.796326794897 / 1000), 9);
        }

        [Fact]
        public void Lenght_FormatsDistancesAndTreadDepthFractions()
        {
            // Tread depth typed as 5/32 is stored and shown again as 5/32 inch.
            double typed = Lenght.ConvertFractionalInchToMeter(5, 32);
            // 5/32 inch is 0.15625 × 25.4 = 3.96875 mm.
            Assert.Equal(3.96875, typed * 1000, 9);
            Assert.Equal("5/32\"", Lenght.Format(typed, LenghtUnit.FractionalInches, null));
            // 0.0333 m is 1.311 inch, which rounds to 42/32 and shows reduced as 1 5/16.
            Assert.Equal("1 5/16\"", Lenght.Format(0.0333, LenghtUnit._32nd));
            Assert.Equal("> 4 m", "> " + Lenght.Format(4, LenghtUnit.Meter, decimals: 0) + " " + Lenght.GetLengthUnitLabel(LenghtUnit.m));
            Assert.Equal("1500.0", Lenght.Format(1.5, LenghtUnit.mm, precision: 1));
            // 1.5 m is 59.055 inch, shown to two decimals as 59.06.
            Assert.Equal("59.06", Lenght.Format(1.5, LenghtUnit.Inch, SignificantPrecision: 2));
            Assert.Equal("", Lenght.Format(double.NaN, LenghtUnit.Meter));
            Assert.Equal(0, DistanceMethods.Distance(Lenght.FromMeter(1), Angle.FromDegrees(1), Angle.FromDegrees(2)).Meter);
        }

        [Fact]
        public void Pressure_ConvertsBetweenTheSettingsUnitsAndParses()
        {
            // As TirePressureConverter: stored in bar, shown and typed in the configured unit.
            var p = new Pressure { Bar = 2.5 };
            // 2.5 bar is 36.2594 psi and 250 kPa, and converting back from psi or kgf/cm² returns
            // 2.5 bar to nine places.
            Assert.Equal(36.26, System.Math.Round(p.PoundsPerSquareInch, 2));
            Assert.Equal(250, p.KiloPascals, 9);
            Assert.Equal(2.5, Pressure.FromPoundsPerSquareInch(p.PoundsPerSquareInch).Bar, 9);
            Assert.Equal(2.5, Pressure.FromKgPerSquareCentimeter(p.ToDouble(PressureUnit.Kgcm2)).Bar, 9);
            // The two kilopascal names share one enum value.
            Assert.Equal(PressureUnit.KiloPascals, PressureUnit.Kilopascal);
            Assert.Equal(2.5, Pressure.Parse("2.5 bar", CultureInfo.InvariantCulture).Bar, 9);
            // Parsing reads the number with the given culture and takes the unit from the trailing
            // text.
            Assert.Equal(2.5, Pressure.Parse("36.2594 psi", CultureInfo.InvariantCulture).Bar, 4);
            // A unit name given as the format string yields the value in that unit followed by the
            // unit.
            Assert.Equal("36.25943597425 psi", p.ToString("psi"));
        }

        [Fact]
        public void Pressure_InTonnesPerSquareCentimetre_IsAThousandthOfTheKgValue()
        {
            // 2.5 bar is 2.549 kgf/cm², so 0.002549 tf/cm².
            var p = new Pressure { Bar = 2.5 };
            Assert.Equal(0.0025493, p.TonnesPerSquareCentimeter, 7);
        }

        [Fact]
        public void Pressure_ToStringByUnit_GivesTheValueInThatUnit()
        {
            // 2.5 bar is 2.33 UK tonf/ft², 2.61 US tonf/ft², 0.0025 tf/cm², 6.15 ftHg: not the bar number nor a throw.
            var p = new Pressure { Bar = 2.5 };
            Assert.Equal("2.33 UK tonf/ft²", p.ToString(PressureUnit.TonsUKPerSquareFoot, CultureInfo.InvariantCulture));
            // With a format string only the number is given; with a culture the unit symbol
            // follows it.
            Assert.Equal("2.61", p.ToString(PressureUnit.TonsUSPerSquareFoot, "F2"));
            Assert.Equal("0.0025", p.ToString(PressureUnit.TonnesPerSquareCentimeter, "F4"));
            Assert.Equal("6.15", p.ToString(PressureUnit.FootOfMercury, "F2"));
            Assert.Equal("25.4936072225 mH2O", p.ToString(PressureUnit.MetersOfWater, CultureInfo.InvariantCulture));
        }
    }
}
