/*
 * Holds the picture, caption and selection state of one vehicle entry for data binding. Image and
 * Text raise PropertyChanged on every set. Toggling IsSelected switches ImageId between its plain
 * name and its "_blue" variant and reloads Image from the icon collection, so ImageId must hold a
 * .png file name before selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace CALVENIA.HomeBase.Controls
{
    public class VehicleItemViewModel : INotifyPropertyChanged
    {
        private ImageSource _image;
        private string _text;
        private bool _isSelected = false;

        public event PropertyChangedEventHandler PropertyChanged;

        public ImageSource Image
        {
            get => _image;
            set
            {
                _image = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Image"));
            }
        }
        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Text"));
            }
        }
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Ignoring an unchanged value keeps "_blue" from being inserted twice or removed
                // when it is absent.
                if (_isSelected == value) return;
                _isSelected = value;
                if (_isSelected)
                {
                    // Inserts "_blue" before the extension, e.g. "bus.png" becomes "bus_blue.png";
                    // without ".png", IndexOf returns -1 and Insert throws.
                    ImageId = ImageId.Insert(ImageId.IndexOf(".png"), "_blue");
                    Image = WPFUtilities.ResourceHelper.LoadBitmapFromResource("pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/iCollection/" + ImageId) as ImageSource;
                }
                else
                {
                    // Removes the five characters of "_blue", turning "bus_blue.png" back into
                    // "bus.png".
                    ImageId = ImageId.Remove(ImageId.IndexOf("_blue"), 5);
                    Image = WPFUtilities.ResourceHelper.LoadBitmapFromResource("pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/iCollection/" + ImageId) as ImageSource;
                }
            }
        }
        public string ImageId { get; set; } = string.Empty;
    }
}
