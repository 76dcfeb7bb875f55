using System;

namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// AxleTypeCategorization for axle types held as the stored int.
    /// </summary>
    public static class AxleTypeHelper
    {
        /// <summary>
        /// Returns the value when it is a defined AxleTypes number, otherwise NonSteering.
        /// </summary>
        public static int VerifyAxleTypeInt(int axleType)
        {
            return Enum.IsDefined(typeof(AxleTypes), axleType) ? axleType : (int)AxleTypes.NonSteering;
        }

        public static bool IsPrimaryOrSecondarySteeringAxle(int axleType) => AxleTypeCategorization.IsPrimaryOrSecondarySteeringAxle((AxleTypes)axleType);

        public static bool IsPrimarySteeringAxle(int axleType) => AxleTypeCategorization.IsPrimarySteeringAxle((AxleTypes)axleType);
    }
}
