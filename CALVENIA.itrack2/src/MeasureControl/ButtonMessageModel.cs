/*
 * Copies the side and unit id out of a received IEcMessage into a public model that only code in
 * this assembly can construct.
 */
namespace CALVENIA.itrack2.MeasureControl
{
    public class ButtonMessageModel
    {
        public EcSide Side { get; set; }
        public int UnitId { get; set; }

        internal ButtonMessageModel(IEcMessage m)
        {
            this.Side = m.ReceivedSide;
            this.UnitId = m.UnitId;
        }
    }
}
