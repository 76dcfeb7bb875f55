/*
 * Defines a licensed plug-in whose constructor builds one licence criteria record from fixed
 * values and the executing assembly's major and minor version numbers. The record is kept both in
 * a field and as the only entry of a list. GetLicenseCriteria returns the field, while Licenses
 * returns the list as a typed array. The remaining plug-in members return fixed text, a null host
 * and a false initialisation result.
 */
using System;
using CALVENIA.HomeBase.Interfaces;
using System.Collections;

namespace CALVENIA.ClientServer
{
    public class ClientServer : ILicensedPlugin
    {

        LicenseCriteria _serverLicensCriteria = null;
        /// <summary>
        /// Receives only the constructor's single entry, so Licenses yields a one-element array.
        /// </summary>
        System.Collections.ArrayList licensList = new ArrayList();

        public ClientServer()
        {

            System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            _serverLicensCriteria = new LicenseCriteria();

            _serverLicensCriteria.ProductName = "HomeBase";
            _serverLicensCriteria.ProductVersion = version.Major.ToString() + "." + version.Minor.ToString();
            _serverLicensCriteria.ProductIdentifier = "Homebase-Client-Server";
            _serverLicensCriteria.MachineIdPrefix = "j4-1";
            _serverLicensCriteria.TrialLength = 0;
            _serverLicensCriteria.PrenumerationMaxLength = -1;
            _serverLicensCriteria.IntroNewRegistration = "Please register the Homebase-Client-Server.";
            _serverLicensCriteria.IntroLockUpCode = "Please unlock the Homebase-Client-Server.";
            _serverLicensCriteria.RegistrationFile = "";
            _serverLicensCriteria.RegURL = "http://registration.licensing.example/vision/kc/register.jsp?producttype=Homebase-Client-Server&bitval=8192&";
            _serverLicensCriteria.Caption = "Homebase Client/Server";

            licensList.Add(_serverLicensCriteria);
        }

        public LicenseCriteria GetLicenseCriteria() { return _serverLicensCriteria; }
        /// <summary>
        /// ToArray with a type builds a new array on every read, and the cast is needed because
        /// that overload returns a plain Array.
        /// </summary>
        public LicenseCriteria[] Licenses { get { return (LicenseCriteria[])licensList.ToArray(typeof(LicenseCriteria)); } }

        /// <summary>
        /// The plug-in unlocks no functionality of its own beyond its licence, which the criteria
        /// above (UnlocksFunctionality None) carries.
        /// </summary>
        public CALVENIA.Plugins.Enums.PluginFunctionality MainFunctionality { get { return CALVENIA.Plugins.Enums.PluginFunctionality.None; } }

        #region IPlugIn Members

        public void Dispose()
        {
        }

        public string Description
        {
            get
            {
                return "Server access and settings";
            }
        }

        public CALVENIA.HomeBase.Interfaces.IPluginHost Host
        {
            get
            {
                // Whatever the setter receives is discarded, so a host assigned here is never
                // returned.
                return null;
            }
            set
            {
            }
        }

        public string Author
        {
            get
            {
                return "CALVENIA AB";
            }
        }

        public string Caption
        {
            get
            {
                return "Homebase Client-Server";
            }
        }

        public bool Initialize()
        {
            // Returns false on every call.
            return false;
        }

        public string Name
        {
            get
            {
                return "Homebase-Client-Server";
            }
        }

        public string Version
        {
            get
            {
                System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}", version);
            }
        }
        #endregion
    }

}
