/*
 * Holds the front and rear camera messages for one wheel together with toe, camber and position.
 * ToeCamberCalculator computes these once in the constructor from both messages and the
 * inclinometer compensation, which defaults to 0.0 and is kept alongside the results. All
 * properties are read-only, so a new instance is needed whenever the inputs change.
 */
namespace CALVENIA.CamAligner.Persistence.Measure
{
  using CallaRio.CameraController.Adapter.Calculations;
  using CallaRio.CameraController.Adapter.Messages;
  using CallaRio.CameraController.Math.Core.Structs;

  public class WheelSessionData : IWheelSessionData
  {
    public WheelSessionData(CameraDataMessage front, CameraDataMessage rear, double inclinometerCompensation = 0.0)
    {
      FrontData = front;
      RearData = rear;
      // The stored compensation is the same value passed to the calculator, so it reflects what
      // the toe and camber were computed with.
      var calculations = ToeCamberCalculator.CalculateToeCamber(front, rear, inclinometerCompensation);
      ToeMmm = calculations.Toe;
      CamberMmm = calculations.Camber;
      Position = calculations.Position;
      InclinometerCompensation = inclinometerCompensation;
    }

    public double ToeMmm { get; }
    public double CamberMmm { get; }
    public double InclinometerCompensation { get; }
    public CameraDataMessage FrontData { get; }
    public CameraDataMessage RearData { get; }
    public Vector3D Position { get; }

    public double RightRunoutToeFactorMmm { get; }

    public double LeftRunoutToeFactorMmm { get; }

    public double RightRunoutCamberFactorDegrees { get; }

    public double LeftRunoutCamberFactorDegrees { get; }
  }
}
