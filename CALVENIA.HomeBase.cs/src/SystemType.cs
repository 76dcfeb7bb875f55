namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the SystemTypes table.
    /// </summary>
    public class SystemType
    {
        public SystemType()
        {
        }

        public int SystemTypeId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int SystemValue { get; set; }
    }
}
