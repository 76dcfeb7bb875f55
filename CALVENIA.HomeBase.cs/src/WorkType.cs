namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the WorkTypes table.
    /// </summary>
    public class WorkType
    {
        public WorkType()
        {
        }

        public int WorkTypeId { get; set; }
        public int SystemTypeId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
