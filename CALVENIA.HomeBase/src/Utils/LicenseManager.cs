/*
 * Works out licence status for licensed plugins by running the external RegisterLicense.exe tool
 * and caching what it reports. CheckLicense with a rescan saves a licence's criteria to a file,
 * starts the tool and reads its exit code as a day count. It passes that count through
 * ValidateResult, which may also read a trial install date from the registry, and stores the
 * result per product identifier. IsFunctionalityEnabled and IsDemoFunctionality read that cache,
 * or rescan on request, for the licences that unlock a given functionality. The registration
 * methods start the same tool elevated; process handles live in static fields shared across calls,
 * and every call blocks until the tool exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Plugins;
using CALVENIA.Plugins.Enums;
using Microsoft.Win32;
namespace CALVENIA.HomeBase.Utils
{
    public class LicenseManager : MarshalByRefObject
    {
        /// <summary>
        /// Relative path, so File.Exists checks it against the current working directory.
        /// </summary>
        private const string RegistrationExe = "RegisterLicense.exe";
        /// <summary>
        /// Holds the last result per ProductIdentifier; only a rescanning CheckLicense writes to
        /// it, and a later write for the same identifier replaces the earlier one.
        /// </summary>
        private static readonly IDictionary<string, LicenseInformation> _licenseInformation = new Dictionary<string, LicenseInformation>();

        /// <summary>
        /// Shared by DoModuleRegistration, DoSilentModuleRegistration and RegisterUnknown. It is
        /// taken from a running RegisterLicense process when one is found, otherwise created while
        /// the Id is still -1, and then reused and restarted by later calls.
        /// </summary>
        private static Process _registrationProcess;
        private static int _registrationProcessId = -1;

        /// <summary>
        /// Follows the same pattern for CheckLicense, kept apart from the registration handles.
        /// </summary>
        private static Process _registrationCheckProcess;
        private static int _registrationCheckProcessId = -1;

        /// <summary>
        /// Maps the tool's outcome to a LicenseInformation, starting from OldVersion with 0 days,
        /// which is what remains when no branch applies. A failed check gives Expired. For a trial,
        /// a readable registry install date overrides the given day count. Otherwise the day count
        /// and PrenumerationMaxLength choose Prenumeration (length above 0) or Acquired (length
        /// -1).
        /// </summary>
        private static LicenseInformation ValidateResult(LicenseCriteria licenseCritera, bool result, bool trial, int numberOfDaysLeft)
        {
            LicenseInformation licenseInformation = new LicenseInformation(LicenseStatusType.OldVersion, 0);
            if (result)
            {
                if (trial)
                {
                    RegistryKey rk = Registry.LocalMachine;
                    rk = rk.OpenSubKey(@"SOFTWARE\NORVEDEX\" + licenseCritera.ProductIdentifier + @"\System", false);
                    if(rk != null)
                    {
                        object obj = rk.GetValue("i_date");
                        rk.Close();
                        try
                        {
                            // i_date holds an OLE Automation date. Example: TrialLength 30 and an
                            // install 10.6 days ago give TotalDays 10.6, truncated to 10, so 20
                            // days are left. A value that will not convert throws into the empty
                            // catch and keeps the passed-in count.
                            DateTime i_date = DateTime.FromOADate(Convert.ToDouble(obj, System.Globalization.CultureInfo.InvariantCulture));
                            TimeSpan ts = DateTime.Now - i_date;
                            numberOfDaysLeft = licenseCritera.TrialLength - (int)ts.TotalDays;
                        }
                        catch { }
                    }
                    // Zero or fewer days leave the status at OldVersion rather than Expired.
                    if (numberOfDaysLeft > 0)
                    {
                        licenseInformation.Status = LicenseStatusType.Trial;
                        licenseInformation.NumberOfDaysLeft = numberOfDaysLeft;
                    }
                }
                else
                {
                    // A day count of 0 or less, or any other PrenumerationMaxLength, also leaves
                    // OldVersion.
                    if (licenseCritera.PrenumerationMaxLength > 0 && numberOfDaysLeft > 0)
                    {
                        licenseInformation.Status = LicenseStatusType.Prenumeration;
                        licenseInformation.NumberOfDaysLeft = numberOfDaysLeft;
                    }
                    else if (licenseCritera.PrenumerationMaxLength == -1 && numberOfDaysLeft > 0)
                    {
                        licenseInformation.Status = LicenseStatusType.Acquired;
                        licenseInformation.NumberOfDaysLeft = numberOfDaysLeft;
                    }
                }
            }
            else
            {
                licenseInformation.Status = LicenseStatusType.Expired;
                licenseInformation.NumberOfDaysLeft = 0;
            }
            licenseInformation.isValidated = true;
            return licenseInformation;
        }

        #region Plugins pointing in the Registry cehck

        
        /// <summary>
        /// True only if every licence of every loaded licensed plugin has a product subkey under
        /// the NORVEDEX registry key; any exception counts as false.
        /// </summary>
        public static bool HasPluginRegKeys()
        {
            try
            {
                IPluginManager PM = new FactorySingleInstancePluginManager().GetPluginManager();
                var plugins = PM.GetPluginsOfType(typeof(ILicensedPlugin), false).OfType<ILicensedPlugin>();
                var licenses = plugins.SelectMany(x => x.Licenses);

                // find 32/64 bit
                string keyp = System.Environment.Is64BitOperatingSystem ? @"SOFTWARE\WOW6432Node\NORVEDEX" : @"SOFTWARE\NORVEDEX";
                var existingKeys = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyp);
                // A missing NORVEDEX key makes existingKeys null and so subkeys null, which
                // returns false.
                var subkeys = existingKeys?.GetSubKeyNames();

                if(subkeys == null)
                {
                    return false;
                }
                // With no licensed plugins loaded there are no licences, so Any is false and the
                // method returns true whenever the key exists.
                if(licenses.Any(existingCriterion => !subkeys.Contains(existingCriterion.ProductIdentifier)))
                {
                    return false;
                }
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }

        #endregion
        

        /// <summary>
        /// True if at least one plugin enables the functionality; an empty sequence gives false,
        /// and Any stops at the first match, so later plugins are not rescanned.
        /// </summary>
        public static bool IsFunctionalityEnabled(IEnumerable<ILicensedPlugin> plugins, PluginFunctionality functionality, bool forceRescan = false)
        {
            return plugins.Any(x => IsFunctionalityEnabled(x, functionality, forceRescan));
        }

        public static bool IsFunctionalityEnabled(ILicensedPlugin plugin, PluginFunctionality functionality, bool forceRescan = false)
        {
            if (plugin == null)
            {
                return false;
            }

            // Picks the licences whose UnlocksFunctionality includes every bit of the requested
            // flag; HasFlag with a zero value matches all licences.
            List<LicenseCriteria> functionalities = plugin.Licenses
                .Where(x => x.UnlocksFunctionality.HasFlag(functionality))
                .ToList();

            foreach (LicenseCriteria license in functionalities)
            {
                LicenseInformation licenseInformation;

                if (forceRescan)
                {
                    licenseInformation = CheckLicense(license, true);
                }
                else
                {
                    // Without a rescan, a licence that CheckLicense has never rescanned is
                    // skipped, so before any rescan this returns false.
                    if (!_licenseInformation.TryGetValue(license.ProductIdentifier, out licenseInformation))
                    {
                        continue;
                    }
                }

                // Either a valid licence or a Trial status is enough, and the first such licence
                // ends the loop.
                if (licenseInformation.IsValid(license.TrialLength) || licenseInformation.Status == LicenseStatusType.Trial)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null for a null plugin, otherwise true when every collected result has Trial
        /// status. When nothing is collected, because no licence unlocks the functionality or none
        /// is cached, the result is also true.
        /// </summary>
        public static bool? IsDemoFunctionality(ILicensedPlugin plugin, PluginFunctionality functionality, bool forceRescan = false)
        {
            List<LicenseInformation> listOfInformation = new List<LicenseInformation>();
            if (plugin == null)
            {
                return null;
            }

            List<LicenseCriteria> functionalities = plugin.Licenses
                .Where(x => x.UnlocksFunctionality.HasFlag(functionality))
                .ToList();

            foreach (LicenseCriteria license in functionalities)
            {
                LicenseInformation licenseInformation;

                if (forceRescan)
                {
                    licenseInformation = CheckLicense(license, true);
                }
                else
                {
                    if (!_licenseInformation.TryGetValue(license.ProductIdentifier, out licenseInformation))
                    {
                        continue;
                    }
                }
                listOfInformation.Add(licenseInformation);
            }

            return !listOfInformation.Exists(x => x.Status != LicenseStatusType.Trial);
        }

        public static LicenseInformation CheckLicense(LicenseCriteria licenseCriteria, bool shouldRescanForLicense = false)
        {
            if (!shouldRescanForLicense)
            {
                // Without a rescan, an uncached product gets a fresh OldVersion result with 0 days
                // that is not stored.
                return !_licenseInformation.ContainsKey(licenseCriteria.ProductIdentifier)
                    ? new LicenseInformation(LicenseStatusType.OldVersion, 0)
                    : _licenseInformation[licenseCriteria.ProductIdentifier];
            }
            int numberOfDaysLeft = 0;
            bool trial = false;
            bool isSucceeded = false;

            if (File.Exists(RegistrationExe))
            {
                try
                {
                    // A RegisterLicense process that is already running is adopted instead of a
                    // new one, and its Id is recorded.
                    Process[] pro = Process.GetProcessesByName("RegisterLicense");
                    if (pro.Length != 0)
                    {
                        _registrationCheckProcess = pro[0];
                        _registrationCheckProcessId = pro[0].Id;
                    }
                    // A new Process is created only on the first call; later calls reuse the
                    // stored one and start it again with new arguments.
                    if (_registrationCheckProcess == null && _registrationCheckProcessId == -1)
                    {
                        _registrationCheckProcess = new Process();
                    }
                    if (_registrationCheckProcess != null)
                    {
                        _registrationCheckProcess.StartInfo.UseShellExecute = true;
                        // An empty verb starts the tool without asking for elevation, unlike the
                        // registration methods.
                        _registrationCheckProcess.StartInfo.Verb = "";
                        _registrationCheckProcess.StartInfo.FileName = RegistrationExe;
                        _registrationCheckProcess.StartInfo.Domain = "CALVENIA.HomeBase";

                        // Save writes the criteria to a file whose path goes to the tool after a ?
                        // argument. The file is deleted after the tool exits, and WaitForExit
                        // makes this thread wait for that.
                        string fileName = licenseCriteria.Save();

                        _registrationCheckProcess.StartInfo.Arguments = "?" + " \"" + fileName + "\"";
                        _registrationCheckProcess.Start();
                        _registrationCheckProcess.WaitForExit();

                        File.Delete(fileName);

                        // The exit code is the day count. Example: TrialLength 30 and exit code 12
                        // mark a trial with 12 days, while exit code 365 marks a non-trial with
                        // 365 days.
                        int result = _registrationCheckProcess.ExitCode;
                        isSucceeded = true;
                        trial = result <= licenseCriteria.TrialLength;
                        numberOfDaysLeft = result;

                        // For this product identifier, the tool's answer is replaced by a
                        // non-trial with 99999 days, so ValidateResult picks Prenumeration or
                        // Acquired from PrenumerationMaxLength.
                        if (licenseCriteria.ProductIdentifier == "TireManagement")
                        {
                            trial = false;
                            numberOfDaysLeft = 99999;
                        }
                    }
                    if (_registrationCheckProcessId == -1)
                    {
                        _registrationCheckProcessId = _registrationCheckProcess.Id;
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                MessageBox.Show("Could not load the registration manager", "Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            // Any exception above is swallowed. If it happens before the exit code is read,
            // isSucceeded stays false and the result is Expired. A missing tool also gives
            // Expired, and either way the result is cached.
            var licenseInfo = ValidateResult(licenseCriteria, isSucceeded, trial, numberOfDaysLeft);
            _licenseInformation[licenseCriteria.ProductIdentifier] = licenseInfo;
            return licenseInfo;
        }

        /// <summary>
        /// Runs the tool with the runas verb, which through the shell asks for elevation, and
        /// blocks until it exits. Every exception, including a refused elevation prompt, is
        /// swallowed.
        /// </summary>
        public static void DoModuleRegistration(LicenseCriteria licenseCriteria)
        {
            if (!File.Exists(RegistrationExe))
            {
                MessageBox.Show("Could not load the registration manager", "Warning", MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
                return;
            }
            try
            {
                Process[] pro = Process.GetProcessesByName("RegisterLicense");
                if (pro.Length != 0)
                {
                    _registrationProcess = pro[0];
                    _registrationProcessId = pro[0].Id;
                }

                if (_registrationProcess == null && _registrationProcessId == -1)
                {
                    _registrationProcess = new Process();
                }
                if (_registrationProcess != null)
                {
                    _registrationProcess.StartInfo.UseShellExecute = true;
                    _registrationProcess.StartInfo.Verb = "runas";
                    _registrationProcess.StartInfo.FileName = RegistrationExe;
                    _registrationProcess.StartInfo.Domain = "CALVENIA.HomeBase";

                    IConfigurationService configurationService = ServiceManager.Services.Service<IConfigurationService>();
                    string fileName = licenseCriteria.Save();

                    // The configured culture name is the tool's first argument, ahead of the
                    // quoted criteria file path.
                    _registrationProcess.StartInfo.Arguments = configurationService.HomeBaseConfiguration.CultureName + " \"" + fileName + "\"";
                    _registrationProcess.Start();
                    _registrationProcess.WaitForExit();

                    File.Delete(fileName);
                }
                if (_registrationProcessId == -1)
                {
                    _registrationProcessId = _registrationProcess.Id;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves the criteria of every licence of every loaded licensed plugin under a Criterias
        /// folder in the temp path. It then runs the tool elevated with q and that folder. Only
        /// Win32Exception, as raised when elevation is refused, is swallowed; other exceptions
        /// propagate after the finally block deletes the folder and its contents.
        /// </summary>
        public static void DoSilentModuleRegistration()
        {
            if (!File.Exists(RegistrationExe))
            {
                MessageBox.Show("Could not load the registration manager", "Warning", MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
                return;
            }
            string fileBase = Path.Combine(Path.GetTempPath(), "Criterias");
            try
            {
                Process[] pro = Process.GetProcessesByName("RegisterLicense");
                IPluginManager PM = new FactorySingleInstancePluginManager().GetPluginManager();

                var plugins = PM.GetPluginsOfType(typeof(ILicensedPlugin), false).OfType<ILicensedPlugin>();
                foreach (var license in plugins.SelectMany(x => x.Licenses))
                {
                    license.Save(fileBase);
                }
                // An adopted running instance gets its start settings here; a new instance gets
                // the same settings in its initializer below.
                if (pro.Length != 0)
                {
                    _registrationProcess = pro[0];
                    _registrationProcessId = pro[0].Id;

                    _registrationProcess.StartInfo.UseShellExecute = true;
                    _registrationProcess.StartInfo.Verb = "runas";
                    _registrationProcess.StartInfo.FileName = RegistrationExe;
                    _registrationProcess.StartInfo.Domain = "CALVENIA.HomeBase";


                }

                if (_registrationProcess == null && _registrationProcessId == -1)
                {
                    _registrationProcess = 
                        new Process
                        {
                            StartInfo = { UseShellExecute = true, Verb = "runas", FileName = RegistrationExe, Domain = "CALVENIA.HomeBase" }
                        };
                }

                if (_registrationProcess != null)
                {
                    _registrationProcess.StartInfo.Arguments = " \"q\" \"" + fileBase + "\"";
                    _registrationProcess.Start();
                    _registrationProcess.WaitForExit();
                }
                // After this the Id is no longer -1, so the create branch above is not taken
                // again.
                if (_registrationProcessId == -1)
                {
                    _registrationProcessId = _registrationProcess.Id;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            finally
            {
                if (Directory.Exists(fileBase))
                {
                    Directory.Delete(fileBase, true);
                }
            }

        }

        /// <summary>
        /// Same flow as DoSilentModuleRegistration, but passes u instead of q to the tool along
        /// with the criteria folder.
        /// </summary>
        public static void RegisterUnknown()
        {
            if (!File.Exists(RegistrationExe))
            {
                MessageBox.Show("Could not load the registration manager", "Warning", MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
                return;
            }
            string fileBase = Path.Combine(Path.GetTempPath(), "Criterias");
            try
            {
                Process[] pro = Process.GetProcessesByName("RegisterLicense");
                IPluginManager PM = new FactorySingleInstancePluginManager().GetPluginManager();

                var plugins = PM.GetPluginsOfType(typeof(ILicensedPlugin), false).OfType<ILicensedPlugin>();
                foreach (var license in plugins.SelectMany(x => x.Licenses))
                {
                    license.Save(fileBase);
                }
                if (pro.Length != 0)
                {
                    _registrationProcess = pro[0];
                    _registrationProcessId = pro[0].Id;

                    _registrationProcess.StartInfo.UseShellExecute = true;
                    _registrationProcess.StartInfo.Verb = "runas";
                    _registrationProcess.StartInfo.FileName = RegistrationExe;
                    _registrationProcess.StartInfo.Domain = "CALVENIA.HomeBase";


                }

                if (_registrationProcess == null && _registrationProcessId == -1)
                {
                    _registrationProcess =
                        new Process
                        {
                            StartInfo = { UseShellExecute = true, Verb = "runas", FileName = RegistrationExe, Domain = "CALVENIA.HomeBase" }
                        };
                }

                if (_registrationProcess != null)
                {
                    _registrationProcess.StartInfo.Arguments = " \"u\" \"" + fileBase + "\"";
                    _registrationProcess.Start();
                    _registrationProcess.WaitForExit();
                }
                if (_registrationProcessId == -1)
                {
                    _registrationProcessId = _registrationProcess.Id;
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            finally
            {
                // Removes the temporary criteria folder and its files whether or not the tool ran.
                if (Directory.Exists(fileBase))
                {
                    Directory.Delete(fileBase, true);
                }
            }
        }
    }
}
