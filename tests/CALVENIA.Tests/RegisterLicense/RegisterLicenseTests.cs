using System.IO;
using CALVENIA.HomeBase.Interfaces;
using RegisterLicenseWPF;
using Xunit;

namespace CALVENIA.Tests.RegisterLicense
{
    // RegisterLicense is a WPF program; its "?" check mode loads no WPF type.
    public class RegisterLicenseTests
    {
        [Fact]
        public void CheckMode_ReadsTheCriteriaFile_AndTheRefusingEngineGivesNoDays()
        {
            // A random folder keeps runs apart; the finally block removes it even when an
            // assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Written as HomeBase's LicenseManager.CheckLicense writes it, then run as "? <file>".
            string file = new LicenseCriteria { ProductIdentifier = "TAsync", MachineIdPrefix = "j2-1", TrialLength = 30, PrenumerationMaxLength = -1 }.Save(folder);
            try
            {
                // Check mode exits with 0 even though the refusing engine grants no days.
                Assert.Equal(0, SingleInstanceApplication.Main(new[] { "?", file }));
                // A missing criteria file throws instead of giving an exit code.
                Assert.Throws<FileNotFoundException>(() => SingleInstanceApplication.Main(new[] { "?", file + ".missing" }));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SilentMode_RegistersEachCriteriaFileOfTheFolder_WithoutAWindow_AndTheEngineRefuses()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Saved as LicenseManager.DoSilentModuleRegistration / RegisterUnknown save each plug-in's criteria.
            new LicenseCriteria { ProductIdentifier = "itrack", MachineIdPrefix = "j9-1", TrialLength = 30, PrenumerationMaxLength = -1 }.Save(folder);
            try
            {
                // Silent mode exits with 0 even though the engine refuses. The refusal is kept in
                // GetException, whose message names the product.
                Assert.Equal(0, SingleInstanceApplication.Main(new[] { "q", folder }));
                Assert.Contains("itrack", RegisterLicenseWPF.LicenseManager.GetException.Message);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
