/*
 * Drives an inclinometer unit reached through a remote-device connector, and turns its packets
 * into calibrated readings and button states. On each running cycle HandleRunningMode sends an
 * idle or inclinometer request based on ActualMode, then adopts WantedMode. Op-20 replies take
 * this path: raw values are corrected with the Sprim/Bprim calibration, handed to the base class's
 * processing, stored through BuildInclinometerData, and merged into _deviceData with the decoded
 * button. Then NewInclinometerMessage and a status event are raised. ParseEEPackage rebuilds
 * InclCalib from an EEPROM dump, and the calibrate methods measure offsets against its zero
 * points, writing them only when not a dry run.
 */
using System;
using CallaRio.CameraController.Adapter.CameraPackages;
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Rules;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;
using NORVEDEX.Logging.Core;
using InclinometerMode = CallaRio.CameraController.Adapter.Enums.InclinometerMode;
using InclinometerOKButtonState = CallaRio.CameraController.Adapter.Enums.InclinometerOKButtonState;

#pragma warning disable 67

namespace CallaRio.CameraController.Adapter.Modules
{
    public class InclinometerRemoteDevice : RemoteDevice
    {
        public event EventHandler<NewRawInclinometerDataEventArgs> NewInclinometerMessage;

        private InclinometerMode _actualMode;

        /// <summary>
        /// Immutable snapshot of battery, timestamp, round trip and button; each packet rebuilds it
        /// from the previous instance.
        /// </summary>
        private InclinometerDeviceData _deviceData;

        public InclinometerMode WantedMode { get; set; }

        public InclinometerOKButtonState ButtonState { get; private set; }


        public InclinometerRemoteDevice(IRemoteDeviceConnector connector, int id, string desc, NORVEDEX.Logging.Core.ILogger logger)
            : base(connector, desc, logger)
        {
            ActualMode = InclinometerMode.NONE;
            Type = "tc_l_inclinometer";
            IgnoreCalibrationCounter = true;
            Id = id;
            // Starts with an empty device-data snapshot, so FromInstance in handleNewDeviceData
            // always has a source.
            _deviceData = new InclinometerDeviceData.InclinometerDeviceDataBuilder().Build();
        }

        public void SetDefault()
        {
            // A filter size of 1 and an empty rule array leave readings unfiltered and unchecked
            // by rules.
            InclinometerFilterSize = 1;
            InclinometerStabilityLimit = 0.01;
            InclRule=new InclinometerRule[0];
        }

        public InclinometerMode ActualMode
        {
            get { return _actualMode; }
            set
            {
                // Assigning the current mode is a no-op, so the debug log fires only on a real
                // change.
                if (_actualMode == value) return;
                Logger?.Debug(GetType(), $"New InclinometerMode: {value}");
                _actualMode = value;
            }
        }


        public InclinomterCalib GetCurrentInclinometerCalibration()
        {
            return new InclinomterCalib(InclCalib.Sprim, InclCalib.Bprim, InclCalib.ZeroUp, InclCalib.ZeroDown, RotateX);
        }


        /// <summary>
        /// Takes the calibrated Y of incData.RawInc as the new zero, e.g. Y = 0.5 and ZeroUp.Y =
        /// 0.2 give changeUp = 0.3. With performDryRun left true nothing is written, so the offsets
        /// can be previewed first.
        /// </summary>
        public double CalibrateInclinometerSteeringWheel(InclinometerData incData, ref double delta, ref double changeUp, ref double changeDown, bool performDryRun = true)
        {
            var Y2 = incData.RawInc.Y;
            delta = Y2;
            changeUp = delta - InclCalib.ZeroUp.Y;
            changeDown = delta - InclCalib.ZeroDown.Y;
            SetVerticalPositionZero(Y2, !performDryRun);
            return Y2;
        }

        public void SetVerticalPositionZero(double zeroY, bool store = true)
        {
            // Dry runs return before any EEPROM write or re-read.
            if (!store) return;
            // The same value goes to two addresses, and ReadEEPROM follows so the device's stored
            // state can be read back.
            WriteEEPROM(zeroY, 290);
            WriteEEPROM(zeroY, 305);
            ReadEEPROM();
        }

        /// <summary>
        /// Unlike the steering-wheel path, RotateX is updated in memory even on a dry run; only the
        /// EEPROM write is skipped.
        /// </summary>
        public void CalibrateInclinometerCamber(double deltaRawCamber, ref double changeUp, ref double changeDown, bool performDryRun = true)
        {
            changeUp = deltaRawCamber - InclCalib.ZeroUp.X;
            changeDown = deltaRawCamber - InclCalib.ZeroDown.X;
            RotateX = deltaRawCamber;
            SetHorizontalPositionZero(deltaRawCamber, !performDryRun);
        }

        public void SetHorizontalPositionZero(double deltaRawCamber, bool store = true)
        {
            if (!store) return;
            // As with the vertical zero, the same value is written to both zero points' X slots.
            WriteEEPROM(deltaRawCamber, 285);
            WriteEEPROM(deltaRawCamber, 300);
            ReadEEPROM();
        }

        protected override void HandleRunningMode()
        {
            // The packet sent matches the mode at the start of the cycle. A mode not listed here
            // sends nothing that cycle.
            switch (ActualMode)
            {
                case InclinometerMode.NONE:
                case InclinometerMode.IDLE:
                    {
                        var package = new IdlePackageSendModel(false, false);
                        ConnectorAdapter.Send(new IdlePackageHandler(package));
                        break;
                    }
                case InclinometerMode.INCLINOMETER:
                    {
                        var package = new InclinometerPackageSendModel();
                        ConnectorAdapter.Send(new InclinometerPackageHandler(package));
                        break;
                    }
            }

            // WantedMode takes effect only on the next cycle, because this assignment comes after
            // the send.
            ActualMode = WantedMode;
        }

        protected override void HandleConnect(object sender, EventArgs e)
        {
            // Resetting to NONE means the first cycle after a connect or disconnect sends an idle
            // package until WantedMode is adopted.
            ActualMode = InclinometerMode.NONE;

            base.HandleConnect(this, e);
        }

        protected override void HandleDisconnect(object sender, EventArgs e)
        {
            ActualMode = InclinometerMode.NONE;

            base.HandleDisconnect(sender, e);
        }

        protected void handleNewDeviceData(InclinometerPackageReceiveModel inclinometerPackage)
        {

            // Kept so a button change between two packets can be flagged in the device data.
            var lastButtonState = ButtonState;
            // Only exact byte values are matched, so a combined value such as 0x14 falls to the
            // default and reads as NONE.
            switch (inclinometerPackage.Button)
            {
                case 0x00:
                    ButtonState = InclinometerOKButtonState.NONE;
                    break;
                case 0x04:
                    ButtonState = InclinometerOKButtonState.OK;
                    break;
                case 0x10:
                    ButtonState = InclinometerOKButtonState.BUTTON_GREEN;
                    break;
                case 0x20:
                    ButtonState = InclinometerOKButtonState.BUTTON_2;
                    break;
                case 0x40:
                    ButtonState = InclinometerOKButtonState.BUTTON_1;
                    break;
                case 0x80:
                    ButtonState = InclinometerOKButtonState.BUTTON_RED;
                    break;
                default:
                    ButtonState = InclinometerOKButtonState.NONE;
                    break;
            }

            _deviceData = new InclinometerDeviceData.InclinometerDeviceDataBuilder().
                FromInstance(_deviceData).
                WithBattery(inclinometerPackage.Battery).
                WithTimeStamp(inclinometerPackage.TimeStamp).
                WithRoundTrip(inclinometerPackage.GetRoundTrip()).
                WithButtonState(ButtonState).
                WithButtonStateChanged(lastButtonState != ButtonState).Build();
        }

        protected override void ParseEEPackage(ReadE2PackageReceiveModel model)
        {
            // 0x3A (58) slots are allocated but only 0x39 (57) are filled, so d[57] stays 0. Each
            // value is 5 bytes from offset 0x64 (100), e.g. d[22] starts at 100 + 22*5 = 210 and
            // the last read ends at byte 384.
            var d = new double[0x3A];
            var data = new byte[5];
            for (int pos = 0x64, i = 0; i < 0x39; i++)
            {
                Array.Copy(model.EEData, pos, data, 0, 5);
                d[i] = CreateDouble(data);
                pos += 5;
            }
            // d[22]..d[33] fill the first three rows; the bottom row is zero.
            var m = new Matrix4D(d[22], d[23], d[24], d[25], d[26], d[27], d[28], d[29], d[30], d[31], d[32], d[33], 0, 0, 0, 0);
            var mX = TransformationD.RotateX(d[46]);
            var mY = TransformationD.RotateY(d[47]);
            var mZ = TransformationD.RotateZ(d[48]);
            RotateX = d[46];
            var offsetDown = new Vector4D(d[34], d[35], d[36], 0.0);
            var offsetUp = new Vector4D(d[43], d[44], d[45], 0.0);
            // Transposing each rotation matrix gives its inverse, so the stored angles are undone
            // in X·Y·Z order.
            mX.Transpose();
            mY.Transpose();
            mZ.Transpose();
            var rotMatrix = mX * mY * mZ;
            // Arguments follow the order used in GetCurrentInclinometerCalibration: Sprim =
            // rotation·m, Bprim = rotated d[34..36] plus d[43..45], ZeroUp from d[37..39],
            // ZeroDown from d[40..42].
            InclCalib = new InclinomterCalib(rotMatrix * m, rotMatrix * offsetDown + offsetUp, new Vector3D(d[37], d[38], d[39]), new Vector3D(d[40], d[41], d[42]), RotateX);
        }

        protected override void HandleNewPackage(IPackageReceiveModel package)
        {
            // Packets with any other op are dropped silently; only op-20 packets of the wrong
            // class are logged.
            if (package.Op != 20) return;
            if (package is InclinometerPackageReceiveModel inclinometerPackage)
            {
                // Data and device state are updated before the event so subscribers receive the
                // new InclData and _deviceData.
                HandleNewInclinometerPackage(inclinometerPackage);
                UpdateTimeStamp(inclinometerPackage.TimeStamp);
                NewInclinometerMessage?.Invoke(this, new NewRawInclinometerDataEventArgs(new InclinometerDataMessage(InclData, _deviceData)));
                GenerateStatusEvent(Battery, Connected);
                return;
            }
            Logger?.Warning($"{this} Received package is not of expected type ({nameof(InclinometerPackageReceiveModel)})");
        }

        protected override void HandleNewInclinometerData(RawInclinometerData rawInclinometerData)
        {
            // Applies the affine correction Sprim·raw + Bprim and keeps its first three components
            // as the vector for the shared processing path.
            var raw = InclCalib.Sprim * rawInclinometerData.Data + InclCalib.Bprim;
            var rawVector = new Vector3D(raw[0], raw[1], raw[2]);
            HandleNewInclinometerData(rawVector, rawInclinometerData.Samples, rawInclinometerData.Temperature);
        }

        private void HandleNewInclinometerPackage(InclinometerPackageReceiveModel inclinometerPackage)
        {
            var dataModel = new RawInclinometerData(inclinometerPackage.InclinometerData);

            // Inclinometer values are processed before the button, so both are current before the
            // caller raises its event.
            HandleNewInclinometerData(dataModel);
            handleNewDeviceData(inclinometerPackage);
            Logger?.Debug(GetType(), $"{this} handled inclinometer package");
        }

        protected override void BuildInclinometerData(Vector3D newRawData, int samples, double temperature, bool newFull, Vector3D newInc)
        {
            // Builds on the previous InclData and flags the result as a horizontally aligned
            // inclinometer device.
            InclData = new InclinometerData.InclinometerDataBuilder(InclData).WithInc(newInc).WithRawInc(newRawData).Full(newFull).WithTemp(temperature).WithNrOfSamples(samples).WithHorizontalAlignment(true).WithInclinometerDevice(true).Build();
        }

        public override string ToString()
        {
            // Id is shown as 8 lowercase hex digits, e.g. 255 becomes 000000ff.
            return $"[{nameof(InclinometerRemoteDevice)} Id:{Id:x8}]";
        }

        protected override Vector4D CreateCameraCalibrationVector(double x, double y, double z)
        {
            // Inputs are ignored; this device always contributes a zero vector.
            return new Vector4D(0, 0, 0, 0);
        }
    }
}
