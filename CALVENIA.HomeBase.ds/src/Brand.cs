/*
 * Pairs a brand name with its list of models, which starts empty; ToString yields just the name.
 */
using System.Collections.Generic;

namespace CALVENIA.HomeBase.ds
{
    public class Brand
    {
        public string Name { get; set; }
        public List<BrandModel> Models { get; set; } = new List<BrandModel>();

        public override string ToString()
        {
            return Name;
        }
    }

}
