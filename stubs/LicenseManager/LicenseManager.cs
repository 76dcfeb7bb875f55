// Stand-in for the outside licence engine that RegisterLicense calls (licence server, plain): it
// holds no key and always refuses; no product is ever activated and a registration is refused.
// In the caller's namespace: MainWindow names it without a using, beside System.ComponentModel's.
using System;
using CALVENIA.HomeBase.Interfaces;

namespace RegisterLicenseWPF
{
    public class LicenseManager
    {
        public static Exception GetException { get; private set; }

        public static LicenseInformation CheckLicens(LicenseCriteria criteria)
        {
            return new LicenseInformation(LicenseStatusType.NotActivated, 0) { isValidated = true };
        }

        public static LicenseInformation Register(LicenseCriteria criteria)
        {
            GetException = new InvalidOperationException("The licence server refused the registration of " + criteria.ProductIdentifier + ".");
            throw GetException;
        }
    }
}
