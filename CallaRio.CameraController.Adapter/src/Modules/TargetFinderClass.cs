// Stand-in for the camera maker's target finder (vendor image code, plain): it finds no target in
// a CCD picture. It stays in this assembly because its methods take and return the adapter's own
// types. CMOS and simulator heads send finished targets and never use it.
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Models.Structs;
using NORVEDEX.Logging.Core;

namespace CallaRio.CameraController.Adapter.Modules
{
    public class TargetFinderClass
    {
        public TargetFinderClass(ILogger logger)
        {
        }

        public byte Density { get; set; }

        public SegmentInt[] DecodeSegments(byte[] pictureData) => new SegmentInt[0];

        public void SetLensDistortion(double[] lensCalibration)
        {
        }

        public TargetData[] TargetFinder(PictureMessagePackageReceiveModel message) => new TargetData[0];
    }
}
