/*
 * A WPF user control that shows a device icon and a battery image, with itself as its binding
 * source. Setting Id also derives SerialNo as hexadecimal text. Type and Level can only be
 * written; each picks a relative image path and builds the BitmapImage through Dispatcher.Invoke.
 * The backing properties then raise PropertyChanged so the XAML bindings refresh.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CallaRio.CameraController.Controller.Enums;

namespace CALVENIA.CamAligner.Controls
{
    /// <summary>
    /// Interaction logic for BatteryControl.xaml
    /// </summary>
    public partial class BatteryControl : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the name of the calling property setter, so the setters pass
        /// no argument.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private int _id;
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                // "X6" gives uppercase hex padded to at least six digits, e.g. 255 becomes
                // "0000FF"; larger values produce more digits. SerialNo is set first, so its
                // change notice fires before the one for Id.
                SerialNo = value.ToString("X6");
                _id = value;
                OnPropertyChanged();
            }
        }

        private string _serialNo;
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

        public DeviceType Type
        {
            set
            {
                // Only Camera and Inclinometer change the icon; any other value leaves the
                // previous icon in place.
                switch (value)
                {
                    case DeviceType.Camera:
                        // Invoke runs synchronously on the control's UI thread, so the bitmap is
                        // created on the thread that owns the control.
                        this.Dispatcher.Invoke(() =>
                        {
                            DeviceImageSrc = new BitmapImage(new Uri(@"..\Resources\Camera 55x55.png", UriKind.Relative));
                        });
                        break;
                    case DeviceType.Inclinometer:
                        this.Dispatcher.Invoke(() =>
                        {
                            DeviceImageSrc = new BitmapImage(new Uri(@"..\Resources\Inclinometer 55x55.png", UriKind.Relative));
                        });
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Starting at -1 means the first assignment of any other value, including 0, loads an
        /// image.
        /// </summary>
        private double _level = -1;

        public double Level
        {
            set
            {
                // An exact double comparison, so writing the same level again skips rebuilding the
                // image.
                if (_level != value)
                {
                    Uri uri = new Uri(GetBatteryImageFromBatteryLevel(value), UriKind.Relative);
                    this.Dispatcher.Invoke(() =>
                    {
                        ImageSrc = new BitmapImage(uri);
                    });
                    _level = value;
                }
            }
        }

        private ImageSource _deviceImageSrc;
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

        private ImageSource _imageSrc;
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

        public BatteryControl()
        {
            InitializeComponent();
            // Binding the control to itself lets the XAML bind directly to SerialNo, ImageSrc and
            // DeviceImageSrc.
            this.DataContext = this;
        }

        private string GetBatteryImageFromBatteryLevel(double batteryLevel)
        {
            string src;

            // Levels of 1 or below, including negatives, use batt0. Levels above 1 fall into six
            // bands of about 16.6 each; for example, 50 is above 49.9 and at most 66.5, so it uses
            // batt4. Levels above 100, and NaN, fail every test and use charge_noconnect.
            if (batteryLevel <= 1) src = @"..\Resources\batt0.png";
            else if (batteryLevel > 1 && batteryLevel <= 16.6) src = @"..\Resources\batt1.png";
            else if (batteryLevel > 16.6 && batteryLevel <= 33.3) src = @"..\Resources\batt2.png";
            else if (batteryLevel > 33.3 && batteryLevel <= 49.9) src = @"..\Resources\batt3.png";
            else if (batteryLevel > 49.9 && batteryLevel <= 66.5) src = @"..\Resources\batt4.png";
            else if (batteryLevel > 66.5 && batteryLevel <= 83) src = @"..\Resources\batt5.png";
            else if (batteryLevel > 83 && batteryLevel <= 100) src = @"..\Resources\batt6.png";
            else src = @"..\Resources\charge_noconnect.png";

            return src;
        }
    }
}
