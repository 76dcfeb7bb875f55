/*
 * Help overlay that shows a help file in an embedded viewer and lets the user search it. Load
 * reads the current file path and bookmark from the help system service. It reloads the viewer
 * only when either value has changed since the last call, so repeated calls keep the reader's
 * place. The search button, Return in the search box and F3 all run the same viewer search with
 * the search box text.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for WPFHelpOverlay.xaml
    /// </summary>
    public partial class WPFHelpOverlay : UserControl, INotifyPropertyChanged
    {
        private Interfaces.IOrderSubject _orderSubject;
        private string _currentPath;
        private string _currentBookmark;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A blank property name raises no event.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public WPFHelpOverlay()
        {
            _orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            InitializeComponent();
            DataContext = this;
        }

        public void Load()
        {
            IHelpSystem help = ServiceManager.Services.Service<IHelpSystem>();
            if (help.HelpFilePath != _currentPath || help.Bookmark != _currentBookmark)
            {
                // Path and bookmark are stored before the empty-path check. An empty path is
                // therefore not retried until the help system reports a different path or
                // bookmark.
                _currentPath = help.HelpFilePath;
                _currentBookmark = help.Bookmark;
                if (_currentPath == "") { return; }
                viewer.LoadFile(_currentPath);
                // The bookmark is applied only after the file is loaded, because it refers to a
                // position in that file.
                viewer.GotoBookMark(_currentBookmark);
                // The search box is cleared only when a new file or bookmark is loaded.
                SearchBox.Text = string.Empty;
            }
        }
        
        private void Search_Click(object sender, RoutedEventArgs e)
        {
            viewer.Search(SearchBox.Text);
        }

        private void WPFHelpView_Dialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F3)
            {
                viewer.Search(SearchBox.Text);
            }
        }

        private void SearchBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                viewer.Search(SearchBox.Text);
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
