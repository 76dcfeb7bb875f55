/*
 * Holds one listed device's name and its selected and connected flags for WPF data binding.
 * Setting Selected or Connected raises PropertyChanged with that property's name, so bound views
 * refresh; Name raises nothing.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CALVENIA.TreadReaderController.WpfUtility
{
    public class WpfTreadReaderDevice : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's name, for example "Selected". A blank or
        /// whitespace name is dropped, so no event carries an empty name.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Plain auto-property, so changes here never reach a bound view.
        /// </summary>
        public string Name { get; set; }

        private bool _selected = false;
        public bool Selected
        {
            get
            {
                return _selected;
            }

            set
            {
                _selected = value;
                OnPropertyChanged();
            }
        }
        private bool _connected;
        public bool Connected
        {
            get
            {
                return _connected;
            }
            set
            {
                _connected = value;
                OnPropertyChanged();
            }
        }
    }
}
