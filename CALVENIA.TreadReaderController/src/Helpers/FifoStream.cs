using System.Collections.Generic;

namespace CALVENIA.TreadReaderController.Helpers
{
    /// <summary>
    /// First-in first-out byte buffer between the BLE notification thread that writes and the reader
    /// that takes the bytes out.
    /// </summary>
    public class FifoStream
    {
        private readonly Queue<byte> _bytes = new Queue<byte>();

        public int Count
        {
            get { lock (_bytes) return _bytes.Count; }
        }

        public void Write(byte[] data)
        {
            lock (_bytes)
                foreach (byte b in data)
                    _bytes.Enqueue(b);
        }

        /// <summary>
        /// Takes up to size bytes and returns how many were taken.
        /// </summary>
        public int Read(byte[] buffer, int offset, int size)
        {
            lock (_bytes)
            {
                int count = System.Math.Min(size, _bytes.Count);
                for (int i = 0; i < count; i++)
                    buffer[offset + i] = _bytes.Dequeue();
                return count;
            }
        }

        public void Clear()
        {
            lock (_bytes) _bytes.Clear();
        }
    }
}
