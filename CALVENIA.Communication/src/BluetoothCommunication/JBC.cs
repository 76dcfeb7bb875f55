using NORVEDEX.Logging.Core;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

namespace CALVENIA.Communication.BluetoothCommunication
{
  /// <summary>
  /// Command bytes sent to the unit and echoed as the first data byte of its replies. Several names
  /// share a value (0x53, 0x4D, 0x54, 0x4C), so only the byte identifies a command, and
  /// Enum.ToString may show any of the matching names. SendMessage also uses this type to carry raw
  /// data bytes.
  /// </summary>
  public enum JBC_Command : byte
  {
    // Start commands

    PUSH_BUTTON_BACK = 0x01,
    // Protocol = 0xaa 0x55 0x10 0x07 0x00 0x01 0x93 0x06 0xff
    FACTORY = 0x46,
    // Protocol = 0xaa 0x55 0x10 0x0d 0xX0 0x46 0x53 0x53 0x53 0x53 0x9f 0x03 0xff
    //         X = 1 => left, X = 2 => right
    // Response:  status + scale size  (0=LARGE,1=SMALL)
    //   Protocol = 0xaa 0x55 0x10 0x07 0xX0 0xYY 0x1# 0x#? 0xff
    // Return values
    // FACTORY_SCALE sets the scale size in factory mode
    // Options are SMALL or LARGE
    FACTORY_SCALE = 0x53,
    FACTORY_SCALE_SET = 0x53,
    FACTORY_SCALE_SET_NORMAL = 0x4C,
    FACTORY_SCALE_SET_SMALL = 0x53,
    // Response:  status
    //   Protocol = 0xaa 0x55 0x10 0x06 0xX0 0xYY 0x1# 0x#? 0xff
    FACTORY_MOTOR_ON = 0x4D,
    // Protocol = 0xaa 0x55 0x10 0x08 0xX0 0x4D 0x4D 0x01 0xE7 0x02 0xff
    FACTORY_MOTOR_OFF = 0x6D,
    // Protocol = 0xaa 0x55 0x10 0x08 0xX0 0x4D 0x4D 0x00 0xE6 0x02 0xff
    FACTORY_TEST = 0x54,
    // Protocol = 0xaa 0x55 0x10 0x06 0x00 0x54 0xb1 0x13 0xff
    // Response:   SFE1
    //       Protocol = 0xaa 0x55 0x10 0x0b 0xX0 0x54 0x53 0xmm upper 0xmm 0xmm lower 0xZW 0xZW 0xca 0xcl 0xff
    //                    When no data is returned from the scales the value (99.9) is returned for each channel.
    //                    And the return value gets either Unstable or SUCCESS value
    FACTORY_TEST_TWO_SCALE_HOR_UNC = 0x55,
    // Protocol = 0xaa 0x55 0x10 0x06 0x00 0x55 0xb1 0x10 0xff
    FACTORY_TEST_STD_DEV = 0x53,
    FACTORY_TEST_RECEIVER_TEST = 0x4D,
    WRITE_CALIB_VER_Y = 0x4A,
    WRITE_CALIB_VER = 0x59,
    // Protocol = 0xaa 0x55 0x10 0x0b 0xX0 0x59 0x59 0xmm upper it1 0xmm it2 0xmm lower 0xZW 0xZW 0xca 0xcl 0xff
    WRITE_CALIB_HOR = 0x58,
    // Protocol = 0xaa 0x55 0x10 0x0b 0xX0 0x58 0x58 0xmm upper it1 0xmm it2 0xmm lower 0xZW 0xZW 0xca 0xcl 0xff
    SET_DISPLAY = 0x53,
    SELECT_UNIT_1 = 0x31,
    SELECT_UNIT_2 = 0x32,
    POWER_OFF = 0x42,
    // Protocol = 0xaa 0x55 0x10 0x06 0x00 0x42 0x93 0x24 0xff
    VERTICAL = 0x76,
    // Protocol  = 0xaa 0x55 0x10 0x06 0x00 0x76 0x92 0x23 0xff
    // Response: SFE1
    //       Protocol  =    0xaa 0x55 0x10 0x0b 0xX0 0x76 0xmm 0xmm it1 0xmm 0xmm it2 0xZW 0xZW 0xca 0xcl 0xff
    //                         When no data is returned from the scales the value (99.9) is returned
    //                         And the return value gets either Unstable or SUCCESS value
    READ_ID_NUM = 0x69,
    // Protocol  = 0xaa 0x55 0x10 0x06 0xX0 0x69 0x54 0x25 0xff
    // Response: SFE1
    //    Protocol  =    0xaa 0x55 0x10 0x0a 0xX0 0x69 0xmm 0xmm 0xmm 0xmm 0xZW 0xZW 0xca 0xcl 0xff
    TWO_SCALE_HOR = 0x54,
    ONE_SCALE_HOR = 0x4F,
    // Protocol  = 0xaa 0x55 0x10 0x06 0xX0 0x4F 0x84 0x15 0xff
    // Response: SFE1
    //    Protocol  =    0xaa 0x55 0x10 0x0a 0xX0 0x4F 0xmm 0xmm 0xmm 0xmm 0xZW 0xZW 0xca 0xcl 0xff
    //                   When no data is returned from the scales the value (99.9) is returned
    //                   And the return value gets either Unstable or SUCCESS value  
    SCANNER_MOTOR_OFF = 0x4D,
    READ_DISTANCE = 0x52,
    // Protocol = 0xaa 0x55 0x10 0x06 0xX0 0x52 0x82 0x33 0xff  
    DISABLE_SENSE_CHECK = 0x4C,
    ENABLE_SENSE_CHECK = 0x6C,
    DISABLE_FILTER_HELP = 0x68,
    VERSION = 0x56,
    // Protocol = 0xaa 0x55 0x10 0x06 0xX0 0x56 0xB2 0x14 0xff  
    // Response: SFE1
    //      Protocol = 0xaa 0x55 0x10 0x0c 0xX0 0x56 0x56 0xmm 0xmm 0xmm 0xmm 0xZW 0xZW 0xca 0xcl 0xff  
    OFFSET = 0x6F,
    // Protocol = 0xaa 0x55 0x10 0x06 0xX0 0x6F 0x83 0x34 0xff  
    // Response: SFE1
    //      Protocol = 0xaa 0x55 0x10 0x0a 0xX0 0x6F 0xmm 0xmm 0xmm 0xmm 0xZW 0xZW 0xca 0xcl 0xff  
    BATTERY_STATUS = 0x63,
    PUSH_BUTTON = 0x50,
    // Protocol = N/A
    NO_OP = 0x4E,
    DISPLAY_LAST = 0x44,
    CLEAR = 0x43,
    // Protocol = 0xaa 0x55 0x10 0x06 0x00 0x43 0x95 0x22 0xff
    REPEAT = 0x72,
    // Response:  "NO_CON"
    // Protocol = 0xaa 0x55 0x10 0x06 0x00 0x72 0x80 0x0d 0xff
    READ_CALIB_HOR = 0x78,
    // Protocol = 0xaa 0x55 0x10 0x06 0xX0 0x78 0x8F 0x30 0xff  
    //Response: SFE1
    //         Protocol = 0xaa 0x55 0x10 0x0a 0xX0 0x78 0xmm 0xmm 0xmm 0xmm 0xZW 0xZW 0xca 0xcl 0xff  
    READ_CALIB_VER = 0x79,
    // Protocol = 0xaa 0x55 0x10 0x06 0xX0 0x79 0x8E 0x31 0xff  
    //Response: SFE1
    //         Protocol = 0xaa 0x55 0x10 0x0a 0x50 0x79 0xmm 0xmm 0xmm 0xmm 0xZW 0xZW 0xca 0xcl 0xff  

    CLEAR_CALIB_LEVEL = 0x4B,
    // Names the i-track head status uses.
    SerialNumber = READ_ID_NUM,
    Battery = BATTERY_STATUS,
  }

  /// <summary>
  /// Status byte at offset 4 of each reply. UNKNOWN (0) is also the default value of this type.
  /// </summary>
  public enum JBC_Statuscode : byte
  {
    UNKNOWN = 0x00,
    ILLEGAL_CMD = 0x01,
    STRING_TOO_LONG = 0x02,
    CHECK_SUM = 0x03,
    NO_FF_END = 0x04,
    NOT_CONNECTED = 0x07,
    NO_RESPONSE = 0x08,
    REPEAT_END = 0x09,
    FRONT_SCALE_DETECTED = 0x11,
    REAR_SCALE_DETECTED = 0x12,
    NO_APPR_SCALE = 0x13,
    REAR_SCALE_NO_DATA = 0x14,
    NO_SCALE_DETECTED = 0x15,
    ILL_SACLE_COMBINATION = 0x16,
    DISTANCE_SCALE_CHANGED = 0x17,
    UNSTABLE_HORZINTAL_MES = 0x18,
    DATA_FOR_OUTSIDE_50_MISSING = 0x19,
    DATA_FOR_INSIDE_50_MISSING = 0x1A,
    ONESCALE_INSIDE_50 = 0x1B,
    SCALE_DISTANCE_DOES_NOT_MATCH_LEVEL_ON_RECEIVER = 0x1D,
    MULTIPLE_REAR_SCALES = 0x20,
    MULTIPLE_FRONT_SCALES = 0x21,
    MULTIPLE_PAIR_OF_SCALES = 0x22,
    MULTIPLE_SIDES = 0x23,
    NO_VALID_SCALE_COMBINATION = 0x24,
    MULTIPLE_REAR_SCALES_FRONT_OK = 0x25,
    UNSTABLE_VERTICAL_MES = 0x31,
    ILLEGAL_SOURCE_CODE = 0x41,
    ILLEGAL_FORMAT_CODE = 0x42,
    DISPLAY_OP = 0x43,
    ILLEGAL_MES_UNIT = 0x44,
    NUM_OVERFLOW = 0x51,
    NUM_OVERFLOW2 = 0x52,
    FRAME_INCOMPLETE = 0xFE,
    SUCCESS = 0x63,
    ALREADY_CONNECTED = 0x65,
    RADIO_BUSY = 0x66,
    FRAMETOOL_PLACED_WRONG = 0x70,
    /// <summary>
    /// Set by CheckForCommand when a received checksum doesn't match, replacing the status byte the
    /// unit sent.
    /// </summary>
    CHECKSUM = 0x71
  }

  /// <summary>
  /// Frame layout: AA 55 10 len side/status payload… high low FF, where len counts the whole frame.
  /// In simulator mode there is no Bluetooth traffic, and queued commands are answered from a timer
  /// with fixed values.
  /// </summary>
  public class JBC : BluetoothMeasuringDevice
  {
    private const int SIM_DEFAULT_TIMER_INTERVAL = 10;
    private bool _simulator = false;
    private bool _scalesIsReverse = false;
    /// <summary>
    /// 3 is the side reported until the first simulated or received reply carries one.
    /// </summary>
    private int _simSide = 3;
    private int _side = 3;
    private readonly System.Timers.Timer _simSendTimer = new System.Timers.Timer(SIM_DEFAULT_TIMER_INTERVAL);
    /// <summary>
    /// Guards _simCommands across SendMessage, the repeat task and timer ticks, which run on
    /// different threads. Mutex is re-entrant for its owning thread, so a handler that calls
    /// SendMessage during a tick does not block itself.
    /// </summary>
    private readonly Mutex _simTimeMutex = new Mutex();
    private readonly List<JBC_Command> _simCommands = new List<JBC_Command>();
    private List<JBC_Command> _simRepeatCommands = new List<JBC_Command>();

    public double SimToeValue { get; set; } = 2.0;
    public double SimCamberValue { get; set; } = 3.0;

    private readonly List<byte> _inBuffer = new List<byte>();

    public JBC(ILogger logger = null) : base (logger)
    {
    }

    public int SimSide
    {
      get => _simSide;
      set => _simSide = value;
    }

    public bool Simulator
    {
      get => _simulator;
      set
      {
        if (!value)
        {
          _simSendTimer.Stop();
          _simSendTimer.Elapsed -= SimSendTimer_Elapsed;
        }
        else
        {
          _simSendTimer.Elapsed += SimSendTimer_Elapsed;
          _simSendTimer.Start();
        }
        _simulator = value;
      }
    }
    public bool ScalesIsReverse
    {
      get => _scalesIsReverse;
      set => _scalesIsReverse = value;
    }
    public int SimAxleNo { get; set; }
    /// <summary>
    /// Timer.Interval must be above zero, so zero or a negative value restores the 10 ms default.
    /// This restarts the timer even when the simulator is off, but ticks do nothing until Simulator
    /// attaches the handler.
    /// </summary>
    public long SimTimerInterval
    {
      set
      {
        _simSendTimer.Stop();
        if (value > 0)
        {
          _simSendTimer.Interval = value;
        }
        else
        {
          _simSendTimer.Interval = SIM_DEFAULT_TIMER_INTERVAL;
        }
        _simSendTimer.Start();
      }
    }

    public event EventHandler<OnMessageEventArgs> OnMessage;

    /// <summary>
    /// These members hide the base members rather than override them, so code holding a
    /// BluetoothMeasuringDevice reference reaches the base versions and skips the simulator checks.
    /// </summary>
    public new string Address
    {
      get
      {
        if (_simulator)
        {
          return "12345678";
        }
        return base.Address;
      }
    }

    /// <summary>
    /// Leaves the simulator timer running.
    /// </summary>
    public new void Close()
    {
      if (!_simulator)
      {
        base.Close();
      }
    }

    /// <summary>
    /// In simulator mode base.Open is never called, so the address is ignored.
    /// </summary>
    public new bool Open(string address) => _simulator || base.Open(address);

    public new bool IsOpen => _simulator || base.IsOpen;

    /// <summary>
    /// Wraps the command bytes in a frame: 5 header bytes, the payload, then checksum high,
    /// checksum low and 0xFF.
    /// </summary>
    private byte[] CreateMessage(JBC_Command[] commands)
    {
      byte[] txBuffer = new byte[5 + commands.Length + 3];
      txBuffer[0] = 0xAA;
      txBuffer[1] = 0x55;
      txBuffer[2] = 0x10;
      // The length counts the whole frame in one byte, so at most 247 commands fit (5 + 247 + 3 =
      // 255).
      txBuffer[3] = (byte)(5 + commands.Length + 3);
      txBuffer[4] = 0x00; // side
      int idx = 5;
      foreach (JBC_Command c in commands)
      {
        txBuffer[idx++] = (byte)c;
      }
      // The checksum is two byte-wrapping sums, one of the high nibbles and one of the low
      // nibbles, over every byte before it. For POWER_OFF, AA 55 10 09 00 42 gives high 0x14 and
      // low 0x1A, so the frame ends 14 1A FF.
      byte high = 0, low = 0;
      for (int i = 0; i < txBuffer.Length - 3; i++)
      {
        // Checking from 0xAA to the command
        byte tmp = txBuffer[i];
        high += (byte)(tmp >> 4);
        low += (byte)(tmp & 0x0f);
      }

      txBuffer[idx++] = high;
      txBuffer[idx++] = low;
      txBuffer[idx] = 0xff;

      return txBuffer;
    }

    /// <summary>
    /// Returns WriteData's result, or true in simulator mode even when queueing fails. In simulator
    /// mode each element is queued and answered as a separate command.
    /// </summary>
    public bool SendMessage(params JBC_Command[] commands)
    {
      if (!_simulator)
      {
        return base.WriteData(CreateMessage(commands));
      }
      else
      {
        try
        {
          _simTimeMutex.WaitOne(new TimeSpan(0, 0, 1));
          _simCommands.AddRange(commands);
          _simTimeMutex.ReleaseMutex();
          // A list containing REPEAT is replayed periodically, and any later send without REPEAT
          // stops that replay.
          if (Array.Exists(commands, x => x == JBC_Command.REPEAT))
          {
            SimRepeatCommands = new List<JBC_Command>(commands);
          }
          else
          {
            SimRepeatCommands = null;
          }
        }
        catch { }
      }
      return true;
    }

    /// <summary>
    /// Small sends payload 46 53 53 53 53 and normal sends 46 53 53 53 4C.
    /// </summary>
    public void SetscaleSize(bool smallSize)
    {
      if (smallSize)
      {
        SendMessage(JBC_Command.FACTORY, JBC_Command.FACTORY_SCALE, JBC_Command.FACTORY_SCALE, JBC_Command.FACTORY_SCALE, JBC_Command.FACTORY_SCALE);
      }
      else
      {
        SendMessage(JBC_Command.FACTORY, JBC_Command.FACTORY_SCALE, JBC_Command.FACTORY_SCALE, JBC_Command.FACTORY_SCALE, JBC_Command.FACTORY_SCALE_SET_NORMAL);
      }
    }

    /// <summary>
    /// A non-null list is re-queued every 800 ms, starting after 2 s, for as long as it is
    /// non-empty. Null clears the current list, which ends the loop at its next check.
    /// </summary>
    private List<JBC_Command> SimRepeatCommands
    {
      set
      {
        if (value != null)
        {
          _simRepeatCommands = value;
          // Start thread to periodically resend
          System.Threading.Tasks.Task.Run(() =>
          {
            Thread.Sleep(2000);
            while (_simRepeatCommands.Count > 0)
            {
              _simTimeMutex.WaitOne();
              _simCommands.AddRange(_simRepeatCommands);
              _simTimeMutex.ReleaseMutex();
              Thread.Sleep(800);
            }
          });
        }
        else
        {
          _simRepeatCommands.Clear();
        }
      }
    }

    public void PowerOff() => SendMessage(JBC_Command.POWER_OFF);

    /// <summary>
    /// The float goes out as its four BitConverter bytes in machine order (little-endian on .NET
    /// Framework). They are cast to JBC_Command only to fit the params array, and the read side
    /// decodes them with ToSingle in the same order.
    /// </summary>
    public void WriteToeCalibration(float value)
    {
      byte[] b = BitConverter.GetBytes(value);
      SendMessage(JBC_Command.WRITE_CALIB_HOR, (JBC_Command)b[0], (JBC_Command)b[1], (JBC_Command)b[2], (JBC_Command)b[3]);
    }

    public void WriteCamberCalibration(float value)
    {
      byte[] b = BitConverter.GetBytes(value);
      SendMessage(JBC_Command.WRITE_CALIB_VER, (JBC_Command)b[0], (JBC_Command)b[1], (JBC_Command)b[2], (JBC_Command)b[3]);
    }

    /// <summary>
    /// Bytes may arrive split at any point and accumulate in _inBuffer until a whole frame is
    /// present. The lock serialises callers, and OnMessage handlers run while it is held. Parse
    /// errors are logged, not thrown.
    /// </summary>
    public override void DataReceived(byte[] bytes)
    {
      try
      {
        lock (_inBuffer)
        {
          _inBuffer.AddRange(bytes);
          CheckForCommand();
        }
      }
      catch (Exception exception)
      {
        _logger?.Error(string.Format("{0} CheckForCommand Error:", this), exception);
      }
    }

    private void CheckForCommand()
    {
      if (_inBuffer.Count > 4)
      {
        int idx = _inBuffer.FindIndex(x => x == 0xAA);
        while (idx != -1)
        {
          // Check for beginning
          if (idx + 1 > _inBuffer.Count - 1)
          {
            return;
          }
          // 0xAA not followed by 0x55 is noise, so drop that byte and search again.
          if (_inBuffer[idx + 1] == 0x55)
          {
            // The length byte at offset 3 is needed before the frame size is known. The frame is
            // processed only once len bytes from idx are buffered.
            if (idx + 3 > _inBuffer.Count - 1)
            {
              return;
            }
            // Check for length
            if (_inBuffer.Count >= idx + _inBuffer[idx + 3])
            {
              // Start message
              Message message = new Message
              {
                Len = _inBuffer[idx + 3]
              };

              // Check for end | 0xff
              if (message.Len >= 8 && _inBuffer[idx + message.Len - 1] == 0xff)
              {
                // Layout is AA 55 unit len status data… ch cl FF, so data is len − 8 bytes; a 0x0A
                // frame yields 2 data bytes.
                message.UnitId = (byte)(_inBuffer[idx + 2] & 0x0f);
                message.Error = (JBC_Statuscode)_inBuffer[idx + 4];
                message.Data = _inBuffer.GetRange(idx + 5, message.Len - 8).ToArray();
                message.Ch = _inBuffer[idx + message.Len - 3];
                message.Cl = _inBuffer[idx + message.Len - 2];
                byte cl = 0, ch = 0;
                for (int i = 0; i < message.Len - 3; i++)
                {
                  // Check from 0xAA to eclusive data
                  byte tmp = _inBuffer[idx + i];
                  ch += (byte)(tmp >> 4);
                  cl += (byte)(tmp & 0x0f);
                }

                // A bad checksum still delivers the frame, with status CHECKSUM, so listeners must
                // check Status.
                if (cl != message.Cl || ch != message.Ch)
                {
                  message.Error = JBC_Statuscode.CHECKSUM;
                }

                // Remove the frame before translating, so a throw in TranslateMessage or in a
                // handler can't make the same frame be parsed again.
                _inBuffer.RemoveRange(idx, message.Len);

                TranslateMessage(message);
              }
              else
              {
                // On a wrong end byte, drop only the 0xAA so a real frame starting inside these
                // bytes can still be found.
                _inBuffer.RemoveAt(idx);
              }
            }
            else
            {
              // Keep everything and resume on the next DataReceived.
              return; // Not enough data
            }
          }
          else
          {
            _inBuffer.RemoveAt(idx);
          }
          idx = _inBuffer.FindIndex(x => x == 0xAA);
        }
      }
    }

    /// <summary>
    /// Data[0] is the echoed command. Commands without a case raise no event. Data shorter than a
    /// case reads throws, and DataReceived logs it after the frame has already been removed.
    /// </summary>
    private void TranslateMessage(Message message)
    {
      JBC_Command command = (JBC_Command)message.Data[0];
      List<double> values = new List<double>();
      switch (command)
      {
        // The ID passes through a float, which holds whole numbers exactly only up to 16,777,216.
        case JBC_Command.READ_ID_NUM:
          {
            byte[] b = new byte[4];
            for (int i = 0; i < 4; i++)
            {
              b[i] = message.Data[i + 1];
            }
            float id = BitConverter.ToUInt32(b, 0);
            values.Add(id);
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.VERTICAL:
          {
            byte[] b = new byte[4];
            // _side is taken from replies that carry it and reused for OFFSET, READ_DISTANCE,
            // POWER_OFF and NO_OP, which don't.
            _side = message.Data[1];
            for (int i = 0; i < 4; i++)
            {
              // Data[2..5] are read as a little-endian float, e.g. 00 00 00 40 gives 2.0.
              b[i] = message.Data[i + 2];
            }
            float fv = BitConverter.ToSingle(b, 0);
            values.Add(_side);
            values.Add(fv);
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.OFFSET:
          {
            byte[] b = new byte[4];
            for (int i = 0; i < 4; i++)
            {
              b[i] = message.Data[i + 1];
            }
            float fv = BitConverter.ToSingle(b, 0);
            values.Add(fv);
            values.Add(_side);   // Side
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.READ_CALIB_HOR:
          {
            byte[] b = new byte[4];
            for (int i = 0; i < 4; i++)
            {
              b[i] = message.Data[i + 1];
            }
            float fv = BitConverter.ToSingle(b, 0);
            values.Add(fv);
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.READ_CALIB_VER:
          {
            byte[] b = new byte[4];
            for (int i = 0; i < 4; i++)
            {
              b[i] = message.Data[i + 1];
            }
            float fv = BitConverter.ToSingle(b, 0);
            values.Add(fv);
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.BATTERY_STATUS:
          {
            byte tmp = message.Data[1];
            values.Add(tmp);
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.PUSH_BUTTON:
          {
            _side = message.Data[1];
            values.Add(_side);
            FireOnMessage(command, message.Error, values);
            break;
          }
        // 0x54 is also TWO_SCALE_HOR, so those replies land here too.
        case JBC_Command.FACTORY_TEST:
          {
            byte[] b = new byte[4];
            _side = message.Data[1];
            for (int i = 0; i < 4; i++)
            {
              b[i] = message.Data[i + 2];
            }
            float fv = BitConverter.ToSingle(b, 0);
            values.Add(_side);
            values.Add(fv);
            FireOnMessage(JBC_Command.FACTORY_TEST, message.Error, values);
            break;
          }
        case JBC_Command.ONE_SCALE_HOR:
          {
            byte[] b = new byte[4];
            _side = message.Data[1];
            for (int i = 0; i < 4; i++)
            {
              b[i] = message.Data[i + 2];
            }
            float fv = BitConverter.ToSingle(b, 0);
            values.Add(_side);
            values.Add(fv);
            FireOnMessage(JBC_Command.ONE_SCALE_HOR, message.Error, values);
            break;
          }
        // Two floats from Data[1..4] and Data[5..8], followed by the last known side.
        case JBC_Command.READ_DISTANCE:
          {
            byte[] b = new byte[4];
            byte[] be = new byte[4];
            for (int i = 0; i < 4; i++)
            {
              b[i] = message.Data[i + 1];
            }
            for (int i = 0; i < 4; i++)
            {
              be[i] = message.Data[i + 5];
            }
            float fv = BitConverter.ToSingle(b, 0);
            values.Add(fv);
            float ef = BitConverter.ToSingle(be, 0);
            values.Add(ef);
            values.Add(_side);  // Side
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.POWER_OFF:
          {
            values.Add(_side);  // Side
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.NO_OP:
          {
            values.Add(_side);  // Side
            FireOnMessage(command, message.Error, values);
            break;
          }
        // Every byte after the echo becomes one value.
        case JBC_Command.FACTORY:
          {
            for (int i = 1; i < message.Data.Length; i++)
            {
              values.Add(message.Data[i]);
            }
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.VERSION:
          {
            char[] mess = new char[5];
            for (int i = 0; i < 4; i++)
            {
              mess[i] = (char)message.Data[i + 1];
            }
            mess[4] = (char)0;
            double fv = Convert.ToDouble(new string(mess), System.Globalization.CultureInfo.InvariantCulture);
            values.Add(fv);
            FireOnMessage(command, message.Error, values);
            break;
          }
        // Status only; Values is empty.
        case JBC_Command.WRITE_CALIB_VER:
          {
            FireOnMessage(command, message.Error, values);
            break;
          }
        case JBC_Command.WRITE_CALIB_HOR:
          {
            FireOnMessage(command, message.Error, values);
            break;
          }
        default: break;
      }
    }

    /// <summary>
    /// Answers one queued command per tick, so N commands take about N intervals. Commands without
    /// a case, including REPEAT and raw data bytes, are dropped without an event. The mutex
    /// serialises ticks, which System.Timers.Timer can raise concurrently.
    /// </summary>
    private void SimSendTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
      _simTimeMutex.WaitOne();
      try
      {
      if (_simCommands.Count > 0)
      {
        JBC_Command command = _simCommands[0];
        _simCommands.RemoveAt(0);
        List<double> values = new List<double>();
        int side = _simSide;
        switch (command)
        {
          case JBC_Command.READ_ID_NUM:
            // 40000 + SimSide, e.g. 40003 with the default side 3.
            float id = 40000 + _simSide;
            values.Add(id);
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.PUSH_BUTTON:
            values.Add(side);
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.ONE_SCALE_HOR:
            values.Add(side);
            values.Add(SimToeValue);
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.FACTORY_TEST:
            values.Add(side);
            values.Add(SimToeValue);
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.VERTICAL:
            values.Add(side);
            values.Add(SimCamberValue);
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.READ_DISTANCE:
            if (_scalesIsReverse)
            {
              // SimAxleNo 2 gives front 3 and rear 13; ScalesIsReverse swaps their order.
              values.Add((15 - SimAxleNo)); // Rear
              values.Add((1 + SimAxleNo));  // Front
            }
            else
            {
              values.Add((1 + SimAxleNo));  // Front
              values.Add((15 - SimAxleNo)); // Rear
            }

            values.Add(side);        // Side
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.OFFSET:
            values.Add(0.0);         // Offset
            values.Add(side);        // Side
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.READ_CALIB_HOR:
            values.Add(0.3);
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.READ_CALIB_VER:
            values.Add(0.2);
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.BATTERY_STATUS:
            // 112, passed on raw like Data[1] in a device reply.
            values.Add(80 + 32);
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.POWER_OFF:
            values.Add(side);  // Side
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.NO_OP:
            values.Add(side);  // Side
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          case JBC_Command.FACTORY:
            FireOnMessage(command, JBC_Statuscode.SUCCESS, values);
            break;
          default:
            break;
        }
      }
      }
      finally
      {
        _simTimeMutex.ReleaseMutex();
      }
    }

    /// <summary>
    /// Handlers run on the caller's thread, inside the _inBuffer lock for device replies and under
    /// _simTimeMutex for simulated ones.
    /// </summary>
    private void FireOnMessage(JBC_Command command, JBC_Statuscode status, List<double> values)
    {
      OnMessage?.Invoke(this, new OnMessageEventArgs
      {
        Command = command,
        Status = status,
        Values = values
      });
    }

    /// <summary>
    /// Raises PUSH_BUTTON with side 1 directly, bypassing the device and the simulator queue.
    /// </summary>
    public void FireButtonMessage()
    {
      OnMessage?.Invoke(this, new OnMessageEventArgs
      {
        Command = JBC_Command.PUSH_BUTTON,
        Status = JBC_Statuscode.SUCCESS,
        Values = new List<double>
        {
          1
        }
      });
    }

    /// <summary>
    /// The layout of Values depends on Command (see TranslateMessage), and each event gets its own
    /// list.
    /// </summary>
    public class OnMessageEventArgs : EventArgs
    {
      public JBC_Command Command;
      public JBC_Statuscode Status;
      public List<double> Values;
    }

    /// <summary>
    /// Data excludes the 5-byte header and 3-byte trailer; Data[0] is the command echo.
    /// </summary>
    private class Message
    {
      public byte UnitId;
      public byte Len;
      public JBC_Statuscode Error;
      public byte[] Data;
      public byte Ch;   // Checksum high byte
      public byte Cl;   // Checksum low byte
    }
  }
}
