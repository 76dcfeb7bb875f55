/*
 * A model name plus a flag that is set when the model was read from the shipped default file.
 */
namespace CALVENIA.HomeBase.ds
{
    public class BrandModel
    {
        public string Name { get; set; }
        public bool IsDefault { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
