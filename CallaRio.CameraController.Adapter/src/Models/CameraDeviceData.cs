/*
 * Immutable snapshot of one camera device status report: button state and click flags, LED states,
 * battery, flash, density and timing values. The constructor is private, so instances come only
 * from the nested builder. The builder starts from defaults or from an existing snapshot via
 * FromInstance, takes values through chained With calls and produces a new object in Build. To
 * change a snapshot, call FromInstance on the old one, then the With calls for the changed fields,
 * then Build.
 */
using System;
using CallaRio.CameraController.Adapter.Enums;

namespace CallaRio.CameraController.Adapter.Models
{
    public class CameraDeviceData
    {
        public CameraOKButtonState OkButtonState { get; }
        public bool ButtonStateChanged { get; }
        public bool Clicked { get; }
        public bool ClickedBoth { get; }

        public bool GreenLed { get; }
        public bool RedLedLeftTop { get; }
        public bool RedLedRightTop { get; }
        public bool RedLedLeftBottom { get; }
        public bool RedLedRightBottom { get; }
        public double Batt { get; }
        public int Flash { get; }
        public int Density { get; }
        public long TimeStamp { get; }
        public double Roundtrip { get; }
        /// <summary>
        /// Comes from the builder. When not set explicitly, it is the local time at which the
        /// builder was created, not the time Build ran.
        /// </summary>
        public DateTime ReceivedTime { get; }
        /// <summary>
        /// Only the button state and battery appear here; LED, flash, density and timing values are
        /// left out of the text.
        /// </summary>
        public override string ToString()
        {
            return 
            " Button:"      + OkButtonState.ToString() +
            " Batt:"        + Batt.ToString();
        }
        /// <summary>
        /// Parameter order matches the argument list in Build exactly. The four LED booleans are
        /// positional and share one type, so reordering either side swaps LEDs without any compile
        /// error.
        /// </summary>
        private CameraDeviceData(CameraOKButtonState okButtonState,
                                    bool buttonStateChanged,
                                    bool clicked,
                                    bool clickedBoth,
                                    bool greenLed,
                                    bool redLedLeftTop,
                                    bool redLedRightTop,
                                    bool redLedLeftBottom,
                                    bool redLedRightBottom,
                                    double batt,
                                    int flash,
                                    int density,
                                    long timeStamp,
                                    double roundtrip,
                                    DateTime receivedTime)
        {
            OkButtonState = okButtonState;
            ButtonStateChanged = buttonStateChanged;
            Clicked = clicked;
            ClickedBoth = clickedBoth;
            GreenLed = greenLed;
            RedLedLeftTop = redLedLeftTop;
            RedLedLeftBottom = redLedLeftBottom;
            RedLedRightTop = redLedRightTop;
            RedLedRightBottom = redLedRightBottom;
            Batt = batt;
            Flash = flash;
            Density = density;
            TimeStamp = timeStamp;
            Roundtrip = roundtrip;
            ReceivedTime = receivedTime;
        }

        /// <summary>
        /// Mutable, chainable collector for CameraDeviceData values. Each With method overwrites
        /// one field and returns the same builder, so one builder can produce several snapshots by
        /// calling Build again after further changes.
        /// </summary>
        internal class CameraDeviceDataBuilder
        {
            /// <summary>
            /// Fields that are never set keep the C# defaults: false for flags, and zero for the
            /// numbers, including TimeStamp and Roundtrip.
            /// </summary>
            CameraOKButtonState _okButtonState;
            bool _buttonStateChanged;
            bool _clicked;
            bool _clickedBoth;
            bool _greenLed;
            bool _redLedLeftTop;
            bool _redLedRightTop;
            bool _redLedLeftBottom;
            bool _redLedRightBottom;
            double _batt;
            int _flash;
            int _density;
            long _timeStamp;
            double _roundtrip;
            DateTime _receivedTime;

            /// <summary>
            /// Only the button state (NONE) and the received time get explicit starting values
            /// here.
            /// </summary>
            internal CameraDeviceDataBuilder()
            {
                _okButtonState = CameraOKButtonState.NONE;
                // Local wall-clock time at builder creation. A builder kept and reused hands this
                // same time to every later Build unless WithReceivedTime replaces it.
                _receivedTime = DateTime.Now;
            }

            /// <summary>
            /// Copies all fifteen values, including ReceivedTime, so a derived snapshot keeps the
            /// original arrival time unless WithReceivedTime is called afterwards.
            /// </summary>
            internal CameraDeviceDataBuilder FromInstance(CameraDeviceData deviceData)
            {
                _okButtonState = deviceData.OkButtonState;
                _buttonStateChanged = deviceData.ButtonStateChanged;
                _clicked = deviceData.Clicked;
                _clickedBoth = deviceData.ClickedBoth;
                _greenLed = deviceData.GreenLed;
                _redLedLeftTop = deviceData.RedLedLeftTop;
                _redLedRightTop = deviceData.RedLedRightTop;
                _redLedLeftBottom = deviceData.RedLedLeftBottom;
                _redLedRightBottom = deviceData.RedLedRightBottom;
                _batt = deviceData.Batt;
                _flash = deviceData.Flash;
                _density = deviceData.Density;
                _timeStamp = deviceData.TimeStamp;
                _roundtrip = deviceData.Roundtrip;
                _receivedTime = deviceData.ReceivedTime;
                return this;
            }

            internal CameraDeviceDataBuilder WithOkButtonState(CameraOKButtonState state)
            {
                _okButtonState = state;
                return this;
            }

            internal CameraDeviceDataBuilder WithButtonStateChanged(bool state)
            {
                _buttonStateChanged = state;
                return this;
            }

            internal CameraDeviceDataBuilder WithClicked(bool state)
            {
                _clicked = state;
                return this;
            }

            internal CameraDeviceDataBuilder WithClickedBoth(bool state)
            {
                _clickedBoth = state;
                return this;
            }

            internal CameraDeviceDataBuilder WithGreenLed(bool state)
            {
                _greenLed = state;
                return this;
            }

            internal CameraDeviceDataBuilder WithRedLedLeftBottom(bool state)
            {
                _redLedLeftBottom = state;
                return this;
            }

            internal CameraDeviceDataBuilder WithRedLedLeftTop(bool state)
            {
                _redLedLeftTop = state;
                return this;
            }

            internal CameraDeviceDataBuilder WithRedLedRightBottom(bool state)
            {
                _redLedRightBottom = state;
                return this;
            }

            internal CameraDeviceDataBuilder WithRedLedRightTop(bool state)
            {
                _redLedRightTop = state;
                return this;
            }

            /// <summary>
            /// Any double is accepted without a range check; the value ends up in Batt as given.
            /// </summary>
            internal CameraDeviceDataBuilder WithBattery(double value)
            {
                _batt = value;
                return this;
            }

            internal CameraDeviceDataBuilder WithFlash(int value)
            {
                _flash = value;
                return this;
            }

            internal CameraDeviceDataBuilder WithDensity(int value)
            {
                _density = value;
                return this;
            }

            /// <summary>
            /// No conversion is applied; TimeStamp carries the value exactly as the caller supplies
            /// it.
            /// </summary>
            internal CameraDeviceDataBuilder WithTimeStamp(long value)
            {
                _timeStamp = value;
                return this;
            }

            /// <summary>
            /// Takes a long and stores it in the double field, so fractional round-trip values
            /// cannot be passed in through this method.
            /// </summary>
            internal CameraDeviceDataBuilder WithRoundTrip(long value)
            {
                _roundtrip = value;
                return this;
            }

            internal CameraDeviceDataBuilder WithReceivedTime(DateTime value)
            {
                _receivedTime = value;
                return this;
            }

            /// <summary>
            /// Each call builds a fresh object from the builder's current values; the builder is
            /// not reset afterwards.
            /// </summary>
            internal CameraDeviceData Build()
            {
                return new CameraDeviceData(_okButtonState,
                                            _buttonStateChanged,
                                            _clicked,
                                            _clickedBoth,
                                            _greenLed,
                                            _redLedLeftTop,
                                            _redLedRightTop,
                                            _redLedLeftBottom,
                                            _redLedRightBottom,
                                            _batt,
                                            _flash,
                                            _density,
                                            _timeStamp,
                                            _roundtrip,
                                            _receivedTime
                                            );                
            }
        }
    }
}
