/*
 * Holds one wheel row of alignment results, linked to its axle by AxleId: toe and camber at
 * several steering positions, KPI, caster, distances, weight, scale numbers, turn limits and
 * runouts. It is filled either property by property after the empty constructor or all at once
 * through the 32-argument constructor, with no logic or validation.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Wheels table.
    /// </summary>
    public class Wheel
    {
        public Wheel()
        {
        }

        /// <summary>
        /// All 32 values are positional and most are doubles, so order matters and a swap still
        /// compiles. Right comes before left for Toe_RTZ/Toe_LTZ and for MaxTurnRight/MaxTurnLeft,
        /// but left comes first for TOOTLeft/TOOTRight.
        /// </summary>
        public Wheel(int WheelId, int AxleId, bool RightWheel, double Toe, double Toe0Turn, double Toe20LeftTurn, double Toe20RightTurn, double ToeCentrePoint, double ToeMaxTurn, double Camber, double Camber0Turn, double Camber20LeftTurn, double Camber20RightTurn, double CamberMaxTurn, double KPI, double Caster, double FrontDistance, double BackDistance, double Toe_RTZ, double Toe_LTZ, double Weight, double LinkDistance, int LinkType, int FrontScale, int RearScale, double TOOTLeft, double TOOTRight, double MaxTurnRight, double MaxTurnLeft, double RimDiameter, double ToeRunout, double CamberRunout) : this()
        {
            // Parameters share the property names, so the this. prefix is needed for each line to
            // assign the property.
            this.WheelId = WheelId;
            this.AxleId = AxleId;
            this.RightWheel = RightWheel;
            this.Toe = Toe;
            this.Toe0Turn = Toe0Turn;
            this.Toe20LeftTurn = Toe20LeftTurn;
            this.Toe20RightTurn = Toe20RightTurn;
            this.ToeCentrePoint = ToeCentrePoint;
            this.ToeMaxTurn = ToeMaxTurn;
            this.Camber = Camber;
            this.Camber0Turn = Camber0Turn;
            this.Camber20LeftTurn = Camber20LeftTurn;
            this.Camber20RightTurn = Camber20RightTurn;
            this.CamberMaxTurn = CamberMaxTurn;
            this.KPI = KPI;
            this.Caster = Caster;
            this.FrontDistance = FrontDistance;
            this.BackDistance = BackDistance;
            this.Toe_RTZ = Toe_RTZ;
            this.Toe_LTZ = Toe_LTZ;
            this.Weight = Weight;
            this.LinkDistance = LinkDistance;
            this.LinkType = LinkType;
            this.FrontScale = FrontScale;
            this.RearScale = RearScale;
            this.TOOTLeft = TOOTLeft;
            this.TOOTRight = TOOTRight;
            this.MaxTurnRight = MaxTurnRight;
            this.MaxTurnLeft = MaxTurnLeft;
            this.RimDiameter = RimDiameter;
            this.ToeRunout = ToeRunout;
            this.CamberRunout = CamberRunout;
        }

        public int WheelId { get; set; }
        public int AxleId { get; set; }
        /// <summary>
        /// A Wheel from the empty constructor has RightWheel false, the same value a left wheel
        /// carries, so this field cannot tell an unset wheel from a left one.
        /// </summary>
        public bool RightWheel { get; set; }
        public double Toe { get; set; }
        public double Toe0Turn { get; set; }
        public double Toe20LeftTurn { get; set; }
        public double Toe20RightTurn { get; set; }
        public double ToeCentrePoint { get; set; }
        public double ToeMaxTurn { get; set; }
        public double Camber { get; set; }
        public double Camber0Turn { get; set; }
        public double Camber20LeftTurn { get; set; }
        public double Camber20RightTurn { get; set; }
        public double CamberMaxTurn { get; set; }
        public double KPI { get; set; }
        public double Caster { get; set; }
        public double FrontDistance { get; set; }
        public double BackDistance { get; set; }
        public double Toe_RTZ { get; set; }
        public double Toe_LTZ { get; set; }
        public double Weight { get; set; }
        public double LinkDistance { get; set; }
        /// <summary>
        /// LinkType, FrontScale and RearScale are the only integer measurements; the constructor
        /// takes them between LinkDistance and TOOTLeft.
        /// </summary>
        public int LinkType { get; set; }
        public int FrontScale { get; set; }
        public int RearScale { get; set; }
        public double TOOTLeft { get; set; }
        public double TOOTRight { get; set; }
        public double MaxTurnRight { get; set; }
        public double MaxTurnLeft { get; set; }
        public double RimDiameter { get; set; }
        public double ToeRunout { get; set; }
        public double CamberRunout { get; set; }
    }
}
