using CALVENIA.Utilities;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.MultiRoll
{
    /// <summary>
    /// Accumulates the roll angle from the inclination vector. Beta is kept in (0, 180] degrees, so
    /// the step across the 0/180 wrap has to be unfolded before differencing.
    /// </summary>
    public class RollController
    {
        private const double NinetyDegreesRadians = System.Math.PI / 2;

        private readonly Limit _betaLimit = new Limit(
            (-10d).ToRadFromDegrees(),
            10d.ToRadFromDegrees()
        );

        private double _previousBeta;

        public double DegreesRolled { get; private set; }

        public RollController(CameraDataMessage startMessage)
        {
            DegreesRolled = 0d;
            // The start message sets the reference, so DegreesRolled counts from this reading.
            _previousBeta = GetZeroTo180DegreesBetaInRadians(startMessage);
        }

        public void UpdateRoll(CameraDataMessage newMessage)
        {
            var betaInRadians = GetZeroTo180DegreesBetaInRadians(newMessage);
            // Unfolds the new beta next to the previous one. With a previous beta of 170° and a
            // new beta of 5°, the new one becomes 185° and the roll changes by -15°.
            var previousBetaComparible = GetComparableBeta(betaInRadians);

            DegreesRolled += (_previousBeta - previousBetaComparible).ToDegreesFromRad();
            // The unshifted beta is stored, which keeps _previousBeta in the (0, 180] range.
            _previousBeta = betaInRadians;
        }

        /// <summary>
        /// True when the two blocks differ by at most ±10°, after the same wrap unfolding is
        /// applied.
        /// </summary>
        public bool WithinBetaLimit(CameraDataMessage newBlockMessage, CameraDataMessage oldBlockMessage)
        {
            var betaNewInRadians = GetZeroTo180DegreesBetaInRadians(newBlockMessage);
            var betaOldInRadians = GetZeroTo180DegreesBetaInRadians(oldBlockMessage);

            var previousBetaComparible = GetComparableBeta(betaNewInRadians, betaOldInRadians);

            return _betaLimit.IsWithin(betaOldInRadians - previousBetaComparible);
        }

        private double GetComparableBeta(double newBeta)
        {
            return GetComparableBeta(newBeta, _previousBeta);
        }

        private double GetComparableBeta(double newBeta, double previousBeta)
        {
            // We need to check if the new beta should be altered so that we keep a beta that fits within the limit.
            // This is necessary because angles near 0 and near 180 degrees are actually only a few degrees apart.
            // To get a better comparison we shift the compared beta by 180 degrees when the difference exceeds 90 degrees.

            double prevMine = previousBeta - newBeta;
            double result;

            // A difference of more than 90° is treated as a wrap, because a real step between
            // readings is assumed to be smaller than 90°.
            if (prevMine > NinetyDegreesRadians)
            {
                result = newBeta + System.Math.PI;
            }
            else if (prevMine < -NinetyDegreesRadians)
            {
                result = newBeta - System.Math.PI;
            }
            else
            {
                result = newBeta;
            }

            return result;
        }

        private double GetZeroTo180DegreesBetaInRadians(CameraDataMessage message)
        {
            // When Z is 0, Atan would divide by zero, so the angle is taken as 90°.
            var beta = 0 == message.Incl.Z
                ? NinetyDegreesRadians
                : System.Math.Atan(message.Incl.Y / message.Incl.Z);

            if (beta > 0)
            {
                return beta;
            }

            // Maps Atan's non-positive half onto (90°, 180°]. For example, -30° becomes 150° and 0
            // becomes 180°.
            return NinetyDegreesRadians + (NinetyDegreesRadians - System.Math.Abs(beta));
        }
    }
}
