/*
 * Lets the user pick an axle configuration per vehicle type for a new order, then writes the
 * choice into the order subject as vehicle, frame, axle and wheel criteria. Standard
 * configurations and XML files from the Configurations folder are merged into one list, and each
 * vehicle-type tab gets its own filtered copy of that list. Most tab wiring waits until
 * NavigationParent supplies the NewOrderNavigationViewModel. Setting Active to true reloads the
 * lists, filters the tabs for the active plugin and restores the earlier selection; setting it to
 * false copies the selection back to the parent. CanContinue checks the selection, and Save then
 * persists it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using FrameType = CALVENIA.HomeBase.Data.FrameType;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Controls.ControlInterfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class NewOrderSelectAxleConfigurationViewModel : ViewModelBase, INavigable, INavigableChildren, INavigableSave, INavigableParentAxleConfiguration
    {

        /// <summary>
        /// Set by the Active setter; true runs the reload-and-restore path, false saves the
        /// selection to the parent.
        /// </summary>
        private bool _active;
        /// <summary>
        /// Child pages, filled only by the constructor that takes an OrderSubject; the
        /// parameterless constructor leaves this empty.
        /// </summary>
        private readonly List<INavigable> _children = new List<INavigable>();
        /// <summary>
        /// Set by ShowTabsForPlugin, read by SetReferenceTypeParameters and the SelectedTab setter.
        /// </summary>
        private bool _isCamalignerPlugin = false;
        private NewOrderNavigationViewModel _newOrderNavigationParent;
        private readonly OrderSubject _orderSubject;
        /// <summary>
        /// Every tab LoadTabs builds, in a fixed order; VehicleTabs is either this same list or a
        /// filtered copy of it.
        /// </summary>
        private readonly List<TabVehicleViewModel> _allVehicleTabs = new List<TabVehicleViewModel>();
        private List<TabVehicleViewModel> _vehicleTabs = new List<TabVehicleViewModel>();
        private TabVehicleViewModel _selectedTab;
        private VehicleCriteria _newVehicleCriteria;
        /// <summary>
        /// Standard configurations followed by those read from XML files; rebuilt on every call to
        /// LoadCustomConfigurations.
        /// </summary>
        private readonly List<AxleConfiguration> _customConfigurations = new List<AxleConfiguration>();
        public AxleConfiguration ActiveAxleConfiguration { get; set; } = new AxleConfiguration();
        /// <summary>
        /// Dynamic translator; members such as Language.Warning are resolved at run time and cast
        /// where a typed argument is needed.
        /// </summary>
        public dynamic Language = ServiceManager.Services.Service<ILanguageService>().Translate;

        /// <summary>
        /// Leaves _orderSubject null, so IsDataValid's dialogs and Save need the other constructor.
        /// </summary>
        public NewOrderSelectAxleConfigurationViewModel()
        {
            LoadCustomConfigurations();
            LoadTabs();
        }

        public NewOrderSelectAxleConfigurationViewModel(OrderSubject orderSubject)
        {

            this._orderSubject = orderSubject;
            _children.Add(new WPFAxleConfigurationInformation
            {
                OrderSubject = this._orderSubject
            });

            // The creation child gets the parent window handle so it can show its own dialogs.
            _children.Add(new CreateAxleConfigurationViewModel(orderSubject.Parent.Handle));

            // Configurations must load before LoadTabs, because each tab copies its list from
            // _customConfigurations.
            LoadCustomConfigurations();
            LoadTabs();

        }

        public TabVehicleViewModel SelectedTab
        {
            get => _selectedTab;
            set
            {
                // Reselecting the current tab does nothing, including the reference-type refresh;
                // ShowTabsForPlugin makes that refresh itself for this case.
                if (_selectedTab == value) return;

                _selectedTab = value;
                // Removing the handler before adding it keeps a tab from holding two copies when
                // it is selected, left and selected again.
                _selectedTab.PropertyChanged -= this._selectedTab_PropertyChanged;
                _selectedTab.PropertyChanged += this._selectedTab_PropertyChanged;
                OnPropertyChanged(nameof(SelectedTab));

                // During construction the parent is still unset, so the plugin and command wiring
                // below is skipped until Active runs.
                if (_newOrderNavigationParent == null) return;
                this.SetReferenceTypeParameters();
                _selectedTab.CamAligner = _isCamalignerPlugin;
                _newOrderNavigationParent.SelectedVehicleType = SelectedTab.VehicleType;
                // The New command is disabled while the combined tab is selected and enabled on
                // every other tab.
                _newOrderNavigationParent.CommandNew.IsEnabled = !(SelectedTab is TabCombinedVehicleViewModel);
            }
        }

        private void _selectedTab_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The reference-type option depends on whether the chosen configuration has a name, so
            // it is recomputed whenever that selection changes.
            if (e.PropertyName == nameof(TabVehicleViewModel.SelectedAxleConfiguration))
            {

                this.SetReferenceTypeParameters();

            }
        }

        public List<TabVehicleViewModel> VehicleTabs
        {
            get => _vehicleTabs;
            set
            {
                _vehicleTabs = value;
                OnPropertyChanged(nameof(VehicleTabs));
            }
        }

        /// <summary>
        /// Only the cam-aligner plugin offers a reference-type choice, and only for Truck and
        /// Bus tabs that already have a named configuration. Every other plugin hides the
        /// choice and forces the Axle reference.
        /// </summary>
        private void SetReferenceTypeParameters()
        {
            if (this._isCamalignerPlugin)
            {
                // Also dereferences SelectedAxleConfiguration, so the selected tab must already
                // have a configuration object.
                this._selectedTab.SelectReferenceTypeVisible =
                    (this._selectedTab.VehicleType == VehicleTypes.Truck || this._selectedTab.VehicleType == VehicleTypes.Bus)
                    && !String.IsNullOrEmpty(this._selectedTab.SelectedAxleConfiguration.Name);
            }
            else
            {
                this._selectedTab.SelectReferenceTypeVisible = false;
                this._selectedTab.SelectedReferenceType = (int)ReferenceType.Axle;
            }
        }

        private void LoadCustomConfigurations()
        {
            // Loads standard configurations first, then appends every readable XML file from the
            // relative Configurations folder.
            CalveniaStandardAxleConfiguration tempStandardAxleConfiguration = new CalveniaStandardAxleConfiguration();
            string[] filePaths;

            try
            {
                // The relative path resolves against the process working directory. If listing
                // fails, the folder is created and listed again; a second failure leaves the
                // method.
                filePaths = Directory.GetFiles("Configurations", "*.xml");
            }
            catch
            {
                Directory.CreateDirectory("Configurations");
                filePaths = Directory.GetFiles("Configurations", "*.xml");
            }

            // Clearing first keeps a repeated activation from duplicating entries.
            this._customConfigurations.Clear();
            this._customConfigurations.AddRange(tempStandardAxleConfiguration.GetAllStandardConfigurations);

            CALVENIA.HomeBase.Interfaces.IConfigurationService configurationService = 
                CALVENIA.HomeBase.Services.ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.IConfigurationService>();

            foreach (AxleConfiguration configuration in this._customConfigurations)
            {
                
                // Only the standard configurations get the steering side here, on the
                // configuration and on each axle; file configurations added later keep their
                // deserialized values.
                configuration.RightSteered = configurationService.HomeBaseConfiguration.SteeringIsOnRightSide;

                foreach (var frame in configuration.Frames)
                {
                    foreach (var axle in frame.Axles)
                    {
                        axle.RightSteered = configurationService.HomeBaseConfiguration.SteeringIsOnRightSide;
                    }
                }

            }

            XmlSerializerFactory xmlFactory = new XmlSerializerFactory();
            // AxleType and FrameType are passed as extra types so the serializer can handle the
            // nested frame and axle objects.
            XmlSerializer serializer = xmlFactory.CreateSerializer(typeof(AxleConfiguration), new Type[] { typeof(AxleType), typeof(FrameType)});

            foreach (string filePath in filePaths)
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    try
                    {
                        // Each file is deserialized and migrated on its own. A bad file is logged
                        // and skipped without stopping the rest, and with no MainLog the failure
                        // is silently dropped.
                        AxleConfiguration axleConfiguration = HandleOldConfigurationFiles((AxleConfiguration)serializer.Deserialize(reader));

                        this._customConfigurations.Add(axleConfiguration);
                    }
                    catch (Exception ex)
                    {

                        Global.MainLog?.Error(typeof(NewOrderSelectAxleConfigurationViewModel),
                            "Unable to load AxleConfiguration: " + filePath, ex);

                    }
                    finally
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Migrates axle types in place and returns the same instance. FusionXL axles become
        /// driven; XLTracking axles become Fusion and driven, so after migration no axle keeps the
        /// XLTracking type.
        /// </summary>
        private AxleConfiguration HandleOldConfigurationFiles(AxleConfiguration axleConfiguration)
        {
            foreach (FrameType frame in axleConfiguration.Frames)
            {
                foreach (AxleType axle in frame.Axles)
                {
                    if (axle.Type == (int)AxleTypes.FusionXL)
                    {
                        axle.Driven = true;
                    }

                    if (axle.Type == (int)AxleTypes.XLTracking)
                    {
                        axle.Type = (int)AxleTypes.Fusion;
                        axle.Driven = true;
                    }
                }
            }

            return axleConfiguration;
        }

        /// <summary>
        /// Builds eight tabs. Each tab's Vehicles is a snapshot list from GetItemsByVehicleType, so
        /// later reloads reach a tab only when its list is reassigned, as Active does.
        /// </summary>
        private void LoadTabs()
        {
            this._allVehicleTabs.Clear();
            this._allVehicleTabs.Add(new TabVehicleViewModel
            {
                Vehicles = GetItemsByVehicleType(VehicleTypes.Truck),
                VehicleType = VehicleTypes.Truck,
            });
            this._allVehicleTabs.Add(new TabVehicleViewModel
            {
                Vehicles = GetItemsByVehicleType(VehicleTypes.Dolly),
                VehicleType = VehicleTypes.Dolly,
            });
            this._allVehicleTabs.Add(new TabVehicleViewModel
            {
                Vehicles = GetItemsByVehicleType(VehicleTypes.Trailer),
                VehicleType = VehicleTypes.Trailer,
            });
            this._allVehicleTabs.Add(new TabVehicleViewModel
            {
                Vehicles = GetItemsByVehicleType(VehicleTypes.Bus),
                VehicleType = VehicleTypes.Bus,
            });
            this._allVehicleTabs.Add(new TabVehicleViewModel
            {
                Vehicles = GetItemsByVehicleType(VehicleTypes.Thrust),
                VehicleType = VehicleTypes.Thrust
            });
            this._allVehicleTabs.Add(new TabVehicleViewModel
            {
                Vehicles = GetItemsByVehicleType(VehicleTypes.CompleteVehicle),
                VehicleType = VehicleTypes.CompleteVehicle
            });
            // The combined tab draws its main list from the Truck configurations and its attached
            // list from the Trailer configurations.
            this._allVehicleTabs.Add(new TabCombinedVehicleViewModel
            {
                Vehicles = GetItemsByVehicleType(VehicleTypes.Truck),
                AttachedVehicles = GetItemsByVehicleType(VehicleTypes.Trailer),
                VehicleType = VehicleTypes.CombinedVehicle
            });
            this._allVehicleTabs.Add(new TabVehicleViewModel
            {
                Vehicles = GetItemsByVehicleType(VehicleTypes.Tag),
                VehicleType = VehicleTypes.Tag
            });

            // No copy is made, so VehicleTabs and _allVehicleTabs are the same list until a plugin
            // filter replaces it.
            VehicleTabs = this._allVehicleTabs;
            // Truck is added first, so it is the default tab.
            SelectedTab = VehicleTabs[0];

        }

        /// <summary>
        /// Plugin names are lowercased and checked in this order, and the first match wins.
        /// Cam-aligner hides Combined, Thrust and CompleteVehicle; i-track hides Tag and
        /// CompleteVehicle; tiremanagement hides only CompleteVehicle. Any other plugin shows all
        /// tabs.
        /// </summary>
        private void ShowTabsForPlugin(IPluginClient pluginClient)
        {


            // Reset on each call, so only the cam-aligner branch leaves it true.
            this._isCamalignerPlugin = false;

            if (pluginClient.Name.ToLower().Contains("cam-aligner"))
            {
                this._isCamalignerPlugin = true;

                VehicleTabs = this._allVehicleTabs
                    .Where(x => x.VehicleType != VehicleTypes.CombinedVehicle
                            && x.VehicleType != VehicleTypes.Thrust
                            && x.VehicleType != VehicleTypes.CompleteVehicle)
                    .ToList();
            }
            else if (pluginClient.Name.ToLower().Contains("i-track"))
            {
                VehicleTabs = this._allVehicleTabs
                    .Where(x => x.VehicleType != VehicleTypes.Tag
                            && x.VehicleType != VehicleTypes.CompleteVehicle)
                    .ToList();
            }
            else if (pluginClient.Name.ToLower().Contains("tiremanagement"))
            {
                VehicleTabs = this._allVehicleTabs
                    .Where(x => x.VehicleType != VehicleTypes.CompleteVehicle)
                    .ToList();
            }
            else
            {
                // Unfiltered plugins skip the tab matching below and always start on the first
                // tab.
                VehicleTabs = this._allVehicleTabs;
                SelectedTab = VehicleTabs[0];
                return;
            }


            // Keeps the tab whose numeric type equals the parent's selected type, with the last
            // match winning, or index 0 when none match. For example, the cam-aligner list is
            // Truck, Dolly, Trailer, Bus, Tag, so a Bus selection gives j = 3.
            int j = 0;
            for (int i = 0; i < VehicleTabs.Count; i++)
            {
                // Dereferences the parent, which is safe here because Active only calls this
                // method after checking the parent is not null.
                if (VehicleTabs[i].NumericVehicleType == (int)_newOrderNavigationParent.SelectedVehicleType)
                {
                    j = i;
                }
            }

            this.SelectedTab = this.VehicleTabs[j];
            // Called explicitly because, when the chosen tab is already selected, the setter
            // returns early and would not apply the new plugin flag.
            this.SetReferenceTypeParameters();

        }

        /// <summary>
        /// Gets list of axle configuration according to VehicleType.
        /// </summary>
        /// <param name="vehicleType"></param>
        /// <returns></returns>
        private IEnumerable<AxleConfiguration> GetItemsByVehicleType(VehicleTypes vehicleType)
        {
            // Matches on the configuration's integer VehicleType and returns a new list on each
            // call.
            return this._customConfigurations.Where(c => c.VehicleType == (int)vehicleType).ToList();
        }

        /// <summary>
        /// Get/set value indicating whether the page is active or not.
        /// </summary>
        public bool Active
        {
            get => this._active;
            set
            {
                // Activation reloads data and restores the selection; deactivation hands the
                // selection to the parent.
                this._active = value;
                if (this._active)
                {
                    // Refresh the list of standard and our custom axle configurations.
                    LoadCustomConfigurations();
                    if (this._newOrderNavigationParent != null)
                    {
                        var pluginViewChangeModel = this._newOrderNavigationParent.PluginViewChangeModel;

                        if (pluginViewChangeModel != null)
                        {
                            this.ShowTabsForPlugin(pluginViewChangeModel.Client);

                            if (this.SelectedTab != null)
                            {
                                // This flag comes from a case-sensitive match on the plugin name,
                                // separate from the lowercased check in ShowTabsForPlugin.
                                this.SelectedTab.CamAligner = 
                                    pluginViewChangeModel.Client.Name.Contains("Cam-Aligner");
                            }
                        }
                    }

                    // Refresh the list of standard and custom axle configurations.
                    if (SelectedTab != null)
                    {
                        // The selected tab's snapshot is replaced with one taken from the list
                        // that was just reloaded.
                        this.SelectedTab.Vehicles = GetItemsByVehicleType(this.SelectedTab.VehicleType);
                        // The combined tab shares the Truck and Trailer lists, so it is refreshed
                        // too. Find returns null when a plugin has filtered that tab out, and then
                        // nothing is changed.
                        if (this.SelectedTab.VehicleType == VehicleTypes.Truck 
                            || this.SelectedTab.VehicleType == VehicleTypes.Trailer || this.SelectedTab.VehicleType == VehicleTypes.CombinedVehicle)
                        {
                            TabVehicleViewModel tab = this.VehicleTabs.Find(x => x.VehicleType == VehicleTypes.CombinedVehicle);
                            if (tab is TabCombinedVehicleViewModel VM)
                            {
                                VM.AttachedVehicles = GetItemsByVehicleType(VehicleTypes.Trailer);
                                VM.Vehicles = GetItemsByVehicleType(VehicleTypes.Truck);
                            }
                        }
                    }

                    // Restore prefers the parent's stored configuration, then a configuration with
                    // the same name, then the first in the list. For example, if the stored one is
                    // not in the refreshed list but a configuration named like the current
                    // selection is, that one is chosen.
                    if (this._newOrderNavigationParent?.AxleConfiguration != null)
                    {
                        // Restore the selected tab's axle configuration.
                        if (this._selectedTab.Vehicles.Contains(this._newOrderNavigationParent.AxleConfiguration))
                        {
                            _selectedTab.SelectedAxleConfiguration = _newOrderNavigationParent.AxleConfiguration;
                        }
                        else
                        {
                            if (this._selectedTab.Vehicles.Any())
                            {
                                // Reads SelectedAxleConfiguration.Name, so the tab must already
                                // hold a configuration object, even an unnamed one.
                                this._selectedTab.SelectedAxleConfiguration = string.IsNullOrEmpty(this._selectedTab.SelectedAxleConfiguration.Name)
                                    ? this._selectedTab.Vehicles.ElementAt(0) // If the selected configuration has no name then select the 1st one.
                                    : this._selectedTab.Vehicles.FirstOrDefault(axleConfig => axleConfig.Name == this._selectedTab.SelectedAxleConfiguration.Name)
                                      ?? this._selectedTab.Vehicles.ElementAt(0);
                            }
                        }
                    }

                }
                else
                {
                    // Save the selected axle configuration.
                    if (this._newOrderNavigationParent != null)
                    {
                        // Dereferences SelectedTab, which LoadTabs sets in both constructors.
                        this._newOrderNavigationParent.AxleConfiguration = this.SelectedTab.SelectedAxleConfiguration;
                        if (this.SelectedTab is TabCombinedVehicleViewModel VM)
                        {
                            this._newOrderNavigationParent.AttachedAxleConfiguration = VM.SelectedAttachedAxleConfiguration;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Gets value indicating whether to show the command bar.
        /// </summary>
        public bool ShowCommandBar => true;

        /// <summary>
        /// Gets value indicating whether we can continue into the next step or not.
        /// </summary>
        public bool CanContinue => IsDataValid();

        /// <summary>
        /// Reading CanContinue runs this, so every read with an incomplete selection shows modal
        /// dialogs: one or two on the combined tab, one per missing part.
        /// </summary>
        private bool IsDataValid()
        {
            if (this.SelectedTab is TabCombinedVehicleViewModel VM)
            {
                // Tow and trailer axle configurations must be set.
                if (VM.SelectedAxleConfiguration?.Frames != null && VM.SelectedAttachedAxleConfiguration?.Frames != null)
                {
                    return true;
                }

                // Show a message about selecting both missing axle configurations.
                if (VM.SelectedAxleConfiguration?.Frames == null)
                {
                    CALVENIA.WPFUtilities.MessageBox MessageBox =
                        new CALVENIA.WPFUtilities.MessageBox((string)Language.Warning, (object)Language.Dialog_SelectConfiguration, (string)Language.DialogFormDBConnectButtonOK, string.Empty);

                    MessageBox.ShowModalDialog(this._orderSubject.Parent.Handle);
                }

                if (VM.SelectedAttachedAxleConfiguration?.Frames == null)
                {
                    CALVENIA.WPFUtilities.MessageBox MessageBox =
                        new CALVENIA.WPFUtilities.MessageBox((string)Language.Warning, (object)Language.Dialog_SelectedAttachedConfiguration, (string)Language.DialogFormDBConnectButtonOK, string.Empty);

                    MessageBox.ShowModalDialog(this._orderSubject.Parent.Handle);
                }

                return false;

            }
            else if (SelectedTab != null)
            {
                if (this.SelectedTab.SelectedAxleConfiguration?.Frames != null)
                {
                    return true;
                }
                else
                {
                    CALVENIA.WPFUtilities.MessageBox MessageBox =
                        new CALVENIA.WPFUtilities.MessageBox((string)Language.Warning, (object)Language.Dialog_SelectConfiguration, (string)Language.DialogFormDBConnectButtonOK, string.Empty);

                    MessageBox.ShowModalDialog(this._orderSubject.Parent.Handle);
                    return false;
                }
            }

            // With no tab selected the result is false and no dialog is shown.
            return false;
        }

        /// <summary>
        /// Gets subject and practice children that are contained within this one.
        /// </summary>
        public IEnumerable<INavigable> NavigableChildren
        {
            get => this._children;
            // The setter ignores its value; children are fixed by the constructor.
            set { }
        }

        /// <summary>
        /// Sets parent that contains this subject.
        /// </summary>
        public INavigable NavigationParent
        {
            set
            {
                // Any parent other than NewOrderNavigationViewModel is ignored and the previous
                // parent is kept.
                if (value is NewOrderNavigationViewModel orderNavigationViewModel)
                    this._newOrderNavigationParent = orderNavigationViewModel;
            }
        }

        /// <summary>
        /// Saves the current navigable group and its children.
        /// </summary>
        public void Save()
        {

            // The order subject serves as all four criteria stores. The vehicle row is added
            // first, and its id then links the frames, axles and wheels.
            IVehiclesCriteria vehiclesCriteria = this._orderSubject;
            IFramesCriteria framesCriteria = this._orderSubject;
            IAxlesCriteria axlesCriteria = this._orderSubject;
            IWheelsCriteria wheelsCriteria = this._orderSubject;

            // This section of code is for overal diameter of reference tires in vehicle list.

            string referenceTire1 = "";
            string referenceTire2 = "";

            int vehicleType = (int)this.SelectedTab.VehicleType;

            this._newVehicleCriteria = new VehicleCriteria();

            if(this._newOrderNavigationParent != null)
            {

                // Diameters are written only when positive; otherwise the part stays empty. With
                // no parent both parts stay empty.
                if(this._newOrderNavigationParent.FirstVehicleTire.OverallDiameter > 0)
                {
                    referenceTire1 = this._newOrderNavigationParent.FirstVehicleTire.OverallDiameter.ToString();
                }

                if (this._newOrderNavigationParent.SecondVehicleTire.OverallDiameter > 0)
                {
                    referenceTire2 = this._newOrderNavigationParent.SecondVehicleTire.OverallDiameter.ToString();
                }
            }
            

            this._newVehicleCriteria.VehicleType = vehicleType;
            // Right-hand drive is taken from the configuration's RightSteered flag.
            this._newVehicleCriteria.RightHandDrive = SelectedTab.SelectedAxleConfiguration.RightSteered;
            this._newVehicleCriteria.Name = SelectedTab.SelectedAxleConfiguration.Name;
            this._newVehicleCriteria.Comment = referenceTire1;
            // For vehicle type value 5 the second diameter is appended, so 1000 and 1050 give
            // "1000;1050", and no positive diameters give ";".
            if(vehicleType == 5)
            {
                this._newVehicleCriteria.Comment = this._newVehicleCriteria.Comment + ";" + referenceTire2;
            }
            
            // Fixed defaults for a new vehicle criteria. Length, FrameType, CabTowerLength and
            // ThroatLength keep whatever values a new VehicleCriteria has.
            this._newVehicleCriteria.UseCriteria = false;
            this._newVehicleCriteria.Status = Convert.ToInt32(VehiclesCriteriaStatusType.History);
            this._newVehicleCriteria.RoadType = Convert.ToInt32(VehicleRoadType.Highway);
            this._newVehicleCriteria.LoadType = Convert.ToInt32(VehicleLoadType.NoLoad);
            this._newVehicleCriteria.CountriesIsoCode3 = "";

            // The id that Add returns is stored on the order subject and kept locally to link the
            // frames.
            int vehicleCriteriaId =
                this._orderSubject.SelectedVehicleCriteria =
                vehiclesCriteria.Add(

                    this._newVehicleCriteria.Status,
                    this._newVehicleCriteria.VehicleType,
                    this._newVehicleCriteria.RightHandDrive,
                    SelectedTab.SelectedAxleConfiguration.Manufacturer,
                    SelectedTab.SelectedAxleConfiguration.Model,
                    this._newVehicleCriteria.Name,
                    this._newVehicleCriteria.Comment,
                    this._newVehicleCriteria.Length,
                    this._newVehicleCriteria.UseCriteria,
                    this._newVehicleCriteria.LoadType,
                    this._newVehicleCriteria.RoadType,
                    this._newVehicleCriteria.CountriesIsoCode3, 
                    this._newVehicleCriteria.FrameType,
                    this._newVehicleCriteria.CabTowerLength,
                    this._newVehicleCriteria.ThroatLength

                );

            // The tow frames start at number 1 and the attached frames follow on. For example, a
            // one-frame tow and a two-frame trailer give frames 1, 2 and 3.
            if (vehicleType == (int)VehicleTypes.CombinedVehicle)
            {
                if (this.SelectedTab is TabCombinedVehicleViewModel VM)
                {
                    this.SaveFrame(framesCriteria, axlesCriteria, wheelsCriteria, vehicleCriteriaId, 1, VM.SelectedAxleConfiguration);
                    this.SaveFrame(framesCriteria, axlesCriteria, wheelsCriteria, vehicleCriteriaId, 1 + VM.SelectedAxleConfiguration.Frames.Count, VM.SelectedAttachedAxleConfiguration);
                }
            }
            else if (this.SelectedTab.VehicleType != VehicleTypes.CombinedVehicle)
            {
                // Any non-combined tab saves its single configuration starting at frame 1.
                AxleConfiguration axleConfiguration = this.SelectedTab.SelectedAxleConfiguration;
                this.SaveFrame(framesCriteria, axlesCriteria, wheelsCriteria, vehicleCriteriaId, 1,
                    axleConfiguration);
            }

            this._orderSubject.SelectedVehicleType = this.SelectedTab.VehicleType;
            this._orderSubject.TempRefAxle = this.SelectedTab.TempRefAxle;

            // Tag vehicles always use the Frame reference; other tabs convert their stored integer
            // to ReferenceType.
            if (this.SelectedTab.VehicleType == VehicleTypes.Tag)
            {
                this._orderSubject.SelectedReferenceType = ReferenceType.Frame;
            }
            else
            {
                this._orderSubject.SelectedReferenceType = (ReferenceType)this.SelectedTab.SelectedReferenceType;
            }

        }


        /// <summary>
        /// Builds a new axle criteria with id -1 and empty text fields. It copies the toe,
        /// out-of-square, twin-steer and toe-centre limits, the type, the axle number and the
        /// driven flag, and fills each slot AxleType has no value for with -100000.0.
        /// </summary>
        private AxleCriteria GetAxleCriteriaFromAxleType(AxleType axleType, int frameCriteriaId)
        {
            return new AxleCriteria(-1, frameCriteriaId, "", "", "", "",
                axleType.Type, axleType.AxleNo, false, -100000.0,
                axleType.TotalToeMax, axleType.TotalToeMin, axleType.TOOTLeft20Max,
                axleType.TOOTLeft20Min, axleType.TOOTRight20Max, axleType.TOOTRight20Min, -100000.0, -100000.0, -100000.0, -100000.0,
                axleType.OutOfSquareMax,
                axleType.OutOfSquareMin, -100000.0, -100000.0, axleType.TwinSteerMax,
                axleType.TwinSteerMin, -100000.0, -100000.0, -100000.0, -100000.0, axleType.Driven, axleType.ToeCenterPointMax,
                axleType.ToeCenterPointMin);
        }

        /// <summary>
        /// Right wheel: the flag is true, the turn limits are shared with the left wheel, and
        /// camber, KPI and caster come from the right-side limits. Other unmapped slots get
        /// -100000.0.
        /// </summary>
        private WheelCriteria GetRightWheelCriteriaFromAxleType(AxleType axleType, int axleCriteriaId)
        {
            return new WheelCriteria(-1, "RightWheel", "", axleCriteriaId,
                true, -100000.0, -100000.0, axleType.MaxTurnRightMax,
                axleType.MaxTurnLeftMax, axleType.MaxTurnRightMin,
                axleType.MaxTurnLeftMin, axleType.CamberRightMax,
                axleType.CamberRightMin, axleType.KPIRightMax,
                axleType.KPIRightMin, axleType.CasterRightMax,
                axleType.CasterRightMin, -100000.0, -100000.0, -100000.0, -100000.0);
        }

        /// <summary>
        /// Mirrors the right wheel, but with the flag false and the left-side camber, KPI and
        /// caster limits.
        /// </summary>
        private WheelCriteria GetLeftWheelCriteriaFromAxleType(AxleType axleType, int axleCriteriaId)
        {
            return new WheelCriteria(-1, "LeftWheel", "", axleCriteriaId,
                false, -100000.0, -100000.0, axleType.MaxTurnRightMax,
                axleType.MaxTurnLeftMax, axleType.MaxTurnRightMin,
                axleType.MaxTurnLeftMin, axleType.CamberLeftMax,
                axleType.CamberLeftMin, axleType.KPILeftMax,
                axleType.KPILeftMin, axleType.CasterLeftMax,
                axleType.CasterLeftMin, -100000.0, -100000.0, -100000.0, -100000.0);
        }

        private void SaveFrame(IFramesCriteria iFramesCriteria, IAxlesCriteria iAxlesCriteria, IWheelsCriteria iWheelsCriteria,
            int vehicleCriteriaId, int frameNumber, AxleConfiguration configuration)
        {
            // Frames are numbered from frameNumber upward, so the frames of one configuration get
            // consecutive numbers. Example: a combined tow with two frames saved at 1 gets frames
            // 1 and 2. The attached configuration is saved starting after the tow's last frame.
            for (int j = 0; j < configuration.Frames.Count; j++)
            {
                FrameType frameType = configuration.Frames[j];

                // Each frame row is added before its axles so the axles can link to its id. Each
                // axle then adds a right and a left wheel, so a frame with 3 axles writes 1 frame
                // row, 3 axle rows and 6 wheel rows.
                int frameCriteriaId = iFramesCriteria.Add(vehicleCriteriaId, frameNumber + j, frameType.ParallelismMax,
                    frameType.ParallelismMin, "", string.Empty);

                foreach (AxleType axleType in frameType.Axles)
                {
                    int axleCriteriaId = iAxlesCriteria.Add(
                        this.GetAxleCriteriaFromAxleType(axleType, frameCriteriaId));

                    iWheelsCriteria.Add(this.GetRightWheelCriteriaFromAxleType(axleType, axleCriteriaId));
                    iWheelsCriteria.Add(this.GetLeftWheelCriteriaFromAxleType(axleType, axleCriteriaId));
                }
            }
        }
    }
}
