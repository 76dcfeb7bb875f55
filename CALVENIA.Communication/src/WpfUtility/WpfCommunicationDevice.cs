using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CALVENIA.Communication.WpfUtility
{
    /// <summary>
    /// Base for devices shown in bound lists; Index and Connected raise PropertyChanged, Name does
    /// not.
    /// </summary>
    public class WpfCommunicationDevice : INotifyPropertyChanged
    {
        private int _index = -1;

        private bool _connected;

        #region INotifyPropertyChanged Members

        /// <summary>
        ///     PropertyChanged event. Must be called when an observable property on an object with either INotifyPropertyChanged
        ///     or INotifyCollectionChanged is set.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Raise the INotifyPropertyChanged.PropertyChanged event so that other parts of the application know that some
        ///     property on an object has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // A blank name raises nothing, so this is a no-op unless a name is passed or inferred
            // from the caller.
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        public string Name { get; set; }

        /// <summary>
        /// -1 means no index is assigned; GetDeviceByIndex never matches it.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set
            {
                _index = value;
                OnPropertyChanged("Index");
            }
        }

        public bool Connected
        {
            get { return _connected; }
            set
            {
                _connected = value;
                OnPropertyChanged("Connected");
            }
        }
    }
}
