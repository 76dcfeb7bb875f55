using CALVENIA.HomeBase.cs;
using Xunit;

namespace CALVENIA.Tests.HomeBaseCs
{
    public class AxleTypeTests
    {
        [Theory]
        // type, primary steering, secondary steering, tag, non steering, double mounted, shows parallelism, independent
        [InlineData(AxleTypes.PrimarySteering, true, false, false, false, false, false, false)]
        [InlineData(AxleTypes.IndependentPrimarySteering, true, false, false, false, false, false, true)]
        [InlineData(AxleTypes.SecondarySteeringDriven, false, true, false, false, false, false, false)]
        [InlineData(AxleTypes.IndependentSecondarySteering, false, true, false, false, false, true, true)]
        [InlineData(AxleTypes.TagAxle, false, false, true, false, false, true, false)]
        [InlineData(AxleTypes.NonSteeringDriven, false, false, false, true, true, true, false)]
        [InlineData(AxleTypes.IndependentNonSteering, false, false, false, true, false, true, true)]
        [InlineData(AxleTypes.NonSteeringSingleWheel, false, false, false, false, false, true, false)]
        [InlineData(AxleTypes.ReferenceAxle, false, false, false, false, false, false, false)]
        public void Groups_AnswerAsWritten(AxleTypes type, bool primary, bool secondary, bool tag, bool nonSteering, bool doubleMounted, bool parallelism, bool independent)
        {
            Assert.Equal(primary, AxleTypeCategorization.IsPrimarySteeringAxle(type));
            Assert.Equal(secondary, AxleTypeCategorization.IsSecondarySteeringAxle(type));
            Assert.Equal(primary || secondary, AxleTypeCategorization.IsPrimaryOrSecondarySteeringAxle(type));
            Assert.Equal(tag, AxleTypeCategorization.IsTagAxle(type));
            Assert.Equal(nonSteering, AxleTypeCategorization.IsNonSteering(type));
            Assert.Equal(doubleMounted, AxleTypeCategorization.IsDoubleMounted(type));
            Assert.Equal(parallelism, AxleTypeCategorization.ShouldShowParallelism(type));
            Assert.Equal(independent, AxleTypeCategorization.IsIndependentAxle(type));
            Assert.Equal(primary, AxleTypeHelper.IsPrimarySteeringAxle((int)type));
            Assert.Equal(primary || secondary, AxleTypeHelper.IsPrimaryOrSecondarySteeringAxle((int)type));
        }

        [Fact]
        public void StoredAxleType_OutsideTheEnumBecomesNonSteering()
        {
            Assert.Equal((int)AxleTypes.TagAxle, new Axle { AxleType = 3 }.AxleType);
            Assert.Equal((int)AxleTypes.NonSteering, new AxleCriteria { AxleType = 99 }.AxleType);
        }
    }
}
