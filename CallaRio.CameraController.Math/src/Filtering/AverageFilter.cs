/*
 * Keeps the most recent values in a fixed-size ring buffer and reports their mean and spread,
 * optionally dropping a set number of the lowest and highest values first. NaN marks an empty
 * slot, so the counts, the fullness checks and both statistics scan the buffer for non-NaN entries
 * on each call rather than keeping running totals. Trimming copies the buffer into a scratch array
 * and sorts it with empty slots first, so the held values occupy the last NumValues positions.
 */
using System;
using System.Collections.Generic;

namespace CallaRio.CameraController.Math.Filtering {
    public class AverageFilter {
        private readonly double[] _values;
        /// <summary>
        /// Scratch copy for sorting, so _values keeps its ring order.
        /// </summary>
        private readonly double[] _sortedValues;
        private readonly uint _size;

        /// <summary>
        /// Next slot to write; after the buffer fills it points at the oldest value.
        /// </summary>
        private uint _currentIndex;

        public AverageFilter(int size) {
            _size = (uint)size;
            _values = new double[size];
            _sortedValues = new double[size];
            _currentIndex = 0;
            // Required: a new array holds zeros, which would count as real values.
            ResetFilter();
            NumIgnoredExtremes = 0;
        }

        public bool IsFull {
            get {
                for (int i = 0; i < _size; i++) {
                    // A NaN passed to AddValue also leaves its slot reading as empty.
                    if (double.IsNaN(_values[i])) {
                        return false;
                    }
                }

                return true;
            }
        }

        public bool IsEmpty {
            get {
                for (int i = 0; i < _size; i++) {
                    if (!double.IsNaN(_values[i])) {
                        return false;
                    }
                }

                return true;
            }
        }

        public int NumValues {
            get {
                int count = 0;
                foreach (double value in _values) {
                    if (!double.IsNaN(value)) {
                        count++;
                    }
                }
                return count;
            }
        }

        public uint NumIgnoredExtremes {
            get;
            set;
        }

        public double Saturation {
            get {
                // Example: 3 values in a size-5 filter give 0.6.
                return (double)NumValues / _size;
            }
        }

        public double FilteredValue {
            get {
                double sum = 0.0;
                int count = 0;
                if (NumIgnoredExtremes == 0) {
                    for (int i = 0; i < _size; i++) {
                        if (!double.IsNaN(_values[i])) {
                            sum += _values[i];
                            count++;
                        }
                    }
                }
                else {
                    uint numValues = (uint)NumValues;
                    // With exactly twice NumIgnoredExtremes values held, nothing is summed and the
                    // result is NaN.
                    if (numValues - 2u * NumIgnoredExtremes > 0u) {
                        Array.Copy(_values, _sortedValues, _size);
                        Array.Sort(_sortedValues, new DComparer());
                        // Sorted empty slots sit at the front, so the held values start at _size -
                        // numValues; the range skips NumIgnoredExtremes at each end. Example: size
                        // 5 holding 3, NaN, 1, 9, 4 with one ignored sorts to NaN, 1, 3, 4, 9,
                        // sums indices 2 and 3 and returns 3.5.
                        for (uint i = _size - numValues + NumIgnoredExtremes; i < _size - NumIgnoredExtremes; i++) {
                            if (!double.IsNaN(_sortedValues[i])) {
                                sum += _sortedValues[i];
                                count++;
                            }
                        }
                    }
                }
                if (count != 0) {
                    return sum / count;
                }
                return double.NaN;
            }
        }

        public void ResetFilter() {
            for (int i = 0; i < _size; i++) {
                _values[i] = double.NaN;
            }
        }

        public void AddValue(double value) {
            _values[_currentIndex] = value;
            _currentIndex = (_currentIndex + 1) % _size;
        }

        /// <summary>
        /// Reads the slot about to be overwritten before AddValue advances the index; removedValue
        /// is NaN when that slot was empty.
        /// </summary>
        public void AddValue(double value, out double removedValue, out bool valueWasRemoved) {
            valueWasRemoved = !double.IsNaN(_values[_currentIndex]);
            if (valueWasRemoved) {
                removedValue = _values[_currentIndex];
            }
            else {
                removedValue = double.NaN;
            }
            AddValue(value);
        }

        public double MinToMaxRange {
            get {
                double max = double.MinValue;
                double min = double.MaxValue;
                if (NumIgnoredExtremes == 0) {
                    // Comparisons with NaN are false, so empty slots never change max or min; with
                    // no held values both keep their starting values.
                    foreach (double value in _values) {
                        if (value > max) {
                            max = value;
                        }
                        if (value < min) {
                            min = value;
                        }
                    }
                }
                else {
                    uint numValues = (uint)NumValues;
                    Array.Copy(_values, _sortedValues, _size);
                    Array.Sort(_sortedValues, new DComparer());
                    for (uint i = _size - numValues + NumIgnoredExtremes; i < _size - NumIgnoredExtremes; i++) {
                        if (!double.IsNaN(_sortedValues[i])) {
                            if (_sortedValues[i] > max) {
                                max = _sortedValues[i];
                            }
                            if (_sortedValues[i] < min) {
                                min = _sortedValues[i];
                            }
                        }
                    }
                }
                return max - min;
            }
        }

        /// <summary>
        /// Treats NaN as double.MinValue so empty slots sort before every held value, which the
        /// index ranges above rely on.
        /// </summary>
        private class DComparer : IComparer<double> {
            public int Compare(double x, double y) {
                if (double.IsNaN(x)) {
                    x = double.MinValue;
                }
                if (double.IsNaN(y)) {
                    y = double.MinValue;
                }
                return x.CompareTo(y);
            }
        }
    }
}
