using System;
using System.Text;

namespace CALVENIA.TreadReaderController
{
    public partial class XPressServices
    {
        private void RemoveRxValueChangedHandler()
        {
            registeredRxCharacteristic.ValueChanged -= PeripheralRxCharacteristic_ValueChanged;
        }

        private void RemoveTxValueChangedHandler()
        {
            registeredTxCharacteristic.ValueChanged -= PeripheralTxCharacteristic_ValueChanged;
        }

        /// <summary>
        /// The gauge's commands and replies use the control-frame layout in both directions: the
        /// signature, the text length at offset 4, the length of the binary data that follows the
        /// text at offset 8 (0 for plain text), and the text from offset 16.
        /// </summary>
        internal void WriteFrame(string text, byte[] data = null)
        {
            data = data ?? new byte[0];
            byte[] message = Encoding.UTF8.GetBytes(text);
            byte[] frame = new byte[dataHeaderSize + message.Length + data.Length];
            BitConverter.GetBytes(HeaderSignature).CopyTo(frame, 0);
            BitConverter.GetBytes(message.Length).CopyTo(frame, 4);
            BitConverter.GetBytes(data.Length).CopyTo(frame, 8);
            message.CopyTo(frame, dataHeaderSize);
            data.CopyTo(frame, dataHeaderSize + message.Length);
            Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Returns false while no whole header is buffered, and drops a header without the
        /// signature. Once a header is taken, the rest of its frame is read with the read timeout.
        /// </summary>
        internal bool ReadFrame(out string text, out byte[] data)
        {
            text = null;
            data = null;
            if (ReceivedBytes.Count < dataHeaderSize)
            {
                return false;
            }
            byte[] header = new byte[dataHeaderSize];
            Read(header, 0, dataHeaderSize);
            if (BitConverter.ToUInt32(header, 0) != HeaderSignature)
            {
                return false;
            }
            byte[] message = new byte[BitConverter.ToInt32(header, 4)];
            data = new byte[BitConverter.ToInt32(header, 8)];
            Read(message, 0, message.Length);
            Read(data, 0, data.Length);
            text = Encoding.UTF8.GetString(message);
            return true;
        }
    }
}
