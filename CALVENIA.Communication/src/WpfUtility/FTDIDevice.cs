/*
 * Device list entry identified by a numeric id, with a device type and a drop flag that notify
 * bindings when they change.
 */
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.Communication.WpfUtility
{
    public class FtdiDevice : WpfCommunicationDevice
    {
        private DeviceType _deviceType;
        private bool _allowDrop;

        public FtdiDevice(int id, bool connected, DeviceType deviceType, bool allowDrop, int index = -1)
        {
            Id = id;
            // Name is the id written as six lower-case hex digits; for example, id 255 gives
            // "0000ff".
            Name = Id.ToString("x6");
            DeviceType = deviceType;
            AllowDrop = allowDrop;
            Connected = connected;
            Index = index;
        }

        /// <summary>
        /// The default of -1 applies only when the private constructor is used; the public
        /// constructor always sets Id.
        /// </summary>
        public int Id { get; set; } = -1;

        private FtdiDevice()
        {
        }

        public bool AllowDrop
        {
            get { return _allowDrop; }
            set
            {
                _allowDrop = value;
                OnPropertyChanged("AllowDrop");
            }
        }

        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set
            {
                _deviceType = value;
                OnPropertyChanged("DeviceType");
            }
        }
    }
}
