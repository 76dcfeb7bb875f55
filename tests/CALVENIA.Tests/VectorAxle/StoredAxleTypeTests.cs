using CALVENIA.HomeBase.cs;
using Xunit;

namespace CALVENIA.Tests.VectorAxle
{
    public class StoredAxleTypeTests
    {
        // The axle drawings (VectorAxle.Axle.EnumAxleType) read a stored 11 and 12 as the single-wheel
        // non-steering axles and 13, 14 as the driven secondary and primary steering axles; the names
        // 050, 051 and 037 use must land on those numbers and sort the same way.
        [Theory]
        [InlineData(AxleTypes.AXLEW, 11, false)]
        [InlineData(AxleTypes.NonSteeringSingleWheelDrive, 12, false)]
        [InlineData(AxleTypes.SECONDSTEERINGAXLE_DR, 13, true)]
        [InlineData(AxleTypes.SteeringWithDrive, 14, true)]
        [InlineData(AxleTypes.USTAXLE, 0, true)]
        [InlineData(AxleTypes.INDEPENDENTSINGLEWHEEL, 29, false)]
        public void DrawingNames_AreTheStoredNumbers(AxleTypes type, int stored, bool steering)
        {
            Assert.Equal(stored, (int)type);
            Assert.Equal(stored, AxleTypeHelper.VerifyAxleTypeInt(stored));
            Assert.Equal(steering, AxleTypeHelper.IsPrimaryOrSecondarySteeringAxle(stored));
        }
    }
}
