/*
 * Drives the serial link to a truck aligner device. Outgoing messages are serialized and written
 * to the port, and each request that expects a reply gets a watchdog timer. Incoming text from
 * DataReceived is buffered until a whole reply is present, then deserialized and posted to
 * Parent's UI thread. There, RouteRequest updates the connection flags, retries failed connects
 * and reports the message through MessageReceived. Parent must be set before replies arrive, since
 * they are posted through it.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;

namespace CALVENIA.TAsync
{
  public class TruckAlignerMessageReceivedEventArgs : EventArgs
  {
    private TruckAlignerMessage _message;

    public TruckAlignerMessageReceivedEventArgs(TruckAlignerMessage message)
    {
      _message = message;
    }

    public TruckAlignerMessage Message
    {
      get
      {
        return _message;
      }
      set
      {
        _message = value;
      }
    }
  }

  public class StreamManager
  {
    private ASCIIEncoding _encoder = new ASCIIEncoding();
    private string _reciveBuffer;
    private bool _isStarted;
    private Control _parent; 
    private bool _isConnected;
    private bool _aborted;
    private WatchDogManager _watchDogManager;

    private string[] _strsTriggerWords = new string[] { "OK", "ERROR", "ABRT" };
    private string[] _strsXMLRepsonceWord = new string[] { "GORD", "ORDI" };
    private bool _parserIsInXMLmode;

    public event TruckAlignerMessageReceivedEventHandler MessageReceived;

    /// <summary>
    /// This class never opens the port; its settings and open state come from outside.
    /// </summary>
    public SerialPort Serialport   = new SerialPort();

    public StreamManager()
    {
      _watchDogManager = new WatchDogManager(this);
      _reciveBuffer = "";
      Serialport.DataReceived += new SerialDataReceivedEventHandler(Serialport_DataReceived);
    }

    ~StreamManager()
    {
      _watchDogManager.Dispose();
    }

    public Control  Parent
    {
      get
      {
        return _parent;
      }
      set
      {
        _parent = value;
      }
    }

    public void SendMessage(TruckAlignerMessage msg)
    {
      try
      {
        string s = TruckAlignerMessageHelper.Serialize(msg);
        Serialport.Write(s);

        // Requests with no reply type expect no reply, so no timeout watch is added for them; write
        // failures are swallowed silently.
        if (msg.ResponseMessageType!=TruckAlignerMessageType.tamUnknown) _watchDogManager.Add(msg);
      }
      catch 
      {
      }
    }
    /// <summary>
    /// Sends the oldest still-watched request again. The resend adds a new watchdog, while the old
    /// one stays in the list.
    /// </summary>
    public void ResendMessage()
    {
      TruckAlignerMessage msg = _watchDogManager.CurrentMessage();
      if (msg!=null)
      {
        SendMessage(msg);
      }
    }

    public void SendMessage(TruckAlignerMessage msg, bool synchronized)
    {
      try
      {
        if (synchronized)
        {
          string s = TruckAlignerMessageHelper.Serialize(msg);
          Serialport.Write(s);
          if (msg.ResponseMessageType!=TruckAlignerMessageType.tamUnknown) _watchDogManager.Add(msg);
          // Flushing after Write waits until the bytes have left the driver's out buffer.
          Serialport.BaseStream.Flush();
        }
        else
        {
          SendMessage(msg);
        }
      }
      catch
      {
      }
    }


    private void Serialport_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
    {
      System.IO.Ports.SerialPort sPort = (System.IO.Ports.SerialPort)sender;
      // DataReceived runs on a secondary thread. ReadExisting returns whatever characters are
      // buffered at that moment, so one reply may span several events.
      String buf = sPort.ReadExisting();

      _reciveBuffer+=buf;

      if (_reciveBuffer.Length>0 )
      {
        // A buffer that ends in CR and holds fewer than six characters is discarded without being
        // parsed.
        if (_reciveBuffer[_reciveBuffer.Length-1]=='\x0D' && _reciveBuffer.Length<6) // load meter mabey send mac address
        {
          _reciveBuffer="";
          return;
        }
          
        // GORD and ORDI replies carry data that may contain CR, so parsing waits for the Ctrl-Z
        // terminator or a CR-terminated ERROR line, which may already be in this chunk.
        if (_reciveBuffer.StartsWith("GORD") || _reciveBuffer.StartsWith("ORDI"))
        {
          _parserIsInXMLmode = true;
        }
        if (_parserIsInXMLmode)
        {
          // Singleline lets the xmldata group span CR and LF. An OK reply matches only once its
          // Ctrl-Z terminator has arrived, and an ERROR reply once its device digits, error digits
          // and CR are present.
          Regex regXMLDataBodyEnd = new Regex("(GORD,OK,(?<device>\\d+),(?<xmldata>.*)\\cZ)|(GORD,ERROR,(?<device>\\d+),(?<error>\\d+)\\r)",
          RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);

          Match netDataEndMatch = regXMLDataBodyEnd.Match(_reciveBuffer);

          Regex regXMLDataBodyEnd0 = new Regex("(ORDI,OK,(?<device>\\d+),(?<xmldata>.*)\\cZ)|(ORDI,ERROR,(?<device>\\d+),(?<error>\\d+)\\r)",
            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);

          Match netDataEndMatch0 = regXMLDataBodyEnd0.Match(_reciveBuffer);
          if (netDataEndMatch.Success || netDataEndMatch0.Success)
          {
            System.IO.File.WriteAllText("xml.txt", _reciveBuffer);
            _parserIsInXMLmode = false;
            TextParser(_reciveBuffer);
          }
        }
        else
        {
          // Outside GORD/ORDI mode, a CR anywhere in the buffer starts a parse of the whole
          // buffer.
          if (_reciveBuffer.Contains("\x0D"))
          TextParser(_reciveBuffer);
        }
      }
    }


    /// <summary>
    /// Turns a complete buffer into one message and posts it to RouteRequest on Parent's thread.
    /// Every outcome clears the buffer and leaves XML mode. A parsed message also removes the
    /// watchdog waiting for its type. Rejected text becomes a TruckAlignerMessageError with a null
    /// Message, and an exception becomes one carrying the exception text.
    /// </summary>
    private void TextParser(string s)
    {
      try
      {
        TruckAlignerMessage msg = null;
        try
        {
          if (StringParser.CompareWordStr(_strsTriggerWords, s))
          {
            msg = TruckAlignerMessageHelper.Deserialize(ref s);
          }
          if (msg != null)
          {
            _parserIsInXMLmode = false;
            _watchDogManager.Remove(msg);
            _reciveBuffer = "";
            _parent.BeginInvoke(new DelegateHandlerRouteRequest(RouteRequest), new object[] { msg });
          }
          else
          {
            _parserIsInXMLmode = false;
            _reciveBuffer = "";
            TruckAlignerMessageError error = new TruckAlignerMessageError();
            error.ErrorMsg = "Not correct command";
            error.Message = msg;
            _parent.BeginInvoke(new DelegateHandlerRouteRequest(RouteRequest), new object[] { error });
          }
        }
        catch (Exception ex)
        {
          _parserIsInXMLmode = false;
          _reciveBuffer = "";
          TruckAlignerMessageError error = new TruckAlignerMessageError();
          error.ErrorMsg = ex.Message;
          error.Message = msg;
          _parent.BeginInvoke(new DelegateHandlerRouteRequest(RouteRequest), new object[] { error });
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Resets the flags and sends a connect request. IsConnected turns true only later, when a
    /// ConnectResponse with status 0 is routed.
    /// </summary>
    public void Start()
    {
      _isStarted = true;
      _aborted = false;
      _parserIsInXMLmode = false;

      SendMessage(new TruckAlignerMessageConnect());
    }

    public bool IsStarted
    {
      get
      {
        return _isStarted;
      }
    }

    public bool IsConnected
    {
      get
      {
        return _isConnected;
      }

    }
    /// <summary>
    /// The disconnect is written and flushed synchronously. Both flags are cleared in the finally
    /// block whatever the send does.
    /// </summary>
    public void Stop()
    {
      try
      {
        if (_isConnected || _isStarted)
        {
          SendMessage(new TruckAlignerMessageDisconnect(), true);
        }
      }
      finally
      {
        _isStarted = false;
        _isConnected = false;
      }
    }

    /// <summary>
    /// Runs on Parent's UI thread when posted from TextParser. When a watchdog times out, it runs
    /// directly on a background thread instead.
    /// </summary>
    internal void RouteRequest(TruckAlignerMessage msg)
    {
     
        if (msg is TruckAlignerMessageError)
        {
          TruckAlignerMessageError e = msg as TruckAlignerMessageError;
          // A failed or timed-out connect is resent only while the link is started, not aborted,
          // and Repeat is above zero. Repeat is counted down on each resend, so Repeat 2 allows
          // two resends. Connect errors always return here and never reach MessageReceived.
          if (e.Message is TruckAlignerMessageConnect)
          {
            if (!(_aborted) && _isStarted && e.Message.Repeat > 0)
            {
              e.Message.Repeat--;
              SendMessage(e.Message);
            }
            return;
          }
        }
        else
        {
          if (msg is TruckAlignerMessageAbortResponse)
          {
            _isStarted = false;
            _isConnected = false;
            _aborted = true;
          }
          else
          {
            if (msg is TruckAlignerMessageConnectResponse
              && (msg as TruckAlignerMessageConnectResponse).Status == 0)
            {
              _isConnected = true;
              _aborted = false;
            }
          }
        }
        // Any response with a nonzero status is replaced by an error carrying that status. For
        // example, a ConnectResponse with status 3 reaches handlers as an error with ErrorCode 3
        // and leaves IsConnected false.
        if (msg is TruckAlignerMessageResponse)
        {
          TruckAlignerMessageResponse resp = msg as TruckAlignerMessageResponse;
          if (resp.Status != 0)
          {
            msg = new TruckAlignerMessageError()
            {
              Message = resp,
              ErrorCode = resp.Status
            };
          }
        }

      OnMessageReceived(msg);
    }


    /// <summary>
    /// With Parent set, handlers run later on its UI thread. Without Parent they run at once on the
    /// calling thread, which may be a watchdog thread.
    /// </summary>
    protected virtual void OnMessageReceived(TruckAlignerMessage msg)
    {

      TruckAlignerMessageReceivedEventArgs eventArgs = new TruckAlignerMessageReceivedEventArgs(msg);
      if (MessageReceived != null)
      {
        if (_parent != null)
        {
          _parent.BeginInvoke(new TruckAlignerMessageReceivedEventHandler(MessageReceived), new object[] { this, eventArgs });
        }
        else
        {
          MessageReceived(this, eventArgs);
        }
      }
    }
  }
}
