/*
 * Asks for camber messages for one side and exposes the camber reading, or NaN when no camber
 * measurement is returned.
 */
namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [System.Serializable]
    public class RequestModelCamber : RequestModelBase
    {
        public RequestModelCamber(EcSide side) : base(side)
        {
            MessagesToSend(typeof(CamberMessage));
        }

        public double Camber
        {
            get
            {
                return GetMeasurement<CamberMessage>(EcSide.Unknown)?.Value ?? double.NaN;
            }
        }
    }
}
