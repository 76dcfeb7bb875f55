/*
 * Asks for toe, camber, distance and offset messages for both sides and exposes all five readings
 * for the left and right side, ten getters in all.
 */
namespace CALVENIA.itrack2.MeasureControl.RequestModels
{
    [System.Serializable]
    public class RequestModelToeCamberOffsetBoth : RequestModelBase
    {
        /// <summary>
        /// No IsValid property is offered here; a reading is marked only by being NaN when its
        /// message is missing for that side.
        /// </summary>
        public RequestModelToeCamberOffsetBoth() : base(EcSide.Both)
        {
            MessagesToSend(typeof(ToeMessage), typeof(CamberMessage), typeof(DistanceMessage), typeof(OffsetMessage));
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
                // Toe and camber come from separate message types and can be missing independently
                // of each other.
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
        public double LeftFrontDistance
        {
            get
            {
                // The front and rear distances of a side share one DistanceMessage, so a missing
                // message for that side makes both NaN.
                return GetMeasurement<DistanceMessage>(EcSide.Left)?.FrontDistance ?? double.NaN;
            }
        }
        public double RightFrontDistance
        {
            get
            {
                return GetMeasurement<DistanceMessage>(EcSide.Right)?.FrontDistance ?? double.NaN;
            }
        }
        public double LeftRearDistance
        {
            get
            {
                return GetMeasurement<DistanceMessage>(EcSide.Left)?.RearDistance ?? double.NaN;
            }
        }
        public double RightRearDistance
        {
            get
            {
                return GetMeasurement<DistanceMessage>(EcSide.Right)?.RearDistance ?? double.NaN;
            }
        }
        public double LeftOffset
        {
            get
            {
                // Each side is looked up on its own, so the left values can be present while the
                // right ones are NaN.
                return GetMeasurement<OffsetMessage>(EcSide.Left)?.Value ?? double.NaN;
            }
        }
        public double RightOffset
        {
            get
            {
                return GetMeasurement<OffsetMessage>(EcSide.Right)?.Value ?? double.NaN;
            }
        }
    }
}
