/*
 * Identifies one device by description, serial number and numeric Id, with value equality over all
 * three fields.
 */
namespace CallaRio.CameraController.Adapter.Models
{
    public class FtdiServerDeviceId
    {
        public FtdiServerDeviceId(string description, string serialNumber, int id)
        {
            Description = description;
            SerialNumber = serialNumber;
            Id = id;
        }

        public string Description { get; }

        public string SerialNumber { get; }

        public int Id { get; }
        public override bool Equals(object obj)
        {
            return (obj is FtdiServerDeviceId other) && Description == other.Description && SerialNumber == other.SerialNumber && Id == other.Id;
        }

        /// <summary>
        /// Hashes only Id, which Equals also compares, so equal objects always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode() + 123;
        }

        public override string ToString()
        {
            // Id prints as eight uppercase hex digits, so 255 becomes 000000FF.
            return string.Format("[{0}>{1} ID:{2:X8} SN:{3}]", nameof(FtdiServerDeviceId), Description, Id, SerialNumber);
        }
    }
}
