/*
 * Drives a step-by-step new-order wizard whose steps are INavigable view models held in _flow,
 * with CurrentNavigation pointing at one of them. GoForward and GoBack move by index within _flow.
 * NewItem pushes the current flow into _containerDict and walks a step's children instead, and
 * leaving the child flow pops back to that step. Each CurrentNavigation change deactivates the old
 * step, activates the new one, sets its parent, carries axle configuration data between steps and
 * recomputes the tile codes. Choosing a plugin through PluginViewChangeModel reshapes the
 * top-level flow and advances. Finishing saves every savable step and runs the plugin's command.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Views.ViewModels;
using CALVENIA.WPFUtilities;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using CALVENIA.HomeBase.ds;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal class NewOrderNavigationViewModel : ViewModelBase, INavigable
    {
        public object Language { get; set; }

        #region Fields

        /// <summary>
        /// Steps being walked now. GoBack and GoForward move by the current step's index in it, and
        /// NewItem swaps it for a child list.
        /// </summary>
        private List<INavigable> _flow = new List<INavigable>();
        /// <summary>
        /// Maps each step whose children were opened to the flow it belonged to, so leaving a child
        /// flow restores that flow and returns to that step.
        /// </summary>
        private readonly Dictionary<INavigable, List<INavigable>> _containerDict = new Dictionary<INavigable, List<INavigable>>();
        private INavigable _currentNavigation;
        private PluginViewChangeModel _pluginViewChangeModel;
        private bool _showCommandBar = true;
        private IConfigurationService _confService;
        private readonly bool _active = true;
        /// <summary>
        /// Back NextTile and NewTile, codes recalculated whenever the current step changes.
        /// </summary>
        int _nexttile;
        int _newtile;
        #endregion

        #region Public members

        internal AxleConfiguration AttachedAxleConfiguration { get; set; } = new AxleConfiguration();
        public AxleConfiguration AxleConfiguration { get; set; } = new AxleConfiguration();

        internal WPFAddTireSize.Tire FirstVehicleTire { get; set; } = new WPFAddTireSize.Tire();
        internal WPFAddTireSize.Tire SecondVehicleTire { get; set; } = new WPFAddTireSize.Tire();
        #endregion

        #region Constructor

        /// <summary>
        /// With no order subject the flow holds just the plugin chooser, and no back command is
        /// created.
        /// </summary>
        public NewOrderNavigationViewModel()
        {
            Language = ServiceManager.Services.Service<ILanguageService>().Translate;
            NewTile = 0;
            NextTile = 0;
            CommandNew = new Command(NewItem, false);
            CommandGoForward = new Command(GoForward, true);
            _flow.Add(new ChoosePluginViewModel());
            CurrentNavigation = _flow[0];
        }

        #endregion

        #region Eventhandlers

        public NewOrderNavigationViewModel(OrderSubject orderSubject)
        {
            Language = ServiceManager.Services.Service<ILanguageService>().Translate;
            OrderSubject = orderSubject;

            // The top-level flow starts as chooser, axle configuration selection, then the order
            // form. Choosing a plugin may insert more steps between them.
            _flow.Add(new ChoosePluginViewModel(true, false));
            _flow.Add(new NewOrderSelectAxleConfigurationViewModel(orderSubject));
            _flow.Add(new WPFNewOrder() { OrderSubject = orderSubject });
            CommandGoBack = new Command(GoBack, true);
            CommandGoForward = new Command(GoForward, true);
            CommandNew = new Command(NewItem, false);
            NewTile = 1;
            NextTile = 0;
            CurrentNavigation = _flow[0];
        }
        public INavigable CurrentNavigation
        {
            get => _currentNavigation;
            set
            {
                // Setting the step that is already current does nothing, so tiles, parent and
                // Active stay as they were.
                if (_currentNavigation != value)
                {
                    //1. Remove the current Navigation as active.
                    if (_currentNavigation != null)
                    {
                        _currentNavigation.Active = false;
                    }

                    var previousNavigation = _currentNavigation;

                    //2. Get the new navigation
                    _currentNavigation = value;
                    OnPropertyChanged(nameof(CurrentNavigation));

                    //3. Set the parent of the context
                    if (_containerDict.Count > 0)
                    {
                        // Inside a child flow each step gets the dictionary's first container as
                        // parent. At top level this view model is the parent.
                        _currentNavigation.NavigationParent = _containerDict.ElementAt(0).Key;
                    }
                    else
                    {
                        _currentNavigation.NavigationParent = this;
                    }

                    ShowCommandBar = _currentNavigation.ShowCommandBar;
                    // Returning from axle configuration creation to selection picks the tab whose
                    // NumericVehicleType matches SelectedVehicleType, falling back to the first
                    // tab, and selects the newly created configuration in it. GoForward stores the
                    // created configuration's vehicle type in SelectedVehicleType before popping
                    // back, so type 2 selects the tab numbered 2 for a cam-aligner or i-track
                    // plugin. For other plugins SelectedVehicleType stays Car.
                    if (_currentNavigation is NewOrderSelectAxleConfigurationViewModel && previousNavigation is CreateAxleConfigurationViewModel)
                    {
                        var vehicleViewModel = _currentNavigation as NewOrderSelectAxleConfigurationViewModel;
                        CreateAxleConfigurationViewModel tm = previousNavigation as CreateAxleConfigurationViewModel;

                        var tabs = vehicleViewModel.VehicleTabs;
                        TabVehicleViewModel selectedTab = tabs[0];
                        foreach (var tab in tabs)
                        {
                            if (tab.NumericVehicleType == (int) this.SelectedVehicleType)
                            {
                                selectedTab = tab;
                                break;
                            }
                        }
                        vehicleViewModel.SelectedTab = selectedTab;
                        vehicleViewModel.SelectedTab.SelectedAxleConfiguration = tm.AxleConfiguration;
                    }
                    else if (_currentNavigation is WPFAxleConfigurationInformation)
                    {
                        (_currentNavigation as WPFAxleConfigurationInformation).ResetAxleConfiguration();
                    }

                    // Arriving at the order form from tire size or axle selection copies the axle
                    // configuration's manufacturer, model and year into the vehicle part of the
                    // form, as new Brand and BrandModel objects.
                    if (CurrentNavigation is WPFNewOrder)
                    {
                        if (previousNavigation is WPFNewOrderSelectTireSize ||
                            previousNavigation is NewOrderSelectAxleConfigurationViewModel)
                        {
                            if(AxleConfiguration != null)
                            {
                                Brand mp = new Brand();
                                mp.Name = AxleConfiguration.Manufacturer;
                                BrandModel md = new BrandModel();
                                md.Name = AxleConfiguration.Model;
                                (CurrentNavigation as WPFNewOrder).NewVehicleViewModel.SelectedManufacturer = mp;
                                (CurrentNavigation as WPFNewOrder).NewVehicleViewModel.SelectedModel = md;
                                // ModelYear is kept only when it has four characters that aren't
                                // all letters, quotes, brackets, slash, period, comma, whitespace
                                // or hyphen. So "2019" is kept, while "abcd" and "19" are blanked,
                                // and a blanked year is also written back to AxleConfiguration.
                                if (AxleConfiguration.ModelYear.Length == 4)
                                {
                                    var debugg = Regex.IsMatch(AxleConfiguration.ModelYear, @"(?i)^[a-z’'()/.,\s-]+$");
                                    if (debugg)
                                    {
                                        AxleConfiguration.ModelYear = string.Empty;
                                        (CurrentNavigation as WPFNewOrder).NewVehicleViewModel.ModelYear = AxleConfiguration.ModelYear;
                                    }
                                    else if (!debugg)
                                    {
                                        (CurrentNavigation as WPFNewOrder).NewVehicleViewModel.ModelYear = AxleConfiguration.ModelYear;
                                    }
                                }
                                else
                                {
                                    AxleConfiguration.ModelYear = string.Empty;
                                    (CurrentNavigation as WPFNewOrder).NewVehicleViewModel.ModelYear = AxleConfiguration.ModelYear;
                                }
                            }
                        }
                    }

                    // The step is activated only after its parent and the data transfer above are
                    // set.
                    _currentNavigation.Active = true;

                    CommandNew.IsEnabled = _currentNavigation is INavigableChildren;
                    // Tile codes: a save step that is last in the top-level flow gives NextTile 2
                    // and NewTile 0. A save step inside a child flow gives NextTile 1 and leaves
                    // NewTile. The chooser gives 3 and 0, and any other step, including a
                    // top-level save step that isn't last, gives 0 and 1.
                    if ((_currentNavigation is INavigableSave && _containerDict.Count > 0) || (_currentNavigation is INavigableSave && _flow.Last() == _currentNavigation && _containerDict.Count == 0))
                    {

                        if (_currentNavigation is INavigableSave && _flow.Last() == _currentNavigation && _containerDict.Count == 0)
                        {
                            NextTile = 2;
                            NewTile = 0;

                        } else {
                            NextTile = 1;
                        }
                    }
                    else
                    {
                        if (_currentNavigation is ChoosePluginViewModel)
                        {
                            NextTile = 3;
                            NewTile = 0;
                        } else
                        {
                            NextTile = 0;
                            NewTile = 1;
                        }
                        
                    }
                }
            }
        }
        /// <summary>
        /// Acts only while the chooser is current. It reshapes the top-level flow by exact plugin
        /// Name (Cam-Aligner, i-track2, TireManagement) and Caption (LaserAM Frame), and sets the
        /// help system's bookmark. The OfType checks keep a step from being inserted twice when a
        /// plugin is chosen again.
        /// </summary>
        private void CheckPluginType(IPluginClient iPluginClient)
        {
            if (_currentNavigation is ChoosePluginViewModel)
            {
                if (iPluginClient.Name == "Cam-Aligner")
                {
                    ServiceManager.Services.Service<IHelpSystem>().SetBookmark(CamAlignerBookMark.NewOrder);
                    _flow.RemoveAll(x => x is WPFNewOrderSelectTireSize || x is WPFITrackChecklistBeforeMeas);
                    if (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.ShowChecklist)
                    {
                        if (!_flow.OfType<WPFCamAlignerChecklistBeforeMeas>().Any())
                        {
                            _flow.Insert(1, new WPFCamAlignerChecklistBeforeMeas());
                        }
                    }
                }
                // The tire size step goes in at index 2 before the checklist goes in at index 1.
                // So [chooser, axle selection, order] becomes [chooser, checklist, axle selection,
                // tire size, order].
                if (iPluginClient.Name == "i-track2")
                {
                    ServiceManager.Services.Service<IHelpSystem>().SetBookmark(ItrackIIBookMark.NewOrder);
                    if (!_flow.OfType<WPFNewOrderSelectTireSize>().Any())
                    {
                        _flow.Insert(2, new WPFNewOrderSelectTireSize());
                    }
                    if (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.ShowChecklist)
                    {
                        _flow.RemoveAll(x => x is WPFCamAlignerChecklistBeforeMeas);
                        if (!_flow.OfType<WPFITrackChecklistBeforeMeas>().Any())
                        {
                            _flow.Insert(1, new WPFITrackChecklistBeforeMeas());
                        }
                    }
                }
                if (iPluginClient.Name == "TireManagement")
                {
                    ServiceManager.Services.Service<IHelpSystem>().SetBookmark(TireManagerBookMark.NewOrder);
                    _flow.RemoveAll(x => x is WPFITrackChecklistBeforeMeas || x is WPFCamAlignerChecklistBeforeMeas);
                    if (!_flow.OfType<WPFNewOrderSelectTireSize>().Any())
                    {
                        _flow.Insert(2, new WPFNewOrderSelectTireSize());
                    }
                }
                // The frame step receives the current AxleConfiguration object. Any other caption
                // removes that step, so choosing another plugin afterwards drops it again.
                if (iPluginClient.Caption == "LaserAM Frame")
                {
                    var find = _flow.OfType<DefinitionFrameConfigurationViewModel>();
                    if (!find.Any())
                    {
                        _flow.Insert(2, new DefinitionFrameConfigurationViewModel(OrderSubject)
                        {
                            AxleConfiguration = AxleConfiguration
                        });
                    }
                }
                else
                {
                    _flow.RemoveAll(x => x is DefinitionFrameConfigurationViewModel);
                }
            }
        }
        public int NextTile
        {
            get => _nexttile;
            set
            {
                if (_nexttile != value)
                {
                    _nexttile = value;
                    OnPropertyChanged(nameof(NextTile));
                }
            }
        }
        public int NewTile
        {
            get => _newtile;
            set
            {
                if (_newtile != value)
                {
                    _newtile = value;
                    OnPropertyChanged(nameof(NewTile));
                }
            }
        }
        /// <summary>
        /// At the first step of a child flow, the parent flow is restored from the newest
        /// dictionary entry, that entry is removed and its container step becomes current. At the
        /// first top-level step the quick start view command runs instead.
        /// </summary>
        private void GoBack()
        {
            if (_flow.IndexOf(CurrentNavigation) > 0)
            {

                CurrentNavigation = _flow[_flow.IndexOf(CurrentNavigation) - 1];
            } else
            {
                if (_containerDict.Count > 0)
                {
                    _flow = _containerDict.Last().Value;
                    var container = _containerDict.Last();
                    _containerDict.Remove(_containerDict.Last().Key);
                    CurrentNavigation = container.Key;
                }
                else
                {
                    // Go back to quick start
                    OrderSubject.CmdMgr.CmdExecute(this, "View.QuickStart");
                }
            }
        }
        /// <summary>
        /// Before the last step, moves one ahead unless the current save step reports CanContinue
        /// false. At the last top-level step it creates the order, and at the last step of a child
        /// flow it saves that step and returns to its container.
        /// </summary>
        public void GoForward()
        {
            if (_flow.IndexOf(CurrentNavigation) < _flow.Count - 1)
            {
                if (CurrentNavigation is INavigableSave save)
                {
                    if (save.CanContinue)
                    {
                        CurrentNavigation = _flow[_flow.IndexOf(CurrentNavigation) + 1];
                    }
                }
                else
                {
                    CurrentNavigation = _flow[_flow.IndexOf(CurrentNavigation) + 1];
                }
                // Checks whatever step is current after the move. For axle creation it copies the
                // configuration's RightSteered to the first two buttons' axle types, so ButtonList
                // needs at least two entries.
                CreateAxleConfigurationViewModel tm = CurrentNavigation as CreateAxleConfigurationViewModel;
                if (tm != null)
                {
                    tm.ButtonList[0].AxleType.RightSteered = tm.AxleConfiguration.RightSteered;
                    tm.ButtonList[1].AxleType.RightSteered = tm.AxleConfiguration.RightSteered;
                }
            }
            else if(_flow.Count > 0 && _flow.IndexOf(CurrentNavigation) == _flow.Count - 1  && CurrentNavigation.GetType() != _flow[_flow.Count - 1].GetType())
            {
                //Back to old navigation and start running the save order for us
                CurrentNavigation = _flow[_flow.Count - 1];
            }
            else
            {
                if (_flow.Count == _flow.IndexOf(CurrentNavigation) + 1)
                {
                    // At top level the last step creates the order only when CanContinue allows
                    // it. Otherwise nothing happens.
                    if (_containerDict.Count == 0)
                    {
                        if (CurrentNavigation is INavigableSave navigableSave)
                        {
                            if (navigableSave.CanContinue)
                            {
                                CreateOrder();
                            }
                        }
                    }
                    else
                    {
                        if (CurrentNavigation is INavigableSave navigableSave)
                        {
                            if (navigableSave.CanContinue)
                            {
                                // The created configuration's vehicle type goes to
                                // SelectedVehicleType before saving. The CurrentNavigation setter
                                // uses it to pick the matching tab on return.
                                if (CurrentNavigation is CreateAxleConfigurationViewModel cam)
                                {
                                    SelectedVehicleType = (VehicleTypes) cam.AxleConfiguration.VehicleType;
                                }
                                navigableSave.Save();
                                if (_containerDict.Count > 0)
                                {
                                    _flow = _containerDict.Last().Value;
                                    var container = _containerDict.Last();
                                    _containerDict.Remove(_containerDict.Last().Key);
                                    CurrentNavigation = container.Key;
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves each step of the current flow that implements INavigableSave, in list order. It
        /// then executes the command named by the command manager's CommandPlugin, passing the
        /// chosen plugin model.
        /// </summary>
        private void CreateOrder()
        {
            // Save everything - lets just do this
            foreach (var navigate in _flow)
            {
                (navigate as INavigableSave)?.Save();
            }
            OrderSubject.CmdMgr.CmdExecute(_pluginViewChangeModel, OrderSubject.CmdMgr.CommandPlugin.Name);
        }

        /// <summary>
        /// The ContainsKey check stops a step that is already open as a container from being pushed
        /// again. The stored flow is the one being left, and a copy of the child list becomes the
        /// new flow.
        /// </summary>
        public void NewItem()
        {
            if (CurrentNavigation is INavigableChildren navigationChildren && !_containerDict.ContainsKey(CurrentNavigation))
            {
                //Save old Flow
                _containerDict.Add(CurrentNavigation, _flow);
                _flow = navigationChildren.NavigableChildren.ToList();
                // Navigate to the first one!
                if (_flow.Count > 0)
                {
                    CurrentNavigation = _flow[0];
                    // The vehicle type is passed after the setter has already reset this axle
                    // configuration information step.
                    if (_currentNavigation is WPFAxleConfigurationInformation settings)
                    {
                        settings.SetVehicleType((int) SelectedVehicleType);
                    }
                }
            }
        }

        #endregion

        #region Implementation of ICommandHandler

        public Command CommandSave { get; private set; }

        public Command CommandNew { get; private set; }

        public Command CommandGoBack { get; private set; }
        public Command CommandGoForward { get; private set; }

        #endregion

        #region Public properties
        /// <summary>
        /// Reshaping the flow happens before GoForward, so the step after the chooser can be an
        /// inserted one such as a checklist.
        /// </summary>
        internal PluginViewChangeModel PluginViewChangeModel
        {
            get => _pluginViewChangeModel;
            set
            {
                _pluginViewChangeModel = value;
                CheckPluginType(value?.Client);
                GoForward();
            }
        }

        public bool ShowCommandBar
        {
            get => _showCommandBar;
            set
            {
                if (_showCommandBar != value)
                {
                    _showCommandBar = value;
                    OnPropertyChanged(nameof(ShowCommandBar));
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads true in every case. Setting false deactivates only the current step, and setting
        /// true does nothing.
        /// </summary>
        public bool Active
        {
            get => _active;
            set
            {
                if (!value)
                {
                    CurrentNavigation.Active = false;
                }
            }
        }

        /// <summary>
        /// Values given to the setter are discarded.
        /// </summary>
        public INavigable NavigationParent { set { } }
        /// <summary>
        /// Maps to one of two stored configuration settings by the chosen plugin's lower-cased
        /// Name. A name containing cam-aligner uses VehicleSetting, otherwise one containing
        /// i-track uses VehicleSettingiTrack, so i-track2 reads and writes VehicleSettingiTrack.
        /// With no plugin or any other plugin, the getter returns Car and the setter stores
        /// nothing.
        /// </summary>
        internal VehicleTypes SelectedVehicleType
        {
            get
            {
                if (_pluginViewChangeModel == null)
                {
                    return VehicleTypes.Car;
                }

                IPluginClient client = _pluginViewChangeModel.Client;
                if (client.Name.ToLower().Contains("cam-aligner"))
                {
                    return
                        (VehicleTypes) ServiceManager.Services.Service<IConfigurationService>()
                                                     .HomeBaseConfiguration.VehicleSetting;
                }

               if (client.Name.ToLower().Contains("i-track"))
                    return
                       (VehicleTypes)ServiceManager.Services.Service<IConfigurationService>()
                                                    .HomeBaseConfiguration.VehicleSettingiTrack;
                return VehicleTypes.Car;
            }
            set
            {
                if (_pluginViewChangeModel == null)
                {
                    return;
                }

                IPluginClient client = _pluginViewChangeModel.Client;
                if (client.Name.ToLower().Contains("cam-aligner"))
                {
                    ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.VehicleSetting =
                        (int) value;
                }
                else if (client.Name.ToLower().Contains("i-track"))
                    ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.VehicleSettingiTrack =
                        (int)value;
            }

        }

        public OrderSubject OrderSubject { get; }
    }
}
