using CALVENIA.LaserAMFrame.Translations;
using Xunit;

namespace CALVENIA.Tests.LaserAMFrameTranslations
{
    public class StringsTests
    {
        [Fact]
        public void Strings_ReadTheirTextFromTheEmbeddedResources()
        {
            Assert.Equal("After adjustment", Strings.AfterAdjustment);
            // WarningValueMax is a format string; 400 fills its placeholder.
            Assert.Equal("The value must not be more than 400", string.Format(Strings.WarningValueMax, 400));
        }
    }
}
