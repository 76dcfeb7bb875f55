/*
 * Plain data holder pairing an ADAS type id with its description.
 */
namespace CALVENIA.HomeBase.cs
{
    public class AdasType
    {
        public int AdasTypeId { get; set; }
        public string Description { get; set; }
    }
}
