using CALVENIA.itrack2.MeasureControl.RequestModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALVENIA.itrack2.Menus
{
    /// <summary>
    /// This class holds meaasured values from Ec630 SemiAdas Measurement
    /// </summary>
    public class MeasuredVehicleValues
    {
        /// <summary>
        /// for making code more readable and understandable.
        /// It replaces entering a value of TRUE without knowing the meaning. For the left side, enter LEFT_SIDE instead: 
        /// norvedex.SetMeasuredWheel(LEFT_SIDE, BEFORE_ROLL, axle, wheelValues);
        /// </summary>
        private const bool LEFT_SIDE = true;
        /// <summary>
        /// for making code more readable and understandable:
        /// It replaces entering a value of FALSE without knowing the meaning. For the right side, enter RIGHT_SIDE instead: 
        /// norvedex.SetMeasuredWheel(RIGHT_SIDE, BEFORE_ROLL, axle, wheelValues);
        /// </summary>
        private const bool RIGHT_SIDE = false;
        /// <summary>
        /// for making code more readable and understandable.
        /// It replaces entering a value of TRUE without knowing the meaning. For after roll, enter AFTER_ROLL instead: 
        /// norvedex.SetMeasuredWheel(LEFT_SIDE, AFTER_ROLL, axle, wheelValues);
        /// </summary>
        private const bool AFTER_ROLL = true;
        /// <summary>
        /// for making code more readable and understandable:
        /// It replaces entering a value of FALSE without knowing the meaning. For before roll, enter BEFORE_ROLL instead: 
        /// norvedex.SetMeasuredWheel(LEFT_SIDE, BEFORE_ROLL, axle, wheelValues);
        /// </summary>
        private const bool BEFORE_ROLL = false;

        /// <summary>
        /// When true, incoming left readings are stored as right and right as left, toe and offset
        /// change sign, and front and rear distances swap, so stored values always read as if the
        /// scales sat on the normal side.
        /// </summary>
        private bool _scalesIsReverse;
        /// <summary>
        /// Keyed by (isLeft, afterRoll); Init creates all four lists, so lookups with any bool pair
        /// never miss.
        /// </summary>
        private Dictionary<(bool, bool), List<WheelMeasurement>> _wheelValues;
        /// <summary>
        /// Scratch target for the Set* helpers; each Set call overwrites it before use, so it holds
        /// only the wheel being built.
        /// </summary>
        private WheelMeasurement _currentWheelMeasurement;

        /// <summary>
        /// Number of axles
        /// </summary>
        public int NoOfAxles { get; set; }
        /// <summary>
        /// Only addToMeasuredItems fills this; GetDebugItems returns it as is.
        /// </summary>
        private Dictionary<string, List<double>> _debugMeasuredItems = new Dictionary<string, List<double>>();

        /// <summary>
        /// The constructor contains the number of axles and reverse scalesFlag
        /// </summary>
        /// <param name="noOfAxles">Number of Axles</param>
        /// <param name="scalesIsReverse"></param>
        public MeasuredVehicleValues(int noOfAxles, bool scalesIsReverse)
        {
            // Stored only; the lists are not sized or limited by this count.
            NoOfAxles = noOfAxles;
            _scalesIsReverse = scalesIsReverse;
            _wheelValues = new Dictionary<(bool, bool), List<WheelMeasurement>>();
            // Must run before any Set or Get call, since every access indexes the dictionary
            // directly.
            Init();
        }

        /// <summary>
        /// Sorts values by front distance, for each side before and after roll.
        /// </summary>
        public void SortValuesByDistance()
        {
            // Getters address wheels by list index, so after sorting index 0 is the axle with the
            // smallest front distance. Each list is rebuilt, not sorted in place.
            _wheelValues[(RIGHT_SIDE, BEFORE_ROLL)] = _wheelValues[(RIGHT_SIDE, BEFORE_ROLL)].OrderBy(x => x.FrontDistance).ToList();
            _wheelValues[(RIGHT_SIDE, AFTER_ROLL)] = _wheelValues[(RIGHT_SIDE, AFTER_ROLL)].OrderBy(x => x.FrontDistance).ToList();
            _wheelValues[(LEFT_SIDE, BEFORE_ROLL)] = _wheelValues[(LEFT_SIDE, BEFORE_ROLL)].OrderBy(x => x.FrontDistance).ToList();
            _wheelValues[(LEFT_SIDE, AFTER_ROLL)] = _wheelValues[(LEFT_SIDE, AFTER_ROLL)].OrderBy(x => x.FrontDistance).ToList();
        }

        /// <summary>
        /// Creates an empty list for each side, before and after roll
        /// </summary>
        private void Init()
        {
            _wheelValues[(RIGHT_SIDE, BEFORE_ROLL)] = new List<WheelMeasurement>();
            _wheelValues[(LEFT_SIDE, BEFORE_ROLL)] = new List<WheelMeasurement>();
            _wheelValues[(RIGHT_SIDE, AFTER_ROLL)] = new List<WheelMeasurement>();
            _wheelValues[(LEFT_SIDE, AFTER_ROLL)] = new List<WheelMeasurement>();
        }

        /// <summary>
        /// Sets a measured wheel into the collection
        /// </summary>
        /// <param name="wheelMeasurement"></param>
        /// <param name="afterRoll"></param>
        public SetMeasureResult SetMeasuredWheel(RequestModelToeCamberOffset wheelMeasurement, bool afterRoll)
        {
            // Defaults are false for both flags until set below.
            SetMeasureResult result = new SetMeasureResult();
            // Any side other than Left, including Unknown or Both, is treated as right here.
            bool saveSide = wheelMeasurement.ReceivedSide == MeasureControl.EcSide.Left;
            _currentWheelMeasurement = new WheelMeasurement();

            // Only the storage side flips here; the sign changes and distance swap happen inside
            // the Set helpers.
            if (_scalesIsReverse)
                saveSide = !saveSide;
            result.SaveSideIsLeft = saveSide;

            // Distance must be set before the duplicate search below, which compares front
            // distances of the new reading.
            SetToe(wheelMeasurement.Toe);
            SetDistance(wheelMeasurement.FrontDistance, wheelMeasurement.RearDistance);
            SetOffset(wheelMeasurement.Offset);
            SetCamber(wheelMeasurement.Camber);

            // A stored reading whose front distance lies within 0.2 of the new one counts as the
            // same wheel and is replaced. Example: 1500.1 replaces 1500.0, but 1500.3 is added as
            // another wheel.
            if (_wheelValues[(saveSide, afterRoll)].Count > 0)
            {
                // Find returns null when nothing matches, and Remove(null) then returns false, so
                // a new wheel is simply added.
                if (_wheelValues[(saveSide, afterRoll)].Remove(_wheelValues[(saveSide, afterRoll)].Find(x => System.Math.Abs(_currentWheelMeasurement.FrontDistance - x.FrontDistance) < 0.2)))
                {
                    // item replaced
                    result.DataReplaced = true;
                }
            }

            // The new reading is appended, so the list may be out of order until
            // SortValuesByDistance runs.
            _wheelValues[(saveSide, afterRoll)].Add(_currentWheelMeasurement);
            return result;
        }

        /// <summary>
        /// Sets measured wheels from both sides
        /// </summary>
        /// <param name="wheelMeasurement"></param>
        /// <param name="afterRoll"></param>
        public void SetMeasuredWheels(RequestModelToeCamberOffsetBoth wheelMeasurement, bool afterRoll)
        {
            // Unlike SetMeasuredWheel, this never checks for near-equal distances, so calling it
            // twice for the same axle leaves two entries per side.
            _currentWheelMeasurement = new WheelMeasurement();

            SetToe(wheelMeasurement.LeftToe);
            SetDistance(wheelMeasurement.LeftFrontDistance, wheelMeasurement.LeftRearDistance);
            SetOffset(wheelMeasurement.LeftOffset);
            SetCamber(wheelMeasurement.LeftCamber);
            // When the scales are reversed, the left reading goes to the right list, as in
            // SetMeasuredWheel.
            _wheelValues[(_scalesIsReverse ? RIGHT_SIDE : LEFT_SIDE, afterRoll)].Add(_currentWheelMeasurement);

            _currentWheelMeasurement = new WheelMeasurement();

            SetToe(wheelMeasurement.RightToe);
            SetDistance(wheelMeasurement.RightFrontDistance, wheelMeasurement.RightRearDistance);
            SetOffset(wheelMeasurement.RightOffset);
            SetCamber(wheelMeasurement.RightCamber);
            _wheelValues[(_scalesIsReverse ? LEFT_SIDE : RIGHT_SIDE, afterRoll)].Add(_currentWheelMeasurement);
        }

        /// <summary>
        /// Sets distance parameters, included recalculated values to set scales to RIGHT side
        /// </summary>
        /// <param name="frontDistance"></param>
        /// <param name="rearDistance"></param>
        private void SetDistance(double frontDistance, double rearDistance)
        {
            // Under reversed scales the stored front distance is the rear reading. Example: front
            // 1200, rear 800 is stored as front 800, rear 1200.
            var distance = CalculateDistance(frontDistance, rearDistance);
            _currentWheelMeasurement.FrontDistance = distance.frontDistance;
            _currentWheelMeasurement.RearDistance = distance.rearDistance;
        }

        /// <summary>
        /// Sets Offset parameter, included recalculated values to set scales to RIGHT side
        /// </summary>
        /// <param name="value"></param>
        private void SetOffset(double value)
        {
            var offset = CalculateOffset(value);
            _currentWheelMeasurement.Offset = offset;
        }

        /// <summary>
        /// Sets Toe parameter, included recalculated values to set scales to RIGHT side
        /// </summary>
        /// <param name="value"></param>
        private void SetToe(double value)
        {
            double toe = CalculateToe(value);
            _currentWheelMeasurement.Toe = toe;
        }

        /// <summary>
        /// Camber doesnt depend on scale side, skipp recalculation
        /// </summary>
        /// <param name="camber"></param>
        private void SetCamber(double camber)
        {
            _currentWheelMeasurement.Camber = camber;
        }

        /// <summary>
        /// Calculates scale offset to set scales to RIGHT side
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private double CalculateOffset(double value)
        {
            // Example: under reversed scales an offset of 3.5 is stored as -3.5.
            if (_scalesIsReverse)
                return -value;
            return value;
        }

        /// <summary>
        /// Calculates scale distance to set scales to RIGHT side
        /// </summary>
        /// <param name="frontDistance"></param>
        /// <param name="rearDistance"></param>
        /// <returns></returns>
        public (double frontDistance, double rearDistance) CalculateDistance(double frontDistance, double rearDistance)
        {
            // Public, so callers can map raw distances the same way stored values were mapped.
            if (_scalesIsReverse)
                return (rearDistance, frontDistance);
            return (frontDistance, rearDistance);
        }

        /// <summary>
        /// Calculates scale toe to set scales to RIGHT side
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private double CalculateToe(double value)
        {
            // Toe changes sign under reversed scales; camber does not, as SetCamber shows.
            if (_scalesIsReverse)
                return -value;
            return value;
        }

        // Getter for Distance
        /// <summary>
        /// Gets LeftFrontDistance
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetLeftFrontDistance(bool isAfterRoll, int index)
        {
            // An index past the end gives NaN, not an exception, and that NaN carries through any
            // arithmetic that uses it. A negative index still throws. The other getters follow the
            // same rule.
            if (index >= _wheelValues[(LEFT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(LEFT_SIDE, isAfterRoll)][index].FrontDistance;
        }
        /// <summary>
        /// Gets RightFrontDistance
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetRightFrontDistance(bool isAfterRoll, int index)
        {
            if (index >= _wheelValues[(RIGHT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(RIGHT_SIDE, isAfterRoll)][index].FrontDistance;
        }

        /// <summary>
        /// Gets the rear distance for the left side
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetLeftRearDistance(bool isAfterRoll, int index)
        {
            if (index >= _wheelValues[(LEFT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(LEFT_SIDE, isAfterRoll)][index].RearDistance;
        }

        /// <summary>
        /// Gets the rear distance for the right side
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetRightRearDistance(bool isAfterRoll, int index)
        {
            if (index >= _wheelValues[(RIGHT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(RIGHT_SIDE, isAfterRoll)][index].RearDistance;
        }

        /// <summary>
        /// Gets the left offset
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        public double GetLeftOffset(bool isAfterRoll, int index)
        {
            if (index >= _wheelValues[(LEFT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(LEFT_SIDE, isAfterRoll)][index].Offset;
        }

        /// <summary>
        /// Gets the right offset
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetRightOffset(bool isAfterRoll, int index)
        {
            if (index >= _wheelValues[(RIGHT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(RIGHT_SIDE, isAfterRoll)][index].Offset;
        }

        /// <summary>
        /// Gets the left toe
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetLeftToe(bool isAfterRoll, int index)
        {
            if (index >= _wheelValues[(LEFT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(LEFT_SIDE, isAfterRoll)][index].Toe;
        }

        /// <summary>
        /// Gets the right toe
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetRightToe(bool isAfterRoll, int index)
        {
            if (index >= _wheelValues[(RIGHT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(RIGHT_SIDE, isAfterRoll)][index].Toe;
        }

        /// <summary>
        /// Gets the left camber
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetLeftCamber(bool isAfterRoll, int index)
        {
            if (index >= _wheelValues[(LEFT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(LEFT_SIDE, isAfterRoll)][index].Camber;
        }

        /// <summary>
        /// Gets the right camber
        /// </summary>
        /// <param name="isAfterRoll"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetRightCamber(bool isAfterRoll, int index)
        {
            if (index >= _wheelValues[(RIGHT_SIDE, isAfterRoll)].Count)
                return double.NaN;
            return _wheelValues[(RIGHT_SIDE, isAfterRoll)][index].Camber;
        }

        /// <summary>
        /// Write a debug item
        /// </summary>
        /// <param name="text"></param>
        /// <param name="isLeft"></param>
        /// <param name="afterRoll"></param>
        /// <param name="index"></param>
        /// <param name="value"></param>
        private void DebugWrite(string text, bool isLeft, bool afterRoll, int index, double value)
        {
        }

        /// <summary>
        /// Adds a measurement to _debugMeasuredItems, to be written in a debug file.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="index"></param>
        /// <param name="value"></param>
        private void addToMeasuredItems(string text, int index, double value)
        {
            if (!_debugMeasuredItems.ContainsKey(text))
            {
                _debugMeasuredItems[text] = new List<double>();
            }
            _debugMeasuredItems[text].Add(value);
        }

        /// <summary>
        /// Returns an item containing all items written to GetDebugItems
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<double>> GetDebugItems()
        {
            // Walks (left, before), (left, after), (right, before), (right, after). index rises by
            // five per wheel, one per field.
            int index = 1;
            bool isLeft = true;
            bool afterRoll = true;
            for (int side = 0; side < 2; side++)
            {
                afterRoll = false;
                for (int rollCount = 0; rollCount < 2; rollCount++)
                {
                    index = 1;
                    foreach (var wheel in _wheelValues[(isLeft, afterRoll)])
                    {
                        DebugWrite("Toe", isLeft, afterRoll, index++, wheel.Toe);
                        DebugWrite("Camber", isLeft, afterRoll, index++, wheel.Camber);
                        DebugWrite("Offset", isLeft, afterRoll, index++, wheel.Offset);
                        DebugWrite("Distance front", isLeft, afterRoll, index++, wheel.FrontDistance);
                        DebugWrite("Distance rear", isLeft, afterRoll, index++, wheel.RearDistance);
                    }
                    afterRoll = true;
                }
                isLeft = false;
            }
            // DebugWrite has an empty body, so the loop adds nothing; the result holds only what
            // addToMeasuredItems added elsewhere.
            return _debugMeasuredItems;
        }

        /// <summary>
        /// WheelMeasurement class, holds a measurement
        /// </summary>
        private class WheelMeasurement
        {
            /// <summary>
            /// Initialises a wheel measurement
            /// </summary>
            public WheelMeasurement()
            {
                // Fields left unset stay NaN, which marks them as not measured.
                Toe = double.NaN;
                Camber = double.NaN;
                Offset = double.NaN;
                FrontDistance = double.NaN;
                RearDistance = double.NaN;
            }
            /// <summary>
            /// Toe for current wheel
            /// </summary>
            public double Toe { get; set; }
            /// <summary>
            /// Camber for current wheel
            /// </summary>
            public double Camber { get; set; }
            /// <summary>
            /// Offset for current wheel
            /// </summary>
            public double Offset { get; set; }
            /// <summary>
            /// Distance for current wheel
            /// </summary>
            public double FrontDistance { get; set; }
            public double RearDistance { get; set; }
        }

        /// <summary>
        /// Returned by SetMeasuredWheel; SaveSideIsLeft already has the reversed-scales swap
        /// applied.
        /// </summary>
        public struct SetMeasureResult
        {
            /// <summary>
            /// Indicator for Measured data got replaced.
            /// </summary>
            public bool DataReplaced { get; set; }
            /// <summary>
            /// saveside is left, if false then right
            /// </summary>
            public bool SaveSideIsLeft { get; set; }
        }
    }
}
