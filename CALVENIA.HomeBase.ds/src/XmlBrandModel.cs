/*
 * Groups three public string fields with no behavior or validation.
 */
namespace CALVENIA.HomeBase.ds
{
    public struct XmlBrandModel
    {
        public string Brand;
        public string Name;
        public string Type;
    }
}
