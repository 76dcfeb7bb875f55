/*
 * Plain holder for one image row: an integer key, the OrderDetailId it belongs to, a name and
 * description, the raw Picture bytes and an integer PosX/PosY position, with no logic.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the OrderDetailImages table.
    /// </summary>
    public class OrderDetailImage
    {
        public OrderDetailImage()
        {
        }

        public int OrderDetailImageId { get; set; }
        public int OrderDetailId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public byte[] Picture { get; set; }
        public int PosX { get; set; }
        public int PosY { get; set; }
    }
}
