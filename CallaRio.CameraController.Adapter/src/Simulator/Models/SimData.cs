using System.Collections.Generic;

namespace CallaRio.CameraController.Adapter.Simulator.Models
{
    /// <summary>
    /// One datagram of the camera simulator program: the state of every simulated head.
    /// </summary>
    public class SimData
    {
        public List<CamData> CamDataList { get; set; } = new List<CamData>();
    }

    /// <summary>
    /// A simulated head: its device id, battery, buttons, inclinometer vector (g) and the targets
    /// it sees.
    /// </summary>
    public class CamData
    {
        public int Index { get; set; }
        public byte Battery { get; set; }
        public bool TopButton { get; set; }
        public bool BottomButton { get; set; }
        public double InclX { get; set; }
        public double InclY { get; set; }
        public double InclZ { get; set; }
        public double GyroRoll { get; set; }
        public List<SimTarget> Targets { get; set; } = new List<SimTarget>();
    }

    /// <summary>
    /// A target seen by a simulated head: angles in radians, distance Z in metres.
    /// </summary>
    public class SimTarget
    {
        public double Alpha { get; set; }
        public double Beta { get; set; }
        public double Gamma { get; set; }
        public double Z { get; set; }
        /// <summary>The target type byte the head reports.</summary>
        public byte TargetType { get; set; }
        public byte FitQuality { get; set; }
    }
}
