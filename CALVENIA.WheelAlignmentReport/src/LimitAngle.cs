/*
 * Holds a measured angle with an optional lower and upper limit and rates the measurement against
 * them. The constructor stores value and limits and formats the limits into the Min and Max
 * strings once. ToString formats the value, Valid rejects missing or very low readings, and
 * LimitType compares value to limits on each read.
 */
using System;
using CALVENIA.Math;
using CALVENIA.Types;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// A way of describing an angle by its limit.
    /// </summary>
    public class LimitAngle : ILimitType
    {
        private System.ValueTuple<double?, double?> _limit;
        public double Value => _value;
        private double _value;
        private AngleUnit? _unit;
        private string _min;
        private string _max;
        public string Min => _min;
        public string Max => _max;
        private bool _twoDecimalsOnDegree = false;
        /// <param name="limit">0: min, 1: max</param>
        public LimitAngle(double? value, System.ValueTuple<double?, double?> limit = default, AngleUnit? unit = null, bool isIndicated = true)
        {
            // A null measurement becomes NaN, which makes Valid false and LimitType None.
            _value = value ?? System.Double.NaN;
            _unit = unit;
            _limit = limit;
            _twoDecimalsOnDegree = isIndicated;
            // Limits are formatted once here and never with two decimals, whatever
            // isIndicated says.
            _min = Angle.Format(limit.Item1 ?? System.Double.NaN, _unit, false);
            _max = Angle.Format(limit.Item2 ?? System.Double.NaN, _unit, false);
        }

        public bool Valid
        {
            get
            {
                // NaN and any value at or below -10000 count as invalid.
                if (System.Double.IsNaN(_value))
                {
                    return false;
                }
                else if (_value > -10000)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public override string ToString()
        {
            // The isIndicated flag from the constructor sets the third Format argument here,
            // unlike for Min and Max.
            return Angle.Format(_value, _unit, _twoDecimalsOnDegree);
        }

        public EnumLimitType LimitType
        {
            get 
            {
                // With no limit at all, or either limit below -1000, there is nothing to compare
                // against.
                if (!_limit.Item1.HasValue && !_limit.Item2.HasValue)
                {
                    return EnumLimitType.None;
                }
                else if (_limit.Item1 < -1000 || _limit.Item2 < -1000)
                {
                    return EnumLimitType.None;
                }

                EnumLimitType result = EnumLimitType.None;
                // Comparisons against a null limit are false, so a one-sided limit gives Under,
                // Over or None, never Equal. A NaN value fails every test and stays None. Value
                // 0.5 with limits (-0.2, 0.3) gives Over.
                if (_value < _limit.Item1)
                {
                    result = EnumLimitType.Under;
                }
                else if(_value > _limit.Item2)
                {
                    result = EnumLimitType.Over;
                }
                else if (_value >= _limit.Item1 && _value <= _limit.Item2)
                {
                    result = EnumLimitType.Equal;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the empty version of an angle limit.
        /// </summary>
        public static LimitAngle Empty = new LimitAngle(
            System.Double.NaN, 
            (System.Double.NaN, System.Double.NaN), 
            null);
    }
}
