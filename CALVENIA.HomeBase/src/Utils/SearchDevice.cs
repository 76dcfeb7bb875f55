/*
 * Holds search state for a device entry in a form that bindings can observe. Only Searching raises
 * PropertyChanged when set; Index and Selected change without notifying anyone.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CALVENIA.HomeBase.Utils
{
    public class SearchDevice : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // A blank name is skipped, so a call that passes an empty or whitespace name raises
            // nothing.
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private bool _searching = false;
        public bool Searching
        {
            get => _searching;
            set
            {
                // The event fires on every set, even when the value is unchanged.
                _searching = value;
                OnPropertyChanged();
            }
        }

        public int Index { get; set; } = -1;
        public bool Selected { get; set; }
    }
}
