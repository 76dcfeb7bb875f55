using System.Collections.Generic;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.CamAligner.Persistence.Criteria
{
    /// <summary>
    /// The vehicle's tolerance criteria: one CriteriaFrame per frame, in frame number order.
    /// </summary>
    public interface ICriteriaVehicle
    {
        IList<CriteriaFrame> Frames { get; }
        FrameType FrameType { get; }
        VehicleTypes VehicleType { get; }
        bool RightHandDrive { get; }
    }
}
