/*
 * Backs an editor for building an axle configuration. Axles are held as list-item view models in a
 * front list and a rear list, and one selected axle at a time is edited through an angle view
 * model chosen by its axle type. Selecting another axle first writes the editor's values back into
 * the previous axle's AxleType, so edits live in the AxleType objects, and Save rebuilds the
 * configuration's Frames from the two lists. Adding, moving and removing axles renumber them and
 * move the parallelism flag among the parallel-capable axles; adding and removing also regenerate
 * an automatic name. Validation reports through modal message boxes owned by the constructor's
 * handle, and copy and paste share static state across instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Controls.ControlInterfaces;
using CALVENIA.HomeBase.Data;
using FrameType = CALVENIA.HomeBase.Data.FrameType;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using LicenseManager = CALVENIA.HomeBase.Utils.LicenseManager;
using CALVENIA.Plugins.Enums;
using CALVENIA.WPFUtilities;
using Command = CALVENIA.WPFUtilities.Command;
using CALVENIA.WPFUtilities.Annotations;
using JetBrains.Annotations;

using MessageBox = CALVENIA.WPFUtilities.MessageBox;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal class CreateAxleConfigurationViewModel : ViewModelBase, INavigable, INavigableSave
    {
        /// <summary>
        /// Static, so SetCopy and both Paste overloads serialize on one lock across all instances,
        /// matching the static _modelToBeCopied and CopyProxy they touch.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        /// Resolved once per instance from the service locator; Language and VehicleTypeString both
        /// read their translations through it.
        /// </summary>
        private readonly ILanguageService _languageService = ServiceManager.Services.Service<ILanguageService>();

        /// <summary>
        /// Supplies the UseNA flag, which picks the specification label in GetUsedSpecString and is
        /// passed to the default builder in PasteDefault.
        /// </summary>
        private IHomeBaseConfiguration _configuration { get; set; }

        #region Members

        /// <summary>
        /// Backing field for HasTwoFrames; its setter also recomputes AxlesToShow, so assign
        /// through the property.
        /// </summary>
        private bool _hasTwoFrames;

        /// <summary>
        /// The axle whose values AxleAngles currently edits; the view model subscribes to this
        /// item's PropertyChanged only while it is selected.
        /// </summary>
        private AxleTypeListItemViewModel _selectedAxleType;
        private AxleConfiguration _axleConfiguration;
        /// <summary>
        /// Name shown and saved; GenerateName overwrites it while the stored configuration name is
        /// blank or still equal to it.
        /// </summary>
        private string _configurationName = string.Empty;
        /// <summary>
        /// Type-specific angle editor for the selected axle; edited values stay here until
        /// GetAngleValuesFromAxleAngles copies them into the AxleType.
        /// </summary>
        private AxleAnglesBaseViewModel _axleAngles;
        /// <summary>
        /// Owner handle for every modal MessageBox; when it is IntPtr.Zero,
        /// ValidateAxleConfiguration skips its checks and returns true.
        /// </summary>
        private readonly IntPtr _handle;
        /// <summary>
        /// Name the configuration had when it was assigned; ValidateFileName compares against it to
        /// spot a rename and deletes the file stored under it.
        /// </summary>
        private string _originalFileName = string.Empty;
        private bool _active;
        /// <summary>
        /// Set through NavigationParent; the AxleConfiguration and Active setters keep its
        /// ActiveAxleConfiguration in step with this view model.
        /// </summary>
        private INavigableParentAxleConfiguration _parentAxleConfiguration;
        /// <summary>
        /// Starts at 4, but the constructor sets HasTwoFrames to true, which lowers it to 2.
        /// </summary>
        private int _axlesToShow = 4;
        /// <summary>
        /// Static paste source shared by all instances, so an axle copied in one editor can be
        /// pasted in another; set only by SetCopy under _lock.
        /// </summary>
        private static AxleTypeListItemViewModel _modelToBeCopied;

        /// <summary>
        /// Built once through reflection: the AxleType properties that carry
        /// AxleAngleLimitAttribute. ShallowClone and Paste copy exactly these, so every other
        /// AxleType property of a paste target stays as it was.
        /// </summary>
        private static readonly PropertyInfo[] _axleTypePropertyInfos = typeof(AxleType)
            .GetProperties()
            .Where(x => x.GetCustomAttribute<AxleAngleLimitAttribute>() != null)
            .ToArray();

        #endregion Members

        #region Constructors

        /// <summary>
        /// Constructor for the CreateAxleConfigurationViewModel.
        /// </summary>
        public CreateAxleConfigurationViewModel(IntPtr messageBoxHandle)
        {
            // AddAxleToFrame expects an object array of button and frame number; ScrollToView
            // expects the ListBox to scroll.
            CommandAddAxleToFrame = new Command(AddAxleToFrame, true);
            CommandScrollToView = new Command(ScrollToView, true);

            // Only this configuration's UseNA flag is read, when a label or default is built.
            _configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            
            // Assigned through the property so AxlesToShow becomes 2; assigning AxleConfiguration
            // later recomputes it from the vehicle type.
            HasTwoFrames = true;

            _handle = messageBoxHandle;

            FrontFrameAxles = new ObservableCollection<AxleTypeListItemViewModel>();
            RearFrameAxles = new ObservableCollection<AxleTypeListItemViewModel>();

            // One button per offered axle kind, each given AddAxleToFrame as its action. The two
            // NonSteering entries differ only in Driven, and NonSteeringSinglewheelDriven is also
            // marked Driven, which ValidateAxleType and GenerateName read.
            ButtonList = new List<ButtonAxleTypeViewModel>
            {
                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.Steering } },
                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.IndependentSteering } },
                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.SecondarySteering } },
                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.NonSteering } },
                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.NonSteering, Driven = true } },
                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.Tag } },

                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.NonSteeringSinglewheel } },
                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.IndependentSecondarySteering } },
                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.NonSteeringSinglewheelDriven, Driven = true } },
                new ButtonAxleTypeViewModel(AddAxleToFrame) {  AxleType = new AxleType { Type = (int)AxleTypes.IndependentNonSteering } }
            };

            // -100000 in a holder means nothing is stashed; ValidateParallelism applies a holder
            // only when it differs from -100000.
            ParallelismMaxHolder = -100000.0;
            ParallelismMinHolder = -100000.0;
        }

        #endregion Constructors

        /// <summary>
        /// Filled once in the constructor and never replaced.
        /// </summary>
        public List<ButtonAxleTypeViewModel> ButtonList { get; } 

        #region Properties

        /// <summary>
        /// dynamic, so each translation key such as Language.Warning is looked up at run time.
        /// </summary>
        public dynamic Language => _languageService.Translate;

        public bool HasTwoFrames
        {
            get => _hasTwoFrames;
            // Two frames show 2 axles per list and one frame shows 4; AxlesToShow is recomputed
            // before the change is announced.
            set
            {
                _hasTwoFrames = value;
                AxlesToShow = _hasTwoFrames ? 2 : 4;
                OnPropertyChanged(nameof(HasTwoFrames));
            }
        }

        public Command CommandAddAxleToFrame { get; }

        public Command CommandScrollToView { get; }

        public AxleTypeListItemViewModel SelectedAxleType
        {
            get => _selectedAxleType;
            // CanChangeAxle runs first and may show an error dialog for the open editor. If it
            // refuses, nothing changes, but PropertyChanged still fires so bound controls re-read
            // the unchanged selection.
            set
            {
                if(CanChangeAxle)
                {
                    if (value != null)
                    {
                        // Flush the outgoing editor into the outgoing axle before the editor is
                        // replaced, otherwise its edits would be lost; then detach so the old item
                        // no longer drives AxleAngles.
                        if(_selectedAxleType != null)
                        {
                            GetAngleValuesFromAxleAngles(_selectedAxleType);
                            _selectedAxleType.PropertyChanged -= SelectedAxleTypeOnPropertyChanged;
                        }

                        _selectedAxleType = value;

                        // Editor type follows the axle type. Steering and IndependentSteering
                        // share SteeringAnglesViewModel, and a driven NonSteering axle gets the
                        // plain NonSteering editor because Driven is not part of the switch.
                        switch (_selectedAxleType.AxleType.Type)
                        {
                            case((int)AxleTypes.Steering):
                                AxleAngles = new SteeringAnglesViewModel {AxleType = _selectedAxleType.AxleType};
                                break;

                            case ((int)AxleTypes.SecondarySteering):
                                AxleAngles = new SecondarySteeringAnglesViewModel { AxleType = _selectedAxleType.AxleType };
                                break;

                            case ((int)AxleTypes.NonSteering):
                                AxleAngles = new NonSteeringAnglesViewModel { AxleType = _selectedAxleType.AxleType };
                                break;

                            case ((int)AxleTypes.Tag):
                                AxleAngles = new TagAxleAnglesViewModel { AxleType = _selectedAxleType.AxleType };
                                break;

                            case ((int)AxleTypes.IndependentSteering):
                                AxleAngles = new SteeringAnglesViewModel { AxleType = _selectedAxleType.AxleType };
                                break;

                            case ((int)AxleTypes.IndependentSecondarySteering):
                                AxleAngles = new IndependentSecondarySteeringViewModel { AxleType = _selectedAxleType.AxleType };
                                break;

                            case ((int)AxleTypes.IndependentNonSteering):
                                AxleAngles = new IndependentNonSteeringViewModel { AxleType = _selectedAxleType.AxleType };
                                break;

                            case (int)AxleTypes.NonSteeringSinglewheel:
                                AxleAngles = new NonSteeringSingleWheelAnglesViewModel {AxleType = _selectedAxleType.AxleType};
                                break;

                            case (int)AxleTypes.NonSteeringSinglewheelDriven:
                                AxleAngles = new NonSteeringSingleWheelDrivenAnglesViewModel {AxleType = _selectedAxleType.AxleType};
                                break;
                        }

                        // While the item is selected, any PropertyChanged on it pushes its
                        // AxleType into the editor; this is how Paste and PasteDefault refresh the
                        // displayed values.
                        _selectedAxleType.PropertyChanged += SelectedAxleTypeOnPropertyChanged;
                    }

                    else
                    {
                        // Clearing the selection still flushes and detaches the old item and drops
                        // the editor. Callers set null and then the item, so a fresh editor is
                        // built even when that item was already selected.
                        if(_selectedAxleType != null)
                        {
                            GetAngleValuesFromAxleAngles(_selectedAxleType);
                            _selectedAxleType.PropertyChanged -= SelectedAxleTypeOnPropertyChanged;
                        }

                        AxleAngles = null;
                        _selectedAxleType = null;
                    }

                    if(_selectedAxleType != null)
                    {
                        // Refreshed on every selection, so the tooltip follows the current UseNA
                        // setting.
                        SelectedAxleType.SpecTypeToolTip = GetUsedSpecString();
                    }
                }
                
                OnPropertyChanged(nameof(SelectedAxleType));
            }
        }

        /// <summary>
        /// Returns the NA or the default specification label, according to the configuration's
        /// UseNA flag.
        /// </summary>
        public string GetUsedSpecString()
        {
            return _configuration.UseNA
                ? Language.NA_Specification
                : Language.Default_Specification;
        }

        /// <summary>
        /// Reassigns the selected AxleType to the editor whenever the selected item reports a
        /// change, whatever property name it reports.
        /// </summary>
        private void SelectedAxleTypeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (AxleAngles != null)
            {
                AxleAngles.AxleType = SelectedAxleType.AxleType;
            }
        }

        /// <summary>
        /// Copies the editor's AngleValue fields into the axle's AxleType. The casts assume
        /// AxleAngles is the editor built for this same axle type; callers here pass the selected
        /// axle, and the setter calls this before it replaces the editor.
        /// </summary>
        private void GetAngleValuesFromAxleAngles(AxleTypeListItemViewModel selectedAxle)
        {
            if(AxleAngles != null)
            {
                // Camber and total toe are copied for every axle type.
                selectedAxle.AxleType.CamberLeftMax = AxleAngles.CamberLeftMax.AngleValue;
                selectedAxle.AxleType.CamberLeftMin = AxleAngles.CamberLeftMin.AngleValue;
                selectedAxle.AxleType.CamberRightMax = AxleAngles.CamberRightMax.AngleValue;
                selectedAxle.AxleType.CamberRightMin = AxleAngles.CamberRightMin.AngleValue;
                selectedAxle.AxleType.TotalToeMax = AxleAngles.ToeMax.AngleValue;
                selectedAxle.AxleType.TotalToeMin = AxleAngles.ToeMin.AngleValue;

                // Out-of-square applies only to parallel-capable types, and parallelism limits are
                // copied only into the axle flagged IsParallel; unflagged axles keep whatever they
                // hold.
                if(IsAxleParallel(selectedAxle.AxleType))
                {
                    if(AxleAngles is IParallellAxle)
                    {
                        selectedAxle.AxleType.OutOfSquareMax = ((IParallellAxle)AxleAngles).OutOfSquareMax.AngleValue;
                        selectedAxle.AxleType.OutOfSquareMin = ((IParallellAxle)AxleAngles).OutOfSquareMin.AngleValue;

                        if(selectedAxle.AxleType.IsParallel)
                        {
                            selectedAxle.AxleType.ParallelismMax = ((IParallellAxle) AxleAngles).ParallellismMax.AngleValue;
                            selectedAxle.AxleType.ParallelismMin = ((IParallellAxle)AxleAngles).ParallellismMin.AngleValue;
                        }
                    }
                }

                // Caster, KPI, max turn and TOOT are copied for these five types, whose editors
                // the cast treats as SteeringAxleAnglesBaseViewModel; Tag is included here
                // although it is also parallel-capable.
                if( selectedAxle.AxleType.Type == (int)AxleTypes.Steering ||
                    selectedAxle.AxleType.Type == (int)AxleTypes.SecondarySteering ||
                    selectedAxle.AxleType.Type == (int)AxleTypes.Tag ||
                    selectedAxle.AxleType.Type == (int)AxleTypes.IndependentSteering ||
                    selectedAxle.AxleType.Type == (int)AxleTypes.IndependentSecondarySteering)
                {
                    selectedAxle.AxleType.CasterLeftMax = ((SteeringAxleAnglesBaseViewModel)AxleAngles).CasterLeftMax.AngleValue;
                    selectedAxle.AxleType.CasterLeftMin = ((SteeringAxleAnglesBaseViewModel)AxleAngles).CasterLeftMin.AngleValue;
                    selectedAxle.AxleType.CasterRightMax = ((SteeringAxleAnglesBaseViewModel)AxleAngles).CasterRightMax.AngleValue;
                    selectedAxle.AxleType.CasterRightMin = ((SteeringAxleAnglesBaseViewModel)AxleAngles).CasterRightMin.AngleValue;

                    selectedAxle.AxleType.KPILeftMax = ((SteeringAxleAnglesBaseViewModel)AxleAngles).KPILeftMax.AngleValue;
                    selectedAxle.AxleType.KPILeftMin = ((SteeringAxleAnglesBaseViewModel)AxleAngles).KPILeftMin.AngleValue;
                    selectedAxle.AxleType.KPIRightMax = ((SteeringAxleAnglesBaseViewModel)AxleAngles).KPIRightMax.AngleValue;
                    selectedAxle.AxleType.KPIRightMin = ((SteeringAxleAnglesBaseViewModel)AxleAngles).KPIRightMin.AngleValue;

                    selectedAxle.AxleType.MaxTurnLeftMax = ((SteeringAxleAnglesBaseViewModel)AxleAngles).MaxTurnLeftMax.AngleValue;
                    selectedAxle.AxleType.MaxTurnLeftMin = ((SteeringAxleAnglesBaseViewModel)AxleAngles).MaxTurnLeftMin.AngleValue;
                    selectedAxle.AxleType.MaxTurnRightMax = ((SteeringAxleAnglesBaseViewModel)AxleAngles).MaxTurnRightMax.AngleValue;
                    selectedAxle.AxleType.MaxTurnRightMin = ((SteeringAxleAnglesBaseViewModel)AxleAngles).MaxTurnRightMin.AngleValue;

                    // The TOOT*20 properties of AxleType are filled from the editor's TOOT
                    // properties.
                    selectedAxle.AxleType.TOOTLeft20Max = ((SteeringAxleAnglesBaseViewModel)AxleAngles).TOOTLeftMax.AngleValue;
                    selectedAxle.AxleType.TOOTLeft20Min = ((SteeringAxleAnglesBaseViewModel)AxleAngles).TOOTLeftMin.AngleValue;
                    selectedAxle.AxleType.TOOTRight20Max = ((SteeringAxleAnglesBaseViewModel)AxleAngles).TOOTRightMax.AngleValue;
                    selectedAxle.AxleType.TOOTRight20Min = ((SteeringAxleAnglesBaseViewModel)AxleAngles).TOOTRightMin.AngleValue;

                    // Steering-box values map to ToeCenterPoint for Steering and
                    // IndependentSteering, both of which use SteeringAnglesViewModel.
                    if( selectedAxle.AxleType.Type == (int)AxleTypes.Steering)
                    {
                        selectedAxle.AxleType.ToeCenterPointMax = ((SteeringAnglesViewModel)AxleAngles).SteeringBoxMax.AngleValue;
                        selectedAxle.AxleType.ToeCenterPointMin = ((SteeringAnglesViewModel)AxleAngles).SteeringBoxMin.AngleValue;
                    }

                    if( selectedAxle.AxleType.Type == (int)AxleTypes.IndependentSteering)
                    {
                        selectedAxle.AxleType.ToeCenterPointMax = ((SteeringAnglesViewModel)AxleAngles).SteeringBoxMax.AngleValue;
                        selectedAxle.AxleType.ToeCenterPointMin = ((SteeringAnglesViewModel)AxleAngles).SteeringBoxMin.AngleValue;
                    }

                    // The two secondary-steering types use different editor classes, so each needs
                    // its own cast to reach the twin-steer values.
                    if(selectedAxle.AxleType.Type == (int)AxleTypes.SecondarySteering)
                    {
                        selectedAxle.AxleType.TwinSteerMax = ((SecondarySteeringAnglesViewModel)AxleAngles).TwinsteerMax.AngleValue;
                        selectedAxle.AxleType.TwinSteerMin = ((SecondarySteeringAnglesViewModel)AxleAngles).TwinsteerMin.AngleValue;
                    }

                    if(selectedAxle.AxleType.Type == (int)AxleTypes.IndependentSecondarySteering)
                    {
                        selectedAxle.AxleType.TwinSteerMax = ((IndependentSecondarySteeringViewModel)AxleAngles).TwinsteerMax.AngleValue;
                        selectedAxle.AxleType.TwinSteerMin = ((IndependentSecondarySteeringViewModel)AxleAngles).TwinsteerMin.AngleValue;
                    }
                }
            }
        }

        /// <summary>
        /// Plain notifying property; replacing it does not flush values, so assign it only after
        /// GetAngleValuesFromAxleAngles when edits must be kept.
        /// </summary>
        public AxleAnglesBaseViewModel AxleAngles
        {
            get => _axleAngles;
            set
            {
                _axleAngles = value;
                OnPropertyChanged(nameof(AxleAngles));
            }
        }

        public AxleConfiguration AxleConfiguration
        {
            get => _axleConfiguration;
            set
            {
                // A configuration with a different vehicle type or name, or a previous one without
                // Frames, clears the lists and the editor. Otherwise the lists stay, and
                // AddAxlesToFrames, which fills only empty lists, leaves the in-memory edits in
                // place. Once a configuration is set, value is dereferenced here and must not be
                // null.
                if (_axleConfiguration != null)
                {
                    if (_axleConfiguration.VehicleType != value.VehicleType || _axleConfiguration.Name != value.Name ||
                        _axleConfiguration.Frames == null)
                    {
                        SelectedAxleType = null;
                        AxleAngles = null;

                        FrontFrameAxles.Clear();
                        RearFrameAxles.Clear();
                    }
                }

                _axleConfiguration = value;

                // Records the incoming name as the original, so ValidateFileName can tell a rename
                // from a save under the same name.
                _originalFileName = AxleConfiguration.Name;
                ConfigurationName = AxleConfiguration.Name;
                AddAxlesToFrames(_axleConfiguration);

                //Ensure parent also has this axle config set.
                if (_parentAxleConfiguration != null) _parentAxleConfiguration.ActiveAxleConfiguration = value;
            }
        }

        /// <summary>
        /// Fills the lists from Frames only when both are empty. The first frame goes to the front
        /// list and every later frame to the rear list, so three frames give one front list and two
        /// frames merged into the rear. HasTwoFrames is recomputed every time and is true only for
        /// Articulated and Trailer.
        /// </summary>
        private void AddAxlesToFrames(AxleConfiguration axleConfiguration)
        {
            if(FrontFrameAxles.Count == 0 && RearFrameAxles.Count == 0)
            {
                int i = 1;

                if(axleConfiguration.Frames != null)
                {
                    foreach(FrameType f in axleConfiguration.Frames)
                    {
                        foreach(AxleType m in f.Axles)
                        {
                            if(i == 1)
                            {
                                // Each item receives this view model's move, remove, copy and
                                // paste handlers, so the item's buttons call back into this class.
                                FrontFrameAxles.Add(new AxleTypeListItemViewModel(MoveSelectedAxleUp, MoveSelectedAxleDown, RemoveSelectedAxle, (VehicleTypes)axleConfiguration.VehicleType, AxleConfiguration.RightSteered, SetCopy, Paste, PasteDefault)
                                {
                                    AxleType = m,
                                    SpecTypeToolTip = GetUsedSpecString()
                                });
                            }

                            else
                            {
                                RearFrameAxles.Add(new AxleTypeListItemViewModel(MoveSelectedAxleUp, MoveSelectedAxleDown, RemoveSelectedAxle, (VehicleTypes)axleConfiguration.VehicleType, AxleConfiguration.RightSteered, SetCopy, Paste, PasteDefault)
                                {
                                    AxleType = m,
                                    SpecTypeToolTip = GetUsedSpecString()
                                });
                            }
                        }

                        i++;
                    }
                }
            }

            HasTwoFrames = axleConfiguration.VehicleType == (int)VehicleTypes.Articulated || axleConfiguration.VehicleType == (int)VehicleTypes.Trailer;
        }

        /// <summary>
        /// Command handler; a parameter that is not a ListBox is ignored.
        /// </summary>
        private void ScrollToView(object target)
        {
            ListBox lb = target as ListBox;

            lb?.ScrollIntoView(SelectedAxleType);
        }

        private void MoveSelectedAxleUp(object axleTypeListItemViewModel)
        {
            if (!(axleTypeListItemViewModel is AxleTypeListItemViewModel a)) return;

            // An item not found in the front list is taken to be in the rear list.
            var currentCollection = FrontFrameAxles.IndexOf(a) >= 0 ? FrontFrameAxles : RearFrameAxles ;
            // Setting null and then the item flushes the open editor and builds a new one for a,
            // even when a was already selected.
            SelectedAxleType = null;
            SelectedAxleType = a;
            int selectedIndex = currentCollection.IndexOf(a);

            if(selectedIndex > 0)
            {
                // Example: with a at index 2, oldIndex is 2 and selectedIndex becomes 1; Move(1,
                // 2) sends the item above to index 2 and leaves a at 1. At index 0 nothing moves.
                int oldIndex = selectedIndex--;

                currentCollection.Move(selectedIndex, oldIndex);
                UpdateAxleNumbers(currentCollection);
            }

            // Parallelism flag handling: the add, move and remove handlers keep the flag on the
            // last parallel-capable axle of the frame, so moving the flagged axle up past another
            // such axle hands the flag and its limits to the new last one.
            if(!IsAxleParallel(a.AxleType)) return;

            var collection = FrontFrameAxles.IndexOf(a) >= 0 ? FrontFrameAxles : RearFrameAxles;

            var parallelismAxles = collection.Where(x => IsAxleParallel(x.AxleType)).Select(x => x.AxleType);

            // With one parallel-capable axle or none in the frame, there is no flag to shift.
            if (!(parallelismAxles.Count() > 1)) return;
            var lastParallelAxle = collection.LastOrDefault(x => IsAxleParallel(x.AxleType));
            if (a == lastParallelAxle || !a.AxleType.IsParallel) return;

            if (lastParallelAxle == null) return;
            lastParallelAxle.AxleType.IsParallel = true;
            lastParallelAxle.AxleType.ParallelismMin = a.AxleType.ParallelismMin;
            lastParallelAxle.AxleType.ParallelismMax = a.AxleType.ParallelismMax;

            a.AxleType.IsParallel = false;
            // -100000 is the value CheckForNoValue treats as unset.
            a.AxleType.ParallelismMin = -100000; 
            a.AxleType.ParallelismMax = -100000;

            // The editor shows a's AxleType, which has just lost the flag; when the editor's own
            // axle is no longer flagged, its parallelism fields are reset so it stops showing
            // limits that moved to the other axle.
            if (!(AxleAngles is IParallellAxle) || AxleAngles.AxleType.IsParallel) return;
                ((IParallellAxle) AxleAngles).ParallellismMin.AngleValue = -100000;
                ((IParallellAxle) AxleAngles).ParallellismMax.AngleValue = -100000;
                ((IParallellAxle) AxleAngles).IsParallell = false;
        }

        /// <summary>
        /// Mirror of MoveSelectedAxleUp: it moves the item one place down and may pass the
        /// parallelism flag to it.
        /// </summary>
        private void MoveSelectedAxleDown(object axleTypeListItemViewModel)
        {
            ObservableCollection<AxleTypeListItemViewModel> _currentCollection;

            if (!(axleTypeListItemViewModel is AxleTypeListItemViewModel a)) return;
            
            _currentCollection = FrontFrameAxles.IndexOf(a) >= 0 ? FrontFrameAxles : RearFrameAxles;
            SelectedAxleType = null;
            SelectedAxleType = a;
            int selectedIndex = _currentCollection.IndexOf(a);

            if(selectedIndex < _currentCollection.Count - 1)
            {
                // Example: with a at index 0 of 3, oldIndex is 0 and selectedIndex becomes 1;
                // Move(1, 0) brings the next item to 0 and leaves a at 1. The last item does not
                // move.
                int oldIndex = selectedIndex++;

                _currentCollection.Move(selectedIndex, oldIndex);
                UpdateAxleNumbers(_currentCollection);
            }

            if(!IsAxleParallel(a.AxleType)) return;

            var currentAxles = FrontFrameAxles.IndexOf(a) >= 0 ? FrontFrameAxles : RearFrameAxles;
            var parallelismAxles = currentAxles.Where(x => IsAxleParallel(x.AxleType)).Select(x => x.AxleType);

            if (!(parallelismAxles.Count() > 1)) return;
            var lastParallelAxle = currentAxles.LastOrDefault(x => IsAxleParallel(x.AxleType));
            // The flag moves only when a has become the last parallel-capable axle and is not yet
            // flagged.
            if (!(a == lastParallelAxle) || a.AxleType.IsParallel) return;

            // LastOrDefault over IsParallel finds the axle holding the flag; if none is flagged,
            // nothing changes.
            var secondaryParallelAxle = currentAxles.LastOrDefault(x => x.AxleType.IsParallel);

            if (secondaryParallelAxle == null) return;
            a.AxleType.IsParallel = true;

            a.AxleType.ParallelismMin = secondaryParallelAxle.AxleType.ParallelismMin;
            a.AxleType.ParallelismMax = secondaryParallelAxle.AxleType.ParallelismMax;

            secondaryParallelAxle.AxleType.IsParallel = false;
            secondaryParallelAxle.AxleType.ParallelismMin = -100000; 
            secondaryParallelAxle.AxleType.ParallelismMax = -100000;

            // a is selected, so the editor shows a's values; loading the inherited limits and flag
            // into it keeps a later flush from writing stale editor values back into a.
            if (!(AxleAngles is IParallellAxle axleAngle)) return;
            axleAngle.ParallellismMin.AngleValue = a.AxleType.ParallelismMin;
            axleAngle.ParallellismMax.AngleValue = a.AxleType.ParallelismMax;
            axleAngle.IsParallell = true;
        }

        /// <summary>
        /// Stash for parallelism limits, kept when a frame drops to a single parallel-capable axle.
        /// ValidateParallelism reapplies it when a second such axle is added and none is flagged;
        /// -100000 means empty.
        /// </summary>
        private double ParallelismMinHolder { get; set; }
        private double ParallelismMaxHolder { get; set; }

        /// <summary>
        /// Sets AxleNo to the 1-based list position of every item, then copies the selected axle's
        /// number into the editor.
        /// </summary>
        private void UpdateAxleNumbers(IList<AxleTypeListItemViewModel> currentCollection)
        {
            foreach(AxleTypeListItemViewModel c in currentCollection)
            {
                c.AxleType.AxleNo = currentCollection.IndexOf(c) + 1;
            }

            if (AxleAngles != null && SelectedAxleType?.AxleType != null)
            {
                AxleAngles.AxleNumber = SelectedAxleType.AxleType.AxleNo;
            }
        }

        /// <summary>
        /// True for Tag, NonSteering, NonSteeringSinglewheel and IndependentNonSteering; a driven
        /// NonSteering axle counts too, since only Type is tested.
        /// </summary>
        private bool IsAxleParallel(AxleType axleType)
        {
            return axleType.Type == (int)AxleTypes.Tag  |
                        axleType.Type == (int)AxleTypes.NonSteering |
                        axleType.Type == (int)AxleTypes.NonSteeringSinglewheel |
                        axleType.Type == (int)AxleTypes.IndependentNonSteering;

        }

        /// <summary>
        /// Removes the item, passes on its parallelism flag or stashes its limits, renumbers the
        /// list, regenerates the name and selects the first remaining axle.
        /// </summary>
        private void RemoveSelectedAxle(object axleTypeListItemViewModel)
        {
            if (!(axleTypeListItemViewModel is AxleTypeListItemViewModel a)) return;
            
            bool isFrontFrame = false;

            if(FrontFrameAxles.IndexOf(a) >= 0)
            {
                isFrontFrame = true;
            }

            // A list that does not contain the item is treated as the rear list, as in the move
            // handlers.
            var currentCollection = FrontFrameAxles.IndexOf(a) >= 0 ? FrontFrameAxles : RearFrameAxles;
            if(currentCollection == null) return;

            // The query is deferred, so every Count() below is taken after a has been removed.
            var parallelismAxles = currentCollection.Where(x => IsAxleParallel(x.AxleType)).Select(x => x.AxleType);

            currentCollection.Remove(a);

            // a held the flag and at least two parallel-capable axles remain, so the new last one
            // inherits a's limits.
            if(a.AxleType.IsParallel && parallelismAxles.Count() > 1)
            {
                var newParallelAxle = currentCollection.LastOrDefault(x => IsAxleParallel(x.AxleType));

                if(newParallelAxle != null)
                {
                    newParallelAxle.AxleType.IsParallel = true;
                    newParallelAxle.AxleType.ParallelismMin = a.AxleType.ParallelismMin;
                    newParallelAxle.AxleType.ParallelismMax = a.AxleType.ParallelismMax;
                }
            }

            else if(parallelismAxles.Count() == 1 && a.AxleType.IsParallel) // Last one, but parallel...
            {
                // a held the flag and one parallel-capable axle remains. ValidateParallelism never
                // flags a lone axle, so a's limits are stashed for the next one added.
                ParallelismMaxHolder = a.AxleType.ParallelismMax;
                ParallelismMinHolder = a.AxleType.ParallelismMin;
            }

            else if(parallelismAxles.Count() == 1 && parallelismAxles.ElementAt(0).IsParallel)
            {
                // a was not flagged, but the one remaining parallel-capable axle was: it is
                // unflagged and its limits are stashed, since a single axle carries no flag.
                parallelismAxles.ElementAt(0).IsParallel = false;

                ParallelismMaxHolder = parallelismAxles.ElementAt(0).ParallelismMax;
                ParallelismMinHolder = parallelismAxles.ElementAt(0).ParallelismMin;

                parallelismAxles.ElementAt(0).ParallelismMax = -100000;
                parallelismAxles.ElementAt(0).ParallelismMin = -100000;
            }

            // Renumbers from 1 by position; same result as UpdateAxleNumbers, but the editor's
            // AxleNumber is left for the selection below to refresh.
            int i = 0;
            foreach(AxleTypeListItemViewModel m in currentCollection)
            {
                currentCollection[i].AxleType.AxleNo = i + 1;
                i++;
            }

            if (isFrontFrame)
            {
                FrontFrameAxles = currentCollection;
            }

            else
            {
                RearFrameAxles = currentCollection;
            }
            
            GenerateName();
            // Selects the first remaining axle, or clears the selection when the list is empty;
            // either way the open editor is flushed into the previously selected axle first.
            SelectedAxleType = currentCollection.Count == 0 ? null : currentCollection.ElementAt(0);
        }

        /// <summary>
        /// Public setters raise no change notification; RemoveSelectedAxle only reassigns the same
        /// instance.
        /// </summary>
        public ObservableCollection<AxleTypeListItemViewModel> FrontFrameAxles { get; set; }

        public ObservableCollection<AxleTypeListItemViewModel> RearFrameAxles { get; set; }

        /// <summary>
        /// Activation pulls the parent's active configuration, or a new empty one when there is no
        /// parent, through the AxleConfiguration setter; deactivation pushes the current
        /// configuration back to the parent.
        /// </summary>
        public bool Active
        {
            get => _active;
            set
            {
                _active = value;

                if(_active)
                {
                    AxleConfiguration = _parentAxleConfiguration != null
                        ? _parentAxleConfiguration.ActiveAxleConfiguration
                        : new AxleConfiguration();
                }

                if (!_active)
                {
                    if (_parentAxleConfiguration != null)
                    {
                        _parentAxleConfiguration.ActiveAxleConfiguration = AxleConfiguration;
                    }
                }
            }
        }

        /// <summary>
        /// Write-only; a parent that does not implement INavigableParentAxleConfiguration is
        /// ignored and the previous parent stays.
        /// </summary>
        public INavigable NavigationParent
        {
            set
            {
                if (value is INavigableParentAxleConfiguration)
                {
                    _parentAxleConfiguration = (INavigableParentAxleConfiguration)value;
                }
            }
        }

        public bool ShowCommandBar => true;

        #endregion Properties

        #region Implementation

        /// <summary>
        /// Scans the editor's AngleViewModel properties for AngleErrors. If any has errors, it
        /// lists their property names in a warning and returns false; otherwise it runs
        /// ValidateAxleConfiguration and, only if that passes, ValidateFileName.
        /// </summary>
        public bool CanContinue
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                //Ready to continue to create AxleConfiguration?? - Check for an Errors... START
                if(AxleAngles == null)
                {
                    return ValidateAxleConfiguration() && ValidateFileName();
                }

                else
                {
                    // Reflection covers every public AngleViewModel-typed property of the concrete
                    // editor, so a new angle property is checked without a change here.
                    foreach(PropertyInfo p in AxleAngles?.GetType().GetProperties())
                    {
                        if(p.PropertyType != typeof(AngleViewModel))
                        {
                            continue;
                        }

                        AngleViewModel a = (AngleViewModel) p.GetValue(AxleAngles);

                        if(!a.AngleErrors.Any())
                        {
                            continue;
                        }

                        // The heading line is written once, before the first property name.
                        if(sb.Length == 0)
                        {
                            sb.AppendLine(Language.Dialog_PleaseCorrectErrorInProperties);
                        }

                        sb.Append(p.Name + ", ");
                    }

                    if(sb.Length <= 0)
                    {
                        return ValidateAxleConfiguration() && ValidateFileName();
                    }

                    else
                    {
                        // Trims the trailing separator: "CamberLeftMax, ToeMin, " becomes
                        // "CamberLeftMax, ToeMin." by removing the last comma and space and
                        // appending a period.
                        int i = sb.ToString().LastIndexOf(',');

                        sb.Remove(i, 2);
                        sb.Insert(sb.Length, '.');

                        string title = Language.Warning;
                        string msg = sb.ToString();
                        MessageBox continueMB = new MessageBox(title, msg, Language.Dialog_ChangePasswordButtonOK, string.Empty);

                        continueMB.ShowModalDialog(_handle);

                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Same error scan as CanContinue, without the configuration and file checks; with no
        /// editor open, nothing can block a selection change.
        /// </summary>
        private bool CanChangeAxle
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                //Ready to continue to create AxleConfiguration?? - Check for an Errors... START
                if (AxleAngles == null)
                {
                    return true;
                }

                else
                {
                    foreach(PropertyInfo p in AxleAngles?.GetType().GetProperties())
                    {
                        if (p.PropertyType != typeof(AngleViewModel))
                        {
                            continue;
                        }

                        AngleViewModel a = (AngleViewModel) p.GetValue(AxleAngles);

                        if(!a.AngleErrors.Any())
                        {
                            continue;
                        }

                        if(sb.Length == 0)
                        {
                            sb.AppendLine(Language.Dialog_PleaseCorrectErrorInProperties);
                        }

                        sb.Append(p.Name + ", ");
                    }

                    if(sb.Length <= 0)
                    {
                        return true;
                    }

                    else
                    {
                        int i = sb.ToString().LastIndexOf(',');

                        sb.Remove(i, 2);
                        sb.Insert(sb.Length, '.');

                        string title = Language.Warning;
                        string msg = sb.ToString();
                        MessageBox continueMB = new MessageBox(title, msg, Language.Dialog_ChangePasswordButtonOK, string.Empty);

                        continueMB.ShowModalDialog(_handle);

                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the file under Configurations, relative to the working directory, with the
        /// name URI-escaped. An existing target that differs from the escaped original name,
        /// ignoring case, triggers an overwrite question and fails on No. In every other case the
        /// file under the original name is deleted if present, so a true result can follow a
        /// deletion.
        /// </summary>
        private bool ValidateFileName()
        {
            bool check = true;

            // Example: renaming Bus to Bus 2 while Configurations\Bus%202.xml exists asks to
            // overwrite; if that file does not exist, Configurations\Bus.xml is deleted instead.
            if(File.Exists("Configurations\\" + Uri.EscapeDataString(ConfigurationName) + ".xml") &&
                           !ConfigurationName.Equals(Uri.EscapeDataString(_originalFileName), StringComparison.CurrentCultureIgnoreCase))
            {
                string title = Language.Warning;
                string message = string.Format(Language.Dialog_Overwrite, ConfigurationName);
                string yesText = Language.Yes;
                string noText = Language.No;

                MessageBox continueMB = new MessageBox(title, message, yesText, noText);

                continueMB.ShowModalDialog(_handle);

                // Yes keeps check true and deletes nothing.
                if(continueMB.Result == MessageBoxResult.No)
                    check = false;
            }

            else
            {
                //Delete the old configuration
                if (File.Exists("Configurations\\" + Uri.EscapeDataString(_originalFileName) + ".xml")) File.Delete("Configurations\\" + Uri.EscapeDataString(_originalFileName) + ".xml");
            }

            return check;
        }

        /// <summary>
        /// Notifies only on a real change.
        /// </summary>
        public string ConfigurationName
        {
            get => _configurationName;
            set
            {
                if (_configurationName == value) return;
                _configurationName = value;

                OnPropertyChanged(nameof(ConfigurationName));
            }
        }

        public int AxlesToShow
        {
            get => _axlesToShow;
            set
            {
                _axlesToShow = value;
                OnPropertyChanged(nameof(AxlesToShow));
            }
        }

        /// <summary>
        /// frame[0] must be a ButtonAxleTypeViewModel, and frame[1] must be a value whose text
        /// parses as 1 for the front list or 2 for the rear; anything else is ignored without a
        /// message.
        /// </summary>
        private void AddAxleToFrame(object[] frame)
        {
            int i;

            if(frame == null)
            {
                return;
            }

            if(frame.Length <= 1)
            {
                return;
            }

            if(!int.TryParse(frame[1].ToString(), out i))
            {
                return;
            }

            if(!(frame[0] is ButtonAxleTypeViewModel))
            {
                return;
            }

            switch(i)
            {
                case(1):
                    // A new AxleType is built from the button's template, so the button's own
                    // instance is never added; AxleNo is read before Add, giving 1 for the first
                    // axle.
                    if(ValidateAxleType((frame[0] as ButtonAxleTypeViewModel)?.AxleType, true))
                    {
                        FrontFrameAxles.Add(new AxleTypeListItemViewModel(MoveSelectedAxleUp, MoveSelectedAxleDown, RemoveSelectedAxle, (VehicleTypes) AxleConfiguration.VehicleType, AxleConfiguration.RightSteered, SetCopy, Paste, PasteDefault)
                        {
                            AxleType = new AxleType
                            {
                                Type = (frame[0] as ButtonAxleTypeViewModel).AxleType.Type,
                                Driven = (frame[0] as ButtonAxleTypeViewModel).AxleType.Driven,
                                RightSteered = (frame[0] as ButtonAxleTypeViewModel).AxleType.RightSteered,
                                AxleNo = FrontFrameAxles.Count + 1,
                                FrameNumber = 1
                            }
                        });

                        // The new item is last, which makes it the candidate to take over the
                        // parallelism flag.
                        ValidateParallelism(FrontFrameAxles[FrontFrameAxles.Count - 1].AxleType, true);

                        // Selecting it flushes the previous editor and opens one for the new axle.
                        SelectedAxleType = FrontFrameAxles[FrontFrameAxles.Count - 1];

                        GenerateName();
                    }

                    break;

                case(2):
                    if(ValidateAxleType((frame[0] as ButtonAxleTypeViewModel)?.AxleType, false))
                    {
                        // The rear copy takes Type and Driven from the button, numbers within the
                        // rear list and sets FrameNumber 2.
                        RearFrameAxles.Add(new AxleTypeListItemViewModel(MoveSelectedAxleUp, MoveSelectedAxleDown, RemoveSelectedAxle, (VehicleTypes) AxleConfiguration.VehicleType, AxleConfiguration.RightSteered, SetCopy, Paste, PasteDefault)
                        {
                            AxleType = new AxleType
                            {
                                Type = ((ButtonAxleTypeViewModel)frame[0]).AxleType.Type,
                                Driven = ((ButtonAxleTypeViewModel)frame[0]).AxleType.Driven,
                                AxleNo = RearFrameAxles.Count + 1,
                                FrameNumber = 2
                            }
                        });

                        ValidateParallelism(RearFrameAxles[RearFrameAxles.Count - 1].AxleType, false);

                        SelectedAxleType = RearFrameAxles[RearFrameAxles.Count - 1];

                        GenerateName();
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows a warning and returns false for combinations the vehicle type forbids. For
        /// vehicles other than Trailer and SemiTrailer, a primary-steering type is refused on the
        /// rear list, and on the front list when a Steering or IndependentSteering axle is already
        /// there; everything else passes. For Trailer and SemiTrailer, a driven NonSteering or
        /// NonSteeringSinglewheelDriven axle is refused, as is any primary or secondary steering
        /// type.
        /// </summary>
        private bool ValidateAxleType(AxleType axleType, bool isFrontFrame)
        {
            if (AxleConfiguration.VehicleType != (int) VehicleTypes.Trailer && AxleConfiguration.VehicleType != (int) VehicleTypes.SemiTrailer)
            {
                if(AxleTypeCategorization.IsPrimarySteeringAxle((AxleTypes) axleType.Type) && isFrontFrame)
                {
                    // Holds the Steering and IndependentSteering axles already in the front list.
                    var secondarySteer = FrontFrameAxles.Where(a => a.AxleType.Type == (int) AxleTypes.Steering || a.AxleType.Type == (int) AxleTypes.IndependentSteering).Select(a => a.AxleType);

                    if(secondarySteer.Any())
                    {
                        string title = Language.Warning;
                        string message = Language.Dialog_SteeringAxleExist;

                        MessageBox continueMB = new MessageBox(title, message, Language.Dialog_ChangePasswordButtonOK, string.Empty);

                        continueMB.ShowModalDialog(_handle);

                        return false;
                    }
                }

                else if(AxleTypeCategorization.IsPrimarySteeringAxle((AxleTypes) axleType.Type) && !isFrontFrame)
                {
                    string title = Language.Warning;
                    string message = Language.Dialog_SteeringAxleRearFrame;

                    MessageBox continueMB = new MessageBox(title, message, Language.Dialog_ChangePasswordButtonOK, string.Empty);

                    continueMB.ShowModalDialog(_handle);

                    return false;
                }
            }


            // Vehicles other than trailers have passed every rule by this point.
            if(AxleConfiguration.VehicleType != (int) VehicleTypes.Trailer && AxleConfiguration.VehicleType != (int) VehicleTypes.SemiTrailer)
            {
                return true;
            }

            else if((axleType.Type == (int) AxleTypes.NonSteering || axleType.Type == (int) AxleTypes.NonSteeringSinglewheelDriven) && axleType.Driven)
            {
                string title = Language.Warning;
                string message = Language.Dialog_DrivenAxleAttachedVehicle;

                MessageBox continueMB = new MessageBox(title, message, Language.Dialog_ChangePasswordButtonOK, string.Empty);

                continueMB.ShowModalDialog(_handle);

                return false;
            }

            else if(!AxleTypeCategorization.IsPrimaryOrSecondarySteeringAxle((AxleTypes) axleType.Type))
            {
                return true;
            }

            string title2 = Language.Warning;
            string message2 = Language.Dialog_SteeringAxleAttachedVehicle;

            MessageBox continueMB2 = new MessageBox(title2, message2, Language.Dialog_ChangePasswordButtonOK, string.Empty);

            continueMB2.ShowModalDialog(_handle);

            return false;
        }

        /// <summary>
        /// Runs after an axle is appended. Types that are not parallel-capable, and frames with at
        /// most one parallel-capable axle, are left alone. Otherwise the flag and limits move from
        /// the currently flagged axle to the new one; if none is flagged, the new one is flagged
        /// and takes any stashed holder limits.
        /// </summary>
        private void ValidateParallelism(AxleType axleType, bool frontFrame)
        {
            if (!IsAxleParallel(axleType)) return;
            IEnumerable<AxleTypeListItemViewModel> collection = frontFrame ? FrontFrameAxles : RearFrameAxles;

            var parallelismAxles = collection.Where(a => IsAxleParallel(a.AxleType)).Select(a => a.AxleType);

            if (!(parallelismAxles.Count() > 1)) return;
            // The count above includes the new axle itself, so a second parallel-capable axle is
            // the first to trigger flagging.
            var existingParallel = parallelismAxles.LastOrDefault(a => a.IsParallel);

            if (existingParallel != null)
            {
                axleType.ParallelismMin = existingParallel.ParallelismMin;
                axleType.ParallelismMax = existingParallel.ParallelismMax;
                axleType.IsParallel = true;

                existingParallel.ParallelismMin = -100000;
                existingParallel.ParallelismMax = -100000;
                existingParallel.IsParallel = false;
            }

            else
            {
                axleType.IsParallel = true;
                
                // Example: with two NonSteering axles, removing the flagged one stashes its
                // limits; adding another NonSteering axle then flags it and restores those limits
                // here.
                if(!(ParallelismMaxHolder == -100000)) axleType.ParallelismMax = ParallelismMaxHolder;
                if (!(ParallelismMinHolder == -100000)) axleType.ParallelismMin = ParallelismMinHolder;
            }
        }

        /// <summary>
        /// Leaves the configuration untouched when it is missing or fails validation. The editor is
        /// flushed first; then Frames is rebuilt with the front list always as the first frame and
        /// a second frame only when the rear list has axles. ValidateFileName is not run here;
        /// CanContinue runs it.
        /// </summary>
        public void Save()
        {
            if(AxleConfiguration == null) return;
            if(!ValidateAxleConfiguration()) return;
            if(SelectedAxleType != null)
            {
                GetAngleValuesFromAxleAngles(SelectedAxleType);
            }

            // Frames receives the same AxleType instances the list items edit; no copies are made.
            AxleConfiguration.Frames = new List<FrameType>
            {
                new FrameType
                {
                    Axles = FrontFrameAxles.Select(a => a.AxleType).ToList()
                }
            };

            if (RearFrameAxles.Count > 0)
            {
                AxleConfiguration.Frames.Add(new FrameType
                {
                    Axles = RearFrameAxles.Select(a => a.AxleType).ToList()
                });
            }

            AxleConfiguration.Name = ConfigurationName;
            AxleConfiguration.Save();
        }

        /// <summary>
        /// Returns true without checks when there is no configuration or no owner handle. Fails
        /// with a warning when both lists are empty, when a Trailer or Articulated vehicle has an
        /// empty front or rear list, or when a Truck, Van, Bus or Articulated vehicle has no
        /// Steering or IndependentSteering axle in the front list. Example: a Bus with only
        /// NonSteering axles passes the first two checks and fails the last.
        /// </summary>
        private bool ValidateAxleConfiguration()
        {
            if(AxleConfiguration == null || _handle == IntPtr.Zero)
            {
                return true;
            }

            int count = 0;

            bool hasFrontSteeringAxle = false;

            bool emptyFrontFrame;
            bool emptyRearFrame;

            count = FrontFrameAxles.Count + RearFrameAxles.Count;

            IEnumerable<AxleType> frontSteeringAxles = FrontFrameAxles.Where(x => x.AxleType.Type == (int) AxleTypes.Steering ||
                                                                 x.AxleType.Type == (int) AxleTypes.IndependentSteering).Select(y => y.AxleType);

            if(frontSteeringAxles.Any())
            {
                hasFrontSteeringAxle = true;
            }

            emptyFrontFrame = FrontFrameAxles.Count == 0;
            emptyRearFrame = RearFrameAxles.Count == 0;

            if(count == 0)
            {
                string title = Language.Warning;
                string message = Language.Dialog_MissingFramesAxleConfiguration;

                MessageBox continueMB = new MessageBox(title, message, Language.Dialog_ChangePasswordButtonOK, string.Empty);

                continueMB.ShowModalDialog(_handle);

                return false;
            }

            if(AxleConfiguration.VehicleType == (int) VehicleTypes.Trailer || AxleConfiguration.VehicleType == (int) VehicleTypes.Articulated)
            {
                if(emptyFrontFrame || emptyRearFrame)
                {
                    string title = Language.Warning;
                    string message = Language.Dialog_EmptyFrame;

                    MessageBox continueMB = new MessageBox(title, message, Language.Dialog_ChangePasswordButtonOK, string.Empty);

                    continueMB.ShowModalDialog(_handle);

                    return false;
                }
            }

            // Reads as hasFrontSteeringAxle || (not Truck && not Van && not Bus && not
            // Articulated), since && binds tighter than ||; other vehicle types need no steering
            // axle.
            if(hasFrontSteeringAxle || AxleConfiguration.VehicleType != (int) VehicleTypes.Truck && AxleConfiguration.VehicleType != (int) VehicleTypes.Van &&
               AxleConfiguration.VehicleType != (int) VehicleTypes.Bus && AxleConfiguration.VehicleType != (int) VehicleTypes.Articulated)
            {
                return true;
            }

            string title2 = Language.Warning;
            string message2 = Language.Dialog_MissingSteeringAxle;

            MessageBox continueMB2 = new MessageBox(title2, message2, Language.Dialog_ChangePasswordButtonOK, string.Empty);

            continueMB2.ShowModalDialog(_handle);

            return false;
        }

        #endregion Implementation

        #region Internal Functinality

        /// <summary>
        /// Builds an automatic name only while the stored Name is blank or ConfigurationName still
        /// equals it, so a name the user typed over a saved name survives later edits.
        /// </summary>
        private void GenerateName()
        {
            VehicleTypes vehicleType = (VehicleTypes) AxleConfiguration.VehicleType;

            if((AxleConfiguration == null || !String.IsNullOrWhiteSpace(AxleConfiguration.Name))
                && (AxleConfiguration == null || AxleConfiguration.Name != ConfigurationName))
            {
                return;
            }

            // The prefix is manufacturer and model when present, otherwise the translated vehicle
            // type unless VehicleType is -1; each part ends with a space.
            string config = "";

            if(!string.IsNullOrEmpty(AxleConfiguration.Manufacturer))
            {
                config = AxleConfiguration.Manufacturer + " ";
            }

            if(!string.IsNullOrEmpty(AxleConfiguration.Model))
            {
                config += AxleConfiguration.Model + " ";
            }

            if(AxleConfiguration.VehicleType != -1 && config == "")
            {
                config += VehicleTypeString(vehicleType) + " ";
            }

            IEnumerable<AxleTypeListItemViewModel> currentAxles = FrontFrameAxles.Concat(RearFrameAxles);

            int currentAxlesCount = currentAxles.Count();

            string numberString = "";

            // Trailer types count axles per list: 2 front and 1 rear gives "2+1"; 3 front and no
            // rear gives "3".
            if(vehicleType == VehicleTypes.SemiTrailer || vehicleType == VehicleTypes.Trailer)
            {
                numberString = FrontFrameAxles.Count.ToString();

                if(RearFrameAxles.Any())
                {
                    numberString += "+" + RearFrameAxles.Count;
                }
            }

            else
            {
                var driven = currentAxles.Where(a => a.AxleType.Driven == true).Select(a => a.AxleType);
                int drivenCount = driven.Count();

                var tag = currentAxles.Where(a => a.AxleType.Type == (int) AxleTypes.Tag).Select(a => a.AxleType);

                // Other vehicles get L or R from RightSteered, "Tag" when there is more than one
                // Tag axle, twice the axle count, "x", and twice the driven count with a floor of
                // 2. Example: left-steered with three axles, two of them driven, gives "L6x4";
                // with none driven, "L6x2".
                numberString = AxleConfiguration.RightSteered ? "R" : "L";

                if(tag.Count() > 1)
                {
                    numberString += "Tag";
                }

                numberString += (currentAxlesCount * 2) + "x";

                if(drivenCount < 1)
                {
                    numberString += "2";
                }

                else
                {
                    numberString += (drivenCount * 2);
                }
            }

            // With no axles only the prefix is used, trailing space included.
            if(currentAxlesCount >= 1)
            {
                config += numberString;
            }

            ConfigurationName = config;
        }

        /// <summary>
        /// Translated display name for a vehicle type; a type with no case gives an empty string.
        /// </summary>
        private string VehicleTypeString(VehicleTypes type)
        {
            dynamic s = _languageService.Translate;

            switch(type)
            {
                case(VehicleTypes.Bus):
                    return s.Bus;
                
                case(VehicleTypes.Truck):
                    return s.Truck;

                case(VehicleTypes.Trailer):
                    return s.Trailer;

                case(VehicleTypes.SemiTrailer):
                    return s.SemiTrailer;

                case(VehicleTypes.Articulated):
                    return s.Articulated;

                case(VehicleTypes.CombinedVehicle):
                    return s.Combined_Vehicle;

                case(VehicleTypes.Van):
                    return s.Van;

                default:
                    return "";
            }
        }

        /// <summary>
        /// Evaluated on every read, so each access queries the plugin service and repeats the
        /// license check.
        /// </summary>
        public static bool AreDefinitionsEnabled => HasDefinitionsFunctionality();

        /// <summary>
        /// Static access to the translation object, fetched from the service locator on each read.
        /// </summary>
        public static dynamic Translation => ServiceManager.Services.Service<ILanguageService>().Translate;

        /// <summary>
        /// Collects every loaded ILicensedPlugin and asks LicenseManager whether they enable
        /// AxleDefinitions.
        /// </summary>
        private static bool HasDefinitionsFunctionality()
        {
            IPluginService pluginService = ServiceManager.Services.Service<IPluginService>();
            IEnumerable<ILicensedPlugin> licencedPlugins = pluginService.GetPluginsOfType(typeof(ILicensedPlugin), false).Cast<ILicensedPlugin>();
            return LicenseManager.IsFunctionalityEnabled(licencedPlugins, PluginFunctionality.AxleDefinitions, false);
        }

        /// <summary>
        /// A single instance shared by every editor, so all paste buttons bind to the same HasCopy.
        /// </summary>
        public static HasCopyProxy CopyProxy { get; } = new HasCopyProxy();

        /// <summary>
        /// Bindable wrapper around the static copy state; its setter is internal, so code outside
        /// this assembly can only read it.
        /// </summary>
        public class HasCopyProxy : INotifyPropertyChanged
        {
            private bool _hasCopy;

            public bool HasCopy
            {
                // Reads true only while something has been copied and definitions are enabled.
                get => _hasCopy && AreDefinitionsEnabled;
                internal set
                {
                    _hasCopy = value;
                    OnPropertyChanged();
                }
            }

            internal HasCopyProxy()
            {
            }

            public event PropertyChangedEventHandler PropertyChanged;

            [NotifyPropertyChangedInvocator]
            protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Command handler: a parameter that is not an item clears the copy state; an item is
        /// selected and becomes the static paste source.
        /// </summary>
        private void SetCopy(object obj)
        {
            if (!(obj is AxleTypeListItemViewModel item))
            {
                CopyProxy.HasCopy = false;
                return;
            }

            lock (_lock)
            {
                SelectedAxleType = null;
                SelectedAxleType = item;
                _modelToBeCopied = item;
                CopyProxy.HasCopy = true;
            }
        }

        /// <summary>
        /// Copies only the AxleAngleLimitAttribute properties from newAxle onto oldAxle, reading
        /// them from a clone taken first.
        /// </summary>
        private void Paste(AxleType oldAxle, AxleType newAxle)
        {
            lock (_lock)
            {
                var shallowClone = ShallowClone(newAxle);

                foreach (var prop in _axleTypePropertyInfos)
                {
                    prop.SetValue(oldAxle, prop.GetValue(shallowClone));
                }
            }
        }

        /// <summary>
        /// Selects the target, which flushes the previous editor, and asks for confirmation when
        /// the target holds any value other than -100000. It then copies the angle limits from the
        /// static source and raises AxleType on the item.
        /// </summary>
        private void Paste(object obj)
        {
            AxleTypeListItemViewModel item;

            if (!CopyProxy.HasCopy || !(obj is AxleTypeListItemViewModel axleItem))
                return;

            item = axleItem;
            SelectedAxleType = null;
            SelectedAxleType = item;

            if (!CheckForEmptyValues(SelectedAxleType))
            {
                string title = Language.Warning;
                string message = string.Format(Language.WarningUnsavedValues, "");
                string yesText = Language.Yes;
                string noText = Language.No;

                MessageBox continueMB = new MessageBox(title, message, yesText, noText);

                continueMB.ShowModalDialog(_handle);

                if (continueMB.Result == MessageBoxResult.No)
                    return;
            }

            // The item's AxleType notification reaches SelectedAxleTypeOnPropertyChanged, which
            // pushes the pasted values into the open editor.
            Paste(item.AxleType, _modelToBeCopied.AxleType);
            item.OnPropertyChanged(nameof(item.AxleType));
        }

        /// <summary>
        /// Same flow as Paste, but the source is built by AxleType.CreateDefaultOrNA from this
        /// axle's type, vehicle type, frame, steering side and drive, together with the
        /// configuration's UseNA flag.
        /// </summary>
        private void PasteDefault(object obj)
        {
            if (!(obj is AxleTypeListItemViewModel item) || !AreDefinitionsEnabled)
                return;

            SelectedAxleType = null;
            SelectedAxleType = item;

            if (!CheckForEmptyValues(SelectedAxleType))
            {
                string title = Language.Warning;
                string message = string.Format(Language.WarningUnsavedValues, "");
                string yesText = Language.Yes;
                string noText = Language.No;

                MessageBox continueMB = new MessageBox(title, message, yesText, noText);

                continueMB.ShowModalDialog(_handle);

                if (continueMB.Result == MessageBoxResult.No)
                    return;
            }

            Paste(item.AxleType, AxleType.CreateDefaultOrNA(
                (AxleTypes)item.AxleType.Type, 
                item.VehicleType, 
                item.AxleType.FrameNumber, 
                item.IsRightSteered,
                item.AxleType.Driven,
                _configuration.UseNA));
            
            item.OnPropertyChanged(nameof(item.AxleType));
        }
        
        /// <summary>
        /// Flushes the editor into the axle, then returns true only when every angle field relevant
        /// to its type equals -100000; the first other value returns false. Callers select the axle
        /// first, so AxleAngles is its editor; the field groups match GetAngleValuesFromAxleAngles.
        /// </summary>
        public bool CheckForEmptyValues(AxleTypeListItemViewModel axleTypeListItemViewModel)
        {
            GetAngleValuesFromAxleAngles(axleTypeListItemViewModel);
            var axle = axleTypeListItemViewModel.AxleType;

            if(!CheckForNoValue(axle.CamberLeftMax)) return false;
            if(!CheckForNoValue(axle.CamberLeftMin)) return false;
            if(!CheckForNoValue(axle.CamberRightMax)) return false;
            if(!CheckForNoValue(axle.CamberRightMin)) return false;
            if(!CheckForNoValue(axle.TotalToeMax)) return false;
            if(!CheckForNoValue(axle.TotalToeMin)) return false;

            // Parallelism limits count only for the flagged axle, matching what the editor
            // flushes.
            if(IsAxleParallel(axle))
            {
                if(!CheckForNoValue(axle.OutOfSquareMax)) return false;
                if(!CheckForNoValue(axle.OutOfSquareMin)) return false;
                if(axle.IsParallel)
                {
                    if(!CheckForNoValue(axle.ParallelismMax)) return false;
                    if(!CheckForNoValue(axle.ParallelismMin)) return false;
                }
            }

            if( axle.Type == (int)AxleTypes.Steering ||
                axle.Type == (int)AxleTypes.SecondarySteering ||
                axle.Type == (int)AxleTypes.Tag ||
                axle.Type == (int)AxleTypes.IndependentSteering ||
                axle.Type == (int)AxleTypes.IndependentSecondarySteering)
            {
                if(!CheckForNoValue(axle.CasterLeftMax)) return false;
                if(!CheckForNoValue(axle.CasterLeftMin)) return false;
                if(!CheckForNoValue(axle.CasterRightMax)) return false;
                if(!CheckForNoValue(axle.CasterRightMin)) return false;

                if(!CheckForNoValue(axle.KPILeftMax)) return false;
                if(!CheckForNoValue(axle.KPILeftMin)) return false;
                if(!CheckForNoValue(axle.KPIRightMax)) return false;
                if(!CheckForNoValue(axle.KPIRightMin)) return false;

                if(!CheckForNoValue(axle.MaxTurnLeftMax)) return false;
                if(!CheckForNoValue(axle.MaxTurnLeftMin)) return false;
                if(!CheckForNoValue(axle.MaxTurnRightMax)) return false;
                if(!CheckForNoValue(axle.MaxTurnRightMin)) return false;

                if(!CheckForNoValue(axle.TOOTLeft20Max)) return false;
                if(!CheckForNoValue(axle.TOOTLeft20Min)) return false;
                if(!CheckForNoValue(axle.TOOTRight20Max)) return false;
                if(!CheckForNoValue(axle.TOOTRight20Min)) return false;
            }

            // Types without extra fields, such as NonSteering and Tag, reach the default branch
            // and return true.
            switch(axle.Type)
            {
                case(int)AxleTypes.Steering:
                    if(!CheckForNoValue(axle.ToeCenterPointMax)) return false;
                    if(!CheckForNoValue(axle.ToeCenterPointMin)) return false;
                    break;
                case(int)AxleTypes.SecondarySteering:
                    if(!CheckForNoValue(axle.TwinSteerMax)) return false;
                    if(!CheckForNoValue(axle.TwinSteerMin)) return false;
                    break;
                case(int)AxleTypes.IndependentSteering:
                    if(!CheckForNoValue(axle.ToeCenterPointMax)) return false;
                    if(!CheckForNoValue(axle.ToeCenterPointMin)) return false;
                    break;
                case(int)AxleTypes.IndependentSecondarySteering:
                    if(!CheckForNoValue(axle.TwinSteerMax)) return false;
                    if(!CheckForNoValue(axle.TwinSteerMin)) return false;
                    break;
                default:
                    return true;
            }

            return true;
        }

        /// <summary>
        /// True only for exactly -100000; any other value, 0 included, gives false.
        /// </summary>
        public bool CheckForNoValue(double value)
        {
            if(value != -100000)
            {
                return false;
                
            }

            return true;
        }

        /// <summary>
        /// New AxleType with only the AxleAngleLimitAttribute properties copied from original; any
        /// reference-typed values among them are shared, not duplicated.
        /// </summary>
        private AxleType ShallowClone(AxleType original)
        {
            var shallow = new AxleType();

            foreach (var prop in _axleTypePropertyInfos)
            {
                prop.SetValue(shallow, prop.GetValue(original));
            }

            return shallow;
        }
        #endregion Internal Functionality
    }
}
