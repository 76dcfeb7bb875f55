namespace CALVENIA.Translation.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        public static string ViewConfigAbout {
            get {
                return ResourceManager.GetString("ViewConfigAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication.
        /// </summary>
        public static string ViewConfigCommunication {
            get {
                return ResourceManager.GetString("ViewConfigCommunication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customization.
        /// </summary>
        public static string ViewConfigCustomization {
            get {
                return ResourceManager.GetString("ViewConfigCustomization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string ViewConfigReports {
            get {
                return ResourceManager.GetString("ViewConfigReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronizing.
        /// </summary>
        public static string ViewConfigSynchronizing {
            get {
                return ResourceManager.GetString("ViewConfigSynchronizing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Truck aligner.
        /// </summary>
        public static string ViewConfigTruckaligner {
            get {
                return ResourceManager.GetString("ViewConfigTruckaligner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Units.
        /// </summary>
        public static string ViewConfigUnits {
            get {
                return ResourceManager.GetString("ViewConfigUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workflow.
        /// </summary>
        public static string ViewConfigWorkflow {
            get {
                return ResourceManager.GetString("ViewConfigWorkflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change database.
        /// </summary>
        public static string ViewCustomConfigurationChangeDatabase {
            get {
                return ResourceManager.GetString("ViewCustomConfigurationChangeDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equipment.
        /// </summary>
        public static string ViewEquipment {
            get {
                return ResourceManager.GetString("ViewEquipment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth.
        /// </summary>
        public static string ViewFtdiConfigCommunication {
            get {
                return ResourceManager.GetString("ViewFtdiConfigCommunication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vin.
        /// </summary>
        public static string VIN {
            get {
                return ResourceManager.GetString("VIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volatile.
        /// </summary>
        public static string Volatile {
            get {
                return ResourceManager.GetString("Volatile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abort changes.
        /// </summary>
        public static string WarningAbortChanges {
            get {
                return ResourceManager.GetString("WarningAbortChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty or invalid value.
        /// </summary>
        public static string WarningEmptyValue {
            get {
                return ResourceManager.GetString("WarningEmptyValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input string too long.
        /// </summary>
        public static string WarningInputValueTooLong {
            get {
                return ResourceManager.GetString("WarningInputValueTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passwords must match.
        /// </summary>
        public static string WarningPasswordMatch {
            get {
                return ResourceManager.GetString("WarningPasswordMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password does not support spaces.
        /// </summary>
        public static string WarningPasswordSpace {
            get {
                return ResourceManager.GetString("WarningPasswordSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are unsaved values.
        ///Exit without saving?.
        /// </summary>
        public static string WarningUnsavedValues {
            get {
                return ResourceManager.GetString("WarningUnsavedValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wheel.
        /// </summary>
        public static string Wheel {
            get {
                return ResourceManager.GetString("Wheel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wheel diameter [mm].
        /// </summary>
        public static string WheelDiameterMM {
            get {
                return ResourceManager.GetString("WheelDiameterMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic.
        /// </summary>
        public static string Wizard_Basic {
            get {
                return ResourceManager.GetString("Wizard_Basic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication.
        /// </summary>
        public static string Wizard_Communication {
            get {
                return ResourceManager.GetString("Wizard_Communication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equipment.
        /// </summary>
        public static string Wizard_Equipment {
            get {
                return ResourceManager.GetString("Wizard_Equipment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        public static string Wizard_Exit {
            get {
                return ResourceManager.GetString("Wizard_Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show at startup.
        /// </summary>
        public static string Wizard_ShowAtStartup {
            get {
                return ResourceManager.GetString("Wizard_ShowAtStartup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wizard.
        /// </summary>
        public static string Wizard_Title {
            get {
                return ResourceManager.GetString("Wizard_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected database is not openable by the current program
        ///version.
        /// </summary>
        public static string WrongDatabase {
            get {
                return ResourceManager.GetString("WrongDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are not allowed to delete.
        /// </summary>
        public static string YouAreNotAllowedToDelete {
            get {
                return ResourceManager.GetString("YouAreNotAllowedToDelete", resourceCulture);
            }
        }
    }
}
