/*
 * Exposes the inclinometer reading kept for a vehicle's measurement session.
 */
using CallaRio.CameraController.Controller.Api;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    public interface IVehicleSessionData
    {
        InclinometerMessage InclinometerData { get; }
    }
}
