/*
 * Converts laser-scale readings to pixel positions on the on-screen scales and toe images, and
 * converts mouse positions back to readings. It also computes per-wheel toe, total toe,
 * out-of-square and twinsteer targets from readings taken at a known distance between axle and
 * scale. Toe is treated as reading change per unit of that distance. Target methods first remove
 * the measured toe to get a zero-toe reading, then apply the wanted per-wheel toe multiplied back
 * by the distance. Front and rear variants differ only in the sign of that step. All methods are
 * plain arithmetic with no shared state except the one field read by the two small-scale position
 * methods.
 */
namespace CALVENIA.LaserAM
{
    using System;
    using System.Drawing;

    internal class Calculations
    {
        /// <summary>
        /// Pixels-per-unit factor shared by CalculatePositionOnLeftScale and
        /// CalculatePositionOnRightScale; changing it moves both small-scale markers.
        /// </summary>
        private double oneStepValue = (0.973);

        public int CalculateToLeftBoardPixles(double LeftMeasuringValue)
        {
            // The 20-unit offset shifts the reading before scaling, e.g. reading 100 gives 120 *
            // 1.52 = 182.4, which Convert.ToInt32 rounds to 182.
            return Convert.ToInt32((20d + LeftMeasuringValue) * 1.52);
        }

        public int CalculateToRightBoardPixles(double RightMeasuringValue)
        {
            // The right board counts from the other end, so the reading is taken from 400 first,
            // e.g. reading 100 gives 300 * 1.52 = 456.
            return Convert.ToInt32((400d - RightMeasuringValue) * 1.52);
        }

        public int ConvertLeftMouseXLocationToScaleValue(int mouseXCoordinate)
        {
            double pixelsPerMillimeter = 1.52;

            double scaleValue = 0;

            // This reverses ScaleValueToLeftLargeScale by removing its 30-pixel offset, e.g. mouse
            // x 182 gives 152 / 1.52 = 100; the checks below clamp the result to 0..400.
            scaleValue = (-30 + mouseXCoordinate) / pixelsPerMillimeter;

            if (scaleValue < 0)
            {
                scaleValue = 0;
            }
            
            if (scaleValue > 400)
            {
                scaleValue = 400;
            }
            // Convert.ToInt32 rounds to the nearest integer, sending exact halves to the even
            // neighbour.
            return Convert.ToInt32(scaleValue);
        }

        public int ConvertRightMouseXLocationToScaleValue(int mouseXCoorindate)
        {
            double pixelsPerMillimeter = 1.52;

            double scaleValue = 0;

            // Mirror of the left conversion measured back from pixel 609, e.g. x 457 gives 152 /
            // 1.52 = 100, then clamped to 0..400 as on the left.
            scaleValue = (609 - mouseXCoorindate) / pixelsPerMillimeter;

            if (scaleValue < 0)
            {
                scaleValue = 0;
            }

            if (scaleValue > 400)
            {
                scaleValue = 400;
            }

            return Convert.ToInt32(scaleValue);
        }

        public int ScaleValueToLeftLargeScale(int scaleValue)
        {
            double pixelsPerMillimeter = 1.52;
            
            return Convert.ToInt32(30 + (scaleValue * pixelsPerMillimeter));
        }

        public int ScaleValueToRightLargeScale(int scaleValue)
        {
            double pixelsPerMillimeter = 1.52; 
            // For scale value 100 this gives -609 + 152 = -457.
            return Convert.ToInt32(-609 + (scaleValue * pixelsPerMillimeter));
        }
        
        //Function to calculate the position for the target for a wheel that has out of square
        //Beginning of single axle calculation
        public double CalculateTargetOutOfSquareRight(double distanceAxleToScale, double scaleValue,
            double toe, double totalToeTarget, double outOfSquareTarget)
        {
            double scaleValueWithZeroToe = 0d;
            
            // Example with distance 5, reading 100, toe 2: zero-toe reading is 100 - 2 * 5 = 90.
            scaleValueWithZeroToe = ZeroToeScaleValue(distanceAxleToScale, scaleValue, toe);

            double toeValueForward = 0d;
            
            toeValueForward = ToeTargetRightWheel(totalToeTarget,outOfSquareTarget);

            // Continuing the example, total toe target 2 and out-of-square 0.5 give a right toe of
            // 1.5, so the target reading is 90 + 1.5 * 5 = 97.5.
            return scaleValueWithZeroToe + (toeValueForward * distanceAxleToScale);
        }

        public double CalculateTargetOutOfSquareLeft(double distanceAxleToScale, double scaleValue,
            double toe, double totalToeTarget, double outOfSquareTarget)
        {
            double scaleValueWithZeroToe = 0d;
            
            scaleValueWithZeroToe = ZeroToeScaleValue(distanceAxleToScale,scaleValue,toe);

            double toeValueForward = 0d;
            
            toeValueForward = ToeTargetLeftWheel(totalToeTarget,outOfSquareTarget);

            return scaleValueWithZeroToe + (toeValueForward * distanceAxleToScale);
        }

        //Function to calculate the position for the target for a wheel that has out of square
        //Beginning of single axle calculation
        public double AdjustAgainstRearScaleCalculateTargetOutOfSquareLeft(double distanceAxleToScale, double scaleValue,
            double toe, double totalToeTarget, double outOfSquareTarget)
        {
            double scaleValueWithZeroToe = 0d;

            scaleValueWithZeroToe = ZeroToeRearScaleValue(distanceAxleToScale, scaleValue, toe);

            double toeValueForward = 0d;

            toeValueForward = ToeTargetLeftWheel(totalToeTarget, outOfSquareTarget);

            // The rear-scale variant reverses both the zero-toe correction and this step, so the
            // same inputs move the target the other way.
            return scaleValueWithZeroToe - (toeValueForward * distanceAxleToScale);
        }

        public double AdjustAgainstRearScaleCalculateTargetOutOfSquareRight(double distanceAxleToScale, double scaleValue,
            double toe, double totalToeTarget, double outOfSquareTarget)
        {
            double scaleValueWithZeroToe = 0d;
            
            scaleValueWithZeroToe = ZeroToeRearScaleValue(distanceAxleToScale, scaleValue, toe);

            double toeValueForward = 0d;
            
            toeValueForward = ToeTargetRightWheel(totalToeTarget, outOfSquareTarget);

            return scaleValueWithZeroToe - (toeValueForward * distanceAxleToScale);
        }

        public double ToeTargetRightWheel(double totalToeTarget, double outOfSquareTarget)
        {
            // Right adds and left subtracts the out-of-square target, so the two wheel targets sum
            // to the total toe target and half their difference equals the out-of-square target,
            // matching CalculateTotalToe and CalculateOutOfSquare.
            return (totalToeTarget / 2) + outOfSquareTarget;
        }

        public double ToeTargetLeftWheel(double totalToeTarget, double outOfSquareTarget)
        {
            return (totalToeTarget / 2) - outOfSquareTarget;
        }

        //Calculates where the scalevalue would be if the toe was zero 
        //for a single wheel.
        private double ZeroToeScaleValue(double distanceAxleToScale, double ScaleValue, double toe)
        {
            // Dividing by 1/distance equals multiplying by distance; with distance 0 the divisor
            // is infinite, so the reading comes back unchanged.
            return ScaleValue + (0d - toe) / (1d / distanceAxleToScale);
        }

        private double ZeroToeRearScaleValue(double distanceAxleToScale, double ScaleValue, double toe)
        {
            return ScaleValue - (0d - toe) / (1d / distanceAxleToScale);
        }

        public int CalculatePositionOnLeftScale(double leftScaleValue)
        {
            double pixelsPerMillimeter = oneStepValue;

            // Rounded to one decimal and then again to an integer, e.g. reading 100 gives 114 *
            // 0.973 = 110.922, then 110.9, then 111.
            return Convert.ToInt32(System.Math.Round((14 + leftScaleValue) * pixelsPerMillimeter, 1, MidpointRounding.ToEven));
        }

        public int CalculatePositionOnRightScale(double rightScaleValue)
        {
            double pixelsPerMillimeter = oneStepValue;

            // Mirrored like the large right board, counting back from 394.
            return Convert.ToInt32(System.Math.Round((394 - rightScaleValue) * pixelsPerMillimeter, 1, MidpointRounding.ToEven));
        }

        internal double MilimeterPerMeterChange(double distanceAxleToScale)
        {
            // Since toe is reading difference divided by distance, one unit of reading change
            // alters toe by this amount.
            return 1.0d / distanceAxleToScale;
        }

        public int LeftToeImageCoordinate(double leftToe)
        {
            // The cast truncates toward zero, e.g. 2.5 gives 9.5 then 9, and -2.5 gives -9.
            return (int)(Convert.ToDouble(leftToe) * 3.8d);
        }

        public int RightToeImageCoordinate(double rightToe)
        {
            double tempRightToe = Convert.ToDouble(rightToe);
            // Mirrored from pixel 230, so a larger right toe moves the marker left.
            tempRightToe = 230 - (tempRightToe * 3.8);

            return (int)tempRightToe;
        }

        public int OutOfSquareImageCoordinate(double outOfSquare)
        {
            // Truncated like the toe coordinates, e.g. out-of-square 1 gives 80.4 then 80.
            return (int)(84 - (outOfSquare * 3.6));
        }

        public double CalculateWheelToe(double frontValue, double rearValue, double distance)
        {
            // A distance of zero gives an infinite or NaN toe rather than an exception.
            return (frontValue - rearValue) / distance;
        }

        internal double CalculateTotalToe(double rightToe, double leftToe)
        {
            return rightToe + leftToe;
        }

        internal double CalculateOutOfSquare(double rightToe, double leftToe)
        {
            return (rightToe - leftToe) / 2;
        }

        //Twinsteer calculations
        internal void CalculateTwinsteerPositionAndPlay(double wheelTwoZero, double rightToZero, double leftToZero,
            out double playInMilimeterPerMeter, out double positionMilimeterPerMeter, double distanceAxleToScale, bool rightHandDrive)
        {
            // The wheel zero cancels out of play, which always equals leftToZero - rightToZero;
            // position is the wheel zero's offset from the midpoint of the two. Example: zero 100,
            // right 90, left 120 gives play 30 and position -5.
            double diffRight = wheelTwoZero - rightToZero;
            double diffLeft = leftToZero - wheelTwoZero;

            double play = diffRight + diffLeft;
            double position = 0d;

            position = (diffRight - diffLeft) / 2;

            // Right-hand drive flips the sign of position; zero stays zero.
            if (rightHandDrive == true)
            {
                if (position <= 0)
                {
                    position = System.Math.Abs(position);
                }
                else
                {
                    position = -position;
                }
            }

            playInMilimeterPerMeter = play / distanceAxleToScale;
            positionMilimeterPerMeter = position / distanceAxleToScale;
        }

        internal void GetZeroTwinsteerWheelValueForCurrentAxle(double playMilimeterPerMeter,
            double positionMilimeterPerMeter, double distanceAxleToScale,
            double rightToZero, out double zeroWheelValueForCurrentAxle,
            out double paramPosition, out double paramPlay)
        {
            double play = playMilimeterPerMeter * distanceAxleToScale;
            // Position is doubled here, and the doubled value is also what paramPosition returns.
            double position = positionMilimeterPerMeter * distanceAxleToScale * 2;

            int wheelZeroValue = 0;

            if (position < 0)
            {
                // Continuing the example with position -10 and play 30: -10 + 30 = 20, halved to
                // 10, so the zero value is 90 + 10 = 100.
                wheelZeroValue = Convert.ToInt32(position + play);
            }
            else
            {
                wheelZeroValue = Convert.ToInt32(position - play);
            }

            // Integer division truncates toward zero, e.g. 21 gives 10 and -21 gives -10.
            wheelZeroValue = wheelZeroValue / 2;

            zeroWheelValueForCurrentAxle = Convert.ToInt32(rightToZero + wheelZeroValue);
            paramPlay = play;
            paramPosition = position;
        }

        internal void TwinsteerTargetLeftToZeroAndRightToZero(double zeroWheelValue, double rightToZero, double leftToZero,
            out double leftToZeroTarget, out double rightToZeroTarget, out double position)
        {
            double diffRight = zeroWheelValue - rightToZero;
            double diffLeft = leftToZero - zeroWheelValue;

            double play = diffRight + diffLeft;

            position = (diffRight - diffLeft) / 2;

            // Targets sit half the play either side of the zero value, e.g. zero 100, right 90,
            // left 120 gives left 115 and right 85; position is only returned.
            leftToZeroTarget = Convert.ToInt32(System.Math.Round(zeroWheelValue + (play / 2), 1, MidpointRounding.ToEven));
            rightToZeroTarget = Convert.ToInt32(System.Math.Round(zeroWheelValue - (play / 2), 1, MidpointRounding.ToEven));
        }
        
        public double RearWheelToeTargetAdjustmentValue(double distanceAxleToScale, double measuredScaleValue, double targetTotalToe, double currentToe)
        {
            // (target - current) * distance is subtracted here and added in the front variant,
            // e.g. distance 5, reading 100, target 2, current 1 gives 95 rear and 105 front.
            return System.Math.Round((measuredScaleValue - ((targetTotalToe - currentToe) / (1d / distanceAxleToScale))), 1, MidpointRounding.ToEven);
        }

        public double FrontWheelToeTargetAdjustmentValue(double distanceAxleToScale, double measuredScaleValue, double targetTotalToe, double currentToe)
        {
            return System.Math.Round((measuredScaleValue + ((targetTotalToe - currentToe) / (1d / distanceAxleToScale))), 1, MidpointRounding.ToEven);
        }

        public Point LocationOfLaser(int multiplier, int xLocation, int widthOfControlToMoveAgainst, int widthOfLaserControl, bool rightHandDrive)
        {
            Point locationToReturn = new Point();

            if (rightHandDrive)
            {
                // Right-hand drive puts the laser just right of the other control; otherwise its
                // right edge sits at xLocation. Rows are 76 pixels apart, e.g. multiplier 2 gives
                // y 157.
                locationToReturn = new Point(xLocation + widthOfControlToMoveAgainst, 76 * multiplier + 5);
            }
            else
            {
                locationToReturn = new Point(xLocation - widthOfLaserControl, 76 * multiplier + 5);
            }
            
            return locationToReturn;
        }

        /// <summary>
        /// Calculates the laser location from the values it is directly passed.
        /// </summary>
        public Point LocationOfLaser(int multiplier, int xLocation, int widthOfControlToMoveAgainst,
            int widthOfLaserControl, bool rightHandDrive, int startLocation, int axleHeight, int laserImageOffset)
        {
            Point locationToReturn = new Point();

            if (rightHandDrive)
            {
                // The laser width is subtracted from y as well as used for x, e.g. start 10, axle
                // height 76, multiplier 1, width 20, offset 5 gives y 61.
                locationToReturn = new Point(xLocation + widthOfControlToMoveAgainst,
                    startLocation + (axleHeight * multiplier) - widthOfLaserControl - laserImageOffset);
            }
            else
            {
                locationToReturn = new Point(xLocation - widthOfLaserControl,
                    startLocation + (axleHeight * multiplier) - widthOfLaserControl - laserImageOffset);
            }

            return locationToReturn;
        }
        
        public double TwinsteerTarget(double wheelZeroValue, double wheelPosition)
        {
            // Example: zero value 100 and position 5 give target 95.
            return wheelZeroValue - wheelPosition;
        }
    }
}
