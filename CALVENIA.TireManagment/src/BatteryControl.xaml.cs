/*
 * A user control showing one device's serial number, type icon and battery image; it is its own
 * DataContext, so its XAML binds straight to these properties. Type and Level are write-only
 * inputs that turn values into image sources. They do this through Dispatcher.Invoke, so callers
 * on other threads can set them. Level is mapped to a battery image by percentage bands, and 200
 * selects a no-connection image.
 */
using CALVENIA.TireManagment.Models;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Enums = CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for BatteryControl.xaml
    /// </summary>
    public partial class BatteryControl : UserControl, INotifyPropertyChanged
    {
        int _id;
        string _serialNo;
        /// <summary>
        /// Starting at -1 means the first Level assignment of any other value passes the change
        /// check and loads an image.
        /// </summary>
        double _level = -1;
        ImageSource _deviceImageSrc, _imageSrc;

        public BatteryControl()
        {
            InitializeComponent();
            DataContext = this;
        }


        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                // Id also produces SerialNo as at least six uppercase hex digits; for example, 255
                // gives "0000FF".
                SerialNo = value.ToString("X6");
                _id = value;
                OnPropertyChanged();
            }
        }
        public string SerialNo
        {
            get
            {
                return _serialNo;

            }
            set
            {
                _serialNo = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Only Camera and Inclinometer change the icon; any other value leaves the previous image
        /// in place.
        /// </summary>
        public Enums.DeviceType Type
        {
            set
            {
                switch (value)
                {
                    case Enums.DeviceType.Camera:
                        this.Dispatcher.Invoke(() => DeviceImageSrc = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Camera 55x55.png", UriKind.Relative)));
                        break;
                    case Enums.DeviceType.Inclinometer:
                        this.Dispatcher.Invoke(() => DeviceImageSrc = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Inclinometer 55x55.png", UriKind.Relative)));
                        break;
                }
            }
        }
        public double Level
        {
            set
            {
                // An image is loaded only when the value differs from the last one. _level is
                // updated even when the file is missing and the exception is swallowed, so setting
                // the same value again does not retry. An empty path sets ImageSrc to null.
                if (_level != value)
                {
                    var path = GetBatteryImageFromBatteryLevel(value);
                    try
                    {
                        this.Dispatcher.Invoke(() => ImageSrc = path.Length == 0 ? null : new System.Windows.Media.Imaging.BitmapImage(new Uri(path, UriKind.Relative)));
                    }
                    catch (System.IO.FileNotFoundException) { }
                    _level = value;
                }
            }
        }
        public ImageSource DeviceImageSrc
        {
            get
            {
                return _deviceImageSrc;
            }
            set
            {
                _deviceImageSrc = value;
                OnPropertyChanged();
            }
        }
        public ImageSource ImageSrc
        {
            get
            {
                return _imageSrc;
            }
            set
            {
                _imageSrc = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Each band's lower bound equals the previous band's upper bound, so 1 to 100 has no gaps;
        /// for example, 50 is above 49.9 and at most 66.5, giving batt4. Any value of 1 or below
        /// gives batt0. Only exactly 200 gives the no-connection image, and any other value above
        /// 100, such as 404, returns an empty path.
        /// </summary>
        private string GetBatteryImageFromBatteryLevel(double batteryLevel)
        {
            if (batteryLevel <= 1)
            {
                //too low to work
                return "..\\Resources\\batt0.png";
            }
            else if (batteryLevel > 1 && batteryLevel <= 16.6)
            {
                return "..\\Resources\\batt1.png";
            }
            else if (batteryLevel > 16.6 && batteryLevel <= 33.3)
            {
                return "..\\Resources\\batt2.png";
            }
            else if (batteryLevel > 33.3 && batteryLevel <= 49.9)
            {
                return "..\\Resources\\batt3.png";
            }
            else if (batteryLevel > 49.9 && batteryLevel <= 66.5)
            {
                return "..\\Resources\\batt4.png";
            }
            else if (batteryLevel > 66.5 && batteryLevel <= 83)
            {
                return "..\\Resources\\batt5.png";
            }
            else if (batteryLevel > 83 && batteryLevel <= 100)
            {
                return "..\\Resources\\batt6.png";
            }
            else if (batteryLevel == 200)
            {
                //*** it is no signal from the reader
                return "..\\Resources\\charge_noconnect.png";
            }
            else
                return string.Empty;
        }
    }
}
