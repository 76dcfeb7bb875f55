/*
 * Holds an inclinometer message given at construction; MeasureVehicle starts with one holding
 * null.
 */
using CallaRio.CameraController.Controller.Api;

namespace CALVENIA.CamAligner.Persistence.Measure
{
  public class VehicleSessionData : IVehicleSessionData
  {
    public VehicleSessionData(InclinometerMessage inclinometerData)
    {
      InclinometerData = inclinometerData;
    }

    public InclinometerMessage InclinometerData { get; }
  }
}
