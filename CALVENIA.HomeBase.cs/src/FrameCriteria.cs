/*
 * Holds one FramesCriteria row as settable properties. It has an empty constructor and a second
 * one that fills every column at once.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the FramesCriteria table.
    /// </summary>
    public class FrameCriteria
    {
        public FrameCriteria()
        {
        }

        /// <summary>
        /// The parameters share the property names, so each assignment needs this. to reach the
        /// property. MaxParallelism comes before MinParallelism in the argument list, and neither
        /// value is range-checked.
        /// </summary>
        public FrameCriteria(int FrameCriteriaId, int VehicleCriteriaId, int FrameNumber, double MaxParallelism, double MinParallelism, string Name, string Comment) : this()
        {
            this.FrameCriteriaId = FrameCriteriaId;
            this.VehicleCriteriaId = VehicleCriteriaId;
            this.FrameNumber = FrameNumber;
            this.MaxParallelism = MaxParallelism;
            this.MinParallelism = MinParallelism;
            this.Name = Name;
            this.Comment = Comment;
        }

        public int FrameCriteriaId { get; set; }
        public int VehicleCriteriaId { get; set; }
        public int FrameNumber { get; set; }
        public double MaxParallelism { get; set; }
        public double MinParallelism { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
    }
}
