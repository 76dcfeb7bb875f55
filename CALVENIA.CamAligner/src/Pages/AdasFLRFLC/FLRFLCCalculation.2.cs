/*
 * Computes a yaw angle and lateral offset from a pair of front and rear camera target readings per
 * side, and tracks later angle changes against that start. The constructor needs all four messages
 * with targets and stores the per-side start yaw, start offset and rear Alfa. StartAngleRadians
 * and StartOffsetMeters average the two sides. AdjustedAngle then adds the averaged change in rear
 * Alfa since the start to a start angle.
 */
using System;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Core.Structs;

namespace CALVENIA.CamAligner.Pages.AdasFLRFLC
{
    public class FLRFLCCalculation
    {
        private double StartLeftAngleRadians { get; }
        private double StartLeftOffsetMeters { get; }
        private double StartLeftRearAlfa { get; }

        private double StartRightAngleRadians { get; }
        private double StartRightOffsetMeters { get; }
        private double StartRightRearAlfa { get; }

        public double StartAngleRadians => ( StartLeftAngleRadians + StartRightAngleRadians ) / 2;
        public double StartOffsetMeters => ( StartLeftOffsetMeters + StartRightOffsetMeters ) / 2;

        /// <summary>
        /// The left pair is checked first, so a bad left pair throws even when the right pair is
        /// also bad; both failures give the same ArgumentException message.
        /// </summary>
        public FLRFLCCalculation( CameraDataMessage frontLeftData, CameraDataMessage rearLeftData, CameraDataMessage frontRightData, CameraDataMessage rearRightData )
        {
            if ( frontLeftData != null && frontLeftData.GotTarget && rearLeftData != null && rearLeftData.GotTarget )
            {
                double startLeftAngleRadians;
                double startLeftOffsetMeters;
                AdasYawOffset( out startLeftAngleRadians, out startLeftOffsetMeters, frontLeftData, FrontScaleFactor( frontLeftData ), rearLeftData );

                StartLeftAngleRadians = startLeftAngleRadians;
                StartLeftOffsetMeters = startLeftOffsetMeters;
                StartLeftRearAlfa = rearLeftData.T.Alfa;
            }
            else
            {
                throw new ArgumentException( "Camera messages must contain valid target" );
            }

            if ( frontRightData != null && frontRightData.GotTarget && rearRightData != null && rearRightData.GotTarget )
            {
                double startRightAngleRadians;
                double startRightOffsetMeters;
                AdasYawOffset( out startRightAngleRadians, out startRightOffsetMeters, frontRightData, FrontScaleFactor( frontRightData ), rearRightData );

                StartRightAngleRadians = startRightAngleRadians;
                StartRightOffsetMeters = startRightOffsetMeters;
                StartRightRearAlfa = rearRightData.T.Alfa;
            }
            else
            {
                throw new ArgumentException( "Camera messages must contain valid target" );
            }
        }

        /// <summary>
        /// The first target vector from each message is negated when the inclinometer knob is not
        /// up, so front and rear vectors share one orientation before subtracting.
        /// </summary>
        private void AdasYawOffset( out double yaw, out double offset, CameraDataMessage front, double frontScale, CameraDataMessage rear )
        {
            var frontVector = front.Incl.KnobUp()
                ? front.GetTargetVectors( frontScale )[0]
                : -front.GetTargetVectors( frontScale )[0];
            // Only the front vector is scaled by FrontScaleFactor; the rear always uses 1.0.
            var relativeVector = ( rear.Incl.KnobUp() ? rear.GetTargetVectors( 1.0 )[0] : -rear.GetTargetVectors( 1.0 )[0] ) - frontVector;

            // Atan2(X, Y) measures the angle from the Y axis toward X, so for example a relative
            // vector (1, 1, 0) gives π/4 and (0, 1, 0) gives 0.
            yaw = System.Math.Atan2( relativeVector.X, relativeVector.Y );
            // Crossing with Z gives a horizontal vector perpendicular to the rear-minus-front
            // line; for a relative vector (0, 1, 0) it is (1, 0, 0).
            Vector3D invPerp = Vector3D.CrossProduct( relativeVector, Vector3D.ZAxis );
            invPerp.Normalize();
            // After Normalize the divisor is 1, so this is the projection of the front vector onto
            // that perpendicular.
            Vector3D proj_a_onto_invperp = invPerp * ( Vector3D.DotProduct( invPerp, frontVector ) / Vector3D.DotProduct( invPerp, invPerp ) );
            offset = proj_a_onto_invperp.GetLength();
            // The length is unsigned, so its sign is taken from the projection's X. In the (1, 0,
            // 0) case the offset equals the front vector's X.
            if ( proj_a_onto_invperp.X < 0 )
                offset *= -1;
        }

        /// <summary>
        /// A NaN startAngleRadians, which is also the default, means that the averaged
        /// StartAngleRadians from the constructor is used.
        /// </summary>
        public double AdjustedAngle( CameraDataMessage newLeftData, CameraDataMessage newRightData, double startAngleRadians = double.NaN )
        {
            if ( double.IsNaN( startAngleRadians ) )
            {
                startAngleRadians = StartAngleRadians;
            }

            // Calculate relative alfa to the start measurement and then average them together
            var leftAlfaChange = newLeftData.Incl.KnobUp() ? StartLeftRearAlfa - newLeftData.T.Alfa : -( StartLeftRearAlfa - newLeftData.T.Alfa );
            var rightAlfaChange = newRightData.Incl.KnobUp() ? StartRightRearAlfa - newRightData.T.Alfa : -( StartRightRearAlfa - newRightData.T.Alfa );

            // Worked example with knob up: start Alfas 0.10 and 0.20 and new Alfas 0.11 and 0.21
            // give changes of -0.01 each, so this evaluates to +0.01.
            var avgAlfaChange = -( leftAlfaChange + rightAlfaChange ) / 2;

            return startAngleRadians + avgAlfaChange;
        }

        /// <summary>
        /// Returns 0.42 or 1.0 depending on the knob orientation and whether the target IsOver; the
        /// knob swaps which case gets 0.42.
        /// </summary>
        private static double FrontScaleFactor( CameraDataMessage message )
        {
            var target = message.T.Target;
            if ( target.IsRear() )
            {
                // A rear target is logged and scaled by 1.0 rather than throwing.
                Console.WriteLine( "Wrong target type, method should only be called for front targets." );
                return 1.0;
            }

            if ( message.Incl.KnobUp() )
            {
                return target.IsOver() ? 0.42 : 1.0;
            }

            return target.IsOver() ? 1.0 : 0.42;
        }
    }
}
