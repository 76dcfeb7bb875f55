/*
 * Keeps the most recent values in a fixed-size ring buffer, with NaN marking empty slots, and
 * reports their median and spread. The median is only produced once every slot holds a value; it
 * then sorts a copy in a scratch array so the ring order in _values is kept.
 */
using System;

namespace CallaRio.CameraController.Math.Filtering {
    public class MedianFilter {
        private readonly double[] _values;
        private readonly double[] _sortedValues;
        private readonly int _size;

        private int _currentIndex;

        public MedianFilter(int size) {
            _size = size;
            _values = new double[size];
            _sortedValues = new double[size];
            _currentIndex = 0;
            ResetFilter();
        }

        public bool IsFull {
            get {
                for (int i = 0; i < _size; i++) {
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

        public double FilteredValue {
            get {
                // Until the buffer fills the result is NaN, so a size-5 filter needs five values
                // before its first median.
                if (!IsFull) {
                    return double.NaN;
                }
                Array.Copy(_values, _sortedValues, _size);
                Array.Sort(_sortedValues);
                // Even sizes average the two middle values: sorted 1, 2, 5, 9 gives 3.5; odd sizes
                // take the middle, so 1, 2, 5 gives 2.
                if (_size % 2 == 0) {
                    return (_sortedValues[_size / 2 - 1] + _sortedValues[_size / 2]) / 2.0;
                }
                else {
                    return _sortedValues[_size / 2];
                }
            }
        }

        public double MinToMaxRange {
            get {
                double max = double.MinValue;
                double min = double.MaxValue;
                // NaN comparisons are false, so empty slots are skipped; unlike the median this
                // works on a partly filled buffer.
                foreach (double value in _values) {
                    if (value > max) {
                        max = value;
                    }
                    if (value < min) {
                        min = value;
                    }
                }
                return max - min;
            }
        }

        public void ResetFilter() {
            for (int i = 0; i < _size; i++) {
                _values[i] = double.NaN;
                _sortedValues[i] = double.NaN;
            }
        }

        public void AddValue(double value) {
            _values[_currentIndex] = value;
            _currentIndex = (_currentIndex + 1) % _size;
        }

        public void AddValue(double value, out double removedValue, out bool valueWasRemoved) {
            // removedValue is the value about to be overwritten, or NaN if that slot was empty.
            valueWasRemoved = !double.IsNaN(_values[_currentIndex]);
            if (valueWasRemoved) {
                removedValue = _values[_currentIndex];
            }
            else {
                removedValue = double.NaN;
            }
            AddValue(value);
        }

    }
}
