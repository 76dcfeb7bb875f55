/*
 * Wraps one measured value together with its optional min and max limits, for display in the
 * alignment reports. LimitAngle and LimitLength implement the same interface. Each formats its
 * numbers through the matching CALVENIA.Math formatter and reports whether the value is usable
 * (Valid). Each also reports where the value falls against its limits (LimitType). The Min and Max
 * strings are fixed at construction, while Valid and LimitType are computed on every read.
 */
using System;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// Defines a generic limit type
    /// </summary>
    public partial interface ILimitType
    {
        /// <summary>
        /// The value of the measurement
        /// </summary>
        double Value { get; }
        /// <summary>
        /// Is the value valid?
        /// </summary>
        bool Valid { get; }
        /// <summary>
        /// Gets the actual data for the limitation
        /// </summary>
        EnumLimitType LimitType { get; }
        /// <summary>
        /// The string representation of what the minimum is 
        /// </summary>
        string Min { get; }
        /// <summary>
        /// The string representation of what the maximum is 
        /// </summary>
        string Max { get; }
    }

    /// <summary>
    /// This is used for angles
    /// </summary>
    public class LimitAngle: ILimitType
    {
        /// <summary>
        /// Either bound may be null. When both are null, LimitType returns None.
        /// </summary>
        private (double? min, double? max) _limit;
        private double _value;
        private CALVENIA.Math.AngleUnit? _unit;
        private bool _twoDecimalsOnDegree;
        public double Value { get => _value; }
        public string Min { get; }
        public string Max { get; }

        /// <summary>
        /// A null value is stored as NaN, which makes Valid false and LimitType None. Min and Max
        /// are formatted once here with the two-decimal flag off. ToString uses
        /// _twoDecimalsOnDegree instead.
        /// </summary>
        public LimitAngle(double? value, (double? min, double? max) limit, CALVENIA.Math.AngleUnit? unit, bool twoDecimalsOnDegree = true)
        {
            _value = value ?? double.NaN;
            _unit = unit;
            _limit = limit;
            _twoDecimalsOnDegree = twoDecimalsOnDegree;
            Min = CALVENIA.Math.Angle.Format(limit.min ?? double.NaN, _unit, false);
            Max = CALVENIA.Math.Angle.Format(limit.max ?? double.NaN, _unit, false);
        }

        /// <summary>
        /// NaN and anything at or below -10000 count as invalid. For example, 0.3 is valid and
        /// -20000 is not.
        /// </summary>
        public bool Valid {
            get
            {
                if (double.IsNaN(_value)) return false;
                else if (_value > -10000) return true;
                else return false;
            }
        }

        public override string ToString()
        {
            return CALVENIA.Math.Angle.Format(_value, _unit, _twoDecimalsOnDegree);
        }

        /// <summary>
        /// The bounds here are NaN, not null, so LimitType passes both early checks. Every
        /// comparison against NaN is then false, so the result stays None.
        /// </summary>
        public static LimitAngle Empty = new LimitAngle(double.NaN, (double.NaN, double.NaN), null);

        /// <summary>
        /// Lifted nullable comparisons with a null bound evaluate to false, so a one-sided limit
        /// only checks its present side. A bound below -1000 turns off classification. Example:
        /// with min -0.5 and max 0.5, a value of 0.7 gives Over, 0.2 gives Equal, and -0.6 gives
        /// Under. With min -2000, the result is None.
        /// </summary>
        public EnumLimitType LimitType { 
            get
            {
                if(_limit.min == null && _limit.max == null)
                {
                    return EnumLimitType.None;
                }
                else if(_limit.min < -1000 || _limit.max < -1000)
                {
                    return EnumLimitType.None;
                }
                else
                {
                    var retVal = EnumLimitType.None;
                    if(_value < _limit.min)
                    {
                        retVal = EnumLimitType.Under;
                    }
                    else if(_value > _limit.max)
                    {
                        retVal = EnumLimitType.Over;
                    }
                    else if(_value >= _limit.min && _value <= _limit.max)
                    {
                        retVal = EnumLimitType.Equal;
                    }
                    return retVal;
                }
            }
        }
    }

    public class LimitLength: ILimitType
    {
        private (double? min, double? max) _limit;
        private double _value;
        private CALVENIA.Math.LenghtUnit? _unit;
        public double Value { get => _value; }
        public string Min { get; }
        public string Max { get; }

        public LimitLength(double? value, (double? min, double? max) limit, CALVENIA.Math.LenghtUnit? unit)
        {
            _value = value ?? double.NaN;
            _unit = unit;
            _limit = limit;
            Min = CALVENIA.Math.Lenght.Format(limit.min ?? double.NaN, _unit);
            Max = CALVENIA.Math.Lenght.Format(limit.max ?? double.NaN, _unit);
        }

        /// <summary>
        /// NaN &gt; -10000 is false, so a NaN value is also invalid here, just as in LimitAngle.
        /// </summary>
        public bool Valid {
            get
            {
                return _value > -10000;
            }
        }

        public override string ToString()
        {
            return CALVENIA.Math.Lenght.Format(_value, _unit);
        }

        public static LimitLength Empty = new LimitLength(double.NaN, (double.NaN, double.NaN), null);

        /// <summary>
        /// Classifies the value exactly as LimitAngle.LimitType does, including the null and below
        /// -1000 early returns.
        /// </summary>
        public EnumLimitType LimitType { 
            get
            {
                if(_limit.min == null && _limit.max == null)
                {
                    return EnumLimitType.None;
                }
                else if(_limit.min < -1000 || _limit.max < -1000)
                {
                    return EnumLimitType.None;
                }
                else
                {
                    var retVal = EnumLimitType.None;
                    if(_value < _limit.min)
                    {
                        retVal = EnumLimitType.Under;
                    }
                    else if(_value > _limit.max)
                    {
                        retVal = EnumLimitType.Over;
                    }
                    else if(_value >= _limit.min && _value <= _limit.max)
                    {
                        retVal = EnumLimitType.Equal;
                    }
                    return retVal;
                }
            }
        }
    }
}
