/*
 * Base for view models: OnPropertyChanged raises PropertyChanged with the given name, doing
 * nothing when no handler is attached.
 */
using System.ComponentModel;

namespace CALVENIA.TireManagment
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
