/*
 * Defines the text lines exchanged with the truck aligner and their replies. Each class writes its
 * line in ToString and recognises one in a static Parse, which returns null when the text does not
 * match. Requests carry the reply type they expect and a timeout. Every instance takes its id from
 * one static counter shared by all these classes. Replies add a DeviceId and a Status: 0 selects
 * the OK form, and any other value selects the ERROR form with that value as the code. Lines end
 * in a carriage return, and the OK order info reply also closes its XML payload with character
 * 0x1a.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;

namespace CALVENIA.TAsync
{
	[Serializable()]
	public class TruckAlignerMessage
	{
		/// <summary>
		/// Each subclass passes its own value through the base constructor, so a receiver can tell
		/// the kind of message from this field.
		/// </summary>
		protected TruckAlignerMessageType _messageType;

		// Type of response message
		private TruckAlignerMessageType _responseMessageType;

		// How often to repeat send a message
		private uint _repeat = 0;

		// How long to wait for a response. Default is 15 sec.
		private int _responseTimeOutTime = 15000;

		// Message id counter
		private uint _msgId = 0;
		/// <summary>
		/// Static and shared by every message of every subclass, so ids follow creation order
		/// across all types.
		/// </summary>
		private static uint _counter = 0;

		/// <summary>
		/// Takes the next id. The counter is increased and then reset to 0 once it passes 65535, so
		/// ids run 1, 2, …, 65535, 0, 1 and always fit in 16 bits.
		/// </summary>
		public TruckAlignerMessage(TruckAlignerMessageType messageType)
		{
			_counter += 1; 
			if (_counter  > UInt16.MaxValue)
				_counter = 0;

			_msgId = _counter;

			_messageType = messageType;
		}

		/// <summary>
		/// Used by requests that await a reply. The one-argument constructor leaves
		/// ResponseMessageType at the enum's default value.
		/// </summary>
		public TruckAlignerMessage(TruckAlignerMessageType messageType,
			TruckAlignerMessageType responseMessageType) : this(messageType)
		{
			_responseMessageType = responseMessageType;
		}

		/// <summary>
		/// What message object tamType are we handling
		/// </summary>
		public TruckAlignerMessageType MessageType {
			get { return _messageType; }
			set { _messageType = value; }
		}

		/// <summary>
		/// What message object tamType are we waiting for
		/// </summary>
		public TruckAlignerMessageType ResponseMessageType {
			get { return _responseMessageType; }
		}

		/// <summary>
		/// Property for the message id counter value
		/// </summary>
		public uint MessageID {
			get { return _msgId; }
			set { _msgId = value; }
		}


		/// <summary>
		/// How to long to wait for a resoonse in millisecs
		/// </summary>
		public int ResponseTimeOutTime {
			get { return _responseTimeOutTime; }
			set { _responseTimeOutTime = value; }
		}

		/// <summary>
		/// Connect sets this to 1000; every other class here leaves it at 0.
		/// </summary>
		public uint Repeat {
			get { return _repeat; }
			set { _repeat = value; }
		}

	} // class TruckAlignerMessage

	/// <summary>
	/// Shared shape of replies. DeviceId and Status are read from the reply line, with Status 0
	/// standing for OK and any other value holding the code sent after ERROR.
	/// </summary>
	public class TruckAlignerMessageResponse : TruckAlignerMessage
	{
		private int _deviceId;
		private int _status;

		public TruckAlignerMessageResponse(TruckAlignerMessageType messageType) : base(messageType)
		{
		}

		public int Status {
			get { return _status; }
			set { _status = value; }
		}

		public int DeviceId {
			get { return _deviceId; }
			set { _deviceId = value; }
		}
	}

	/// <summary>
	/// Its type is tamError and it expects no reply. ErrorMsg and ErrorCode describe the failure,
	/// and Message can hold another message. It has no Parse or ToString of its own.
	/// </summary>
	public class TruckAlignerMessageError: TruckAlignerMessage
	{
		
		public string ErrorMsg = string.Empty;
		public int ErrorCode;
		public TruckAlignerMessage Message;
		public TruckAlignerMessageError() : base(TruckAlignerMessageType.tamError)
		{ }
	}


	[Serializable()]
	public class TruckAlignerMessageConnect: TruckAlignerMessage
	{
		/// <summary>
		/// Waits 3 seconds for the CONN reply instead of the base default of 15, and sets Repeat to
		/// 1000.
		/// </summary>
		public TruckAlignerMessageConnect() : 
			base(TruckAlignerMessageType.tamConnect,TruckAlignerMessageType.tamConnectResponse)
		{
			ResponseTimeOutTime = 3000;
			Repeat = 1000;
		}


		/// <summary>
		/// The pattern is not anchored, as in every Parse here, so a match anywhere in s counts,
		/// for example "xxCONN\r". Parse reads s but never assigns it.
		/// </summary>
		public static TruckAlignerMessageConnect Parse(ref string s)
		{
			TruckAlignerMessageConnect msg = null;

			Match match = Regex.Match(s, @"CONN\r", RegexOptions.Compiled);

			if (match.Success)
			{
				msg = new TruckAlignerMessageConnect();
			}

			return msg;
		}


		/// <summary>
		/// Builds "CONN\r" from the Command field, so changing Command changes the text sent, while
		/// Parse still looks for CONN.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0}",Command);
			sb.Append('\r');

			return sb.ToString();
		}

		public string Command = @"CONN";

	} // class TruckAlignerMessageConnect

	[Serializable()]
	public class TruckAlignerMessageConnectResponse: TruckAlignerMessageResponse
	{
		public TruckAlignerMessageConnectResponse() : 
			base(TruckAlignerMessageType.tamConnectResponse)
		{
		}

		/// <summary>
		/// Both branches use the group name device. The error group succeeds only in the ERROR
		/// branch, which is how Parse tells the two forms apart.
		/// </summary>
		private static Regex regexConnectResponse = new Regex(@"(CONN,OK,(?<device>\d+)\r)|(CONN,ERROR,(?<device>\d+),(?<error>\d+)\r)", RegexOptions.Compiled);

		/// <summary>
		/// Example: "CONN,OK,3\r" gives DeviceId 3 and Status 0, and "CONN,ERROR,3,12\r" gives
		/// DeviceId 3 and Status 12. A digit run beyond the int range makes Convert.ToInt32 throw
		/// OverflowException.
		/// </summary>
		public static TruckAlignerMessageConnectResponse Parse(ref string s)
		{
			TruckAlignerMessageConnectResponse msg = null;

			Match match = regexConnectResponse.Match(s); 
			if (match.Success)
			{
				msg = new TruckAlignerMessageConnectResponse();

				Group g = match.Groups["error"];
				if (g.Success)
				{
					msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
					msg.Status = Convert.ToInt32(g.Value);
				}
				else
				{

					msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
					msg.Status = 0;
				}
			}

			return msg;
		}

		/// <summary>
		/// The reverse of Parse: Status 0 writes "CONN,OK,3\r" and Status 12 writes
		/// "CONN,ERROR,3,12\r". An ERROR line that carries code 0 parses to Status 0 and is
		/// therefore written back as an OK line.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0},","CONN");
			if (Status == 0)
			{
				// Send "OK"
				sb.AppendFormat("OK,");

				// Send DeviceId
				sb.AppendFormat("{0}",DeviceId.ToString());
			}
			else
			{
				// Send "ERROR")
				sb.AppendFormat("ERROR,");

				// Send DeviceId
				sb.AppendFormat("{0},",DeviceId.ToString());

				// Send Status
				sb.AppendFormat("{0}",Status.ToString());
			}

			// end NPP line
			sb.Append('\r');

			return sb.ToString();
		}

	} // class TruckAlignerMessageConnectResponse


	[Serializable()]
	public class TruckAlignerMessageAbort: TruckAlignerMessage
	{
		/// <summary>
		/// No reply type is given, so ResponseMessageType stays at the enum default.
		/// </summary>
		public TruckAlignerMessageAbort() : 
			base(TruckAlignerMessageType.tamAbort)
		{
		}

		public static TruckAlignerMessageAbort Parse(ref string s)
		{
			TruckAlignerMessageAbort msg = null;

			Match match = Regex.Match(s, @"ABRT\r", RegexOptions.Compiled);
			if (match.Success)
			{
				msg = new TruckAlignerMessageAbort();
			}

			return msg;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0}",Command);
			sb.Append('\r');

			return sb.ToString();
		}

		public string Command = @"ABRT";

	} // class TruckAlignerMessageAbort

	[Serializable()]
	public class TruckAlignerMessageAbortResponse: TruckAlignerMessageResponse
	{
		/// <summary>
		/// The reply text is the same "ABRT\r" as the request, so both Abort Parse methods accept
		/// the same line. Which type gets built depends on which Parse the caller tries.
		/// </summary>
		public TruckAlignerMessageAbortResponse() : 
			base(TruckAlignerMessageType.tamAbortResponse)
		{
			Status = 0;
		}

		private static Regex regexAbortResponse = new Regex(@"ABRT\r", RegexOptions.Compiled);

		public static TruckAlignerMessageAbortResponse Parse(ref string s)
		{
			TruckAlignerMessageAbortResponse msg = null;

			Match match = regexAbortResponse.Match(s);
			
			if (match.Success)
			{
				msg = new TruckAlignerMessageAbortResponse();
			}

			return msg;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("ABRT\r");
			return sb.ToString();
		}

	} // class TruckAlignerMessageAbortResponse


	[Serializable()]
	public class TruckAlignerMessageDisconnect: TruckAlignerMessage
	{
		public TruckAlignerMessageDisconnect() : 
			base(TruckAlignerMessageType.tamDisconnect,
			TruckAlignerMessageType.tamDisconnectResponse)
		{
			// Disconnect waits only 700 ms for its reply.
			ResponseTimeOutTime = 700;
		}


		public static TruckAlignerMessageDisconnect Parse(ref string s)
		{
			TruckAlignerMessageDisconnect msg = null;

			Match match = Regex.Match(s, @"EXIT\r", RegexOptions.Compiled);

			if (match.Success)
			{
				msg = new TruckAlignerMessageDisconnect();
			}

			return msg;
		}


		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0}",Command);
			sb.Append('\r');

			return sb.ToString();
		}

		public string Command = @"EXIT";

	} // class TruckAlignerMessageDisconnect

	[Serializable()]
	public class TruckAlignerMessageDisconnectResponse: TruckAlignerMessageResponse
	{
		public TruckAlignerMessageDisconnectResponse() : 
			base(TruckAlignerMessageType.tamDisconnectResponse)
		{
		}

		/// <summary>
		/// The OK and ERROR forms are two separate patterns, tried OK first. The outcome is the
		/// same as the single alternation used by the Connect reply.
		/// </summary>
		private static Regex regexDisconnectResponse = new Regex(@"EXIT,OK,(?<device>\d+)\r", RegexOptions.Compiled);
		private static Regex regexDisconnectResponseError = new Regex(@"EXIT,ERROR,(?<device>\d+),(?<error>\d+)\r", RegexOptions.Compiled);

		/// <summary>
		/// Example: "EXIT,ERROR,2,5\r" fails the first pattern and, through the second, gives
		/// DeviceId 2 and Status 5. If neither pattern matches, null is returned.
		/// </summary>
		public static TruckAlignerMessageDisconnectResponse Parse(ref string s)
		{
			TruckAlignerMessageDisconnectResponse msg = null;

			Match match = regexDisconnectResponse.Match(s); 
			if (match.Success)
			{
				msg = new TruckAlignerMessageDisconnectResponse();

				msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
				msg.Status = 0;
			}
			else
			{
				match = regexDisconnectResponseError.Match(s);
				if (match.Success)
				{
					msg = new TruckAlignerMessageDisconnectResponse();
					msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
					msg.Status = Convert.ToInt32( (match.Groups["error"]).Value );
				}
			}

			return msg;
		}

		/// <summary>
		/// Same layout as the Connect reply, with EXIT as the prefix, so Status 0 gives
		/// "EXIT,OK,2\r".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0},","EXIT");
			if (Status == 0)
			{
				// Send "OK"
				sb.AppendFormat("OK,");

				// Send DeviceId
				sb.AppendFormat("{0}",DeviceId.ToString());
			}
			else
			{
				// Send "ERROR")
				sb.AppendFormat("ERROR,");

				// Send DeviceId
				sb.AppendFormat("{0},",DeviceId.ToString());

				// Send Status
				sb.AppendFormat("{0}",Status.ToString());
			}

			// end NPP line
			sb.Append('\r');

			return sb.ToString();
		}

	} // class TruckAlignerMessageDisconnectResponse

	[Serializable()]
	public class TruckAlignerMessageSoftwareVersion: TruckAlignerMessage
	{
		public TruckAlignerMessageSoftwareVersion() : 
			base(TruckAlignerMessageType.tamSoftwareVersion)
		{
		}


		public static TruckAlignerMessageSoftwareVersion Parse(ref string s)
		{
			TruckAlignerMessageSoftwareVersion msg = null;

			Match match = Regex.Match(s, @"SVER\r", RegexOptions.Compiled);

			if (match.Success)
			{
				msg = new TruckAlignerMessageSoftwareVersion();
			}

			return msg;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0}",Command);
			sb.Append('\r');

			return sb.ToString();
		}

		public string Command = @"SVER";

	} // class TruckAlignerMessageSoftwareVersion

	[Serializable()]
	public class TruckAlignerMessageSoftwareVersionResponse: TruckAlignerMessageResponse
	{
		/// <summary>
		/// Starts as new System.Version(), which is 0.0 with Build and Revision both -1. ToString
		/// clamps Build for that case.
		/// </summary>
		public System.Version SoftwareVersion = new System.Version();

		public TruckAlignerMessageSoftwareVersionResponse() : 
			base(TruckAlignerMessageType.tamSoftwareVersionResponse)
		{
		}

		private static Regex regexSoftwareVersion = new Regex(@"(SVER,OK,(?<device>\d+),(?<version>[0-9]+\.[0-9]+\.[0-9]+)\r)|(SVER,ERROR,(?<device>\d+),(?<error>\d+)\r)", RegexOptions.Compiled);

		public static TruckAlignerMessageSoftwareVersionResponse Parse(ref string s)
		{
			TruckAlignerMessageSoftwareVersionResponse msg = null;

			Match match = regexSoftwareVersion.Match(s); 
			if (match.Success)
			{
				msg = new TruckAlignerMessageSoftwareVersionResponse();

				Group g = match.Groups["error"];
				if (g.Success)
				{
					msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
					msg.Status = Convert.ToInt32(g.Value);
				}
				else
				{

					msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
					// Appends ".0" to fill the revision, so "1.4.2" becomes Version 1.4.2.0.
					msg.SoftwareVersion = new System.Version( match.Groups["version"].Value.ToString() + ".0");
					msg.Status = 0;
				}
			}

			return msg;
		}

		/// <summary>
		/// Writes only Major.Minor.Build, dropping Revision. Math.Max turns the -1 Build of an
		/// unset version into 0, so a fresh reply with DeviceId 5 sends "SVER,OK,5,0.0.0\r".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0},","SVER");
			if (Status == 0)
			{
				// Send "OK"
				sb.AppendFormat("OK,");

				// Send DeviceId
				sb.AppendFormat("{0},{1}.{2}.{3}",DeviceId.ToString(), SoftwareVersion.Major, SoftwareVersion.Minor, System.Math.Max(SoftwareVersion.Build, 0));
			}
			else
			{
				// Send "ERROR")
				sb.AppendFormat("ERROR,");

				// Send DeviceId
				sb.AppendFormat("{0},",DeviceId.ToString());

				// Send Status
				sb.AppendFormat("{0}",Status.ToString());
			}

			// end NPP line
			sb.Append('\r');

			return sb.ToString();
		}

	} // class TruckAlignerMessageSoftwareVersionResponse

	[Serializable()]
	public class TruckAlignerMessageDeleteByOrderId: TruckAlignerMessage
	{
		public TruckAlignerMessageDeleteByOrderId() : 
			base(TruckAlignerMessageType.tamDeleteByOrderId,
			TruckAlignerMessageType.tamDeleteByOrderIdResponse)
		{
			// Sets the same 15 s as the base default, but explicitly.
			ResponseTimeOutTime = 15000;
		}

		/// <summary>
		/// Fills OrderId as well, so for 42 ToString writes "ORDD,42\r".
		/// </summary>
		public TruckAlignerMessageDeleteByOrderId(int orderid) : 
			this()
		{
			OrderId = orderid;
		}


		public static TruckAlignerMessageDeleteByOrderId Parse(ref string s)
		{
			TruckAlignerMessageDeleteByOrderId msg = null;

			// Only digits are accepted after the comma, so a negative OrderId, which ToString
			// would write with a minus sign, does not parse back.
			Match match = Regex.Match(s, @"ORDD,(?<orderid>\d+)\r", RegexOptions.Compiled);

			if ( match.Success )
			{
				msg = new TruckAlignerMessageDeleteByOrderId();

				msg.OrderId = Convert.ToInt32( (match.Groups["orderid"]).Value );
			}

			return msg;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0},{1}",Command,OrderId);
			sb.Append('\r');

			return sb.ToString();
		}

		public string Command = @"ORDD";

		public int OrderId;

	} // class TruckAlignerMessageDeleteByOrderId


	[Serializable()]
	public class TruckAlignerMessageDeleteByOrderIdResponse: TruckAlignerMessageResponse
	{
		/// <summary>
		/// OrderId and Cookie are filled only from the OK form; an ERROR reply leaves both at 0.
		/// </summary>
		public int OrderId;
		public int Cookie;

		public TruckAlignerMessageDeleteByOrderIdResponse() : 
			base(TruckAlignerMessageType.tamDeleteByOrderIdResponse)
		{
		}

		/// <summary>
		/// The OK form carries device, order id and cookie in that order: "ORDD,OK,1,42,7\r" gives
		/// DeviceId 1, OrderId 42 and Cookie 7.
		/// </summary>
		private static Regex regexDeleteByOrderIdResponse = new Regex(@"(ORDD,OK,(?<device>\d+),(?<orderid>\d+),(?<cookie>\d+)\r)|(ORDD,ERROR,(?<device>\d+),(?<error>\d+)\r)", RegexOptions.Compiled);

		public static TruckAlignerMessageDeleteByOrderIdResponse Parse(ref string s)
		{
			TruckAlignerMessageDeleteByOrderIdResponse msg = null;

			Match match = regexDeleteByOrderIdResponse.Match(s); 
			if (match.Success)
			{
				msg = new TruckAlignerMessageDeleteByOrderIdResponse();

				Group g = match.Groups["error"];
				if (g.Success)
				{
					msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
					msg.Status = Convert.ToInt32(g.Value);
				}
				else
				{

					msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
					msg.OrderId = Convert.ToInt32( (match.Groups["orderid"]).Value );
					msg.Cookie = Convert.ToInt32( (match.Groups["cookie"]).Value );
					msg.Status = 0;
				}
			}

			return msg;
		}

		/// <summary>
		/// Writes the OK fields in the same order Parse reads them, so the output parses back to
		/// the same values.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0},","ORDD");
			if (Status == 0)
			{
				// Send "OK"
				sb.AppendFormat("OK,");

				// Send DeviceId
				sb.AppendFormat("{0},{1},{2}",DeviceId, OrderId, Cookie);
			}
			else
			{
				// Send "ERROR")
				sb.AppendFormat("ERROR,");

				// Send DeviceId
				sb.AppendFormat("{0},",DeviceId.ToString());

				// Send Status
				sb.AppendFormat("{0}",Status.ToString());
			}

			// end NPP line
			sb.Append('\r');

			return sb.ToString();
		}


	} // class TruckAlignerMessageDeleteByOrderIdResponse

	[Serializable()]
	public class TruckAlignerMessageResetOrder: TruckAlignerMessage
	{
		public TruckAlignerMessageResetOrder() : 
			base(TruckAlignerMessageType.tamResetOrder)
		{
		}

		public static TruckAlignerMessageResetOrder Parse(ref string s)
		{
			TruckAlignerMessageResetOrder msg = null;

			Match match = Regex.Match(s, @"ORDR\r", RegexOptions.Compiled);

			if (match.Success)
			{
				msg = new TruckAlignerMessageResetOrder();
			}

			return msg;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0}",Command);
			sb.Append('\r');

			return sb.ToString();
		}

		public string Command = @"ORDR";

	} // class TruckAlignerMessageResetOrder

	[Serializable()]
	public class TruckAlignerMessageResetOrderResponse: TruckAlignerMessageResponse
	{
		public TruckAlignerMessageResetOrderResponse() : 
			base(TruckAlignerMessageType.tamResetOrderResponse)
		{
		}

		/// <summary>
		/// Same two-pattern approach as the Disconnect reply: OK first, then ERROR, and null if
		/// neither matches.
		/// </summary>
		private static Regex regexResetOrderResponse = new Regex(@"ORDR,OK,(?<device>\d+)\r", RegexOptions.Compiled);
		private static Regex regexResetOrderResponseError = new Regex(@"ORDR,ERROR,(?<device>\d+),(?<error>\d+)\r", RegexOptions.Compiled);

		public static TruckAlignerMessageResetOrderResponse Parse(ref string s)
		{
			TruckAlignerMessageResetOrderResponse msg = null;

			Match match = regexResetOrderResponse.Match(s); 
			if (match.Success)
			{
				msg = new TruckAlignerMessageResetOrderResponse();

				msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
				msg.Status = 0;
			}
			else
			{
				match = regexResetOrderResponseError.Match(s);
				if (match.Success)
				{
					msg = new TruckAlignerMessageResetOrderResponse();
					msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
					msg.Status = Convert.ToInt32( (match.Groups["error"]).Value );
				}
			}

			return msg;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0},","ORDR");
			if (Status == 0)
			{
				// Send "OK"
					sb.AppendFormat("OK,{0}",DeviceId.ToString());
			}
			else
			{
				// Send "ERROR")
				sb.AppendFormat("ERROR,");

				// Send DeviceId
				sb.AppendFormat("{0},",DeviceId.ToString());

				// Send Status
				sb.AppendFormat("{0}",Status.ToString());
			}

			// end NPP line
			sb.Append('\r');

			return sb.ToString();
		}

	} // class TruckAlignerMessageResetOrderResponse

	[Serializable()]
	public class TruckAlignerMessageOrderInfo: TruckAlignerMessage
	{
		public TruckAlignerMessageOrderInfo() : 
			base(TruckAlignerMessageType.tamOrderInfo, TruckAlignerMessageType.tamOrderInfoResponse)
		{
			// Waits 40 s, the longest timeout set by any request here.
			ResponseTimeOutTime = 40000;
		}


		public static TruckAlignerMessageOrderInfo Parse(ref string s)
		{
			TruckAlignerMessageOrderInfo msg = null;

			Match match = Regex.Match(s, @"ORDI\r", RegexOptions.Compiled);

			if ( match.Success )
			{
				msg = new TruckAlignerMessageOrderInfo();
			}

			return msg;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0}",Command);
			sb.Append('\r');

			return sb.ToString();
		}

		public string Command = @"ORDI";

	} // class TruckAlignerMessageOrderInfo


	[Serializable()]
	public class TruckAlignerMessageOrderInfoResponse: TruckAlignerMessageResponse
	{
		/// <summary>
		/// Singleline lets .* run across line breaks inside the XML, and because it is greedy the
		/// capture stops at the last 0x1a in the input. Multiline has no effect, since the pattern
		/// has no ^ or $.
		/// </summary>
		private static Regex regexInfoResponse = new Regex(
			"(ORDI,OK,(?<device>\\d+),(?<xmldata>.*)\\x1a)|(ORDI,ERROR,(?<device>\\d+),(?<error>\\d+)\\r)",
			RegexOptions.IgnoreCase|RegexOptions.Multiline|RegexOptions.Compiled|RegexOptions.Singleline|RegexOptions.IgnorePatternWhitespace
			);

		
		public OrdersInfoData OrderData;
		
		public TruckAlignerMessageOrderInfoResponse() : 
			base(TruckAlignerMessageType.tamOrderInfoResponse)
		{
		}

		public static TruckAlignerMessageOrderInfoResponse Parse(ref string s)
		{
			TruckAlignerMessageOrderInfoResponse msg = null;

			// Unlike the other Parse methods, the text must begin with "ORDI," before the regex
			// runs. This is an ordinal-free StartsWith, so a null s throws here.
			if (s.StartsWith("ORDI,"))
			{
				Match match = regexInfoResponse.Match(s); 

				if (match.Success)
				{
					msg = new TruckAlignerMessageOrderInfoResponse();

					Group g = match.Groups["error"];
					if (g.Success)
					{
						msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
						msg.Status = Convert.ToInt32(g.Value);
					}
					else
					{

						msg.DeviceId = Convert.ToInt32( (match.Groups["device"]).Value );
						// The captured XML is handed to OrdersInfoData.FromString. Malformed XML
						// makes XmlSerializer throw InvalidOperationException out of Parse.
						msg.OrderData = OrdersInfoData.FromString( (match.Groups["xmldata"]).Value.ToString() );
						msg.Status = 0;
					}
				}
			}
			return msg;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("{0},","ORDI");
			// In the OK form the order data goes through StringBuilder.Append(object), which calls
			// OrdersInfoData.ToString; a null OrderData adds nothing.
			if (Status == 0)
			{
				// Send "OK"
				sb.AppendFormat("OK,");

				// Send DeviceId
				sb.AppendFormat("{0},",DeviceId.ToString());

				// Append the XML string and its end character
				sb.Append(this.OrderData);
				// 0x1a closes the payload, which is where the OK branch of the parse pattern ends.
				// The carriage return added below follows it.
				sb.Append((char)0x1a);
			}
			else
			{
				// Send "ERROR")
				sb.AppendFormat("ERROR,");

				// Send DeviceId
				sb.AppendFormat("{0},",DeviceId.ToString());

				// Send Status
				sb.AppendFormat("{0}",Status.ToString());
			}

			// end NPP line
			sb.Append('\r');

			return sb.ToString();
		}

	} // class TruckAlignerMessageOrderInfoResponse
}
