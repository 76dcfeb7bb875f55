/*
 * Keeps a fixed-size ring of the last pushed doubles and reports their average, with NaN marking
 * slots not yet written.
 */
using System.Linq;

namespace CALVENIA.Utilities
{
    public class DoubleBuffer
    {
        private readonly double[] _buffer;
        private readonly int _capacity;
        private int _index = -1;

        public DoubleBuffer(int capacity)
        {
            _capacity = capacity;
            _buffer = new double[capacity];
            Reset();
        }

        private int Next()
        {
            // Wraps to slot 0 after the last slot, so with capacity 3, pushes of 1, 2, 3, 4 leave
            // [4, 2, 3] and GetValue returns 3.
            if (_index == _capacity - 1)
            {
                _index = 0;
            }
            else
            {
                _index++;
            }

            return _index;
        }

        public void Push(double value)
        {
            _buffer[Next()] = value;
        }

        public double GetValue()
        {
            return _buffer.All(double.IsNaN) ? double.NaN : _buffer.Where(x => !double.IsNaN(x)).Average();
        }

        /// <summary>
        /// Clears values but keeps _index, so writing resumes at the following slot.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < _buffer.Length; i++)
            {
                _buffer[i] = double.NaN;
            }
        }

        public bool Filled => !_buffer.Any(double.IsNaN);

        public double Min => _buffer.Min();

        public double Max => _buffer.Max();

    }
}
