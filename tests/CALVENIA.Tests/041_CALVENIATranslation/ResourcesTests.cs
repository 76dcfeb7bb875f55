using CALVENIA.Translation.Properties;
using Xunit;

namespace CALVENIA.Tests.TranslationResources
{
    public class ResourcesTests
    {
        [Fact]
        public void Resources_ReadTheirTextFromTheEmbeddedResources()
        {
            Assert.Equal("Back up database", Resources.BackUpDataBase);
            Assert.Equal("Activation aborted for X.", string.Format(Resources.ActivationAbortedFor, "X"));
        }
    }
}
