using System;
using System.ComponentModel;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// One entry of an axle list (axle or frame marker) as the axle-list views show it; Click is called with the item.
    /// </summary>
    public class AxleTypeBase : INotifyPropertyChanged
    {
        private AxleTypes _type;
        private bool _rightSteered;
        private bool _selected;
        private bool _reference;

        public event PropertyChangedEventHandler PropertyChanged;

        public AxleTypes Type { get => _type; set { _type = value; Raise(nameof(Type)); } }
        public bool RightSteered { get => _rightSteered; set { _rightSteered = value; Raise(nameof(RightSteered)); } }
        public bool Selected { get => _selected; set { _selected = value; Raise(nameof(Selected)); } }
        public bool Reference { get => _reference; set { _reference = value; Raise(nameof(Reference)); } }
        public Action<object> Click { get; set; }

        private void Raise(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
