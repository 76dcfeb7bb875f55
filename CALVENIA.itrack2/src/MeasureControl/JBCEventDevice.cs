/*
 * Adapts two kinds of unit to the event-device pipe: measuring heads (JBC) and the centre-line
 * distance laser. Each adapter subscribes to its unit's OnMessage in the constructor and
 * unsubscribes in Dispose. Send records the messages that expect a reply in a pending list and
 * passes their command bytes to the unit. The unit's reply handler takes the matching pending
 * message, fills in status and readings, and raises OnMessage. AllDone is true once the pending
 * list is empty, Clear or Reset empties it, and the list is only touched under its own lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.itrack2.MeasureControl
{
    /// <summary>
    /// A measuring head seen through the event pipe: each message's bytes go out as the head's
    /// commands, and each reply fills the sent message of the same command. The head's side byte
    /// (1 left, 2 right) tells which vehicle side the unit is on.
    /// </summary>
    public class JBCEventDevice : IEventDevice
    {
        private readonly JBC _jbc;
        private readonly int _unitId;
        /// <summary>
        /// Messages waiting for a reply, oldest first; a reply takes the first one it matches, so
        /// two pending messages with the same command byte are answered in the order they were
        /// sent.
        /// </summary>
        private readonly List<IEcMessage> _pending = new List<IEcMessage>();
        /// <summary>
        /// Set by Send when its batch holds a RepeatMessage; while it is set, answered messages
        /// stay pending so the head's repeated replies keep matching them, and only a NoOp reply or
        /// Clear ends it.
        /// </summary>
        private bool _repeating;

        public JBCEventDevice(JBC jbc, int unitId)
        {
            _jbc = jbc;
            _unitId = unitId;
            // Stays Unknown until a reply carries a side byte of 1 or 2.
            Side = EcSide.Unknown;
            // With no head, Send still queues messages, but nothing is sent and no reply ever
            // arrives.
            if (_jbc != null)
                _jbc.OnMessage += Jbc_OnMessage;
        }

        public event EventHandler<IEcMessage> OnMessage;

        public EcSide Side { get; set; }

        public bool AllDone
        {
            // While repeating, this stays false until a NoOp reply or Clear, because answered
            // messages are not removed.
            get { lock (_pending) return _pending.Count == 0; }
        }

        public void Send(params IEcMessage[] messages)
        {
            lock (_pending)
            {
                // Each call overwrites the flag, so a later batch without a RepeatMessage ends
                // repeating for the messages still pending.
                _repeating = messages.Any(m => m is RepeatMessage);
                // The RepeatMessage itself and NoReply messages are sent but never wait for a
                // reply.
                foreach (var m in messages.Where(m => !m.NoReply && !(m is RepeatMessage)))
                {
                    m.UnitId = _unitId;
                    _pending.Add(m);
                }
            }
            // One send per call, so a repeat request reaches the head as one command list.
            _jbc?.SendMessage(messages.SelectMany(m => m.BytesToSend).Select(b => (JBC_Command)b).ToArray());
        }

        public void Clear()
        {
            lock (_pending)
            {
                _pending.Clear();
                _repeating = false;
            }
        }

        public void Reset() => Clear();

        public void Dispose()
        {
            if (_jbc != null)
                _jbc.OnMessage -= Jbc_OnMessage;
        }

        /// <summary>
        /// NaN, or any value other than 1 or 2, gives Unknown.
        /// </summary>
        private static EcSide ToSide(double side) => side == 1 ? EcSide.Left : side == 2 ? EcSide.Right : EcSide.Unknown;

        private void Jbc_OnMessage(object sender, JBC.OnMessageEventArgs e)
        {
            var v = e.Values ?? new List<double>();
            bool ok = e.Status == JBC_Statuscode.SUCCESS;
            IEcMessage msg;
            double side = double.NaN;

            // Button presses are raised as new messages without touching the pending list; the
            // first value, if there is one, is the side.
            if (e.Command == JBC_Command.PUSH_BUTTON)
            {
                side = v.Count > 0 ? v[0] : double.NaN;
                msg = new ButtonMessage { IsValid = ok };
            }
            else
            {
                // A factory reply echoes 'F' and gives one value per byte; the deviation ("FTS")
                // and receiver ("FTM") tests echo "TS" or "TM" after it.
                byte key = (byte)e.Command;
                if (e.Command == JBC_Command.FACTORY && v.Count > 1 && v[0] == 0x54 && (v[1] == 0x53 || v[1] == 0x4D))
                    key = (byte)v[1];
                // A copy for each reply: a Both pipe sends one message to both units.
                msg = Copy(TakePending(key));
                // A reply with no pending message is dropped and no event is raised.
                if (msg == null)
                    return;
                msg.IsValid = ok;
                msg.StatusCode = (int)e.Status;
                // A failed reply still counts a scale as fine unless its status names that scale:
                // REAR_SCALE_DETECTED gives frontOk false and rearOk true, FRONT_SCALE_DETECTED
                // gives the reverse, and NO_SCALE_DETECTED makes both false.
                bool frontOk = ok || (e.Status != JBC_Statuscode.NO_SCALE_DETECTED && e.Status != JBC_Statuscode.REAR_SCALE_DETECTED && e.Status != JBC_Statuscode.MULTIPLE_FRONT_SCALES);
                bool rearOk = ok || (e.Status != JBC_Statuscode.NO_SCALE_DETECTED && e.Status != JBC_Statuscode.FRONT_SCALE_DETECTED
                                     && e.Status != JBC_Statuscode.REAR_SCALE_NO_DATA && e.Status != JBC_Statuscode.MULTIPLE_REAR_SCALES
                                     && e.Status != JBC_Statuscode.MULTIPLE_REAR_SCALES_FRONT_OK);
                // Reply layouts differ: toe and camber give side then value, offset gives value
                // then side, and distance gives front, rear, then side, so these cases need that
                // many values in the reply.
                switch (msg)
                {
                    case ToeMessage m:
                        side = v[0];
                        m.Value = v[1];
                        m.FrontScaleOk = frontOk;
                        m.RearScaleOk = rearOk;
                        break;
                    case CamberMessage m:
                        side = v[0];
                        m.Value = v[1];
                        break;
                    case OffsetMessage m:
                        m.Value = v[0];
                        side = v[1];
                        m.FrontScaleOk = frontOk;
                        m.RearScaleOk = rearOk;
                        break;
                    case DistanceMessage m:
                        m.FrontDistance = v[0];
                        m.RearDistance = v[1];
                        side = v[2];
                        m.FrontScaleOk = frontOk;
                        m.RearScaleOk = rearOk;
                        break;
                    // With fewer than six values this case is skipped and the deviation is not
                    // set.
                    case DeviationTestMessage m when v.Count >= 6:
                        // A float after the echoed "TS", in the byte order of the other readings.
                        m.Deviation = BitConverter.ToSingle(v.Skip(2).Take(4).Select(b => (byte)b).ToArray(), 0);
                        break;
                    case SerialNumberMessage m:
                        m.Value = (int)v[0];
                        break;
                    case SoftwareVersionMessage m:
                        m.Value = v[0];
                        break;
                    case HorizontalCalibrationReadMessage m:
                        m.CalibrationTerm = (float)v[0];
                        break;
                    case VerticalCalibrationReadMessage m:
                        m.CalibrationTerm = (float)v[0];
                        break;
                    case ReceiverTestMessage m when v.Count >= 10:
                        // Counts follow the echoed "TM": right receiver first, then left.
                        m.TotHitsRightReceiver = (int)v[2];
                        m.TotBinsRightReceiver = (int)v[3];
                        m.AppBinsRightReceiver = (int)v[4];
                        m.TotAppHitsRightReceiver = (int)v[5];
                        m.TotHitsLeftReceiver = (int)v[6];
                        m.TotBinsLeftReceiver = (int)v[7];
                        m.AppBinsLeftReceiver = (int)v[8];
                        m.TotAppHitsLeftReceiver = (int)v[9];
                        break;
                    // These replies carry only the side, when one is present.
                    case NoOpMessage _:
                    case PowerOffMessage _:
                        side = v.Count > 0 ? v[0] : double.NaN;
                        break;
                }
            }

            // The last known side is kept when a reply has none: a toe reply with side 2 sets
            // Right, and a later serial-number reply leaves it Right.
            EcSide received = ToSide(side);
            if (received != EcSide.Unknown)
                Side = received;
            // Set here as well, so button messages, which never went through Send, also carry the
            // unit id.
            msg.UnitId = _unitId;
            msg.ReceivedSide = Side;
            OnMessage?.Invoke(this, msg);
        }

        /// <summary>
        /// Makes a deep copy through binary serialization, so the readings set for one reply never
        /// change the pending instance, which stays queued while repeating; message types must be
        /// serializable, or BinaryFormatter throws.
        /// </summary>
        private static IEcMessage Copy(IEcMessage m)
        {
            if (m == null)
                return null;
            using (var ms = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(ms, m);
                ms.Position = 0;
                return (IEcMessage)formatter.Deserialize(ms);
            }
        }

        /// <summary>
        /// The oldest sent message the reply answers. While repeating, it stays expected for the
        /// next cycle; a NoOp reply ends the repeat.
        /// </summary>
        private IEcMessage TakePending(byte key)
        {
            lock (_pending)
            {
                // Keys 0x53 and 0x4D are the factory test echoes chosen above and match only their
                // test message types; any other key matches the first byte sent, with those test
                // types excluded.
                var m = _pending.FirstOrDefault(p => key == 0x53 ? p is DeviationTestMessage
                                                     : key == 0x4D ? p is ReceiverTestMessage
                                                     : p.BytesToSend[0] == key && !(p is DeviationTestMessage || p is ReceiverTestMessage));
                if (m == null)
                    return null;
                // A NoOp answer empties the whole list, including messages that never got their
                // reply, and ends repeating.
                if (m is NoOpMessage)
                {
                    _pending.Clear();
                    _repeating = false;
                }
                else if (!_repeating)
                    _pending.Remove(m);
                return m;
            }
        }
    }

    /// <summary>
    /// The centre-line distance laser seen through the event pipe (device index 2).
    /// </summary>
    public class DistanceLaserEventDevice : IEventDevice
    {
        private readonly DistanceLaser _laser;
        private readonly int _unitId;
        private readonly List<IEcMessage> _pending = new List<IEcMessage>();

        public DistanceLaserEventDevice(DistanceLaser laser, int unitId)
        {
            _laser = laser;
            _unitId = unitId;
            // Fixed to the laser's side; replies never change it.
            Side = EcSide.DistanceLaser;
            if (_laser != null)
                _laser.OnMessage += Laser_OnMessage;
        }

        public event EventHandler<IEcMessage> OnMessage;

        public EcSide Side { get; set; }

        public bool AllDone
        {
            get { lock (_pending) return _pending.Count == 0; }
        }

        /// <summary>
        /// Unlike the head, each message goes out as its own command, and only its first byte is
        /// sent.
        /// </summary>
        public void Send(params IEcMessage[] messages)
        {
            foreach (var m in messages)
            {
                m.UnitId = _unitId;
                if (!m.NoReply)
                    lock (_pending) _pending.Add(m);
                _laser?.SendMessage((LASER_Command)m.BytesToSend[0]);
            }
        }

        public void Clear()
        {
            lock (_pending) _pending.Clear();
        }

        public void Reset() => Clear();

        public void Dispose()
        {
            if (_laser != null)
                _laser.OnMessage -= Laser_OnMessage;
        }

        private void Laser_OnMessage(object sender, DistanceLaser.OnMessageEventArgs e)
        {
            // The laser's error reply names no command: it answers the measurement waiting.
            if (e.Command != LASER_Command.Measure && e.Command != LASER_Command.None)
                return;
            DistanceLaserMeasureMessage msg;
            lock (_pending)
            {
                // Only measurement messages are matched here; the oldest one is taken and removed.
                msg = _pending.OfType<DistanceLaserMeasureMessage>().FirstOrDefault();
                if (msg == null)
                    return;
                _pending.Remove(msg);
            }
            msg.IsValid = e.Status == LASER_Statuscode.SUCCESS;
            msg.StatusCode = (int)e.Status;
            // On failure, Value keeps whatever it held before.
            if (msg.IsValid)
                msg.Value = e.Values[0];
            msg.ReceivedSide = EcSide.DistanceLaser;
            // The pending instance itself is raised, not a copy.
            OnMessage?.Invoke(this, msg);
        }
    }
}
