/*
 * Data for one start-screen tile: its caption, icon, color, enabled state and the command and
 * plugin-view model used to launch it.
 */
using System.Windows.Media;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Data;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class StartScreenPlugin
    {
        public PluginViewChangeModel PluginViewChangeModel { get; set; }
        public string Caption { get; set; }
        public ImageSource Icon { get; set; }
        public SolidColorBrush Color { get; set; }
        public ICommand Start { get; set; }
        public bool Enabled { get; set; }
    }
}
