namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Models table.
    /// </summary>
    public class Model
    {
        public Model()
        {
        }

        public int ModelsId { get; set; }
        public int ManufacturerId { get; set; }
        public string ModelsName { get; set; }
    }
}
