/*
 * Ties a head's connector to a ConnectorAdapter and a background poll thread, which sends one
 * request per 20 ms tick. Each valid reply comes back on the thread that sent the request, through
 * the adapter's callback into HandlePackage, under a lock shared by all heads. The connector's
 * ConnectedChanged event sets Connected, which gates the loop, and the base HandleConnect drops
 * State back to waiting for the EEPROM. Subclasses supply the running-mode request, EEPROM
 * parsing, other replies and calibration vectors. The base keeps the battery level, the time
 * stamp, the EEPROM write counter and a moving-average inclinometer filter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CallaRio.CameraController.Adapter.CameraPackages;
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Rules;
using CallaRio.CameraController.Math.Core.Structs;
using NORVEDEX.Logging.Core;

namespace CallaRio.CameraController.Adapter.Modules
{
    /// <summary>
    /// A remote head (camera or inclinometer) reached through a connector. While open, a polling
    /// thread first reads the status (module version) and the EEPROM calibration, then asks the
    /// subclass each tick to send the request of its running mode. Queued EEPROM writes and reads
    /// go before the running mode.
    /// </summary>
    public abstract class RemoteDevice : IConnectedDevice, IDisposable
    {
        /// <summary>
        /// Poll period: the loop sleeps this long after each tick, and five times as long for each
        /// check while disconnected.
        /// </summary>
        private const int TickMs = 20;
        private static readonly object DispatchLock = new object();
        private readonly IRemoteDeviceConnector _connector;
        /// <summary>
        /// EEPROM writes wait here in order. The poll loop peeks at the first one and dequeues it
        /// only after the write is acknowledged, so a failed write is tried again on a later tick.
        /// </summary>
        private readonly ConcurrentQueue<WriteE2PackageSendModel> _eepromWrites = new ConcurrentQueue<WriteE2PackageSendModel>();
        /// <summary>
        /// Sliding window of the latest raw inclinometer readings, locked while it is filtered.
        /// </summary>
        private readonly Queue<Vector3D> _inclinometerFilter = new Queue<Vector3D>();
        /// <summary>
        /// Set by ReadEEPROM and cleared by the poll loop once an EEPROM read succeeds; it is
        /// volatile because the two run on different threads.
        /// </summary>
        private volatile bool _readEEPROM;
        /// <summary>
        /// Gates the poll loop, and makes repeated calls to Open or Close return without doing
        /// anything.
        /// </summary>
        private volatile bool _running;
        private Thread _pollThread;

        protected RemoteDevice(IRemoteDeviceConnector connector, string desc, ILogger logger)
        {
            _connector = connector;
            Description = desc;
            Logger = logger;
            // Starting in this state makes the first ticks after connect read the status and the
            // calibration before any running-mode request.
            State = ModuleStateType.INIT_WAIT_EE;
            ModuleVersion = string.Empty;
            // Each head polls on its own thread, but the pages keep the heads' latest messages in
            // plain fields and dictionaries: the heads' replies are handled one at a time.
            ConnectorAdapter = new ConnectorAdapter(connector, package => { lock (DispatchLock) HandlePackage(package); });
            // Calibrations start from zero coefficients and an identity matrix; their setters are
            // protected, so only subclasses replace them.
            CamCalib = new CamCalib(new double[19], 0, 0, 0);
            InclCalib = new InclinomterCalib(Matrix4D.Identity, new Vector4D(), Vector3D.Zero, Vector3D.Zero, 0);
            GyroCalib = new GyroCalib();
            // Inclinometer data starts from the Z axis, so InclData has a value before the first
            // reading arrives.
            InclData = new InclinometerData.InclinometerDataBuilder(Vector3D.ZAxis).Build();
            InclRule = new InclinometerRule[0];
            // With no rules and a filter size of one, the rule check starts as passed;
            // HandleNewInclinometerData recomputes it on each reading.
            InclinometerRuleOk = true;
            InclinometerFilterSize = 1;
        }

        public event EventHandler<int> DeviceTypeDetected;
        public event EventHandler<NewRawStatusDataEventArgs> StatusUpdated;
        public event EventHandler<NewRawBatteryChargerStatusDataEventArgs> BatteryChargerStatusUpdate;

        public int Id { get; protected set; }
        public string Type { get; protected set; }
        public string Description { get; protected set; }
        public ILogger Logger { get; }
        public ModuleStateType State { get; protected set; }
        public string ModuleVersion { get; protected set; }
        public double Battery { get; protected set; }
        public bool Connected { get; protected set; }
        public int TimeStamp { get; private set; }
        public bool Disposed { get; private set; }
        public ConnectorAdapter ConnectorAdapter { get; }

        public CamCalib CamCalib { get; protected set; }
        public InclinomterCalib InclCalib { get; protected set; }
        public GyroCalib GyroCalib { get; protected set; }
        public GyroData GyroData { get; protected set; }
        public InclinometerData InclData { get; protected set; }
        public double RotateX { get; protected set; }
        public bool IgnoreCalibrationCounter { get; protected set; }
        public InclinometerRule[] InclRule { get; set; }
        public bool InclinometerRuleOk { get; protected set; }
        public int InclinometerFilterSize { get; set; }
        public double InclinometerStabilityLimit { get; set; }

        /// <summary>Number of EEPROM writes not yet confirmed by the head.</summary>
        public int EEPROMCounter { get; private set; }
        public DateTime EEPROMReadTime { get; private set; }

        public virtual void Open()
        {
            if (_running) return;
            // Subscribes before opening so that a connect during Open is not missed. A link that
            // is already up is handled directly, because its Connected event has already passed.
            _connector.ConnectedChanged += OnConnectedChanged;
            _connector.Open();
            if (_connector.IsConnected) HandleConnect(this, EventArgs.Empty);
            _running = true;
            // A background thread does not keep the process alive. Its name carries the type name
            // and the id as six hex digits; for example, id 0x12AB gives 0012AB.
            _pollThread = new Thread(PollLoop) { IsBackground = true, Name = $"{GetType().Name} {Id:X6}" };
            _pollThread.Start();
        }

        public virtual void Close()
        {
            if (!_running) return;
            _running = false;
            _connector.ConnectedChanged -= OnConnectedChanged;
            // The join is skipped when Close runs on the poll thread itself, since that thread
            // cannot wait for itself. Otherwise it waits up to 2 s for the current tick to end.
            if (_pollThread != Thread.CurrentThread) _pollThread?.Join(2000);
            // Marks the head disconnected and raises a status event, whatever state the link is
            // in.
            HandleDisconnect(this, EventArgs.Empty);
        }

        public Task ChangeChannel(int channel)
        {
            // Runs on a pool thread. The send lock in ConnectorAdapter makes it wait for any
            // request the poll loop has in flight. The task ends when the reply arrives or the
            // handler's timeout passes, and whether a reply came is not visible through the plain
            // Task.
            return Task.Run(() => ConnectorAdapter.Send(new ChangeChannelPackageHandler(new ChangeChannelPackageReceiveAndSendModel((byte)channel))));
        }

        /// <summary>
        /// Only asks for a read; the poll loop performs it on a later tick, ahead of queued writes
        /// and the running mode.
        /// </summary>
        public void ReadEEPROM() => _readEEPROM = true;

        /// <summary>
        /// The queue is left as it is, so queued writes still go out; their replies cannot push the
        /// counter below zero.
        /// </summary>
        public void ClearEEPROMCounter() => EEPROMCounter = 0;

        /// <summary>Queues a write of one 5-byte value at the EEPROM address.</summary>
        public void WriteEEPROM(double value, int address)
        {
            // Counted when the write is queued and lowered when its reply arrives, so the counter
            // tracks writes still awaiting acknowledgement.
            EEPROMCounter++;
            _eepromWrites.Enqueue(new WriteE2PackageSendModel(CreateBytes(value), address));
        }

        /// <summary>Big-endian 32-bit integer.</summary>
        public static int CreateInt(byte[] b) => (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];

        /// <summary>
        /// A 5-byte EEPROM value: a signed exponent byte e, then a big-endian signed 32-bit
        /// mantissa m; the value is m * 2^e.
        /// </summary>
        public static double CreateDouble(byte[] b)
        {
            // Byte 0 is read as a signed exponent. For example, E2 40 00 00 00 gives e = -30 and m
            // = 2^30, so the value is 1.0.
            return CreateInt(new[] { b[1], b[2], b[3], b[4] }) * System.Math.Pow(2, (sbyte)b[0]);
        }

        public static byte[] CreateBytes(double value)
        {
            // Zero and NaN have no finite logarithm, so they become five zero bytes, which
            // CreateDouble reads back as 0.
            if (value == 0 || double.IsNaN(value)) return new byte[5];
            // The exponent scales the absolute value into the range 2^30 to 2^31, so the mantissa
            // uses 31 bits. For example, 1.0 gives e = 0 - 30 = -30 and m = 2^30, which is the
            // bytes E2 40 00 00 00.
            int e = (int)System.Math.Floor(System.Math.Log(System.Math.Abs(value), 2)) - 30;
            int m = (int)System.Math.Round(value / System.Math.Pow(2, e));
            // Casting through sbyte keeps the exponent's two's-complement low byte, and the shifts
            // write m big-endian, the layout that CreateDouble reads.
            return new[] { (byte)(sbyte)e, (byte)(m >> 24), (byte)(m >> 16), (byte)(m >> 8), (byte)m };
        }

        protected void UpdateTimeStamp(int timeStamp) => TimeStamp = timeStamp;

        protected void GenerateStatusEvent(double battery, bool connected)
        {
            // Status events carry the connect flag and the battery level; they are raised on
            // connect, on disconnect and on each idle reply.
            StatusUpdated?.Invoke(this, new NewRawStatusDataEventArgs(new StatusDataMessage(connected, battery)));
        }

        /// <summary>
        /// The bytes 195 to 209 hold a camera's angle corrections, but an inclinometer's serial
        /// number as text; text there marks an inclinometer (0), anything else a camera (1).
        /// </summary>
        protected void DetectDeviceType(double alfaCorr, double gammaCorr, double betaCorr, byte[] serial)
        {
            // Text means every byte is printable ASCII from 0x20 to 0x7E; an empty array also
            // counts as text, because All is true when there are no elements.
            bool isText = serial.All(b => b >= 0x20 && b < 0x7F);
            Logger?.Debug(GetType(), $"{this} device type detection: corrections {alfaCorr} {gammaCorr} {betaCorr}, serial is text: {isText}");
            DeviceTypeDetected?.Invoke(this, isText ? 0 : 1);
        }

        protected void HandleNewInclinometerData(TargetMessagePackageReceiveModel message)
        {
            HandleNewInclinometerData(message.InclinometerVector, message.InclinometerSamples, message.InclinometerTemperature);
        }

        /// <summary>
        /// Averages the last InclinometerFilterSize readings; the reading passes the rules when the
        /// filter is full, every reading lies within InclinometerStabilityLimit of the mean on each
        /// axis, and every inclinometer rule holds for the mean.
        /// </summary>
        protected void HandleNewInclinometerData(Vector3D newRawData, int samples, double temperature)
        {
            Vector3D mean;
            bool full, stable;
            lock (_inclinometerFilter)
            {
                _inclinometerFilter.Enqueue(newRawData);
                // Math.Max keeps at least one reading even when InclinometerFilterSize is zero or
                // negative; lowering the size drops the oldest readings on the next call.
                while (_inclinometerFilter.Count > System.Math.Max(1, InclinometerFilterSize))
                    _inclinometerFilter.Dequeue();
                // Mean of the window; for example, readings (0,0,1) and (0,0,3) give (0,0,2).
                mean = _inclinometerFilter.Aggregate(Vector3D.Zero, (s, v) => s + v) / _inclinometerFilter.Count;
                // Stays false until the window reaches the set size; with a size of zero or less,
                // it is true from the first reading.
                full = _inclinometerFilter.Count >= InclinometerFilterSize;
                // The limit defaults to 0, which counts as stable only when all readings are
                // equal. With a limit of 0.5, Z values of 1 and 3 each lie 1 from their mean of 2,
                // so the window is not stable.
                stable = _inclinometerFilter.All(v => System.Math.Abs(v.X - mean.X) <= InclinometerStabilityLimit &&
                                                     System.Math.Abs(v.Y - mean.Y) <= InclinometerStabilityLimit &&
                                                     System.Math.Abs(v.Z - mean.Z) <= InclinometerStabilityLimit);
            }
            // Built outside the lock from the raw reading and the mean; BuildInclinometerData is
            // virtual, so subclasses can extend it.
            BuildInclinometerData(newRawData, samples, temperature, full, mean);
            // A null rule array counts as no rules, and no rules pass.
            InclinometerRuleOk = full && stable && (InclRule ?? new InclinometerRule[0]).All(r => r.Evaluate(mean));
        }

        protected virtual void BuildInclinometerData(Vector3D newRawData, int samples, double temperature, bool newFull, Vector3D newInc)
        {
            // The builder starts from the previous InclData and overwrites only these fields, so
            // any other fields carry over.
            InclData = new InclinometerData.InclinometerDataBuilder(InclData).WithInc(newInc).WithRawInc(newRawData).Full(newFull)
                .WithTemp(temperature).WithNrOfSamples(samples).Build();
        }

        protected abstract void HandleNewInclinometerData(RawInclinometerData rawInclinometerData);

        protected abstract void HandleRunningMode();

        protected abstract void ParseEEPackage(ReadE2PackageReceiveModel model);

        protected abstract void HandleNewPackage(IPackageReceiveModel package);

        protected abstract Vector4D CreateCameraCalibrationVector(double x, double y, double z);

        protected virtual void HandleConnect(object sender, EventArgs e)
        {
            Connected = true;
            // Every connect starts again from the EEPROM read, so calibration is read afresh
            // before running mode resumes. The poll loop's status read is not repeated.
            State = ModuleStateType.INIT_WAIT_EE;
            GenerateStatusEvent(Battery, Connected);
        }

        protected virtual void HandleDisconnect(object sender, EventArgs e)
        {
            Connected = false;
            GenerateStatusEvent(Battery, Connected);
        }

        private void OnConnectedChanged(object sender, ConnectedChangeType change)
        {
            if (change == ConnectedChangeType.Connected) HandleConnect(sender, EventArgs.Empty);
            else HandleDisconnect(sender, EventArgs.Empty);
        }

        private void HandlePackage(IPackageReceiveModel package)
        {
            switch (package)
            {
                // A status reply records the module version, or an empty string when there is
                // none, and raises the battery-charger event; the state byte is cast directly to
                // the charger enum.
                case ReadCamStatusPackageReceiveModel status:
                    ModuleVersion = status.CamVersion ?? string.Empty;
                    var charger = new BatteryChargerStatus
                    {
                        BatteryTemperature = status.BatteryTemperature,
                        Colomb = status.BatteryGauge,
                        BatteryCharge = status.BatteryLevel,
                        ChargeState = (BatteryChargerStateType)status.BatteryState
                    };
                    BatteryChargerStatusUpdate?.Invoke(this, new NewRawBatteryChargerStatusDataEventArgs(new BatteryChargerStatusDataMessage(charger)));
                    break;
                // The subclass parses the reply, and the time is recorded. RUNNING then lets the
                // poll loop go on to queued writes and the running mode.
                case ReadE2PackageReceiveModel ee:
                    ParseEEPackage(ee);
                    EEPROMReadTime = DateTime.Now;
                    State = ModuleStateType.RUNNING;
                    break;
                // A write acknowledgement lowers the counter, but never below zero.
                case WriteE2PackageSendModel _:
                    if (EEPROMCounter > 0) EEPROMCounter--;
                    break;
                // Idle replies update the battery level and time stamp and raise a status event.
                // Target replies only update the battery level before passing to the subclass.
                case IdlePackageReceiveModel idle:
                    Battery = idle.BatteryCharge;
                    UpdateTimeStamp(idle.TimeStamp);
                    GenerateStatusEvent(Battery, Connected);
                    break;
                case TargetMessagePackageReceiveModel target:
                    Battery = target.Battery;
                    HandleNewPackage(package);
                    break;
                default:
                    HandleNewPackage(package);
                    break;
            }
        }

        private void PollLoop()
        {
            // Local to the loop, so the status is read once per Open and not after each reconnect;
            // until that read succeeds, nothing else is sent.
            bool statusRead = false;
            while (_running)
            {
                try
                {
                    if (!Connected)
                    {
                        // The continue skips the tick sleep at the end of the loop, so each check
                        // while disconnected waits 100 ms.
                        Thread.Sleep(TickMs * 5);
                        continue;
                    }
                    if (!statusRead)
                    {
                        statusRead = ConnectorAdapter.Send(new ReadCamStatusPackageHandler(new ReadCamStatusPackageSendModel()));
                    }
                    else if (State == ModuleStateType.INIT_WAIT_EE || _readEEPROM)
                    {
                        // A failed read leaves both State and the flag unchanged, so it is tried
                        // again on the next tick.
                        if (ConnectorAdapter.Send(new ReadE2PackageHandler(new ReadE2PackageSendModel())))
                            _readEEPROM = false;
                    }
                    else if (_eepromWrites.TryPeek(out var write))
                    {
                        if (ConnectorAdapter.Send(new WriteE2PackageHandler(write)))
                            _eepromWrites.TryDequeue(out _);
                    }
                    else
                    {
                        // Reached only once the status has been read, the EEPROM is loaded and no
                        // writes are queued; the subclass then sends its mode's request.
                        HandleRunningMode();
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the loop carries on, so one failing tick does not end
                    // polling.
                    Logger?.Error(GetType(), $"{this} polling failed: {ex.Message}");
                }
                Thread.Sleep(TickMs);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Disposed) return;
            // Close runs first so that the poll thread stops before the adapter it sends through
            // is detached from the connector.
            Close();
            ConnectorAdapter.Dispose();
            Disposed = true;
        }
    }
}
