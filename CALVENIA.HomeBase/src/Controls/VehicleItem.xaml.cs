/*
 * A user control showing one picture and one label: setting Image loads a bitmap from the given
 * resource path, setting Text puts the string into the label, and each setter keeps the raw value
 * for its getter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for VehicleItem.xaml
    /// </summary>
    public partial class VehicleItem : UserControl
    {
        private string _image;
        private string _text;

        public VehicleItem()
        {
            InitializeComponent();
        }

        public string Image
        {
            get => _image;
            set
            {
                _image = value;
                // The "as" cast yields null when the loaded object is not an ImageSource, which
                // leaves the picture empty.
                image1.Source = WPFUtilities.ResourceHelper.LoadBitmapFromResource(value) as ImageSource;
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                label1.Content = value;
            }
        }
    }
}
