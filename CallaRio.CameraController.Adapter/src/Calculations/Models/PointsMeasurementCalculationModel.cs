/*
 * Immutable bundle that ties together the distances, angle and frame-width results of one points
 * measurement. The constructor is internal, so only this assembly creates instances. The
 * references are stored as given, with no null checks.
 */
namespace CallaRio.CameraController.Adapter.Calculations.Models
{
	/// <summary>
	/// Contains <see cref="DistancesModel"/>, <see cref="DistancesAngleModel"/> and <see cref="PointsMeasurementFrameInformation"/>
	/// </summary>
	public class PointsMeasurementCalculationModel
	{
		public DistancesModel DistancesModel { get; }
		public DistancesAngleModel AngleModel { get; }
		public PointsMeasurementFrameInformation FrameInformation { get; }

		internal PointsMeasurementCalculationModel(DistancesModel distancesModel, DistancesAngleModel angleModel,
			PointsMeasurementFrameInformation frameInformation)
		{
			DistancesModel = distancesModel;
			AngleModel = angleModel;
			FrameInformation = frameInformation;
		}

	}
}
