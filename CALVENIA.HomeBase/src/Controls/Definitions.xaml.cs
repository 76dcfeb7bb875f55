/*
 * Shows an order subject's definitions: setting OrderSubject wraps it in a new
 * DefinitionsViewModel that becomes the DataContext, and ClearResources deactivates that view
 * model's current navigation.
 */
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Services;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for Definitions.xaml
    /// </summary>
    public partial class Definitions : UserControl
    {
        private OrderSubject _orderSubject;

        public object Language { get; set; }

        public OrderSubject OrderSubject
        {
            set
            {
                _orderSubject = value;
                // Each assignment replaces the DataContext with a fresh view model.
                DataContext = new Views.ViewModels.DefinitionsViewModel(_orderSubject);
            }
        }

        public Definitions()
        {
            // This is set before InitializeComponent, so it already has a value while the XAML
            // loads.
            Language = ServiceManager.Services.Service<ILanguageService>().Translate;
            InitializeComponent();
        }

        public void ClearResources()
        {
            // This does nothing until OrderSubject has been set.
            if ((DataContext as Views.ViewModels.DefinitionsViewModel) is { } vm)
            {
                vm.CurrentNavigation.Active = false;
            }
        }
    }
}
