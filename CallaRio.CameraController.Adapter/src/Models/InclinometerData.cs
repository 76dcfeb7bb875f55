/*
 * Abstract inclination reading. It stores an inclination vector, a raw vector, a sample count, a
 * temperature and a full flag, and derives camber and beta angles through subclass overrides.
 * Camber, RawCamber and Beta are recomputed on every access, so they follow the axis mapping of
 * whichever concrete subclass was built. The nested builder collects the values, and in Build a
 * flag picks either the inclinometer-device subclass or the camera subclass.
 */
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Models
{
    public abstract class InclinometerData
    {
        protected InclinometerData(Vector3D inc, bool full, double temp, int samples, Vector3D rawInc, bool isHorizontalAlignment)
        {
            Inc = inc;
            Full = full;
            Temp = temp;
            Samples = samples;
            RawInc = rawInc;
            HorizontalAlignment = isHorizontalAlignment;
        }

        public Vector3D Inc { get; }
        public bool Full { get; }
        public double Temp { get; }
        public int Samples { get; }
        /// <summary>
        /// Visible only inside the assembly; outside callers reach raw values only through the
        /// public CalcRawCamber.
        /// </summary>
        internal Vector3D RawInc { get; }
        /// <summary>
        /// Calls the override on every read. Nothing is cached, so repeated reads repeat the
        /// arcsine.
        /// </summary>
        public double Camber => CalcCamber();

        protected abstract double CalcCamber();

        internal double RawCamber => CalcRawCamber();
        public abstract double CalcRawCamber();

        public double Beta => CalcBeta();

        protected abstract double CalcBeta();

        /// <summary>
        /// Shortcuts to the components of Inc, not of RawInc.
        /// </summary>
        public double X => Inc.X;        
        public double Y => Inc.Y;
        public double Z => Inc.Z;
        public bool HorizontalAlignment { get; }
        /// <summary>
        /// Components use six decimals. The raw vector, the alignment and the Full flag are not
        /// printed.
        /// </summary>
        public override string ToString()
        {
            return "InclData: X:" + Inc.X.ToString("F6") +
                    " Y:" + Inc.Y.ToString("F6") +
                    " Z:" + Inc.Z.ToString("F6") +
                " Samples: " + Samples.ToString() +
                " Temp: " + Temp.ToString();
        }
        /// <summary>
        /// These four checks use strict signs, so a component of exactly 0.0 makes both KnobUp and
        /// KnobDown (or LensUp and LensDown) return false.
        /// </summary>
        public bool KnobUp()
        {
            return (Inc.Z > 0.0);
        }
        public bool KnobDown()
        {
            return (Inc.Z < 0.0);
        }
        public bool LensUp()
        {
            return (Inc.Y > 0.0);
        }
        public bool LensDown()
        {
            return (Inc.Y < 0.0);
        }

        internal class InclinometerDataBuilder
        {
            Vector3D _inc;
            bool _full;
            double _temp;
            int _samples;
            Vector3D _rawInc;
            bool _horizontalAlignment;
            bool _isInclinometerDevice;

            /// <summary>
            /// Defaults for a fresh reading: no samples, temperature 25, Full true, non-horizontal
            /// alignment and the camera subclass. The raw vector is zero when none is passed.
            /// </summary>
            internal InclinometerDataBuilder(Vector3D inc, Vector3D raw = new Vector3D())
            {
                _inc = inc;
                _samples = 0;
                _temp = 25;
                _rawInc = raw;
                _full = true;
                _horizontalAlignment = false;
            }

            /// <summary>
            /// Copies only the measurement values. Alignment and device kind are not read from the
            /// instance and start as false, so Build yields a non-horizontal camera subclass unless
            /// WithHorizontalAlignment and WithInclinometerDevice are called.
            /// </summary>
            internal InclinometerDataBuilder(InclinometerData instance)
            {
                _inc = instance.Inc;
                _rawInc = instance.RawInc;
                _samples = instance.Samples;
                _full = instance.Full;
                _temp = instance.Temp;
                _horizontalAlignment = false;
            }

            internal InclinometerDataBuilder WithNrOfSamples(int samples)
            {
                _samples = samples;
                return this;
            }

            internal InclinometerDataBuilder WithTemp(double temp)
            {
                _temp = temp;
                return this;
            }

            internal InclinometerDataBuilder Full(bool full)
            {
                _full = full;
                return this;
            }

            internal InclinometerDataBuilder WithInc(Vector3D inc)
            {
                _inc = inc;
                return this;
            }

            internal InclinometerDataBuilder WithRawInc(Vector3D rawInc)
            {
                _rawInc = rawInc;
                return this;
            }

            internal InclinometerDataBuilder WithHorizontalAlignment(bool isHorizontalAlignment)
            {
                _horizontalAlignment = isHorizontalAlignment;
                return this;
            }

            internal InclinometerDataBuilder WithInclinometerDevice(bool isInclinometerDevice)
            {
                _isInclinometerDevice = isInclinometerDevice;
                return this;
            }

            /// <summary>
            /// The flag set by WithInclinometerDevice alone decides the subclass, and with it which
            /// axes Camber and Beta use.
            /// </summary>
            internal InclinometerData Build()
            {
                if (_isInclinometerDevice)
                {
                    return new InclinometerInclinometerData(_inc,
                                                             _full,
                                                             _temp,
                                                             _samples,
                                                             _rawInc,
                                                             _horizontalAlignment);
                }
                else
                {
                    return new CameraInclinometerData(_inc,
                                                           _full,
                                                           _temp,
                                                           _samples,
                                                           _rawInc,
                                                           _horizontalAlignment);
                }
            }
        }

    }
}
