/*
 * Immutable status report from the inclinometer device: button state, whether it changed, a
 * battery value, a timestamp and a round-trip value. The private constructor makes the nested
 * builder the only way to create one. The builder starts from explicit defaults or from an
 * existing report.
 */
using CallaRio.CameraController.Adapter.Enums;

namespace CallaRio.CameraController.Adapter.Models
{
    public class InclinometerDeviceData
    {
        public InclinometerOKButtonState ButtonState { get; }
        public bool ButtonStateChanged { get; }
        public double Batt { get; }
        public long TimeStamp { get; }
        /// <summary>
        /// Held as a long, unlike the double Roundtrip of CameraDeviceData, so it carries whole
        /// numbers only.
        /// </summary>
        public long RoundTrip { get; }

        /// <summary>
        /// Prints only the button state and battery, matching the text form of the camera report.
        /// </summary>
        public override string ToString()
        {
            return
            " Button:" + ButtonState.ToString() +
            " Batt:" + Batt.ToString();
        }
        /// <summary>
        /// Battery comes first here, unlike the builder's field order; Build passes the arguments
        /// positionally in this order.
        /// </summary>
        private InclinometerDeviceData(double batt,
                                                InclinometerOKButtonState state,
                                                bool buttonStateChanged,
                                                long timeStamp,
                                                long roundTrip)
        {
            Batt = batt;
            ButtonState = state;
            ButtonStateChanged = buttonStateChanged;
            TimeStamp = timeStamp;
            RoundTrip = roundTrip;
        }

        internal class InclinometerDeviceDataBuilder
        {
            InclinometerOKButtonState _buttonState;
            bool _buttonStateChanged;
            double _batt;
            long _timeStamp;
            long _roundTrip;

            /// <summary>
            /// Every field gets an explicit default: battery 0.0, button NONE, no change, and a
            /// timestamp and round trip of 0.
            /// </summary>
            internal InclinometerDeviceDataBuilder()
            {
                _batt = 0.0;
                _buttonState = InclinometerOKButtonState.NONE;
                _buttonStateChanged = false;
                _timeStamp = 0;
                _roundTrip = 0;
            }

            internal InclinometerDeviceDataBuilder WithButtonState(InclinometerOKButtonState state)
            {
                _buttonState = state;
                return this;
            }
            internal InclinometerDeviceDataBuilder WithButtonStateChanged(bool hasChanged)
            {
                _buttonStateChanged = hasChanged;
                return this;
            }

            internal InclinometerDeviceDataBuilder WithBattery(double battery)
            {
                _batt = battery;
                return this;
            }

            internal InclinometerDeviceDataBuilder WithTimeStamp(long timeStamp)
            {
                _timeStamp = timeStamp;
                return this;
            }
            internal InclinometerDeviceDataBuilder WithRoundTrip(long roundTrip)
            {
                _roundTrip = roundTrip;
                return this;
            }

            /// <summary>
            /// Copies battery, button state, timestamp and round trip from the given report,
            /// overwriting those builder fields.
            /// </summary>
            internal InclinometerDeviceDataBuilder FromInstance(InclinometerDeviceData instance)
            {
                _batt = instance.Batt;
                _buttonState = instance.ButtonState;
                _timeStamp = instance.TimeStamp;
                _roundTrip = instance.RoundTrip;
                return this;
            }

            /// <summary>
            /// Each call makes a new report from the current values; the builder stays usable for
            /// further changes.
            /// </summary>
            internal InclinometerDeviceData Build()
            {
                return new InclinometerDeviceData(_batt,
                                                    _buttonState,
                                                    _buttonStateChanged,
                                                    _timeStamp,
                                                    _roundTrip);
            }
        }
        
    }
}
