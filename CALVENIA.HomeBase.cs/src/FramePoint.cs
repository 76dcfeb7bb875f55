/*
 * Holds one FramePoints row, keyed by FramePointId and linked to a frame through FrameId. It has
 * an empty constructor and one that sets all seven columns.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the FramePoints table.
    /// </summary>
    public class FramePoint
    {
        public FramePoint()
        {
        }

        /// <summary>
        /// PointGroup and PointNumber, along with Angle, Distance and ScaleValue, are copied in
        /// without checks or conversion.
        /// </summary>
        public FramePoint(int FramePointId, int FrameId, double Angle, int PointGroup, int PointNumber, double Distance, double ScaleValue) : this()
        {
            this.FramePointId = FramePointId;
            this.FrameId = FrameId;
            this.Angle = Angle;
            this.PointGroup = PointGroup;
            this.PointNumber = PointNumber;
            this.Distance = Distance;
            this.ScaleValue = ScaleValue;
        }

        public int FramePointId { get; set; }
        public int FrameId { get; set; }
        public double Angle { get; set; }
        public int PointGroup { get; set; }
        public int PointNumber { get; set; }
        public double Distance { get; set; }
        public double ScaleValue { get; set; }
    }
}
