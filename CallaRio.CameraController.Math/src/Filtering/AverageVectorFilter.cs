/*
 * Averages the most recent 3D vectors in a fixed-size ring buffer. Because a vector has no
 * NaN-like empty marker, a parallel flag array records which slots hold values, and the counts and
 * the mean scan those flags on each call. An empty result, and an empty removed slot, are reported
 * as the vector (-1, -1, -1).
 */
using System;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Math.Filtering {
    public class AverageVectorFilter {
        private readonly Vector3D[] _values;
        private readonly bool[] _gotValue;
        private readonly int _size;

        private int _currentIndex;

        public AverageVectorFilter(int size) {
            _size = size;
            _values = new Vector3D[size];
            _gotValue = new bool[size];
            _currentIndex = 0;
            // Clearing only the flags is enough; stale vectors stay in _values but are ignored
            // until overwritten.
            ResetFilter();
        }

        public bool IsFull {
            get {
                for (int i = 0; i < _size; i++) {
                    if (!_gotValue[i]) {
                        return false;
                    }
                }
                return true;
            }
        }

        public int NumberOfValues {
            get {
                int sum = 0;
                for (int i = 0; i < _size; i++) {
                    if (_gotValue[i]) {
                        sum++;
                    }
                }
                return sum;
            }
        }

        public bool IsEmpty {
            get {
                for (int i = 0; i < _size; i++) {
                    if (_gotValue[i]) {
                        return false;
                    }
                }
                return true;
            }
        }

        public Vector3D FilteredValue {
            get {
                Vector3D sum = new Vector3D(0, 0, 0);
                int count = 0;
                for (int i = 0; i < _size; i++) {
                    if (_gotValue[i]) {
                        sum += _values[i];
                        count++;
                    }
                }
                if (count != 0) {
                    return sum / count;
                }
                else {
                    // Same vector as a genuine mean of (-1,-1,-1); check IsEmpty to tell them
                    // apart.
                    return new Vector3D(-1, -1, -1);
                }
            }
        }

        public void ResetFilter() {
            for (int i = 0; i < _size; i++) {
                _gotValue[i] = false;
            }
        }

        public void AddValue(Vector3D value) {
            _values[_currentIndex] = value;
            _gotValue[_currentIndex] = true;
            // Once all slots are used this overwrites the oldest vector.
            _currentIndex = (_currentIndex + 1) % _size;
        }

        public void AddValue(Vector3D value, out Vector3D removedValue, out bool valueWasRemoved) {
            // Read before AddValue moves the index, so this is the vector about to be replaced.
            valueWasRemoved = _gotValue[_currentIndex];
            if (valueWasRemoved) {
                removedValue = _values[_currentIndex];
            }
            else {
                removedValue = new Vector3D(-1, -1, -1);
            }
            AddValue(value);
        }
    }
}
