/*
 * Gives index lookups into wheel and axle lists that fall back to a placeholder filled by
 * DbHandler when the list is null, too short, or holds no saved entry at that index.
 */
namespace CALVENIA.itrack2.Extensions
{
    using CALVENIA.HomeBase.cs;
    using System.Collections.Generic;
    using CALVENIA.itrack2.Persistance;

    public static class WheelsAndAxlesExtensions
    {
        public static Wheel GetWheel(this List<Wheel> wheels, int currentIndex)
        {
            // An entry counts only if it is non-null and its WheelId is above zero, so unsaved
            // wheels also get the placeholder.
            if (wheels != null && wheels.Count > currentIndex
                && wheels[currentIndex] != null && wheels[currentIndex].WheelId > 0)
            {
                return wheels[currentIndex];
            }
            else
            {
                var result = new Wheel();

                DbHandler.Instance.NoMeasureWheel(ref result);

                return result;
            }
        }

        public static Axle GetAxle(this List<Axle> axles, int currentIndex, AxleCriteria axleCriteria)
        {
            if (axles != null && axles.Count > currentIndex && axles[currentIndex].AxleId > 0)
            {
                return axles[currentIndex];
            }
            else
            {
                var result = new Axle();

                DbHandler.Instance.NoMeasureAxle(ref result);

                // The placeholder takes its number, type and drive from the criterion, so it still
                // matches its slot.
                result.AxleNumber = axleCriteria.AxleNumber;
                result.AxleType = axleCriteria.AxleType;
                result.Driven = axleCriteria.Driven;

                return result;
            }
        }
    }
}
