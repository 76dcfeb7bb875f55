using CALVENIA.Math;
using CALVENIA.Types;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Limit of length
    /// </summary>
    public class LimitLength : ILimitType
    {
        private (double? Min, double? Max) _limit;
        private double _value;
        private LenghtUnit? _unit;
        /// <summary>
        /// Get the value
        /// </summary>
        public double Value
        {
            get { return _value; }
        }
        /// <summary>
        /// Get the first limit
        /// </summary>
        public string Min { get; }
        /// <summary>
        /// Get the second limit
        /// </summary>
        public string Max { get; }
        /// <summary>
        /// Main class Constructors
        /// </summary>
        /// <param name="value"></param>
        /// <param name="limit"></param>
        /// <param name="unit"></param>
        public LimitLength(double? value, (double? Min, double? Max) limit, LenghtUnit? unit)
        {
            // A missing value becomes NaN, which fails Valid because any comparison with NaN is
            // false.
            _value = value ?? double.NaN;
            _unit = unit;
            _limit = limit;
            // A missing bound is formatted as NaN.
            Min = Lenght.Format(limit.Min ?? double.NaN, _unit);
            Max = Lenght.Format(limit.Max ?? double.NaN, _unit);
        }

        /// <summary>
        /// If the value is valid
        /// </summary>
        public bool Valid => _value > -10000;

        /// <summary>
        /// Converts the value to a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Lenght.Format(_value, _unit); 
        }

        /// <summary>
        /// Gets the <see cref="EnumLimitType"/>
        /// </summary>
        public EnumLimitType LimitType
        {
            get
            {
                if (_limit.Min == null && _limit.Max == null) return EnumLimitType.None;
                // A bound below -1000 returns None, as does a fully missing pair; NaN bounds pass
                // both checks and end as None below.
                if (_limit.Min < -1000 || _limit.Max < -1000) return EnumLimitType.None;

                EnumLimitType retval = EnumLimitType.None;
                // Comparisons with a null bound or a NaN value are false, so a missing value or
                // bound falls through to None; with only Max set, a value above it still gives
                // Over.
                if (_value < _limit.Min) retval = EnumLimitType.Under;
                else if (_value > _limit.Max) retval = EnumLimitType.Over;
                else if (_value >= _limit.Min && _value <= _limit.Max) retval = EnumLimitType.Equal;

                return retval;
            }
        }

        /// <summary>
        /// Empty constructed limit of length
        /// </summary>
        public static LimitLength Empty = new LimitLength(double.NaN, (double.NaN, double.NaN), null);
    }
}
