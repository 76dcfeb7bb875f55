/*
 * Groups a gyro transform given at construction with a read-only property for turn and caster KPI
 * calculations.
 */
namespace CALVENIA.CamAligner.Persistence.Measure
{
  using Pages.TurnCasterKPI;
  using CallaRio.CameraController.Adapter.Utility;

  public class SessionTurCalculations : ISessionTurnCalculations
  {
    public TurnCasterKPICalculations Calculations { get; }
    public GyroTransform Gyro { get; }

    public SessionTurCalculations(GyroTransform gyro)
    {
      Gyro = gyro;
    }
  }
}
