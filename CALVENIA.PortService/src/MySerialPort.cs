/*
 * Adapts System.IO.Ports.SerialPort to the ISerialPort2 interface by subclassing it and
 * implementing each interface member explicitly as a one-line forward to the inherited member.
 * Because the implementations are explicit, these members are reachable only through an
 * ISerialPort2 reference, while a MySerialPort reference shows plain SerialPort. The class keeps
 * no state of its own, so settings, buffers, events and the open or closed state all live in the
 * base port, and SerialPort's own rules about configuring before Open still apply.
 */
using System.IO;
using System.Text;
using System.IO.Ports;


namespace CALVENIA.PortService
{
	public class MySerialPort:SerialPort, CALVENIA.SerialInterface.ISerialPort2
	{
		/// <summary>
		/// Leaves every setting at SerialPort's defaults; nothing is configured until a caller sets
		/// the interface properties.
		/// </summary>
		public MySerialPort()
		{
			
		}

		#region ISerialPort2 Members

		/// <summary>
		/// SerialPort throws InvalidOperationException for BaseStream while the port is closed, so
		/// callers must Open first.
		/// </summary>
		Stream CALVENIA.SerialInterface.ISerialPort2.BaseStream
		{
			get { return base.BaseStream; }
		}

		int CALVENIA.SerialInterface.ISerialPort2.BaudRate
		{
			get { return base.BaudRate; }
			set { base.BaudRate=value; }
		}

		bool CALVENIA.SerialInterface.ISerialPort2.BreakState
		{
			get { return base.BreakState; }
			set { base.BreakState=value; }
		}

		/// <summary>
		/// Like BytesToWrite, this throws InvalidOperationException on a closed port instead of
		/// returning zero.
		/// </summary>
		int CALVENIA.SerialInterface.ISerialPort2.BytesToRead
		{
			get { return base.BytesToRead; }
		}

		int CALVENIA.SerialInterface.ISerialPort2.BytesToWrite
		{
			get { return base.BytesToWrite; }
		}

		bool CALVENIA.SerialInterface.ISerialPort2.CDHolding
		{
			get { return base.CDHolding; }
		}

		bool CALVENIA.SerialInterface.ISerialPort2.CtsHolding
		{
			get { return base.CtsHolding; }
		}

		int CALVENIA.SerialInterface.ISerialPort2.DataBits
		{
			get { return base.DataBits; }
			set { base.DataBits=value; }
		}

		bool CALVENIA.SerialInterface.ISerialPort2.DiscardNull
		{
			get { return base.DiscardNull; }
			set { base.DiscardNull=value; }
		}

		bool CALVENIA.SerialInterface.ISerialPort2.DsrHolding
		{
			get { return base.DsrHolding; }
		}
        
		bool CALVENIA.SerialInterface.ISerialPort2.DtrEnable
		{
			get { return base.DtrEnable; }
			set { base.DtrEnable=value; }
		}

		Encoding CALVENIA.SerialInterface.ISerialPort2.Encoding
		{
			get { return base.Encoding; }
			set { base.Encoding=value; }
		}

		Handshake CALVENIA.SerialInterface.ISerialPort2.Handshake
		{
			get { return base.Handshake; }
			set { base.Handshake=value; }
		}

		bool CALVENIA.SerialInterface.ISerialPort2.IsOpen
		{
			get { return base.IsOpen; }
		}

		string CALVENIA.SerialInterface.ISerialPort2.NewLine
		{
			get { return base.NewLine; }
			set { base.NewLine=value; }
		}

		Parity CALVENIA.SerialInterface.ISerialPort2.Parity
		{
			get { return base.Parity; }
			set { base.Parity=value; }
		}

		byte CALVENIA.SerialInterface.ISerialPort2.ParityReplace
		{
			get { return base.ParityReplace; }
			set { base.ParityReplace=value; }
		}

		/// <summary>
		/// SerialPort rejects a new PortName while the port is open, so it must be set before Open.
		/// </summary>
		string CALVENIA.SerialInterface.ISerialPort2.PortName
		{
			get { return base.PortName; }
			set { base.PortName=value; }
		}

		int CALVENIA.SerialInterface.ISerialPort2.ReadBufferSize
		{
			get { return base.ReadBufferSize; }
			set { base.ReadBufferSize=value; }
		}

		/// <summary>
		/// The value is in milliseconds; blocking reads throw TimeoutException once it elapses, and
		/// SerialPort.InfiniteTimeout waits forever.
		/// </summary>
		int CALVENIA.SerialInterface.ISerialPort2.ReadTimeout
		{
			get { return base.ReadTimeout; }
			set { base.ReadTimeout=value; }
		}

		/// <summary>
		/// DataReceived is raised once at least this many bytes are waiting, so a value of 4
		/// suppresses the event for 1 to 3 bytes.
		/// </summary>
		int CALVENIA.SerialInterface.ISerialPort2.ReceivedBytesThreshold
		{
			get { return base.ReceivedBytesThreshold; }
			set { base.ReceivedBytesThreshold=value; }
		}

		bool CALVENIA.SerialInterface.ISerialPort2.RtsEnable
		{
			get { return base.RtsEnable; }
			set { base.RtsEnable=value; }
		}

		StopBits CALVENIA.SerialInterface.ISerialPort2.StopBits
		{
			get { return base.StopBits; }
			set { base.StopBits=value; }
		}

		int CALVENIA.SerialInterface.ISerialPort2.WriteBufferSize
		{
			get { return base.WriteBufferSize; }
			set { base.WriteBufferSize=value; }
		}

		int CALVENIA.SerialInterface.ISerialPort2.WriteTimeout
		{
			get { return base.WriteTimeout; }
			set { base.WriteTimeout=value; }
		}

		/// <summary>
		/// Handlers are attached directly to the base event, so they are raised by SerialPort on
		/// its own background thread with the port itself as sender.
		/// </summary>
		event SerialDataReceivedEventHandler CALVENIA.SerialInterface.ISerialPort2.DataReceived
		{
			add { base.DataReceived+=value; }
			remove { base.DataReceived-=value; }
		}

		event SerialErrorReceivedEventHandler CALVENIA.SerialInterface.ISerialPort2.ErrorReceived
		{
			add { base.ErrorReceived+= value; }
			remove { base.ErrorReceived-= value;}
		}

		event SerialPinChangedEventHandler CALVENIA.SerialInterface.ISerialPort2.PinChanged
		{
			add { base.PinChanged+= value; }
			remove { base.PinChanged-= value;}
		}

		void CALVENIA.SerialInterface.ISerialPort2.Close()
		{
			base.Close();
		}

		void CALVENIA.SerialInterface.ISerialPort2.DiscardInBuffer()
		{
			base.DiscardInBuffer ();
		}

		void CALVENIA.SerialInterface.ISerialPort2.DiscardOutBuffer()
		{
			base.DiscardOutBuffer ();
		}

		void CALVENIA.SerialInterface.ISerialPort2.Open()
		{
			base.Open();
		}

		/// <summary>
		/// Returns how many bytes were actually read, which can be fewer than count; it waits only
		/// until some data arrives or ReadTimeout expires.
		/// </summary>
		int CALVENIA.SerialInterface.ISerialPort2.Read(byte[] buffer, int offset, int count)
		{
			return base.Read (buffer,offset, count);
		}

		int CALVENIA.SerialInterface.ISerialPort2.Read(char[] buffer, int offset, int count)
		{
			return base.Read (buffer,offset, count);
		}

		/// <summary>
		/// Returns the byte widened to int, blocking until one is available or the timeout passes.
		/// </summary>
		int CALVENIA.SerialInterface.ISerialPort2.ReadByte()
		{
			return base.ReadByte();
		}

		int CALVENIA.SerialInterface.ISerialPort2.ReadChar()
		{
			return base.ReadChar();
		}

		/// <summary>
		/// Does not block; it returns whatever is buffered, decoded with the current Encoding,
		/// possibly an empty string.
		/// </summary>
		string CALVENIA.SerialInterface.ISerialPort2.ReadExisting()
		{
			return base.ReadExisting();
		}

		/// <summary>
		/// The NewLine sequence ends the read and is not included in the returned string.
		/// </summary>
		string CALVENIA.SerialInterface.ISerialPort2.ReadLine()
		{
			return base.ReadLine();
		}

		/// <summary>
		/// The unqualified call reaches the inherited public SerialPort.ReadTo, because an explicit
		/// interface member cannot be called by its simple name, so this does not recurse.
		/// </summary>
		string CALVENIA.SerialInterface.ISerialPort2.ReadTo(string value)
		{
			return ReadTo(value);
		}

		/// <summary>
		/// The text is turned into bytes with the Encoding property before being sent.
		/// </summary>
		void CALVENIA.SerialInterface.ISerialPort2.Write(string text)
		{
			base.Write (text);
		}

		void CALVENIA.SerialInterface.ISerialPort2.Write(byte[] buffer, int offset, int count)
		{
			base.Write (buffer,offset,count);
		}

		void CALVENIA.SerialInterface.ISerialPort2.Write(char[] buffer, int offset, int count)
		{
			base.Write (buffer,offset,count);
		}

		/// <summary>
		/// NewLine is appended to the text, matching what ReadLine on the other end expects.
		/// </summary>
		void CALVENIA.SerialInterface.ISerialPort2.WriteLine(string text)
		{
			base.WriteLine (text);
		}

		#endregion
	}
}
