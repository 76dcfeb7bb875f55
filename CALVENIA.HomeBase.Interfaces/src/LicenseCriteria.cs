using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using CALVENIA.Plugins.Enums;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Serializable class, which stores all the data of a
    /// license to be encrypted.
    /// </summary>
    [XmlRoot("LicenseCriteria", Namespace = "http://www.calvenia.example", IsNullable = false)]
    public class LicenseCriteria
    {
        #region Fields (12)

        /// <summary>
        /// The name of the <see cref="LicenseCriteria"/> directory
        /// </summary>
        public const string CriteriaDirectoryName = "Criterias";
        /// <summary>
        /// Backing fields start as empty strings rather than null, so ToString and serialization
        /// always see a value unless a setter assigns null.
        /// </summary>
        private int _prenumerationMaxLength;
        private int _trialLength;
        private string _productName = string.Empty;

        private string _productVersion = string.Empty;
        private string _productIdentifier = string.Empty;
        private string _machineIdPrefix = string.Empty;
        private string _registrationFile = string.Empty;
        private string _introNewRegistration = string.Empty;
        private string _introLockUpCode = string.Empty;
        private string _regurl = string.Empty;
        private string _caption = string.Empty;

        #endregion

        #region Constructors (1)

        /// <summary>
        /// Default constructor
        /// </summary>
        public LicenseCriteria()
        {
        }

        #endregion

        #region Properties (12)

        /// <summary>
        /// Gets or sets the Functionality unlocked using this license.
        /// </summary>
        [XmlIgnore]
        public PluginFunctionality UnlocksFunctionality { get; set; }

        /// <summary>
        /// The name of the product. eg. "Test Product"
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        /// <summary>
        /// The product verion. eg. "1.0"
        /// </summary>
        public string ProductVersion
        {
            get { return _productVersion; }
            set { _productVersion = value; }
        }

        /// <summary>
        /// The identifier of the product. This can
        /// be used to validate more than one product.
        /// </summary>
        public string ProductIdentifier
        {
            get { return _productIdentifier; }
            set { _productIdentifier = value; }
        }

        /// <summary>
        /// The MachineIdPrefix. This must be the same as the ApplicationSettings.MachinePrefix
        /// that is used when building the products MachineId.
        /// </summary>
        public string MachineIdPrefix
        {
            get { return _machineIdPrefix; }
            set { _machineIdPrefix = value; }
        }

        /// <summary>
        /// Intro text for New Registration
        /// </summary>
        public string IntroNewRegistration
        {
            get { return _introNewRegistration; }
            set { _introNewRegistration = value; }
        }

        /// <summary>
        /// Intro text for Lock makes upcode
        /// </summary>
        public string IntroLockUpCode
        {
            get { return _introLockUpCode; }
            set { _introLockUpCode = value; }
        }

        /// <summary>
        /// Not in use
        /// </summary>
        public string RegistrationFile
        {
            get { return _registrationFile; }
            set { _registrationFile = value; }
        }

        /// <summary>
        /// The number of days the Demo license is valid.
        /// </summary>
        public int TrialLength
        {
            get { return _trialLength; }
            set { _trialLength = value; }
        }

        /// <summary>
        /// Not used
        /// </summary>
        public int PrenumerationMaxLength
        {
            get { return _prenumerationMaxLength; }
            set { _prenumerationMaxLength = value; }
        }

        /// <summary>
        /// Web address used when a key is invalid to guide the user on how to retrieve valid key.
        /// </summary>
        public string RegURL
        {
            get { return _regurl; }
            set { _regurl = value; }
        }

        /// <summary>
        /// Text to be used when a key is invalid to guide the user on how to retrieve valid key.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        #endregion

        #region Methods (3)

        // Public Methods (3) 
        /// <summary>
        /// Saves the <see cref="LicenseCriteria"/> to given directory.
        /// </summary>
        /// <param name="directory"></param>
        /// <returns>Absolute path to saved object.</returns>
        public string Save(string directory)
        {
            // Ensure Path
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            // Each save gets a new GUID file name with no extension. Repeated saves never
            // overwrite each other, and old files pile up in the directory.
            var filepath = Path.Combine(directory, Guid.NewGuid().ToString());

            // Only public read-write properties are written. UnlocksFunctionality is skipped
            // because of XmlIgnore, so it is lost on a round trip.
            var s = new XmlSerializer(typeof (LicenseCriteria));
            // The file is created or overwritten at this path. Errors from writing propagate to
            // the caller.
            var sw = new StreamWriter(filepath);
            s.Serialize(sw, this);
            sw.Close();

            return filepath;
        }

        /// <summary>
        /// Saves the <see cref="LicenseCriteria"/> to the default directory,
        /// located in %TEMP%/<see cref="CriteriaDirectoryName"/> (Windows 7).
        /// </summary>
        /// <returns>Absolute path to saved object.</returns>
        public string Save()
        {
            // Uses the current user's temp folder plus the criteria subfolder. The folder is
            // created on first use.
            return Save(Path.Combine(Path.GetTempPath(), CriteriaDirectoryName));
        }

        /// <summary>
        /// Returns a string representing all of the instance's contents.
        /// </summary>
        /// <returns>Returns a string representing all of the instance's contents.</returns>
        /// <seealso cref="M:System.Object.ToString()"/>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Lists nine fields. RegURL, Caption and UnlocksFunctionality are not part of this
            // text.
            sb.AppendFormat("ProductName = {0};"
                            +
                            "ProductVersion = {1};" +
                            "ProductIdentifier = {2};" +
                            "MachineIdPrefix = {3};" +
                            "IntroNewRegistration = {4};" + "IntroLockUpCode = {5};" +
                            "RegistrationFile = {6};" +
                            "TrialLength = {7};" +
                            "PrenumerationMaxLength = {8};",
                            _productName,
                            _productVersion,
                            _productIdentifier,
                            _machineIdPrefix,
                            _introNewRegistration,
                            _introLockUpCode,
                            _registrationFile,
                            _trialLength,
                            _prenumerationMaxLength
                );
            return sb.ToString();
        }

        #endregion
    }
}
