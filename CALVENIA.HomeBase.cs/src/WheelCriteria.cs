/*
 * Holds the allowed range for a wheel's alignment values as Min/Max pairs, tied to an axle
 * criteria row by AxleCriteriaId and to a side by RightWheel. It only stores the limits: nothing
 * here checks that a Min is not above its Max, and a criteria set from the empty constructor has
 * every limit at 0.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the WheelsCriteria table.
    /// </summary>
    public class WheelCriteria
    {
        public WheelCriteria()
        {
        }

        /// <summary>
        /// Most pairs come Max then Min (MaxToe, MinToe). The turn and TOOT limits are instead
        /// grouped by Max/Min first and side second. Turns put right before left (MaxMaxTurnRight,
        /// MaxMaxTurnLeft), while TOOT puts left before right (MaxTOOTLeft, MaxTOOTRight). All are
        /// doubles, so a positional caller must match this order exactly.
        /// </summary>
        public WheelCriteria(int WheelCriteriaId, string Name, string Comment, int AxleCriteriaId, bool RightWheel, double MaxToe, double MinToe, double MaxMaxTurnRight, double MaxMaxTurnLeft, double MinMaxTurnRight, double MinMaxTurnLeft, double MaxCamber, double MinCamber, double MaxKPI, double MinKPI, double MaxCaster, double MinCaster, double MaxTOOTLeft, double MaxTOOTRight, double MinTOOTLeft, double MinTOOTRight) : this()
        {
            this.WheelCriteriaId = WheelCriteriaId;
            this.Name = Name;
            this.Comment = Comment;
            this.AxleCriteriaId = AxleCriteriaId;
            this.RightWheel = RightWheel;
            this.MaxToe = MaxToe;
            this.MinToe = MinToe;
            this.MaxMaxTurnRight = MaxMaxTurnRight;
            this.MaxMaxTurnLeft = MaxMaxTurnLeft;
            this.MinMaxTurnRight = MinMaxTurnRight;
            this.MinMaxTurnLeft = MinMaxTurnLeft;
            this.MaxCamber = MaxCamber;
            this.MinCamber = MinCamber;
            this.MaxKPI = MaxKPI;
            this.MinKPI = MinKPI;
            this.MaxCaster = MaxCaster;
            this.MinCaster = MinCaster;
            this.MaxTOOTLeft = MaxTOOTLeft;
            this.MaxTOOTRight = MaxTOOTRight;
            this.MinTOOTLeft = MinTOOTLeft;
            this.MinTOOTRight = MinTOOTRight;
        }

        public int WheelCriteriaId { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public int AxleCriteriaId { get; set; }
        public bool RightWheel { get; set; }
        public double MaxToe { get; set; }
        public double MinToe { get; set; }
        public double MaxMaxTurnRight { get; set; }
        public double MaxMaxTurnLeft { get; set; }
        public double MinMaxTurnRight { get; set; }
        public double MinMaxTurnLeft { get; set; }
        public double MaxCamber { get; set; }
        public double MinCamber { get; set; }
        public double MaxKPI { get; set; }
        public double MinKPI { get; set; }
        public double MaxCaster { get; set; }
        public double MinCaster { get; set; }
        public double MaxTOOTLeft { get; set; }
        public double MaxTOOTRight { get; set; }
        public double MinTOOTLeft { get; set; }
        public double MinTOOTRight { get; set; }
    }
}
