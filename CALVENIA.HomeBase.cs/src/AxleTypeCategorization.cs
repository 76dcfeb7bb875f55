/*
 * Static predicates that sort AxleTypes values into groups: primary steering, secondary steering,
 * either of those, tag, non-steering, double mounted, independent, and whether parallelism is
 * shown. Each is a switch over member names, so any value not listed, including a newly added enum
 * member, falls to false. Only IsPrimarySteeringAxle and IsIndependentAxle are extension methods;
 * the others are called as AxleTypeCategorization.Method(value).
 */
namespace CALVENIA.HomeBase.cs
{
    public static class AxleTypeCategorization
    {
        /// <summary>
        /// Lists exactly the union of IsPrimarySteeringAxle and IsSecondarySteeringAxle, written
        /// out again rather than calling them, so a change to either list must be copied here by
        /// hand.
        /// </summary>
        public static bool IsPrimaryOrSecondarySteeringAxle(AxleTypes axleType)
        {
            switch (axleType)
            {
                case AxleTypes.PrimarySteering:
                case AxleTypes.PrimarySteeringDriven:
                case AxleTypes.IndependentPrimarySteering:
                case AxleTypes.SecondarySteering:
                case AxleTypes.IndependentSecondarySteering:
                case AxleTypes.SecondarySteeringDriven:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsPrimarySteeringAxle(this AxleTypes axleType)
        {
            switch (axleType)
            {
                case AxleTypes.PrimarySteering:
                case AxleTypes.PrimarySteeringDriven:
                case AxleTypes.IndependentPrimarySteering:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsSecondarySteeringAxle(AxleTypes axleType)
        {
            switch (axleType)
            {
                case AxleTypes.SecondarySteering:
                case AxleTypes.IndependentSecondarySteering:
                case AxleTypes.SecondarySteeringDriven:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsTagAxle(AxleTypes axleType)
        {
            switch (axleType)
            {
                case AxleTypes.TagAxle:
                case AxleTypes.IndependentTagAxle:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// NonSteeringSingle, NonSteeringSingleWheel and NonSteeringSingleWheelDriven are not in
        /// this list, although ShouldShowParallelism returns true for all three.
        /// </summary>
        public static bool IsNonSteering(AxleTypes axleType)
        {
            switch (axleType)
            {
                case AxleTypes.NonSteering:
                case AxleTypes.NonSteeringDriven:
                case AxleTypes.IndependentNonSteering:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// A subset of IsNonSteering: IndependentNonSteering counts as non-steering there but
        /// returns false here.
        /// </summary>
        public static bool IsDoubleMounted(AxleTypes axleType)
        {
            switch (axleType)
            {
                case AxleTypes.NonSteering:
                case AxleTypes.NonSteeringDriven:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Does not follow the steering groups: IndependentSecondarySteering returns true while
        /// SecondarySteering and SecondarySteeringDriven return false, and both tag types are
        /// included.
        /// </summary>
        public static bool ShouldShowParallelism(AxleTypes axleType)
        {
            switch (axleType)
            {
                case AxleTypes.NonSteeringDriven:
                case AxleTypes.NonSteering:
                case AxleTypes.NonSteeringSingle:
                case AxleTypes.TagAxle:
                case AxleTypes.IndependentTagAxle:
                case AxleTypes.NonSteeringSingleWheel:
                case AxleTypes.NonSteeringSingleWheelDriven:
                case AxleTypes.IndependentNonSteering:
                case AxleTypes.IndependentSecondarySteering:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsIndependentAxle(this AxleTypes axleType)
        {
            switch (axleType)
            {
                case AxleTypes.IndependentNonSteering:
                case AxleTypes.IndependentTagAxle:
                case AxleTypes.IndependentPrimarySteering:
                case AxleTypes.IndependentSecondarySteering:
                    return true;
                default:
                    return false;
            }
        }
    }
}
