/*
 * Holds the identity, description and allowed Max/Min limits for measuring one axle, linked to its
 * frame criteria row by FrameCriteriaId. Apart from AxleType, whose setter routes every value
 * through AxleTypeHelper.VerifyAxleTypeInt, all properties are plain get/set with no checks. The
 * long constructor fills each property in parameter order, and AxleCriteriaCollection groups the
 * instances.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    ///     A AxleCriteria is a transfer object that represents a row in the AxleCriteria table
    /// </summary>
    public class AxleCriteria
    {
        /// <summary>
        /// Backing store for AxleType; it holds whatever AxleTypeHelper.VerifyAxleTypeInt returned,
        /// which need not be the raw value assigned.
        /// </summary>
        private int _axleType;

        public AxleCriteria()
        {
        }

        /// <summary>
        /// All 33 parameters are positional and each limit pair is passed Max first, then Min;
        /// swapping them stores inverted limits with no error, since nothing here compares a Min
        /// with its Max. The parameterless constructor leaves numbers at zero, strings null and
        /// flags false.
        /// </summary>
        public AxleCriteria(int AxleCriteriaId, int FrameCriteriaId, string Name, string Manufacturer, string Model,
            string Comment, int AxleType, int AxleNumber, bool DoMeasure, double FrontDistance,
            double MaxTotalToe, double MinTotalToe, double MaxToot20Left, double MinToot20Left, double MaxToot20Right,
            double MinToot20Right, double MaxTootMaxLeft, double MinTootMaxLeft, double MaxTootMaxRight,
            double MinTootMaxRight, double MaxOutOfSquare, double MinOutOfSquare, double MaxRatio, double MinRatio,
            double MaxTwinSteerParallelism, double MinTwinSteerParallelism, double MaxTwinsteerPlay,
            double MinTwinsteerPlay, double MaxAxlePlay, double MinAxlePlay, bool Driven,
            double MaxToeCentrePoint, double MinToeCentrePoint) : this()
        {
            this.AxleCriteriaId = AxleCriteriaId;
            this.FrameCriteriaId = FrameCriteriaId;
            this.Name = Name;
            this.Manufacturer = Manufacturer;
            this.Model = Model;
            this.Comment = Comment;
            // Assigning through the property rather than the field makes constructor input pass
            // the same AxleTypeHelper.VerifyAxleTypeInt call as any later assignment.
            this.AxleType = AxleType;
            this.AxleNumber = AxleNumber;
            this.DoMeasure = DoMeasure;
            this.FrontDistance = FrontDistance;
            this.MaxTotalToe = MaxTotalToe;
            this.MinTotalToe = MinTotalToe;
            this.MaxToot20Left = MaxToot20Left;
            this.MinToot20Left = MinToot20Left;
            this.MaxToot20Right = MaxToot20Right;
            this.MinToot20Right = MinToot20Right;
            this.MaxTootMaxLeft = MaxTootMaxLeft;
            this.MinTootMaxLeft = MinTootMaxLeft;
            this.MaxTootMaxRight = MaxTootMaxRight;
            this.MinTootMaxRight = MinTootMaxRight;
            this.MaxOutOfSquare = MaxOutOfSquare;
            this.MinOutOfSquare = MinOutOfSquare;
            this.MaxRatio = MaxRatio;
            this.MinRatio = MinRatio;
            this.MaxTwinSteerParallelism = MaxTwinSteerParallelism;
            this.MinTwinSteerParallelism = MinTwinSteerParallelism;
            this.MaxTwinsteerPlay = MaxTwinsteerPlay;
            this.MinTwinsteerPlay = MinTwinsteerPlay;
            this.MaxAxlePlay = MaxAxlePlay;
            this.MinAxlePlay = MinAxlePlay;
            this.Driven = Driven;
            this.MaxToeCentrePoint = MaxToeCentrePoint;
            this.MinToeCentrePoint = MinToeCentrePoint;
        }

        public int AxleCriteriaId { get; set; }

        public int FrameCriteriaId { get; set; }

        public string Name { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Reading back may differ from what was written, because every assignment, from callers or
        /// the constructor, stores the result of AxleTypeHelper.VerifyAxleTypeInt.
        /// </summary>
        public int AxleType
        {
            get => _axleType;
            set => _axleType = AxleTypeHelper.VerifyAxleTypeInt(value);
        }

        public int AxleNumber { get; set; }

        public bool DoMeasure { get; set; }

        public double FrontDistance { get; set; }

        public double MaxTotalToe { get; set; }

        public double MinTotalToe { get; set; }

        public double MaxToot20Left { get; set; }

        public double MinToot20Left { get; set; }

        public double MaxToot20Right { get; set; }

        public double MinToot20Right { get; set; }

        public double MaxTootMaxLeft { get; set; }

        public double MinTootMaxLeft { get; set; }

        public double MaxTootMaxRight { get; set; }

        public double MinTootMaxRight { get; set; }

        public double MaxOutOfSquare { get; set; }

        public double MinOutOfSquare { get; set; }

        public double MaxRatio { get; set; }

        public double MinRatio { get; set; }

        public double MaxTwinSteerParallelism { get; set; }

        public double MinTwinSteerParallelism { get; set; }

        public double MaxTwinsteerPlay { get; set; }

        public double MinTwinsteerPlay { get; set; }

        public double MaxAxlePlay { get; set; }

        public double MinAxlePlay { get; set; }

        public bool Driven { get; set; }

        /// <summary>
        /// MaxToeCentrePoint and MinToeCentrePoint come last in the constructor, after Driven, so
        /// positional callers must keep that order.
        /// </summary>
        public double MaxToeCentrePoint { get; set; }

        public double MinToeCentrePoint { get; set; }
    }
}
