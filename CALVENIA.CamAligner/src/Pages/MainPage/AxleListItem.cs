/*
 * Holds a list entry that pairs a measured axle with its axle and frame positions and keeps a
 * translated reference label current. The constructor reads the label from the global language
 * service and subscribes to its language-changed event, and each change reassigns the label so
 * bound views are told to refresh.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.WPFUtilities;

namespace CALVENIA.CamAligner.Pages.MainPage
{
    public class AxleListItem : AxleTypeBase, INotifyPropertyChanged
    {
        public IMeasureAxle Axle;
        public int AxleIndex;
        public int FrameIndex;
        private string _referenceText;

        public event PropertyChangedEventHandler PropertyChanged;

        public AxleListItem()
        {
            _referenceText = Global.LanguageService.Translate.CA_Setup_Tab_Control_Tab_Reference;
            Global.LanguageService.LanguageChanged += GlobalLanguageService_LanguageChanged;
        }

        private void GlobalLanguageService_LanguageChanged(object sender, EventArgs e)
        {
            // Assigns through the property rather than the field so PropertyChanged fires and
            // bound text updates.
            referenceText = Global.LanguageService.Translate.CA_Setup_Tab_Control_Tab_Reference;
        }

        public string referenceText
        {
            get => _referenceText;
            set
            {
                _referenceText = value;
                OnPropertyChanged(nameof(referenceText));
            }
        }

        void OnPropertyChanged([CallerMemberName] string property = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
