/*
 * Holds one set of tire details: four tire positions (left and right, each outer and inner),
 * shared text fields and a construction type code. The constructor starts every field in an unset
 * state. Tires are built with zeros and the -100000 sentinel, the strings are empty, and the type
 * code is the sentinel cast to int.
 */
namespace CALVENIA.TireManagment {
    class TireData {

        public CALVENIA.HomeBase.cs.Tire TireLeftOuter { get; set; }
        public CALVENIA.HomeBase.cs.Tire TireLeftInner { get; set; }
        public CALVENIA.HomeBase.cs.Tire TireRightOuter { get; set; }
        public CALVENIA.HomeBase.cs.Tire TireRightInner { get; set; }

        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Milage { get; set; }
        public string Size { get; set; }
        public string Width { get; set; }
        public string AspectRatio { get; set; }
       
        public int RadialConstructionType { get; set; }

        /// <summary>
        /// This is the sentinel for unset values. Cast to int it stays exactly -100000, so the int
        /// fields set from it match it.
        /// </summary>
        private double noValue = -100000;

        public TireData() {

            // Each position gets its own instance with identical arguments, so editing one
            // position leaves the others unchanged.
            TireLeftOuter = new CALVENIA.HomeBase.cs.Tire(0, 0, 0, noValue, noValue, noValue, noValue, noValue, string.Empty, string.Empty, noValue, noValue, noValue, noValue, noValue, noValue, (int)noValue);
            TireLeftInner = new CALVENIA.HomeBase.cs.Tire(0, 0, 0, noValue, noValue, noValue, noValue, noValue, string.Empty, string.Empty, noValue, noValue, noValue, noValue, noValue, noValue, (int)noValue);
            TireRightInner = new CALVENIA.HomeBase.cs.Tire(0, 0, 0, noValue, noValue, noValue, noValue, noValue, string.Empty, string.Empty, noValue, noValue, noValue, noValue, noValue, noValue, (int)noValue);
            TireRightOuter = new CALVENIA.HomeBase.cs.Tire(0, 0, 0, noValue, noValue, noValue, noValue, noValue, string.Empty, string.Empty, noValue, noValue, noValue, noValue, noValue, noValue, (int)noValue);

            // Strings start empty rather than null, so reading them needs no null check.
            Manufacturer = string.Empty;
            Model = string.Empty;
            Milage = string.Empty;
            Size = string.Empty;
            Width = string.Empty;
            AspectRatio = string.Empty;

            // An unset type reads as -100000, so checks for unset must compare against that value,
            // not 0.
            RadialConstructionType = (int)noValue;

        }

    }
}
