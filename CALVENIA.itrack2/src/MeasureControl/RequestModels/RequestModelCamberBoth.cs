/*
 * Asks for camber messages for both sides and exposes left and right camber separately.
 */
namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    using System;

    [Serializable]
    public class RequestModelCamberBoth : RequestModelBase
    {
        public RequestModelCamberBoth() : base(EcSide.Both)
        {
            MessagesToSend(typeof(CamberMessage));
        }

        public double LeftCamber
        {
            get
            {
                // Gives NaN when that side has no measurement, whatever the other side holds.
                return GetMeasurement<CamberMessage>(EcSide.Left)?.Value ?? double.NaN;
            }
        }
        public double RightCamber
        {
            get
            {
                return GetMeasurement<CamberMessage>(EcSide.Right)?.Value ?? double.NaN;
            }
        }
    }
}
