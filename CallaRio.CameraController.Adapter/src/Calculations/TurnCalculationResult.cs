/*
 * Outcome codes of a turn calculation; Ok shares Success's value, zero.
 */
namespace CallaRio.CameraController.Adapter.Calculations
{
    public enum TurnCalculationResult
    {
        Success,
        IncorrectData,
        UnknownFailure,
        NoTurnData,
        InternalError,

        Ok = Success
    }
}
