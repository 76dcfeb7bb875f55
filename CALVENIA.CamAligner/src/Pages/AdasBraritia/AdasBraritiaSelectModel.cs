/*
 * Holds selection state for one mode, where selection is expressed as border thickness. IsSelected
 * is derived rather than stored, so changing BorderThickness notifies both properties to keep
 * bindings current.
 */
using CALVENIA.WPFUtilities.Annotations;
using System.ComponentModel;

namespace CALVENIA.CamAligner.Pages.AdasBraritia
{
    public class AdasBraritiaSelectModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Starting at 1 means IsSelected starts false.
        /// </summary>
        private int _borderThickness = 1;

        public int BorderThickness
        {
            get { return _borderThickness; }
            set
            {
                _borderThickness = value;
                OnPropertyChanged();
                // IsSelected has no setter of its own, so this line is what tells bindings it may
                // have changed.
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        private readonly AdasBraritiaMode _mode;

        public bool IsSelected
        {
            // Only a thickness of exactly 5 counts as selected, so 4 or 6 reads as false.
            get { return BorderThickness == 5; }
            
        }

        public AdasBraritiaSelectModel(AdasBraritiaMode mode)
        {
            _mode = mode;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
        {
            // Without an explicit name, CallerMemberName supplies the calling property's name.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
