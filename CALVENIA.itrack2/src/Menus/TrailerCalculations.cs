/*
 * Turns the per-wheel toe, camber, offset and distance readings held in a MeasuredVehicleValues
 * into axle and wheel alignment results for frame 1 and frame 2. The centreline methods run first:
 * for each frame and roll state they take the change in offset sum between a first and a last
 * axle, divide it by their distance span, halve it and cache the result. CalculateLeftWheel and
 * CalculateRightWheel then correct each wheel's toe by its frame's cached centreline and average
 * the before-roll and after-roll readings into toe, camber and runout. CalculateAxleAndWheels
 * combines the wheel toes into axle values, and CalculateFrame groups the axles by frame and
 * measures their parallelism.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALVENIA.itrack2.Menus
{
    public class TrailerCalculations
    {
        /// <summary>
        /// Roll-state keys for the MeasuredVehicleValues getters: false selects the before-roll
        /// lists and true the after-roll lists, matching that class's keys.
        /// </summary>
        private const bool AFTER_ROLL = true;
        private const bool BEFORE_ROLL = false;

        private MeasuredVehicleValues _measuredValues;
        /// <summary>
        /// Cached centrelines stay 0.0 until the matching Calculate method runs, so a wheel
        /// calculated before that gets no toe correction.
        /// </summary>
        private double _centrelineBeforeRollFrame1;
        private double _centrelineAfterRollFrame1;
        private double _centrelineBeforeRollFrame2;
        private double _centrelineAfterRollFrame2;


        public double CenterLineBeforeRollFrame1
        {
            get { return _centrelineBeforeRollFrame1; }
        }

        public double CenterLineBeforeRollFrame2
        {
            get { return _centrelineBeforeRollFrame2; }
        }

        public double CenterLineAfterRollFrame1
        {
            get { return _centrelineAfterRollFrame1; }
        }

        public double CenterLineAfterRollFrame2
        {
            get { return _centrelineAfterRollFrame2; }
        }
        private Dictionary<string, List<double>> _debugMeasuredItems = new Dictionary<string, List<double>>();

        public TrailerCalculations(MeasuredVehicleValues values)
        {
            // Keeps the reference rather than a copy, so readings added to values later are seen
            // by subsequent calculations.
            _measuredValues = values;
        }


        /// <summary>
        /// Calculates Centerlines for frame1 before and after roll and stores the values in fields.
        /// </summary>
        /// <param name="firstAxleIndex"></param>
        /// <param name="lastAxleIndex"></param>
        /// <param name="distanceOffset"></param>
        public void CalculateCenterLinesFrame1(int firstAxleIndex, int lastAxleIndex, double distanceOffset = 0.0D)
        {
            // The before-roll step uses both sides' spans and distanceOffset; the after-roll step
            // takes no offset and uses the left span only.
            CalculateCenterLineFrame1BeforeRoll(firstAxleIndex, lastAxleIndex, distanceOffset);
            CalculateCenterLineFrame1AfterRoll(firstAxleIndex, lastAxleIndex);
        }

        /// <summary>
        /// Calculates Centerlines for frame2 before and after roll and stores the values in fields.
        /// </summary>
        /// <param name="firstAxleIndex">Index of first axle</param>
        /// <param name="lastAxleIndex">Index of last axle</param>
        public void CalculateCenterLinesFrame2(int firstAxleIndex, int lastAxleIndex)
        {

            // Both roll states use the same axle pair, and the results replace any frame-2
            // centrelines set earlier, including those from the three-index overload.
            _centrelineBeforeRollFrame2 = CalculateCenterLineFrame2(firstAxleIndex, lastAxleIndex, false);
            _centrelineAfterRollFrame2 = CalculateCenterLineFrame2(firstAxleIndex, lastAxleIndex, true);
            DebugWrite("Centerline Before Roll", 1, _centrelineBeforeRollFrame2);
            DebugWrite("Centerline After Roll", 1, _centrelineAfterRollFrame2);
        }

        /// <summary>
        /// Overload that uses the midpoint of firstAxleIndex and firstAxleIndex2 as the front
        /// reference instead of a single first axle.
        /// </summary>
        public void CalculateCenterLinesFrame2(int firstAxleIndex, int firstAxleIndex2, int lastAxleIndex)
        {

            _centrelineBeforeRollFrame2 = CalculateCenterLineFrame2(firstAxleIndex, firstAxleIndex2, lastAxleIndex, false);
            _centrelineAfterRollFrame2 = CalculateCenterLineFrame2(firstAxleIndex, firstAxleIndex2, lastAxleIndex, true);
            DebugWrite("Centerline Before Roll", 1, _centrelineBeforeRollFrame2);
            DebugWrite("Centerline After Roll", 1, _centrelineAfterRollFrame2);
        }
        /// <summary>
        /// Calculates cetnerline before roll for the first frame.
        /// </summary>
        /// <param name="firstAxleIndex">Index of first axle</param>
        /// <param name="lastAxleIndex">Index of last axle</param>
        /// <param name="distanceOffset">Distance offset difference, targets and camera point. MM</param>
        private void CalculateCenterLineFrame1BeforeRoll(int firstAxleIndex, int lastAxleIndex, double distanceOffset)
        {
            // Getters return NaN for an index at or past the end of a stored list, so a missing
            // axle carries NaN into the centreline instead of throwing.
            var leftDistance = (_measuredValues.GetLeftFrontDistance(BEFORE_ROLL, lastAxleIndex) -
            _measuredValues.GetLeftFrontDistance(BEFORE_ROLL, firstAxleIndex)) + distanceOffset;

            var rightDistance = (_measuredValues.GetRightFrontDistance(BEFORE_ROLL, lastAxleIndex) -
            _measuredValues.GetRightFrontDistance(BEFORE_ROLL, firstAxleIndex)) - distanceOffset;

            // d is the mean span of the two sides; for example, spans of 5000 and 5002 give 5001.
            var d = (leftDistance + rightDistance) / 2.0D;

            // c and b are the negated left-plus-right offset sums at the last and the first axle.
            var c = -1 * (_measuredValues.GetLeftOffset(BEFORE_ROLL, lastAxleIndex)
            + _measuredValues.GetRightOffset(BEFORE_ROLL, lastAxleIndex));

            var b = -1 * (_measuredValues.GetLeftOffset(BEFORE_ROLL, firstAxleIndex) +
            _measuredValues.GetRightOffset(BEFORE_ROLL, firstAxleIndex));

            // Avoid division by zero error.
            if (d == 0)
                d = 1;

            // Example: offset sums of 10 at the first axle and 4 at the last give b = -10 and c =
            // -4; with d = 5000 the centreline is (-6 / 5000) / 2 = -0.0006. The zero guard above
            // catches only an exact 0, so a NaN d still yields NaN.
            _centrelineBeforeRollFrame1 = ((b - c) / d) / 2.0D;

            DebugWrite("Centerline Before Roll", 0, _centrelineBeforeRollFrame1);
        }

        /// <summary>
        /// Calculates the Centerline after roll for the first frame
        /// </summary>
        /// <param name="firstAxleIndex">Index of first axle</param>
        /// <param name="lastAxleIndex">Index of last axle</param>
        private void CalculateCenterLineFrame1AfterRoll(int firstAxleIndex, int lastAxleIndex)
        {
            // The span comes from left-side front distances only, and a zero span becomes 1 so the
            // division below does not produce infinity.
            double d = (_measuredValues.GetLeftFrontDistance(AFTER_ROLL, lastAxleIndex) -
            _measuredValues.GetLeftFrontDistance(AFTER_ROLL, firstAxleIndex));

            if (d == 0)
                d = 1; // Avoid division by zero error

            var e = -1 * (_measuredValues.GetLeftOffset(AFTER_ROLL, lastAxleIndex)
                + _measuredValues.GetRightOffset(AFTER_ROLL, lastAxleIndex));

            var f = -1 * (_measuredValues.GetLeftOffset(AFTER_ROLL, firstAxleIndex) +
             _measuredValues.GetRightOffset(AFTER_ROLL, firstAxleIndex));


            // This is the same formula as before roll: half the change in the negated offset sum
            // from the first to the last axle, divided by the span.
            _centrelineAfterRollFrame1 = ((f - e) / d) / 2.0D;

            DebugWrite("Centerline After Roll", 0, _centrelineAfterRollFrame1);
        }

        /// <summary>
        /// Calculates Centerline for Frame2
        /// </summary>
        /// <param name="firstAxleIndex">Index of first axle.</param>
        /// <param name="lastAxleIndex">Index of last axle</param>
        /// <param name="afterRoll">if center calculation it after roll</param>
        /// <returns>CenterLine</returns>
        private double CalculateCenterLineFrame2(int firstAxleIndex, int lastAxleIndex, bool afterRoll)
        {
            // c is the left-side span from the first to the last axle; d and e are the negated
            // offset sums at the last and the first axle, as in the frame-1 methods.
            var c = _measuredValues.GetLeftFrontDistance(afterRoll, lastAxleIndex) -
                _measuredValues.GetLeftFrontDistance(afterRoll, firstAxleIndex);

            var d = -1 * (
                _measuredValues.GetLeftOffset(afterRoll, lastAxleIndex)
                + _measuredValues.GetRightOffset(afterRoll, lastAxleIndex));

            var e = -1 * (_measuredValues.GetLeftOffset(afterRoll, firstAxleIndex)
                + _measuredValues.GetRightOffset(afterRoll, firstAxleIndex));


            if (c == 0)
                c = 1; // Avoid division by zero error.

            // Example: e = -8, d = -2 and c = 3000 give (-6 / 3000) / 2 = -0.001.
            return ((e - d) / c) / 2.0D;
        }

        /// <summary>
        /// With first axles at 1000 and 2000 and the last axle at 4500, the span c is 4500 - 1500 =
        /// 3000.
        /// </summary>
        private double CalculateCenterLineFrame2(int firstAxleIndex1, int firstAxleIndex2, int lastAxleIndex, bool afterRoll)
        {
            var c = _measuredValues.GetLeftFrontDistance(afterRoll, lastAxleIndex) -
                (_measuredValues.GetLeftFrontDistance(afterRoll, firstAxleIndex1) +
                _measuredValues.GetLeftFrontDistance(afterRoll, firstAxleIndex2)) /2.0D; 

            var d = -1 * (
                _measuredValues.GetLeftOffset(afterRoll, lastAxleIndex)
                + _measuredValues.GetRightOffset(afterRoll, lastAxleIndex));

            var e = -1 * (_measuredValues.GetLeftOffset(afterRoll, firstAxleIndex1)
                + _measuredValues.GetRightOffset(afterRoll, firstAxleIndex1));
            var f = -1 * (_measuredValues.GetLeftOffset(afterRoll, firstAxleIndex2)
                + _measuredValues.GetRightOffset(afterRoll, firstAxleIndex2));
            // e becomes the mean of the two first-axle offset sums, so it refers to the same
            // midpoint that c is measured from.
            e = (e + f) / 2.0D;

            return ((e - d) / c) / 2.0D;
        }

        /// <summary>
        /// Calculates Axle and Wheels
        /// </summary>
        /// <param name="axle"></param>
        /// <param name="leftWheel"></param>
        /// <param name="rightWheel"></param>
        public void CalculateAxleAndWheels(Axle axle, Wheel leftWheel, Wheel rightWheel, bool singleSided, bool isRight)
        {
            // Example: a right toe of 0.3 and a left toe of 0.1 give OutOfSquare 0.1 and TotalToe
            // 0.4. Both use whatever Toe the wheels hold, so call this after CalculateLeftWheel
            // and CalculateRightWheel to combine centreline-corrected values.
            axle.OutOfSquare = (rightWheel.Toe - leftWheel.Toe) / 2.0D;
            axle.TotalToe = rightWheel.Toe + leftWheel.Toe;

            // Only steering axles get a toe centre point; for other axle types ToeCentrePoint
            // stays unchanged on both wheels.
            if (axle.AxleType == (int)AxleTypes.Steering)
            {
                if (singleSided)
                {
                    // With one side measured, both wheels take that side's toe (right when isRight
                    // is set, otherwise left) instead of OutOfSquare, which combines both wheels.
                    rightWheel.ToeCentrePoint = leftWheel.ToeCentrePoint = isRight ? rightWheel.Toe : leftWheel.Toe;
                }
                else
                {
                    leftWheel.ToeCentrePoint = axle.OutOfSquare;
                    rightWheel.ToeCentrePoint = axle.OutOfSquare;
                }

            }
            DebugWrite("Calculated OutOfSquare", axle.AxleNumber, axle.OutOfSquare);
            DebugWrite("Calculated TotalToe", axle.AxleNumber, axle.TotalToe);
        }


        /// <summary>
        /// Calculates toe, camber and runout of the left wheel
        /// </summary>
        /// <param name="leftWheel"></param>
        /// <param name="axleIndex"></param>
        /// <returns></returns>
        public void CalculateLeftWheel(Wheel leftWheel, int axleIndex, int lastAxleFrame1Index)
        {
            // Distances always come from the after-roll readings.
            leftWheel.FrontDistance = _measuredValues.GetLeftFrontDistance(AFTER_ROLL, axleIndex);
            leftWheel.BackDistance = _measuredValues.GetLeftRearDistance(AFTER_ROLL, axleIndex);

            // The left toe subtracts the centreline while the right wheel adds it, so one
            // centreline moves the two wheels' toe in opposite directions.
            double toeBeforeRoll = _measuredValues.GetLeftToe(BEFORE_ROLL, axleIndex) - _centrelineBeforeRollFrame1;
            double toeAfterRoll = _measuredValues.GetLeftToe(AFTER_ROLL, axleIndex) - _centrelineAfterRollFrame1;
            // Indices past lastAxleFrame1Index belong to frame 2 and use the frame-2 centrelines,
            // which stay 0.0 unless CalculateCenterLinesFrame2 has run.
            if (axleIndex > lastAxleFrame1Index)
            {
                // Axle is in frame2
                toeBeforeRoll = _measuredValues.GetLeftToe(BEFORE_ROLL, axleIndex) - _centrelineBeforeRollFrame2;
                toeAfterRoll = _measuredValues.GetLeftToe(AFTER_ROLL, axleIndex) - _centrelineAfterRollFrame2;
            }
            // Example: corrected toe of 0.15 before roll and 0.25 after gives Toe 0.20 and
            // ToeRunout 0.25 - 0.20 = 0.05, which is half the change between the two readings.
            leftWheel.Toe = (toeBeforeRoll + toeAfterRoll) / 2.0D;
            leftWheel.ToeRunout = (toeAfterRoll) - (toeBeforeRoll + toeAfterRoll) / 2.0D;

            // Camber gets no centreline correction; its mean and runout follow the same
            // before/after pattern as toe.
            leftWheel.Camber = (_measuredValues.GetLeftCamber(BEFORE_ROLL, axleIndex) +
            _measuredValues.GetLeftCamber(AFTER_ROLL, axleIndex)) / 2.0D;

            leftWheel.CamberRunout = (_measuredValues.GetLeftCamber(AFTER_ROLL, axleIndex)) -
                (_measuredValues.GetLeftCamber(BEFORE_ROLL, axleIndex) +
                _measuredValues.GetLeftCamber(AFTER_ROLL, axleIndex)) / 2.0D;

            DebugWrite("Calculated Camber Left", axleIndex, leftWheel.Camber);
            DebugWrite("Calculated Toe Left", axleIndex, leftWheel.Toe);
        }

        /// <summary>
        /// Calculates toe, camber and runout of the right wheel
        /// </summary>
        /// <param name="rightWheel"></param>
        /// <param name="axleIndex"></param>
        public void CalculateRightWheel(Wheel rightWheel, int axleIndex, int lastAxleFrame1Index)
        {
            // This mirrors CalculateLeftWheel using the right-side lists, with distances again
            // taken from the after-roll readings.
            rightWheel.FrontDistance = _measuredValues.GetRightFrontDistance(AFTER_ROLL, axleIndex);
            rightWheel.BackDistance = _measuredValues.GetRightRearDistance(AFTER_ROLL, axleIndex);

            // The centreline is added here, opposite to the left wheel: a raw toe of 0.10 with a
            // centreline of 0.05 becomes 0.15.
            var toeBeforeRoll = _measuredValues.GetRightToe(BEFORE_ROLL, axleIndex) + _centrelineBeforeRollFrame1;
            var toeAfterRoll = _measuredValues.GetRightToe(AFTER_ROLL, axleIndex) + _centrelineAfterRollFrame1;
            // Frame-2 axles switch to the frame-2 centrelines, chosen by the same index comparison
            // as for the left wheel.
            if(axleIndex > lastAxleFrame1Index)
            {
                toeBeforeRoll = _measuredValues.GetRightToe(BEFORE_ROLL, axleIndex) + _centrelineBeforeRollFrame2;
                toeAfterRoll = _measuredValues.GetRightToe(AFTER_ROLL, axleIndex) + _centrelineAfterRollFrame2;
            }
            rightWheel.Toe = (toeBeforeRoll + toeAfterRoll) / 2.0D;
            rightWheel.ToeRunout = toeAfterRoll - ((toeBeforeRoll + toeAfterRoll) / 2.0D);

            rightWheel.Camber = (_measuredValues.GetRightCamber(BEFORE_ROLL, axleIndex)
                 + _measuredValues.GetRightCamber(AFTER_ROLL, axleIndex)) / 2.0D;

            rightWheel.CamberRunout = (_measuredValues.GetRightCamber(AFTER_ROLL, axleIndex)) -
                (_measuredValues.GetRightCamber(BEFORE_ROLL, axleIndex) +
                _measuredValues.GetRightCamber(AFTER_ROLL, axleIndex)) / 2.0D;

            DebugWrite("Calculated Camber Right", axleIndex, rightWheel.Camber);
            DebugWrite("Calculated Toe Right", axleIndex, rightWheel.Toe);
        }

        /// <summary>
        /// Add axle to frame axles
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="axles"></param>
        /// <param name="lastAxleFrame1Index"></param>
        /// <param name="parallelism"></param>
        public List<Axle> CalculateFrame(FrameCriteria frame, List<Axle> axles, int lastAxleFrame1Index, out double parallelism)
        {
            // Builds a new list of the frame's axles in input order; any FrameNumber other than 1
            // or 2 yields an empty list and NaN parallelism.
            List<Axle> allAxles = new List<Axle>();

            List<double> outOfSquare = new List<double>();

            if (frame.FrameNumber == 1)
            {
                // Frame 1 covers indices 0 through lastAxleFrame1Index inclusive, so the input
                // must hold at least lastAxleFrame1Index + 1 axles or the indexer throws.
                for (int i = 0; i < lastAxleFrame1Index+1; i++)
                {
                    allAxles.Add(axles[i]);

                    // Only the listed trailer steer and straight axle types add their OutOfSquare,
                    // which CalculateAxleAndWheels must already have set.
                    switch(axles[i].AxleType)
                    {
                        case (int)AxleTypes.Trailer1Steer:
                        case (int)AxleTypes.Trailer1StraightAxle:
                        case (int)AxleTypes.Trailer2StraightAxle:
                        case (int)AxleTypes.Trailer3StraightAxle:
                        case (int)AxleTypes.Trailer4StraightAxle:
                        case (int)AxleTypes.Trailer5StraightAxle:
                        case (int)AxleTypes.Trailer6StraightAxle:
                            outOfSquare.Add(axles[i].OutOfSquare);
                            break;
                    }
                }
            }
            else if (frame.FrameNumber == 2)
            {
                // Frame 2 takes every axle after lastAxleFrame1Index; if that index is at or past
                // the last axle, the frame is empty.
                for (int i = lastAxleFrame1Index + 1; i < axles.Count; i++)
                {
                    allAxles.Add(axles[i]);

                    switch (axles[i].AxleType)
                    {
                        case (int)AxleTypes.Trailer1Steer:
                        case (int)AxleTypes.Trailer1StraightAxle:
                        case (int)AxleTypes.Trailer2StraightAxle:
                        case (int)AxleTypes.Trailer3StraightAxle:
                        case (int)AxleTypes.Trailer4StraightAxle:
                        case (int)AxleTypes.Trailer5StraightAxle:
                        case (int)AxleTypes.Trailer6StraightAxle:
                            outOfSquare.Add(axles[i].OutOfSquare);
                            break;
                    }
                }
            }

            if (outOfSquare.Count > 0)
            {
                // Parallelism is the spread of OutOfSquare across the contributing axles; for
                // example, 0.10, -0.05 and 0.02 give 0.15, and a single axle gives 0.
                parallelism = outOfSquare.Max() - outOfSquare.Min();
            }
            else
            {
                // When no axle contributes, parallelism is reported as NaN.
                parallelism = double.NaN;
            }

            return allAxles;
        }

        private void DebugWrite(string text, bool isLeft, bool afterRoll, int index, double value)
        {
        }

        /// <summary>
        /// Add measured item to list, to be written in a debug file.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="index"></param>
        /// <param name="value"></param>
        private void addToMeasuredItems(string text, int index, double value)
        {
            // Creates a key's list on first use, so repeated calls with the same text append
            // values in call order; the index argument is not stored.
            if (!_debugMeasuredItems.ContainsKey(text))
            {
                _debugMeasuredItems[text] = new List<double>();
            }
            _debugMeasuredItems[text].Add(value);
        }

        public void DebugWrite(string text, int index, double value)
        {
        }

        public void PrintDebugToFile2(string fileName)
        {
        }

        public void PrintDebugToFile(string fileName)
        {
        }

    }

}
