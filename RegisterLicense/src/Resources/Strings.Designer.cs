namespace RegisterLicenseWPF.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings.
    /// </summary>
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RegisterLicenseWPF.Resources.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string DemoLicense {
            get { return ResourceManager.GetString("DemoLicense"); }
        }
        
        internal static string ExpiredLicense {
            get { return ResourceManager.GetString("ExpiredLicense"); }
        }
        
        internal static string PermanentLicense {
            get { return ResourceManager.GetString("PermanentLicense"); }
        }
        
        internal static string RegistrationProblem {
            get { return ResourceManager.GetString("RegistrationProblem"); }
        }
        
        internal static string SelectCDKeyWarning {
            get { return ResourceManager.GetString("SelectCDKeyWarning"); }
        }
    }
}
