/*
 * Asks for toe and camber messages for both sides and reads each value per side from the matching
 * message type.
 */
namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    using System;

    [Serializable]
    public class RequestModelToeCamberBoth : RequestModelBase
    {
        public RequestModelToeCamberBoth() : base(EcSide.Both)
        {
            MessagesToSend(typeof(ToeMessage), typeof(CamberMessage));
        }

        public double LeftCamber
        {
            get
            {
                // Every getter falls back to NaN when no measurement of that type exists for that
                // side, so callers must test with double.IsNaN rather than with equality.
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
