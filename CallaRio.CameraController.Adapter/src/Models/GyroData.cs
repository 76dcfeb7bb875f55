/*
 * Immutable gyro reading: a computed value, raw up, down and AD counts, a temperature, an alpha
 * angle, a drift status and a last sync time. Instances come only from the nested builder. The
 * builder starts from fixed defaults or copies an existing reading, then overwrites fields through
 * chained With calls before Build.
 */
using System;
using CallaRio.CameraController.Adapter.Enums;

namespace CallaRio.CameraController.Adapter.Models
{
    public class GyroData
    {
        public double GyroValue { get; }
        public int GyroUp { get; }
        public int GyroDn { get; }
        public int GyroAD { get; }
        public int GyroTemp { get; }
        public double AlphaAngle { get; }
        public GyroStatus Status { get; }        
        public DateTime LastSync { get; }

        /// <summary>
        /// Only GyroValue is printed; counts, status and sync time are left out of the text.
        /// </summary>
        public override string ToString()
        {
            return
            " GyroAngle:"      + GyroValue.ToString();
        }

        /// <summary>
        /// Private, so GyroDataBuilder is the only way to create readings. The argument order must
        /// match the call in Build.
        /// </summary>
        private GyroData(double gyroValue,
                                    int gyroUp,
                                    int gyroDn,
                                    int gyroAd,
                                    int gyroTemp,
                                    double alphaAngle,
                                    GyroStatus status,
                                    DateTime lastSync)
        {
            GyroValue = gyroValue;
            GyroUp = gyroUp;
            GyroDn = gyroDn;
            GyroAD = gyroAd;
            GyroTemp = gyroTemp;
            AlphaAngle = alphaAngle;
            Status = status;
            LastSync = lastSync;
        }

        /// <summary>
        /// Mutable, chainable builder. Each With call overwrites one field and returns the same
        /// builder, and Build can be called repeatedly to get separate snapshots.
        /// </summary>
        internal class GyroDataBuilder
        {
            double _gyroValue;
            int _gyroUp;
            int _gyroDn;
            int _gyroAd;
            int _gyroTemp;
            double _alphaAngle;
            GyroStatus _status;
            DateTime _lastSync;
            
            /// <summary>
            /// A new reading starts with DriftNotCompensated and a LastSync of DateTime.MinValue,
            /// which callers can compare against to tell that no sync time was set. Numeric fields
            /// start at 0.
            /// </summary>
            internal GyroDataBuilder()
            {
                _status = GyroStatus.DriftNotCompensated;
                _lastSync = DateTime.MinValue;
            }

            /// <summary>
            /// Copies all eight values, including status and LastSync, so a derived reading keeps
            /// them unless later With calls replace them.
            /// </summary>
            internal GyroDataBuilder FromInstance(GyroData gyroData)
            {
                _gyroValue = gyroData.GyroValue;
                _gyroUp = gyroData.GyroUp;
                _gyroDn = gyroData.GyroDn;
                _gyroAd = gyroData.GyroAD;
                _gyroTemp = gyroData.GyroTemp;
                _alphaAngle = gyroData.AlphaAngle;
                _status = gyroData.Status;
                _lastSync = gyroData.LastSync;
                return this;
            }
            internal GyroDataBuilder WithGyroValue(double gyroValue)
            {
                _gyroValue = gyroValue;
                return this;
            }

            internal GyroDataBuilder WithGyroUp(int gyroUp)
            {
                _gyroUp = gyroUp;
                return this;
            }

            internal GyroDataBuilder WithGyroDn(int gyroDn)
            {
                _gyroDn = gyroDn;
                return this;
            }

            internal GyroDataBuilder WithGyroAd(int gyroAd)
            {
                _gyroAd = gyroAd;
                return this;
            }

            internal GyroDataBuilder WithGyroTemp(int gyroTemp)
            {
                _gyroTemp = gyroTemp;
                return this;
            }

            internal GyroDataBuilder WithAlphaAngle(double value)
            {
                _alphaAngle = value;
                return this;
            }

            internal GyroDataBuilder WithStatus(GyroStatus value)
            {
                _status = value;
                return this;
            }

            /// <summary>
            /// Stored as given. No time zone conversion is applied, and there is no ordering check
            /// against an earlier sync.
            /// </summary>
            internal GyroDataBuilder WithLastSync(DateTime value)
            {
                _lastSync = value;
                return this;
            }

            /// <summary>
            /// Creates a new GyroData from the current builder values without resetting the
            /// builder.
            /// </summary>
            internal GyroData Build()
            {
                return new GyroData(_gyroValue,
                                            _gyroUp,
                                            _gyroDn,
                                            _gyroAd,
                                            _gyroTemp,
                                            _alphaAngle,
                                            _status,
                                            _lastSync
                                            );
            }
        }
    }
}
