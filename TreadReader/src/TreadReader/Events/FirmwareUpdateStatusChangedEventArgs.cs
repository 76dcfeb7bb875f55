/*
 * Event data for firmware update progress. Once Finished is true, ToString shows "-" whatever
 * Progress holds; otherwise Progress is shown with two decimals in the current culture, so 42.5
 * gives "42.50%".
 */
namespace TreadReader.Events
{
    public class FirmwareUpdateStatusChangedEventArgs
    {
        public bool Finished;
        public double Progress;

        public FirmwareUpdateStatusChangedEventArgs()
        {

        }

        public FirmwareUpdateStatusChangedEventArgs(bool finished, double progress)
        {
            Finished = finished;
            Progress = progress;
        }

        public override string ToString()
        {
            if (Finished)
                return "-";
            return Progress.ToString("0.00") + "%";
        }
    }
}
