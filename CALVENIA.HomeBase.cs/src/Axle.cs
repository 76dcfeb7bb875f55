namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    ///     A Axle is a transfer object that represents a row in the Axle table
    /// </summary>
    public class Axle
    {
        private int _axleType;

        public Axle()
        {
        }

        /// <summary>
        /// Parameters are assigned in order; AxleType goes through the setter so it is checked like
        /// any other assignment. Older callers leave out steeringWheel and parallelism, which then hold
        /// no value (-100000).
        /// </summary>
        public Axle(int AxleId, int FrameId, int AxleNumber, int AxleType, double TotalToe, double Toot20Left,
            double Toot20Right, double TootMaxLeft, double TootMaxRight, double OutOfSquare, int ParallelGroup,
            double Ratio, double TwinSteer, double TwinsteerPlay, double AxlePlay, bool Driven, double steeringWheel = -100000,
            double parallelism = -100000) : this()
        {
            this.AxleId = AxleId;
            this.FrameId = FrameId;
            this.AxleNumber = AxleNumber;
            this.AxleType = AxleType;
            this.TotalToe = TotalToe;
            this.Toot20Left = Toot20Left;
            this.Toot20Right = Toot20Right;
            this.TootMaxLeft = TootMaxLeft;
            this.TootMaxRight = TootMaxRight;
            this.OutOfSquare = OutOfSquare;
            this.ParallelGroup = ParallelGroup;
            this.Ratio = Ratio;
            this.TwinSteer = TwinSteer;
            this.TwinsteerPlay = TwinsteerPlay;
            this.AxlePlay = AxlePlay;
            this.Driven = Driven;
            this.SteeringWheel = steeringWheel;
            this.Parallelism = parallelism;
        }

        public int AxleId { get; set; }

        public int FrameId { get; set; }

        public int AxleNumber { get; set; }

        public int AxleType
        {
            get => _axleType;
            // Every assignment, including from the constructor, passes through
            // AxleTypeHelper.VerifyAxleTypeInt, so the stored value can differ from the one given.
            set => _axleType = AxleTypeHelper.VerifyAxleTypeInt(value);
        }

        public double TotalToe { get; set; }

        public double Toot20Left { get; set; }

        public double Toot20Right { get; set; }

        public double TootMaxLeft { get; set; }

        public double TootMaxRight { get; set; }

        public double OutOfSquare { get; set; }

        /// <summary>
        /// Integer group number; axles sharing it are grouped together.
        /// </summary>
        public int ParallelGroup { get; set; }

        public double Ratio { get; set; }

        public double TwinSteer { get; set; }

        public double TwinsteerPlay { get; set; }

        public double AxlePlay { get; set; }

        public bool Driven { get; set; }

        public double SteeringWheel { get; set; }

        public double Parallelism { get; set; }
    }
}
