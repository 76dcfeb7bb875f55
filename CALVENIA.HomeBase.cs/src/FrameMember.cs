/*
 * Holds one FrameMembers row: its id, the owning VehicleCriteriaId and a Distance. These can be
 * set directly or through the three-argument constructor.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the FrameMembers table.
    /// </summary>
    public class FrameMember
    {
        public FrameMember()
        {
        }

        /// <summary>
        /// Stores the arguments as given, with no checks.
        /// </summary>
        public FrameMember(int FrameMemberId, int VehicleCriteriaId, double Distance) : this()
        {
            this.FrameMemberId = FrameMemberId;
            this.VehicleCriteriaId = VehicleCriteriaId;
            this.Distance = Distance;
        }

        public int FrameMemberId { get; set; }
        public int VehicleCriteriaId { get; set; }
        public double Distance { get; set; }
    }
}
