/*
 * Builds a fixed lookup of two radial construction types, R and D, in the constructor. Each entry
 * pairs the enum member's integer value with its name. The property returns that same array
 * instance on every call.
 */
namespace CALVENIA.TireManagment {

    public class RadialConstructionTypeList {
   
        #region Private Variables

        private RadialConstructionType[] _radialConstructionTypes;

        #endregion

        #region Constructors

        public RadialConstructionTypeList() {

            // Entries follow R then D, so index 0 holds R and index 1 holds D.
            _radialConstructionTypes = new RadialConstructionType[] {
               
                new RadialConstructionType(System.Convert.ToInt32(RadialConstructionTypes.R), RadialConstructionTypes.R.ToString()),
            
                new RadialConstructionType(System.Convert.ToInt32(RadialConstructionTypes.D), RadialConstructionTypes.D.ToString()),

            };          
        }

        #endregion

        #region Public Methods

        public RadialConstructionType[] RadialConstructionTypesArray {
            get { return _radialConstructionTypes; }
        }

        #endregion
        
    }

}
