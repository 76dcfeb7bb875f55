/*
 * Mirrors the members of System.IO.Ports.SerialPort as an interface derived from IPort, so a port
 * object from the manager can be used like a SerialPort, and an implementation can hand each
 * member straight to one.
 */
using System.IO;
using System.IO.Ports;
using System.Text;

namespace CALVENIA.SerialInterface
{
    /// <summary>
    /// A serial port with the members of System.IO.Ports.SerialPort.
    /// </summary>
    public interface ISerialPort2 : IPort
    {
        Stream BaseStream { get; }
        int BaudRate { get; set; }
        bool BreakState { get; set; }
        int BytesToRead { get; }
        int BytesToWrite { get; }
        bool CDHolding { get; }
        bool CtsHolding { get; }
        int DataBits { get; set; }
        bool DiscardNull { get; set; }
        bool DsrHolding { get; }
        bool DtrEnable { get; set; }
        Encoding Encoding { get; set; }
        Handshake Handshake { get; set; }
        bool IsOpen { get; }
        string NewLine { get; set; }
        Parity Parity { get; set; }
        byte ParityReplace { get; set; }
        string PortName { get; set; }
        int ReadBufferSize { get; set; }
        int ReadTimeout { get; set; }
        /// <summary>
        /// On SerialPort, DataReceived is raised once at least this many bytes wait in the input
        /// buffer.
        /// </summary>
        int ReceivedBytesThreshold { get; set; }
        bool RtsEnable { get; set; }
        StopBits StopBits { get; set; }
        int WriteBufferSize { get; set; }
        int WriteTimeout { get; set; }
        /// <summary>
        /// On SerialPort these three events are raised on a secondary thread, not the caller's.
        /// </summary>
        event SerialDataReceivedEventHandler DataReceived;
        event SerialErrorReceivedEventHandler ErrorReceived;
        event SerialPinChangedEventHandler PinChanged;
        void Close();
        void DiscardInBuffer();
        void DiscardOutBuffer();
        void Open();
        /// <summary>
        /// As on SerialPort, both Read overloads return how many items were read, which can be
        /// fewer than count.
        /// </summary>
        int Read(byte[] buffer, int offset, int count);
        int Read(char[] buffer, int offset, int count);
        int ReadByte();
        int ReadChar();
        string ReadExisting();
        string ReadLine();
        string ReadTo(string value);
        void Write(string text);
        void Write(byte[] buffer, int offset, int count);
        void Write(char[] buffer, int offset, int count);
        void WriteLine(string text);
    }
}
