/*
 * Asks, for both sides, for a toe message flagged as one-scale and a camber message, then exposes
 * toe and camber per side.
 */
namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    using System;

    [Serializable]
    public class RequestModelOneScaleToeCamberBoth : RequestModelBase
    {
        public RequestModelOneScaleToeCamberBoth() : base(EcSide.Both)
        {
            // Message instances are passed here, unlike the type-based calls in the other models,
            // so that the IsOneScale flag can be set on the toe request.
            MessagesToSend(new ToeMessage() { IsOneScale = true }, new CamberMessage());
        }

        public double LeftCamber
        {
            get
            {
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
        public double LeftToe
        {
            get
            {
                return GetMeasurement<ToeMessage>(EcSide.Left)?.Value ?? double.NaN;
            }
        }
        public double RightToe
        {
            get
            {
                return GetMeasurement<ToeMessage>(EcSide.Right)?.Value ?? double.NaN;
            }
        }
    }
}
