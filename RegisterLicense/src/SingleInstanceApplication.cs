using System;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using CALVENIA.HomeBase.Interfaces;

namespace RegisterLicenseWPF
{
    /// <summary>
    /// Start of RegisterLicense. HomeBase's LicenseManager runs it as "? &lt;criteria file&gt;" and reads the
    /// exit code as the days left of that licence, and as "q" or "u" &lt;folder&gt; to register every
    /// criteria file of the folder without a window; any other command line (the culture name, maybe a
    /// criteria file) shows MainWindow with the criteria file's product selected.
    /// </summary>
    public static class SingleInstanceApplication
    {
        internal static ICloseMessageReceived GetWindow { get; private set; }

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length > 1 && args[0] == "?")
                return Check(args[1]);
            if (args.Length > 1 && (args[0] == "q" || args[0] == "u"))
                return RegisterAll(args[1]);
            return ShowWindow(args);
        }

        private static int ShowWindow(string[] args)
        {
            Application application = new Application();
            MainWindow window = new MainWindow();
            GetWindow = window;
            if (args.Length > 1 && File.Exists(args[1]))
            {
                string product = ReadCriteria(args[1]).ProductIdentifier;
                window.SelectedLicenseInfo = window.CalveniaPluginShortInfo.Find(x => x.Identifier == product);
            }
            return application.Run(window);
        }

        /// <summary>
        /// The days left of the licence the criteria file names when it is usable (Valid, a trial, or
        /// Permanent), otherwise 0.
        /// </summary>
        private static int Check(string criteriaFile)
        {
            LicenseInformation information = LicenseManager.CheckLicens(ReadCriteria(criteriaFile));
            return information != null && information.isValidated && (information.Status == LicenseStatusType.Valid || information.Status == LicenseStatusType.Permanent) ? information.NumberOfDaysLeft : 0;
        }

        /// <summary>
        /// Registers each criteria file of the folder as MainWindow registers the selected product; a
        /// refused registration is passed over, as MainWindow only shows it.
        /// </summary>
        private static int RegisterAll(string folder)
        {
            foreach (string criteriaFile in Directory.GetFiles(folder))
            {
                LicenseCriteria criteria = ReadCriteria(criteriaFile);
                try
                {
                    LicenseManager.Register(criteria);
                }
                catch (Exception)
                {
                }
            }
            return 0;
        }

        private static LicenseCriteria ReadCriteria(string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName))
                return (LicenseCriteria)new XmlSerializer(typeof(LicenseCriteria)).Deserialize(reader);
        }
    }
}
