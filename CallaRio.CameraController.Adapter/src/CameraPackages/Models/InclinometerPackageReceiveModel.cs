/*
 * Inclinometer reply with op 20 that carries raw inclinometer bytes, a battery byte, a button byte
 * and a device timestamp. The array is stored as given, so later changes the caller makes to it
 * show through InclinometerData.
 */
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class InclinometerPackageReceiveModel : IPackageReceiveModel
    {
        public int Op => 20;
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }
        public byte[] InclinometerData { get; }

        public byte Battery { get; }
        public byte Button { get; }
        public int TimeStamp { get; }

        public InclinometerPackageReceiveModel(byte[] inclinometerData, byte battery, byte button, int timeStamp)
        {
            InclinometerData = inclinometerData;
            Battery = battery;
            Button = button;
            TimeStamp = timeStamp;
        }
    }
}
