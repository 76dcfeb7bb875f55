/*
 * Holds one tire row: the WheelId it belongs to, measured values such as pressure, size and tread
 * pattern depths, and a few integer codes. It can be filled property by property after the empty
 * constructor, or all at once through either of two constructors. Those two constructors differ
 * only in how many pattern and extra columns they take, and both chain to the empty one, which
 * does nothing.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Tires table. The short constructor takes the columns the table had before the innermost, outermost and inner centre patterns, image, type and diagnosis were added.
    /// </summary>
    public class Tire
    {
        public Tire()
        {
        }

        /// <summary>
        /// Sets 17 of the 23 properties: PatternInnerMost, PatternInnerCenter, PatternOuterMost,
        /// TireType and DiagnosticIssue stay 0 and PatternImage stays null, so a tire built here
        /// looks the same in those fields as one whose values really are zero.
        /// </summary>
        public Tire(int TireId, int WheelId, int TireNumber, double Size, double LifeTime, double Pressure, double BalanceInOvality, double RimDeviation, string Manufacture, string Model, double PatternInner, double PatternCenter, double PatternOuter, double Height, double Width, double AspectRatio, int RadialConstructionType) : this()
        {
            // Each parameter has the same name as its property, so the this. prefix is what makes
            // the line assign the property instead of assigning the parameter to itself.
            this.TireId = TireId;
            this.WheelId = WheelId;
            this.TireNumber = TireNumber;
            this.Size = Size;
            this.LifeTime = LifeTime;
            this.Pressure = Pressure;
            this.BalanceInOvality = BalanceInOvality;
            this.RimDeviation = RimDeviation;
            this.Manufacture = Manufacture;
            this.Model = Model;
            this.PatternInner = PatternInner;
            this.PatternCenter = PatternCenter;
            this.PatternOuter = PatternOuter;
            this.Height = Height;
            this.Width = Width;
            this.AspectRatio = AspectRatio;
            this.RadialConstructionType = RadialConstructionType;
        }

        /// <summary>
        /// The six pattern depths come in the order innermost, inner, centre, inner centre, outer,
        /// outermost, with inner centre placed after centre rather than beside inner. All are
        /// doubles, so a swapped argument still compiles and silently stores the wrong depth.
        /// </summary>
        public Tire(int TireId, int WheelId, int TireNumber, double Size, double LifeTime, double Pressure, double BalanceInOvality, double RimDeviation, string Manufacture, string Model, double PatternInnerMost, double PatternInner, double PatternCenter, double PatternInnerCenter, double PatternOuter, double PatternOuterMost, double Height, double Width, double AspectRatio, int RadialConstructionType, byte[] PatternImage, int TireType, int DiagnosticIssue) : this()
        {
            this.TireId = TireId;
            this.WheelId = WheelId;
            this.TireNumber = TireNumber;
            this.Size = Size;
            this.LifeTime = LifeTime;
            this.Pressure = Pressure;
            this.BalanceInOvality = BalanceInOvality;
            this.RimDeviation = RimDeviation;
            this.Manufacture = Manufacture;
            this.Model = Model;
            this.PatternInnerMost = PatternInnerMost;
            this.PatternInner = PatternInner;
            this.PatternCenter = PatternCenter;
            this.PatternInnerCenter = PatternInnerCenter;
            this.PatternOuter = PatternOuter;
            this.PatternOuterMost = PatternOuterMost;
            this.Height = Height;
            this.Width = Width;
            this.AspectRatio = AspectRatio;
            this.RadialConstructionType = RadialConstructionType;
            // The array reference is stored, not copied, so later changes to the caller's array
            // show through PatternImage.
            this.PatternImage = PatternImage;
            this.TireType = TireType;
            this.DiagnosticIssue = DiagnosticIssue;
        }

        public int TireId { get; set; }
        public int WheelId { get; set; }
        public int TireNumber { get; set; }
        public double Size { get; set; }
        public double LifeTime { get; set; }
        public double Pressure { get; set; }
        public double BalanceInOvality { get; set; }
        public double RimDeviation { get; set; }
        public string Manufacture { get; set; }
        public string Model { get; set; }
        public double PatternInnerMost { get; set; }
        public double PatternInner { get; set; }
        public double PatternCenter { get; set; }
        public double PatternInnerCenter { get; set; }
        public double PatternOuter { get; set; }
        public double PatternOuterMost { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public double AspectRatio { get; set; }
        public int RadialConstructionType { get; set; }
        public byte[] PatternImage { get; set; }
        public int TireType { get; set; }
        public int DiagnosticIssue { get; set; }
    }
}
