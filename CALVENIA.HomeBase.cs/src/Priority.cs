namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Prioritys table.
    /// </summary>
    public class Priority
    {
        public Priority()
        {
        }

        public int PriorityId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
