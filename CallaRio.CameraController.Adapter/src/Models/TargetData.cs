/*
 * Holds one detected target as read-only properties: processed angles and distance, their raw
 * counterparts, a target type, and fit measures. The constructor is private, so instances come
 * from the nested builder, whose numeric fields start as NaN. Any value that is never set
 * therefore stays NaN rather than zero, Segments starts at 0 and the type starts at NONE.
 * TargetVector turns the processed angles and distance into a 3D vector. NoTarget is a shared
 * instance of type NONE.
 */
using System;

using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Math.Core.Structs;

namespace CallaRio.CameraController.Adapter.Models
{
	public class TargetData
	{
		public double Alfa { get; }
		public double Beta { get; }
		public double Gamma { get; }
		public double Z { get; }
		public TargetType Target { get; }

		public double MA { get; }
		public double MB { get; }

		public double RMSError { get; }
		public double Swell { get; }

		internal Int32 Segments { get; }

		internal double RawAlfa { get; }

		internal double RawBeta { get; }

		internal double RawGamma { get; }

		internal double RawZ { get; }

		private TargetData( double alfa, double beta, double gamma, double z, TargetType target, double ma, double mb, double rmsError, double swell, Int32 segments, double rawAlfa, double rawBeta, double rawGamma, double rawZ )
		{
			Alfa = alfa;
			Beta = beta;
			Gamma = gamma;
			Z = z;
			Target = target;
			MA = ma;
			MB = mb;
			RMSError = rmsError;
			Swell = swell;
			RawAlfa = rawAlfa;
			RawBeta = rawBeta;
			RawGamma = rawGamma;
			RawZ = rawZ;
			Segments = segments;
		}

		/// <summary>
		/// Example: Alfa 0, Beta 0 and Z 2 give (0, 2, 0), and Alfa π/2, Beta 0 give roughly (2, 0,
		/// 0). If any angle or Z is NaN, every component is NaN.
		/// </summary>
		public Vector3D TargetVector =>
		new Vector3D(
			System.Math.Sin( Alfa ) * Z,
			System.Math.Cos( Alfa ) * System.Math.Cos( Beta ) * Z,
			System.Math.Sin( Beta ) * Z );

		/// <summary>
		/// Passing raw as true prints the Raw values instead. Angles use six decimals, Z five and
		/// Swell one, formatted in the current culture.
		/// </summary>
		public string ToString(Boolean raw = false)
		{
			return "T: " + Target.ToString() +
									" A:" + (raw ? RawAlfa.ToString( "F6" ) : Alfa.ToString( "F6" )) +
									" B:" + (raw ? RawBeta.ToString( "F6" ) : Beta.ToString( "F6" )) +
									" G:" + (raw ? RawGamma.ToString( "F6" ) : Gamma.ToString( "F6" )) +
									" Z:" + (raw ? RawZ.ToString( "F5" ) : Z.ToString( "F5" )) +
									" Swell:" + Swell.ToString( "F1" );
		}

		/// <summary>
		/// Returned by CameraDataMessage.T when there are no targets. All its numbers are NaN, so
		/// any numeric comparison against them is false.
		/// </summary>
		public static readonly TargetData NoTarget =
					new TargetDataBuilder()
					  .WithTargetType( TargetType.NONE )
					  .Build();

		/// <summary>
		/// Each With method overwrites its fields and returns the same builder, so calls can be
		/// chained and a later call wins over an earlier one.
		/// </summary>
		internal class TargetDataBuilder
		{

			private double _alfa;
			private double _beta;
			private double _gamma;
			private double _z;

			private TargetType _target;

			private double _ma;
			private double _mb;

			private double _rmsError;
			private double _swell;

			private Int32 _segments;

			private double _rawAlfa;
			private double _rawBeta;
			private double _rawGamma;
			private double _rawZ;

			/// <summary>
			/// Processed and raw values are kept separately. Setting one group does not fill the
			/// other, so the raw output of ToString stays NaN unless a raw setter is called.
			/// </summary>
			internal TargetDataBuilder()
			{
				_alfa = Double.NaN;
				_beta = Double.NaN;
				_gamma = Double.NaN;
				_z = Double.NaN;
				_rawAlfa = Double.NaN;
				_rawBeta = Double.NaN;
				_rawGamma = Double.NaN;
				_rawZ = Double.NaN;
				_ma = Double.NaN;
				_mb = Double.NaN;
				_swell = Double.NaN;
				_segments = 0;
				_rmsError = Double.NaN;
				_target = TargetType.NONE;
			}

			internal TargetDataBuilder WithTargetType( TargetType type )
			{
				_target = type;
				return this;
			}

			internal TargetDataBuilder WithMa( double ma )
			{
				_ma = ma;
				return this;
			}

			internal TargetDataBuilder WithMb( double mb )
			{
				_mb = mb;
				return this;
			}

			/// <summary>
			/// Sets MA and MB in one call, the same as calling WithMa and then WithMb.
			/// </summary>
			internal TargetDataBuilder WithM( double a, double b )
			{
				_ma = a;
				_mb = b;
				return this;
			}

			internal TargetDataBuilder WithRmsError( double rmsError )
			{
				_rmsError = rmsError;
				return this;
			}

			internal TargetDataBuilder WithSwell( double swell )
			{
				_swell = swell;
				return this;
			}

			internal TargetDataBuilder WithSegments( Int32 segments )
			{
				_segments = segments;
				return this;
			}

			/// <summary>
			/// Sets all four raw values at once; the single WithRaw methods each change one of
			/// them.
			/// </summary>
			internal TargetDataBuilder WithRawData( double alfa, double beta, double gamma, double z )
			{
				_rawAlfa = alfa;
				_rawBeta = beta;
				_rawGamma = gamma;
				_rawZ = z;
				return this;
			}

			internal TargetDataBuilder WithRawAlfa( double alfa )
			{
				_rawAlfa = alfa;
				return this;
			}

			internal TargetDataBuilder WithRawBeta( double beta )
			{
				_rawBeta = beta;
				return this;
			}

			internal TargetDataBuilder WithRawGamma( double gamma )
			{
				_rawGamma = gamma;
				return this;
			}

			internal TargetDataBuilder WithRawZ( double z )
			{
				_rawZ = z;
				return this;
			}

			/// <summary>
			/// Sets the four processed values read by TargetVector and by the default output of
			/// ToString.
			/// </summary>
			internal TargetDataBuilder WithData( double alfa, double beta, double gamma, double z )
			{
				_alfa = alfa;
				_beta = beta;
				_gamma = gamma;
				_z = z;
				return this;
			}

			internal TargetDataBuilder WithAlfa( double alfa )
			{
				_alfa = alfa;
				return this;
			}

			internal TargetDataBuilder WithBeta( double beta )
			{
				_beta = beta;
				return this;
			}

			internal TargetDataBuilder WithGamma( double gamma )
			{
				_gamma = gamma;
				return this;
			}

			internal TargetDataBuilder WithZ( double z )
			{
				_z = z;
				return this;
			}

			/// <summary>
			/// Copies every field of data, including type, segments and raw values, so a changed
			/// copy can be built. Any setter called before this is overwritten.
			/// </summary>
			internal TargetDataBuilder FromInstance( TargetData data )
			{
				_alfa = data.Alfa;
				_beta = data.Beta;
				_gamma = data.Gamma;
				_z = data.Z;

				_target = data.Target;

				_ma = data.MA;
				_mb = data.MB;

				_rmsError = data.RMSError;
				_swell = data.Swell;
				_segments = data.Segments;

				_rawAlfa = data.RawAlfa;
				_rawBeta = data.RawBeta;
				_rawGamma = data.RawGamma;
				_rawZ = data.RawZ;
				return this;
			}

			/// <summary>
			/// Each call creates a new TargetData from the current fields, so one builder can
			/// produce several targets.
			/// </summary>
			internal TargetData Build()
			{
				return
					new TargetData( _alfa, _beta, _gamma, _z,
							_target, _ma, _mb, _rmsError, _swell, _segments,
							_rawAlfa, _rawBeta, _rawGamma, _rawZ
					);
			}
		}

	}
}
