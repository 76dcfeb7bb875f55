using CALVENIA.Interfaces;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Also a plugin, so the licence check itself is loaded through the plugin mechanism.
    /// </summary>
    public interface ILicenseService : IService, IPlugin
    {
        /// <summary>
        /// Verifies that the license data matches the licens mask
        /// </summary>
        /// <param name="licenseCriteria">License criteria to validate</param>
        /// <returns>Outcome of the validation</returns>
        LicenseInformation Validate(LicenseCriteria licenseCriteria);

        /// <summary>
        /// Returns the validated licence
        /// </summary>
        HomeBaseLicenceLevelType GetHomebaseLicenceLevel();
    }
}
