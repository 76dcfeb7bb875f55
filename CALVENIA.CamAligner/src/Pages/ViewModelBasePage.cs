/*
 * Base for page view models that raises PropertyChanged for bindings, exposes
 * LanguageService.Translate and Switcher.SwitchCommand, and makes derived pages supply async
 * activate and deactivate steps.
 */
using System.Windows.Input;
using System.ComponentModel;
using static CALVENIA.CamAligner.Global;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace CALVENIA.CamAligner.Pages
{
    public abstract class ViewModelBasePage : INotifyPropertyChanged
    {
        public dynamic Language => LanguageService.Translate;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling property's name when no name is passed.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "") =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public ICommand SwitchCommand { get; } = Switcher.SwitchCommand;

        public abstract Task ActivateAsync();
        public abstract Task DeActivateAsync();
    }
}
