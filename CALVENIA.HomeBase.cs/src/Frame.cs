/*
 * Holds one frame row as plain values: the constructors only copy arguments into the
 * auto-properties, with no checks or conversions, so any value given is stored as is. A frame
 * links to its order detail through OrderDetailId and names its reference axle by number rather
 * than by object.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// One measured frame of an order detail, holding reference settings and driver positions.
    /// </summary>
    public class Frame

    {
        /// <summary>
        /// Leaves every property at its type default (0 or false); the full constructor chains here
        /// first, which adds nothing.
        /// </summary>
        public Frame()

        {
        }

        /// <summary>
        /// Parameter spellings differ from property names: Ajustment feeds Adjustment and
        /// horsiontalRef feeds HorsiontalRef. Older callers pass the first 17 values only.
        /// </summary>
        public Frame (int FrameId, int OrderDetailId, int Ajustment, int FrameNumber, int FrameType, double ScaleDist,
            int horsiontalRef, int VerticalRef, double Parallelism, int ReferenceAxleNumber, int TwistRight,
            int DrvPosFrLeft, int DrvPosFrRight, int DrvPosBkLeft, int DrvPosBkRight, bool Calibrated, bool HightCheck,
            double FrameCenterLine = 0, double FrameFrontDistance = 0, double FrameFrontMiddle = 0): this()

        {
            // The this. qualifier is needed because these parameters share the property names;
            // without it each parameter would be assigned to itself and the property would stay 0.
            this.FrameId = FrameId;
            this.OrderDetailId = OrderDetailId;
            // No this. is needed here, since Ajustment does not match the property name.
            Adjustment = Ajustment;
            this.FrameNumber = FrameNumber;
            this.FrameType = FrameType;
            this.ScaleDist = ScaleDist;
            HorsiontalRef = horsiontalRef;
            this.VerticalRef = VerticalRef;
            this.Parallelism = Parallelism;
            this.ReferenceAxleNumber = ReferenceAxleNumber;
            this.TwistRight = TwistRight;
            this.DrvPosFrLeft = DrvPosFrLeft;
            this.DrvPosFrRight = DrvPosFrRight;
            this.DrvPosBkLeft = DrvPosBkLeft;
            this.DrvPosBkRight = DrvPosBkRight;
            this.Calibrated = Calibrated;
            this.HightCheck = HightCheck;
            // When a caller leaves out the last three arguments, these properties receive 0, which
            // cannot be told apart from a measured 0.
            this.FrameCenterLine = FrameCenterLine;
            this.FrameFrontDistance = FrameFrontDistance;
            this.FrameFrontMiddle = FrameFrontMiddle;
        }

        public double FrameCenterLine { get; set; }
        public double FrameFrontDistance { get; set; }
        public double FrameFrontMiddle { get; set; }

        public int FrameId { get; set; }

        public int OrderDetailId { get; set; }

        public int Adjustment { get; set; }

        public int FrameNumber { get; set; }

        public int FrameType { get; set; }

        public double ScaleDist { get; set; }

        public int HorsiontalRef { get; set; }

        public int VerticalRef { get; set; }

        /// <summary>
        /// Unlike Axle.Parallelism, no -100000 no-value marker applies here; the constructor always
        /// sets this from a required argument.
        /// </summary>
        public double Parallelism { get; set; }

        /// <summary>
        /// Axle number used as the reference, compared with Axle.AxleNumber.
        /// </summary>
        public int ReferenceAxleNumber { get; set; }

        public int TwistRight { get; set; }

        public int DrvPosFrLeft { get; set; }

        public int DrvPosFrRight { get; set; }

        public int DrvPosBkLeft { get; set; }

        public int DrvPosBkRight { get; set; }

        public bool Calibrated { get; set; }

        public bool HightCheck { get; set; }
    }
}
