/*
 * Drives the ADAS selection screen, where each mode has an AdasSelectModel shown as a card and a
 * small state machine tracks whether a mode is picked. ActivateAsync resets every card and the
 * selection, then fires Init. Entering SelectAdas picks the mode automatically when exactly one
 * card is visible. AdasSelected, bound to card clicks, highlights the picked card and moves the
 * machine into AdasSelected, whose entry action decides which next buttons show; clicking the
 * picked card again steps back. SwitchToSelectedAdasCommand then turns the current mode, plus an
 * optional string parameter from the button, into a key registered in Switcher and opens that
 * page.
 */
using CALVENIA.CamAligner.Pages.AccLdwsMan;
using CALVENIA.CamAligner.Pages.ACC_Radar_Mirror;
using CALVENIA.CamAligner.Pages.AdasAccRadarReference;
using CALVENIA.CamAligner.Pages.AdasFLRFLC;
using CALVENIA.CamAligner.Pages.AdasBraritia;
using CALVENIA.CamAligner.Pages.AdasTorronix;
using CALVENIA.CamAligner.Pages.MAN_Radar;
using CALVENIA.CamAligner.Pages.RadarCalib;
using CALVENIA.CamAligner.Pages.SideRadar;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.MVVMBase;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CALVENIA.CamAligner.Pages.Adas
{
    /// <summary>
    /// ViewModel that manages the page for selecting ADAS mode
    /// </summary>
    public class AdasSelectionPage_ViewModel : MeasurementFlowViewModelBase<AdasSelectionPage_ViewModel.States, AdasSelectionPage_ViewModel.Trigger>
    {
        /// <summary>
        /// States
        /// </summary>
        public enum States
        {
            Idle,           /// Initial state that reset the ViewModel
            SelectAdas,
            AdasSelected,
            
            Exit = -1
        }

        /// <summary>
        /// Triggers
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            Previous,
            Next,
            ReEnter
        }

        /// <summary>
        /// Switcher keys for the three AccRadar target pages. They match no AdasMode name, so they
        /// are only reached through the string parameter handled in SwitchAdasCommand.
        /// </summary>
        private const string RadarMirrorPageKey = "RadarMirror";
        private const string RadarReferencePageKey = "RadarReference";
        private const string RadarCalibrationPageKey = "RadarCalibration";

        /// <summary>
        /// Maps each mode to its card model and is used for visibility counting, border
        /// highlighting and lookup on click.
        /// </summary>
        private readonly Dictionary<AdasMode, AdasSelectModel> _selectModelDict;

        public AdasSelectModel InclinometerSelectModel { get; }

        public AdasSelectModel LdwsSelectModel { get; }

        public AdasSelectModel AccRadarSelectModel { get; }

        public AdasSelectModel AccBraritiaSelectModel { get; }

        public AdasSelectModel ManMfcSelectModel { get; }

        public AdasSelectModel CalibrationSelectModel { get; }

        public AdasSelectModel FLRFLCSelectedModel { get; }

        public AdasSelectModel FLSLPOSSelectedModel { get; }

        public AdasSelectModel SideRadarSelectedModel { get; }

        public AdasSelectModel MAN_RadarSelectedModel { get; }

        /// <summary>
        /// Null means no card is picked. ActivateAsync and a second click on the picked card clear
        /// it.
        /// </summary>
        private AdasMode? _selectedMode;

        public ICommand AdasSelectedCommand { get; }

        public ICommand SwitchToSelectedAdasCommand { get; }

        private bool _showNextButton;

        public bool ShowNextButton
        {
            get => _showNextButton;
            set
            {
                _showNextButton = value;
                NotifyPropertyChanged();
                // Changing visibility also raises NextButtonEnabled, so the binding reads the
                // ManMfc prerequisite check again.
                NotifyPropertyChanged(nameof(NextButtonEnabled));
            }
        }

        /// <summary>
        /// True unless ManMfc is the picked mode and AccLdwsManPage_ViewModel.PreRequisitesMet
        /// returns false; with nothing picked the button is enabled. It is only re-read when
        /// ShowNextButton is set.
        /// </summary>
        public bool NextButtonEnabled => (!_selectedMode.HasValue || _selectedMode != AdasMode.ManMfc
            || Pages.AccLdwsMan.AccLdwsManPage_ViewModel.PreRequisitesMet());

        private bool _showRadarNextButtons;

        public bool IsRadarMirrorExecutable { get; private set; }

        public bool ShowRadarNextButtons
        {
            get => _showRadarNextButtons;
            set
            {
                // The executable flag is recomputed on every set, including when the buttons are
                // being hidden, and is announced before the visibility change.
                IsRadarMirrorExecutable = Pages.ACC_Radar_Mirror.AccRadarMirrorPage_ViewModel.PreRequisitesMet();
                NotifyPropertyChanged(nameof(IsRadarMirrorExecutable));
                _showRadarNextButtons = value;
                NotifyPropertyChanged();
            }
        }

        private bool _showAdasTorronixNextButtons;

        public bool IsAdasTorronixExecutable { get; private set; }

        public bool ShowAdasTorronixNextButtons
        {
            get => _showAdasTorronixNextButtons;
            set
            {
                // Recomputed on every set from the same AccRadarMirrorPage_ViewModel prerequisite
                // check that the radar buttons use.
                IsAdasTorronixExecutable = Pages.ACC_Radar_Mirror.AccRadarMirrorPage_ViewModel.PreRequisitesMet();
                NotifyPropertyChanged(nameof(IsAdasTorronixExecutable));
                _showAdasTorronixNextButtons = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Set in SelectAdas when exactly one card is visible. It makes AdasSelected ignore clicks
        /// on the card that is already picked.
        /// </summary>
        private bool _oneAdasItem;

        public AdasSelectionPage_ViewModel()
            : base(AdasSelectionPage_ViewModel.States.Idle, AdasSelectionPage_ViewModel.Trigger.Idle, "main")
        {
            // The state machine is configured before the card models exist. This works because
            // entry actions only run once a trigger is fired.
            SetupStateMachine();
            LdwsSelectModel = new AdasSelectModel(AdasMode.Ldws);
            AccRadarSelectModel = new AdasSelectModel(AdasMode.AccRadar);
            AccBraritiaSelectModel = new AdasSelectModel(AdasMode.AccBraritia);
            ManMfcSelectModel = new AdasSelectModel(AdasMode.ManMfc);
            CalibrationSelectModel = new AdasSelectModel(AdasMode.Calibration);
            FLRFLCSelectedModel = new AdasSelectModel(AdasMode.FLRFLC);
            FLSLPOSSelectedModel = new AdasSelectModel(AdasMode.FLSLPOS);
            SideRadarSelectedModel = new AdasSelectModel(AdasMode.SideRadar);
            MAN_RadarSelectedModel = new AdasSelectModel(AdasMode.MANRadar);

            _selectModelDict = new Dictionary<AdasMode, AdasSelectModel>
            {
                {AdasMode.Ldws, LdwsSelectModel},
                {AdasMode.AccRadar, AccRadarSelectModel},
                {AdasMode.AccBraritia, AccBraritiaSelectModel},
                {AdasMode.ManMfc, ManMfcSelectModel},
                {AdasMode.Calibration, CalibrationSelectModel},
                {AdasMode.FLRFLC, FLRFLCSelectedModel},
                {AdasMode.FLSLPOS, FLSLPOSSelectedModel},
                {AdasMode.SideRadar, SideRadarSelectedModel},
                {AdasMode.MANRadar, MAN_RadarSelectedModel }
            };

            // Keys are AdasMode names so SwitchAdasCommand can use _selectedMode.ToString()
            // directly. Ldws opens AdasTorronixPage. AccRadar has no key by its mode name and goes
            // through the three radar keys instead.
            Switcher.Add(AdasMode.Ldws.ToString(), typeof(AdasTorronixPage));
            Switcher.Add(AdasMode.AccBraritia.ToString(), typeof(AdasBraritiaPage));
            Switcher.Add(RadarMirrorPageKey, typeof(AccRadarMirrorPage));
            Switcher.Add(RadarReferencePageKey, typeof(AccRadarReferencePage));
            Switcher.Add(AdasMode.ManMfc.ToString(), typeof(AccLdwsManPage));
            Switcher.Add(RadarCalibrationPageKey, typeof(RadarCalibrationPage));
            Switcher.Add(AdasMode.FLRFLC.ToString(), typeof(AdasFLRFLC_Page));
            Switcher.Add(AdasMode.FLSLPOS.ToString(), typeof(AdasFLSLPOS_Page));
            Switcher.Add(AdasMode.SideRadar.ToString(), typeof(SideRadarPage));
            Switcher.Add(AdasMode.MANRadar.ToString(), typeof(MAN_RadarPage));


            // Card clicks pass a nullable mode, and AdasSelected ignores a null.
            AdasSelectedCommand = new AsyncCommand<AdasMode?>(AdasSelected);
            SwitchToSelectedAdasCommand = new SimpleCommand(SwitchAdasCommand);
        }

        public override async Task ActivateAsync()
        {
            // Visibility is refreshed on each activation, so the count taken later in SelectAdas
            // matches the current setup. All borders return to the unselected width of 1.
            foreach (var selectModel in _selectModelDict.Values)
            {
                selectModel.UpdateVisibility();
                selectModel.BorderThickness = 1;
            }

            /// Reset selectedMode status
            _selectedMode = null;

            await base.ActivateAsync();
            // Init is configured only on Idle, so this expects the machine to be in Idle after
            // base.ActivateAsync. Entering SelectAdas then runs SelectAdas, which may pick a mode
            // automatically.
            await StateMachine.FireAsync(Trigger.Init);
        }

        /// <summary>
        /// Setup the state machine inside this view model
        /// </summary>
        private void SetupStateMachine()
        {
            // Idle re-enters on Idle and moves to SelectAdas on Init.
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.SelectAdas);

            // From SelectAdas, Next (fired by AdasSelected) goes to AdasSelected, while Previous
            // or Idle leave through Exit.
            StateMachine.Configure(States.SelectAdas)
                .Permit(Trigger.Next, States.AdasSelected)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.Idle, States.Exit)
                .OnEntry(SelectAdas);

            // ReEnter lets AdasSelected run EnterAdasSelected again when a different card is
            // picked. Previous returns to SelectAdas when the picked card is clicked again, and
            // Next goes back to Idle.
            StateMachine.Configure(States.AdasSelected)
                .Permit(Trigger.Next, States.Idle)
                .Permit(Trigger.Previous, States.SelectAdas)
                .Permit(Trigger.Idle, States.Exit)
                .PermitReentry(Trigger.ReEnter)
                .OnEntry(EnterAdasSelected)
                .OnExit(ExitAdasSelected);

            // Exit runs the Exit entry action and accepts only Idle, which returns the machine to
            // its start.
            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(Exit);
        }

        private void SelectAdas()
        {
            /// Get IsVisible switch select model datamodel properties
            List<bool> selectedModelIsVisible = _selectModelDict.Values.Select(x => x.IsVisible).Where(w => w.Equals(true)).ToList();
            /// If there is 1 IsVisible selectmodel, call AdasSelected to show adassettingspage without first showing DX11Adaspage
            _oneAdasItem = selectedModelIsVisible.Count == 1;

            // Example: with only the Ldws card visible the count is 1 and Ldws is picked as if its
            // card were clicked; with two or more visible cards nothing is picked.
            if (_oneAdasItem)
            {
                AutoSelectAdasBoard();
            }
            return;
        }

        private void AutoSelectAdasBoard()
        {
            /// Enter AdasSelected single adas item where datamodel is visible            
            AdasSelected(_selectModelDict.Where(x => x.Value.IsVisible.Equals(true)).FirstOrDefault().Key);
        }

        private void EnterAdasSelected()
        {
            // With no picked mode the button flags are left unchanged.
            if (!_selectedMode.HasValue)
            {
                return;
            }

            // FLRFLC shows the Torronix buttons instead of Next. AccRadar shows the radar buttons
            // instead of Next. Every other mode shows Next only.
            switch (_selectedMode)
            {
                default:
                    // Example: AccRadar shows the radar buttons and hides Next. ManMfc hides the
                    // radar buttons and shows Next, whose enabled state then depends on its
                    // prerequisites.
                    ShowRadarNextButtons = _selectedMode == AdasMode.AccRadar;
                    ShowNextButton = !(_selectedMode == AdasMode.AccRadar);

                    break;
                case AdasMode.FLRFLC:
                    // Always true in this branch, and the radar buttons are left as they were.
                    ShowAdasTorronixNextButtons = _selectedMode == AdasMode.FLRFLC;
                    ShowNextButton = !(_selectedMode == AdasMode.FLRFLC);
                    break;
            }
        }

        private void ExitAdasSelected()
        {
            // Leaving AdasSelected hides every next button.
            ShowNextButton = false;
            ShowRadarNextButtons = false;
            ShowAdasTorronixNextButtons = false;
        }

        private void SwitchAdasCommand(object obj)
        {
            if (!_selectedMode.HasValue)
            {
                return;
            }

            // By default the key is the mode name, e.g. "FLRFLC" opens AdasFLRFLC_Page.
            string pageKey = _selectedMode.ToString();

            // With FLRFLC picked and the parameter "FLS_LPOS", the picked mode itself becomes
            // FLSLPOS and stays so after the switch.
            if(_selectedMode.Equals(AdasMode.FLRFLC) && obj.Equals("FLS_LPOS"))
            {
                _selectedMode = AdasMode.FLSLPOS;
                pageKey = _selectedMode.ToString();
            }

            // For AccRadar the button parameter picks one of the three radar keys; any other
            // string leaves the key at the mode name.
            if (obj is string mode && _selectedMode == AdasMode.AccRadar)
            {
                switch (mode)
                {
                    case "Reference":
                        pageKey = RadarReferencePageKey;
                        break;
                    case "Mirror":
                        pageKey = RadarMirrorPageKey;
                        break;
                    case "Hardware_calibration":
                        pageKey = RadarCalibrationPageKey;
                        break;
                }
            }

            Switcher.Switch(pageKey);
        }

        private async void AdasSelected(AdasMode? mode)
        {
            if (!mode.HasValue)
            {
                return;
            }

            // The indexer throws KeyNotFoundException for a mode that is not in the dictionary.
            AdasSelectModel model = _selectModelDict[mode.Value];
            // A click on the already picked card deselects it, unless it is the only visible card.
            if (model.IsSelected)
            {
                /// If there is one ADAS mode enabled, user clicks on selected Adas then return void without any action
                if(_oneAdasItem)
                {
                    return;
                }

                model.BorderThickness = 1;
                // Previous moves back to SelectAdas before _selectedMode is cleared, so the
                // SelectAdas entry action runs while the old mode is still set.
                await StateMachine.FireAsync(Trigger.Previous);
                _selectedMode = null;
                return;
            }

            _selectedMode = mode.Value;

            foreach (var kvp in _selectModelDict)
            {
                // Example: picking SideRadar sets its border to 5 and every other border to 1.
                kvp.Value.BorderThickness = kvp.Key == mode.Value ? 5 : 1;
            }

            // Both checks run in order. On a first pick, Next moves into AdasSelected and then
            // ReEnter fires as well; on a change of pick only ReEnter fires, which runs
            // EnterAdasSelected again for the new mode.
            if (StateMachine.State == States.SelectAdas)
            {
                await StateMachine.FireAsync(Trigger.Next);
            }

            if (StateMachine.State == States.AdasSelected)
            {
                await StateMachine.FireAsync(Trigger.ReEnter);
            }
        }

        protected override string FetchInstruction(States viewState)
        {
            // No instruction text is shown for any state of this page.
            return string.Empty;
        }
    }
}
