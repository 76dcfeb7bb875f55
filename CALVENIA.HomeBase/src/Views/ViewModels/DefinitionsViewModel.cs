/*
 * Runs the definitions screen as a stack of navigation flows. _flow is the current list of steps,
 * and _containerDict maps each container that was left to the flow it came from. NewItem and
 * EditItem push the tab container, switch _flow to the selected tab's children and call New or
 * Edit. GoBack and GoForward move through _flow; at its start, or after a save at its end, they
 * pop back to the last container. Setting CurrentNavigation deactivates the old step, assigns a
 * parent, activates the new one and updates NextTile for the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.Controls.ControlViewModels;
using CALVENIA.HomeBase.Data;
using CALVENIA.Metadata;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    public class DefinitionsViewModel : ViewWPFBase, INavigable
    {
        private INavigable _currentNavigation;
        private int _nextTile;
        private int _navigationTiles;
        /// <summary>
        /// Entries are added by NewItem and EditItem and removed by GoBack and GoForward through
        /// Last(); adding a key already present throws ArgumentException.
        /// </summary>
        private readonly Dictionary<INavigable, List<INavigable>> _containerDict = new Dictionary<INavigable, List<INavigable>>();
        private List<INavigable> _flow = new List<INavigable>();

        public object Language { get; } = ServiceManager.Services.Service<ILanguageService>().Translate;

        public bool Active { get; set; } = true;

        private bool _newDefinition = false;


        public DefinitionsViewModel() : base(null)
        {
            CommandNew = new Command(NewItem, true);
            CommandBack = new Command(GoBack, true);
            CommandNext = new Command(GoForward, true);
            CommandDelete = new Command(DeleteItem, true);
            CommandEdit = new Command(EditItem, true);

            UpdateCommandsBasedOnLoggedInEmployee();

            _flow.Add(new DefinitionTabViewModel());
            SetDefaultTiles();
            // With _containerDict empty, the setter gives the tab this view as parent, which lets
            // the tab's command updates reach CommandEdit and CommandDelete.
            CurrentNavigation = _flow[0];

        }

        public DefinitionsViewModel(OrderSubject orderSubject) : base(orderSubject)
        {

            CommandNew = new Command(NewItem, true);
            CommandBack = new Command(GoBack, true);
            CommandNext = new Command(GoForward, true);
            CommandDelete = new Command(DeleteItem, true);
            CommandEdit = new Command(EditItem, true);

            UpdateCommandsBasedOnLoggedInEmployee();

            _flow.Add(new DefinitionTabViewModel(orderSubject));
            SetDefaultTiles();
            CurrentNavigation = _flow[0];
        }

        /// <summary>
        /// The view gets 0 while the tab container is shown and 1 inside a child flow.
        /// </summary>
        private void SetDefaultTiles() => NavigationTiles = 0;

        private void SetNavigationTiles() => NavigationTiles = 1;

        public INavigable CurrentNavigation
        {
            get => _currentNavigation;
            set
            {
                if (_currentNavigation == value) return;
                if (_currentNavigation != null)
                {
                    _currentNavigation.Active = false;
                }
                _currentNavigation = value;
                OnPropertyChanged(nameof(CurrentNavigation));
                // Inside a child flow, the step's parent is the selected tab of the first stored
                // container. The cast throws if that key is not a DefinitionTabViewModel.
                if (_containerDict.Count > 0)
                {
                    _currentNavigation.NavigationParent = ((DefinitionTabViewModel)_containerDict.ElementAt(0).Key).SelectedTab;
                }
                else
                {
                    _currentNavigation.NavigationParent = this;
                }
                _currentNavigation.Active = true;


                // NextTile is 1 for an INavigableSave step if a container is stored, or if no
                // container is stored and the step is last in _flow. Otherwise it is 0.
                if (_currentNavigation is INavigableSave && _containerDict.Count > 0 || _currentNavigation is INavigableSave && _flow.Last() == _currentNavigation && _containerDict.Count == 0)
                {
                    NextTile = 1;
                }
                else
                {
                    NextTile = 0;
                }
                if (CurrentNavigation is DefinitionTabViewModel)
                {
                    SetDefaultTiles();
                }

            }
        }
        public int NextTile
        {
            get => _nextTile;
            set
            {
                _nextTile = value;
                OnPropertyChanged(nameof(NextTile));
            }
        }

        public int NavigationTiles
        {
            get => _navigationTiles;
            set
            {
                _navigationTiles = value;
                OnPropertyChanged(nameof(NavigationTiles));
            }
        }

        public Command CommandBack { get; private set; }
        public Command CommandNext { get; private set; }

        public INavigable NavigationParent
        {
            set { }
        }

        public bool ShowCommandBar { get; set; }

        public void NewItem()
        {
            // Acts only while the tab container itself is shown.
            if (!(CurrentNavigation is DefinitionTabViewModel tab)) return;

            _newDefinition = true;
            _containerDict.Add(CurrentNavigation, _flow);
            // ToList copies the children, so _flow is a separate list from the tab's own.
            _flow = tab.SelectedTab.NavigableChildren.ToList();
            // With no children, the tab stays current, but the tiles still switch to 1.
            if (_flow.Count > 0)
            {
                CurrentNavigation = _flow[0];
            }
            SetNavigationTiles();

            tab.SelectedTab.New();
            // This check ignores HasSelectedData, unlike the tab view's own update.
            UpdateCommandStatus(tab);
        }

        public void DeleteItem()
        {
            if (!(CurrentNavigation is DefinitionTabViewModel tab)) return;

            _newDefinition = false;
            tab.SelectedTab.Delete();
            UpdateCommandStatus(tab);
        }

        private void UpdateCommandStatus(DefinitionTabViewModel tab)
        {
            // Example: a non-admin always gets Edit and Delete disabled, whatever the tab holds.
            if (tab.SelectedTab.HasData && IsAdmin)
            {
                CommandEdit.IsEnabled = true;
                CommandDelete.IsEnabled = true;
            }
            else
            {
                CommandEdit.IsEnabled = false;
                CommandDelete.IsEnabled = false;
            }
        }

        public void EditItem()
        {

            if (!(CurrentNavigation is DefinitionTabViewModel tab)) return;

            _newDefinition = false;
            _containerDict.Add(CurrentNavigation, _flow);
            _flow = tab.SelectedTab.NavigableChildren.ToList();
            if (_flow.Count > 0)
            {
                CurrentNavigation = _flow[0];
            }
            SetNavigationTiles();

            tab.SelectedTab.Edit();

        }

        private void GoBack()
        {
            // IndexOf returns -1 for a step not in _flow, which falls through to the pop branch.
            if (_flow.IndexOf(CurrentNavigation) > 0)
            {
                CurrentNavigation = _flow[_flow.IndexOf(CurrentNavigation) - 1];
            }
            else
            {
                if (_containerDict.Count > 0)
                {
                    // Restores the stored flow and removes its entry before setting
                    // CurrentNavigation, so the parent lookup sees only the remaining containers.
                    _flow = _containerDict.Last().Value;
                    INavigable container = _containerDict.Last().Key;
                    _containerDict.Remove(_containerDict.Last().Key);
                    CurrentNavigation = container;
                }
            }
        }

        public void GoForward()
        {
            if (_flow.IndexOf(CurrentNavigation) < _flow.Count - 1)
            {
                // A saving step blocks forward movement until CanContinue is true.
                if (CurrentNavigation is INavigableSave navSave)
                {
                    if (navSave.CanContinue)
                    {
                        CurrentNavigation = _flow[_flow.IndexOf(CurrentNavigation) + 1];
                    }
                }
                else
                {
                    CurrentNavigation = _flow[_flow.IndexOf(CurrentNavigation) + 1];
                }
                // Copies the configuration's RightSteered to the first two buttons' axle types;
                // ButtonList must hold at least two entries.
                if (CurrentNavigation is CreateAxleConfigurationViewModel createAxleConfiguration)
                {
                    createAxleConfiguration.ButtonList[0].AxleType.RightSteered = createAxleConfiguration.AxleConfiguration.RightSteered;
                    createAxleConfiguration.ButtonList[1].AxleType.RightSteered = createAxleConfiguration.AxleConfiguration.RightSteered;
                }
            }
            else if (_flow.IndexOf(CurrentNavigation) == _flow.Count - 1 && CurrentNavigation.GetType() != _flow[_flow.Count - 1].GetType())
            {
                CurrentNavigation = _flow[_flow.Count - 1];
            }
            else
            {
                // On the last step, the step saves only if it is an INavigableSave that can
                // continue. Then, if a container is stored, this pops back to it and refreshes the
                // commands; with none stored, it stays on the step.
                if (_flow.Count == _flow.IndexOf(CurrentNavigation) + 1)
                {
                    if (!(CurrentNavigation is INavigableSave navSave)) return;
                    if (!navSave.CanContinue) return;
                    navSave.Save();
                    if (!(_containerDict.Count > 0)) return;
                    _flow = _containerDict.Last().Value;
                    INavigable container = _containerDict.Last().Key;
                    _containerDict.Remove(_containerDict.Last().Key);
                    CurrentNavigation = container;
                    if (container is DefinitionTabViewModel tab)
                    {
                        UpdateCommandStatus(tab);
                    }
                }
            }
        }
    }
}
