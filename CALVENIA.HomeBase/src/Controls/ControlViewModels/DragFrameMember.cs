/*
 * Represents a draggable frame member with a small flag that raises a change notification and a
 * drag flag that does not.
 */
namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class DragFrameMember : DragObject
    {
        #region Fields
        bool _isSmal = false;
        #endregion
        #region Constructor(s)
        public DragFrameMember(double meterInPixel) : base(meterInPixel)
        { }
        #endregion
        #region Properties
        public bool IsSmal
        {
            get => _isSmal;
            set
            {
                // The notification is skipped when the value is unchanged, so listeners see only
                // real changes.
                if (IsSmal != value)
                {
                    _isSmal = value;
                    OnPropertyChanged("IsSmal");
                }
            }
        }
        public bool CanDrag { get; set; }
        #endregion
    }
}
