/*
 * Exposes a CircularBuffer<byte> through the Stream interface: writes append through Put, reads
 * consume through Get, and Length reports the buffer's Size. Read and write calls lock on the
 * buffer object, so one Put and one Get never run at the same time.
 */
using System;
using System.IO;

namespace CallaRio.CameraController.Adapter.Modules.RadioUtility
{
    /// <summary>
    /// Stream facade over a byte ring buffer of fixed capacity; Position, Seek and SetLength throw
    /// and CanSeek reports false.
    /// </summary>
    public class CircularStream : Stream
    {
        private readonly CircularBuffer<byte> _buffer;

        public CircularStream(int bufferCapacity)
        {
            _buffer = new CircularBuffer<byte>(bufferCapacity);
        }

        public override long Position 
        { 
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
        public int Capacity 
        { 
            get => _buffer.Capacity; 
            set => _buffer.Capacity = value; 
        }

        public override long Length => _buffer.Size;

        public override bool CanSeek => false;

        public override bool CanRead => true;

        public override bool CanWrite => true;

        public byte[] GetBuffer()
        {
            return _buffer.GetBuffer();
        }

        public byte[] ToArray()
        {
            lock (this)
            {
                return _buffer.ToArray();
            }
        }
        public byte[] ToArray(int count)
        {
            lock (this)
            {
                return _buffer.ToArray(count);
            }
        }
        /// <summary>
        /// Calls Clear on the buffer instead of writing data out anywhere, so buffered bytes are
        /// dropped.
        /// </summary>
        public override void Flush()
        {
            lock (_buffer)
            {
                _buffer.Clear();
            }
        }
        /// <summary>
        /// Throws OverflowException when Put reports fewer bytes written than requested; the check
        /// runs after the lock is released.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            int written;
            lock (_buffer)
            {
                written = _buffer.Put(buffer, offset, count);               
            }
            if (written != count)
                throw new OverflowException();
        }
        /// <summary>
        /// Convenience overload for a whole array; a null array throws when buffer.Length is read.
        /// </summary>
        public void Write(byte[] buffer)
        {
            int written;
            lock (_buffer)
            {
                written = _buffer.Put(buffer, 0, buffer.Length);
            }
            if (written != buffer.Length)
                throw new OverflowException();
        }
        public override void WriteByte(byte value)
        {
            lock (_buffer)
            {
                _buffer.Put(value);
            }
        }
        /// <summary>
        /// Returns whatever count Get reports as the number of bytes read.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            lock (_buffer)
            {
                return _buffer.Get(buffer, offset, count);
            }
        }
        public override int ReadByte()
        {
            lock (_buffer)
            {
                return _buffer.Get();
            }
        }
        /// <summary>
        /// Seeking is unsupported, matching CanSeek returning false; Position and SetLength throw
        /// the same way.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotImplementedException();
        }
        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }
    }
}
