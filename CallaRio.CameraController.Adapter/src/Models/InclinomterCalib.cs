/*
 * Holds inclinometer calibration values as read-only properties set once by the constructor: a 4D
 * matrix, a 4D vector, two zero vectors and an X rotation. The nested builder keeps the same five
 * values in mutable fields. It can be seeded from an existing instance, adjusted value by value,
 * and turned into a new instance with Build, so an adjusted calibration is a new object rather
 * than a changed one.
 */
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;
using CALVENIA.Metadata.Attributes;
using System.Xml.Serialization;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;

namespace CallaRio.CameraController.Adapter.Models
{
    public class InclinomterCalib
    {
        
        public Matrix4D Sprim { get; }
        public Vector4D Bprim { get; }
        public Vector3D ZeroUp { get; }
        public Vector3D ZeroDown { get; }
        public double RotateX { get; }
               
        public InclinomterCalib( Matrix4D sprim, Vector4D bprim, Vector3D zeroUp, Vector3D zeroDown, double rotateX )
        {
            Sprim = sprim;
            Bprim = bprim;
            ZeroUp = zeroUp;
            ZeroDown = zeroDown;
            RotateX = rotateX;
        }

        /// <summary>
        /// Fields stay at their type defaults until set, and Build can be called at any point with
        /// whatever values the fields hold then.
        /// </summary>
        internal class InclinomterCalibBuilder
        {
            private Matrix4D _sprim;
            private Vector4D _bprim;
            private Vector3D _zeroUp;
            private Vector3D _zeroDown;
            private double _rotateX;

            /// <summary>
            /// Copies all five values from instance, overwriting any earlier With calls, so call it
            /// first and apply single changes after it.
            /// </summary>
            internal InclinomterCalibBuilder FromInstance(InclinomterCalib instance)
            {
                _sprim = instance.Sprim;
                _bprim = instance.Bprim;
                _zeroDown = instance.ZeroDown;
                _zeroUp = instance.ZeroUp;
                _rotateX = instance.RotateX;
                return this;
            }

            internal InclinomterCalibBuilder WithSprim( Matrix4D value )
            {
                _sprim = value;
                return this;
            }

            internal InclinomterCalibBuilder WithBprim( Vector4D value )
            {
                _bprim = value;
                return this;
            }

            internal InclinomterCalibBuilder WithZeroDown( Vector3D value )
            {
                _zeroDown = value;
                return this;
            }

            internal InclinomterCalibBuilder WithZeroUp( Vector3D value )
            {
                _zeroUp = value;
                return this;
            }

            /// <summary>
            /// Replaces only the X component of the stored zero-up vector and keeps its existing Y
            /// and Z, so call it after WithZeroUp or FromInstance.
            /// </summary>
            internal InclinomterCalibBuilder WithZeroUpX( double value )
            {
                _zeroUp.X = value;
                return this;
            }

            /// <summary>
            /// Does the same as WithZeroUpX, but for the zero-down vector.
            /// </summary>
            internal InclinomterCalibBuilder WithZeroDownX( double value )
            {
                _zeroDown.X = value;
                return this;
            }

            internal InclinomterCalibBuilder WithRotateX( double value )
            {
                _rotateX = value;
                return this;
            }


            /// <summary>
            /// Each call returns a separate instance, so one builder can produce several variants.
            /// </summary>
            internal InclinomterCalib Build()
            {
                return new InclinomterCalib( _sprim, _bprim, _zeroUp, _zeroDown, _rotateX );
            }
        }
    }
}
