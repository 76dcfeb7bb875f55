/*
 * Maps the three AngleUnit values to the identifier strings used on the JavaScript side; any other
 * value, such as an undefined cast integer, yields an empty string instead of an exception.
 */
using CALVENIA.Math;

namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    public static class AngleUnitExtensions
    {
        public static string ToJsString(this AngleUnit me)
        {
            switch (me)
            {
                case AngleUnit.mm_per_m:
                    return "mm_per_m";
                case AngleUnit.decimal_degrees:
                    return "decimal_degrees";
                case AngleUnit.degrees_minutes:
                    return "degrees_minutes";
                default:
                    return string.Empty;
            }
        }
    }
}
