/*
 * Hosts the definition tabs and keeps the selected one active, passing its own Active state to
 * that tab and listening to the tab's HasSelectedDataChanged. Whenever the selection, activation
 * or that flag changes, UpdateCommandStatus sets the parent DefinitionsViewModel's Edit and Delete
 * commands. The order-subject constructor builds axle, tire and model tabs; the parameterless one
 * builds a single frame tab. Selecting a tab also sets a matching help bookmark.
 */
using System.Collections.ObjectModel;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Views.ViewModels
{
	public class DefinitionTabViewModel : WPFUtilities.ViewModelBase, INavigable
	{
		private DefinitionTabBase _selectedTab;
        private DefinitionsViewModel _navigationParent;
        private readonly IOrderSubject _orderSubject;
        private bool _active = false;

        public ObservableCollection<DefinitionTabBase> Tabs { get; set; } = new ObservableCollection<DefinitionTabBase>();

        public DefinitionTabViewModel(IOrderSubject orderSubject)
        {
            _orderSubject = orderSubject;


            // Each tab gets this view as parent. Tabs[0] is the axle tab, so it becomes the
            // selected tab and sets the Definitions_Axle bookmark.
            Tabs.Add(new DefinitionAxleConfigurationViewModel(orderSubject) { NavigationParent = this });
            Tabs.Add(new DefinitionTireTabViewModel(orderSubject) { NavigationParent = this });
            Tabs.Add(new DefinitionModelConfigurationViewModel(orderSubject) { NavigationParent = this });
            SelectedTab = Tabs[0];
        }

        public DefinitionTabViewModel()
        {
            // No parent is set here, so the frame tab's navigationParent stays null.
            Tabs.Add(new DefinitionFrameConfigurationViewModel());
            SelectedTab = Tabs[0];
        }

        public virtual bool Active
        {
            get => _active;
            set
            {
                if (_active == value) return;
                _active = value;
                if (SelectedTab != null)
                {
                    // The handler is attached or detached only when the tab's state differs from
                    // the new value; the tab is then switched to match.
                    if (SelectedTab.Active != _active)
                    {
                        if (value)
                        {
                            SelectedTab.HasSelectedDataChanged += SelectedTab_HasSelectedDataChanged;
                        }
                        else
                        {
                            SelectedTab.HasSelectedDataChanged -= SelectedTab_HasSelectedDataChanged;
                        }
                    }
                    SelectedTab.Active = value;
                }
                // Does nothing until a DefinitionsViewModel has been set as parent.
                UpdateCommandStatus();
            }
        }

        public string Header { get; set; }

        public INavigable NavigationParent
        {
            set
            {
                // Any other parent type is ignored, so command updates stay off until a
                // DefinitionsViewModel arrives.
                if (value is DefinitionsViewModel defViewModel)
                {
                    _navigationParent = defViewModel;
                }
            }
        }

        public bool ShowCommandBar => true;

        public DefinitionTabBase SelectedTab
        {
            get => _selectedTab;
            set
            {
                if (_selectedTab == value) return;
                // The old tab is deactivated and unsubscribed so it no longer drives the command
                // state.
                if (_selectedTab != null)
                {
                    _selectedTab.Active = false;
                    _selectedTab.HasSelectedDataChanged -= SelectedTab_HasSelectedDataChanged;
                }
                _selectedTab = value;
                _selectedTab.HasSelectedDataChanged += SelectedTab_HasSelectedDataChanged;
                OnPropertyChanged(nameof(SelectedTab));
                // Activation comes after PropertyChanged; for the tire tab this is where its rows
                // load.
                _selectedTab.Active = true;
                UpdateCommandStatus();

                // The frame tab has no case, so the bookmark is left as it was.
                switch (_selectedTab)
                {
                    case DefinitionAxleConfigurationViewModel _:
                        ServiceManager.Services.Service<IHelpSystem>().SetBookmark(HomebaseBookMark.Definitions_Axle);
                        break;
                    case DefinitionTireTabViewModel _:
                        ServiceManager.Services.Service<IHelpSystem>().SetBookmark(HomebaseBookMark.Definitions_Tire);
                        break;
                    case DefinitionModelConfigurationViewModel _:
                        ServiceManager.Services.Service<IHelpSystem>().SetBookmark(HomebaseBookMark.Definitions_Model);
                        break;
                }
            }
        }

        private void SelectedTab_HasSelectedDataChanged(object sender, System.EventArgs e)
        {
            UpdateCommandStatus();
        }

        private void UpdateCommandStatus()
        {
            if (SelectedTab != null && _navigationParent != null)
            {
                // Edit and Delete need all three conditions. Example: an admin on a tab with
                // HasData true but HasSelectedData false gets both disabled.
                if (SelectedTab.HasData && _navigationParent.IsAdmin && SelectedTab.HasSelectedData)
                {
                    _navigationParent.CommandEdit.IsEnabled = true;
                    _navigationParent.CommandDelete.IsEnabled = true;
                }
                else
                {
                    _navigationParent.CommandEdit.IsEnabled = false;
                    _navigationParent.CommandDelete.IsEnabled = false;
                }
            }
        }
    }
}
