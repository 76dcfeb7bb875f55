namespace CALVENIA.ReportWheelAlignement.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CALVENIA.WindowsWheelAligmentReport.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string HeaderAxelNo {
            get {
                return ResourceManager.GetString("HeaderAxelNo", resourceCulture);
            }
        }
        
        internal static string HeaderCassiNo {
            get {
                return ResourceManager.GetString("HeaderCassiNo", resourceCulture);
            }
        }
        
        internal static string HeaderComment {
            get {
                return ResourceManager.GetString("HeaderComment", resourceCulture);
            }
        }
        
        internal static string HeaderCriteriaId {
            get {
                return ResourceManager.GetString("HeaderCriteriaId", resourceCulture);
            }
        }
        
        internal static string HeaderCriteriaName {
            get {
                return ResourceManager.GetString("HeaderCriteriaName", resourceCulture);
            }
        }
        
        internal static string HeaderDate {
            get {
                return ResourceManager.GetString("HeaderDate", resourceCulture);
            }
        }
        
        internal static string HeaderDistanceFromFront {
            get {
                return ResourceManager.GetString("HeaderDistanceFromFront", resourceCulture);
            }
        }
        
        internal static string HeaderLicenseNo {
            get {
                return ResourceManager.GetString("HeaderLicenseNo", resourceCulture);
            }
        }
        
        internal static string HeaderManufacturer {
            get {
                return ResourceManager.GetString("HeaderManufacturer", resourceCulture);
            }
        }
        
        internal static string HeaderMechanic {
            get {
                return ResourceManager.GetString("HeaderMechanic", resourceCulture);
            }
        }
        
        internal static string HeaderModell {
            get {
                return ResourceManager.GetString("HeaderModell", resourceCulture);
            }
        }
        
        internal static string HeaderModelYear {
            get {
                return ResourceManager.GetString("HeaderModelYear", resourceCulture);
            }
        }
        
        internal static string HeaderOdometer {
            get {
                return ResourceManager.GetString("HeaderOdometer", resourceCulture);
            }
        }
        
        internal static string HeaderOrderID {
            get {
                return ResourceManager.GetString("HeaderOrderID", resourceCulture);
            }
        }
        
        internal static string HeaderOwner {
            get {
                return ResourceManager.GetString("HeaderOwner", resourceCulture);
            }
        }
        
        internal static string HeaderValueUnitInfo {
            get {
                return ResourceManager.GetString("HeaderValueUnitInfo", resourceCulture);
            }
        }
        
        internal static string PopupLeftCamber {
            get {
                return ResourceManager.GetString("PopupLeftCamber", resourceCulture);
            }
        }
        
        internal static string PopupLeftCaster {
            get {
                return ResourceManager.GetString("PopupLeftCaster", resourceCulture);
            }
        }
        
        internal static string PopupLeftKPI {
            get {
                return ResourceManager.GetString("PopupLeftKPI", resourceCulture);
            }
        }
        
        internal static string PopupLeftMaxTurn {
            get {
                return ResourceManager.GetString("PopupLeftMaxTurn", resourceCulture);
            }
        }
        
        internal static string PopupLeftToe {
            get {
                return ResourceManager.GetString("PopupLeftToe", resourceCulture);
            }
        }
        
        internal static string PopupLeftToot20 {
            get {
                return ResourceManager.GetString("PopupLeftToot20", resourceCulture);
            }
        }
        
        internal static string PopupOutOfSquare {
            get {
                return ResourceManager.GetString("PopupOutOfSquare", resourceCulture);
            }
        }
        
        internal static string PopupParallellism {
            get {
                return ResourceManager.GetString("PopupParallellism", resourceCulture);
            }
        }
        
        internal static string PopupRightCamber {
            get {
                return ResourceManager.GetString("PopupRightCamber", resourceCulture);
            }
        }
        
        internal static string PopupRightCaster {
            get {
                return ResourceManager.GetString("PopupRightCaster", resourceCulture);
            }
        }
        
        internal static string PopupRightKPI {
            get {
                return ResourceManager.GetString("PopupRightKPI", resourceCulture);
            }
        }
        
        internal static string PopupRightMaxTurn {
            get {
                return ResourceManager.GetString("PopupRightMaxTurn", resourceCulture);
            }
        }
        
        internal static string PopupRightToe {
            get {
                return ResourceManager.GetString("PopupRightToe", resourceCulture);
            }
        }
        
        internal static string PopupRightToot20 {
            get {
                return ResourceManager.GetString("PopupRightToot20", resourceCulture);
            }
        }
        
        internal static string PopupTotalToe {
            get {
                return ResourceManager.GetString("PopupTotalToe", resourceCulture);
            }
        }
        
        internal static string PopupTwinsteer {
            get {
                return ResourceManager.GetString("PopupTwinsteer", resourceCulture);
            }
        }
        
        internal static string PopupTwinsteerPlay {
            get {
                return ResourceManager.GetString("PopupTwinsteerPlay", resourceCulture);
            }
        }
        
        internal static string ReportCaption {
            get {
                return ResourceManager.GetString("ReportCaption", resourceCulture);
            }
        }
        
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
