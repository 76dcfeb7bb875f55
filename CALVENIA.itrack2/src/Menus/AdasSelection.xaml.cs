/*
 * Drives an ADAS board selection screen. One AdasSelectModel per ADAS mode exposes a visibility
 * flag taken from the home base equipment and a border thickness that doubles as the selection
 * mark (5 selected, 1 not). AdasSelection keeps those models in a dictionary and runs a Stateless
 * state machine with queued firing. Activate refreshes visibility, clears the selection and starts
 * the machine from Idle into SelectAdas, where a lone visible board is picked automatically. Tile
 * clicks go through AdasSelected, which moves between SelectAdas and AdasSelected and sets which
 * next buttons show; hiding the control drives the machine back to Idle through Exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.Metadata;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.MVVMBase;
using CALVENIA.WPFUtilities.Annotations;
using JetBrains.Annotations;
using Stateless;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Input;

namespace CALVENIA.itrack2.Menus
{
    /// <summary>
    /// Binding model for one ADAS tile; the mode passed to the constructor fixes which equipment
    /// flag controls its visibility.
    /// </summary>
    public class AdasSelectModel : INotifyPropertyChanged
    {
        #region Private Fields
        private readonly AdasMode _mode;

        private int _borderThickness = 1;
        private bool _isVisible = false;
        #endregion
        #region Public Properties

        public int BorderThickness
        {
            get => _borderThickness;
            set
            {
                _borderThickness = value;
                OnPropertyChanged();
            }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Selection is not stored separately: a thickness of exactly 5 means selected, so any
        /// other value, including the default 1, reads as unselected.
        /// </summary>
        public bool IsSelected => this.BorderThickness == 5;
        #endregion
        #region Constructor
        public AdasSelectModel(AdasMode mode)
        {
            _mode = mode;
        }
        #endregion

        /// <summary>
        /// Reads the home base equipment on each call, so it must run before SelectAdas counts
        /// visible tiles; modes other than Ldws and FLRFLC leave IsVisible unchanged.
        /// </summary>
        public void UpdateVisibility()
        {
            var homeBaseVehicle = Global.HomeBaseConfiguration.Equipment;
            switch (_mode)
            {
                case AdasMode.Ldws:
                    IsVisible = homeBaseVehicle.LDWSTorronix;
                    break;
                case AdasMode.FLRFLC:
                    IsVisible = homeBaseVehicle.FLRFLC;
                    break;
            }
        }
        #region Implement INotify
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

    /// <summary>
    /// Interaction logic for AdasSelection.xaml
    /// </summary> 
    public partial class AdasSelection : UserControl, IView, INotifyPropertyChanged
    {
        #region State/Trigger
        public enum States
        {
            Exit = -1,
            Idle,
            SelectAdas,
            AdasSelected
        };

        public enum Trigger
        {
            Idle,
            Init,
            Previous,
            Next,
            ReEnter
        };
        #endregion
        #region Private Fields
        /// <summary>
        /// Transitions: Idle -Init-&gt; SelectAdas -Next-&gt; AdasSelected -Next-&gt; Idle;
        /// AdasSelected -Previous-&gt; SelectAdas; SelectAdas -Previous or Idle-&gt; Exit;
        /// AdasSelected -Idle-&gt; Exit; Exit -Idle-&gt; Idle.
        /// </summary>
        private StateMachine<States, Trigger> _stateMachine;
        /// <summary>
        /// Null means no board is chosen; it is cleared by Activate and when the chosen tile is
        /// clicked again.
        /// </summary>
        private AdasMode? _selectedMode;
        private Dictionary<AdasMode, AdasSelectModel> _selectModelDict;
        private bool _showNextButton;
        private bool _showAdasTorronixNextButtons;
        /// <summary>
        /// True when exactly one tile was visible on entering SelectAdas; that tile is then
        /// auto-selected and clicking it does not deselect it.
        /// </summary>
        private bool _oneAdasItem;
        #endregion

        #region Public Properties
        public object Translation => Global.LanguageService.Translate;

        public ICommand AdasSelectedCommand { get; set; }
        public ICommand SwitchToSelectedAdasCommand { get; set; }
        public ICommand PreviousCommand { get; set; }

        public AdasSelectModel FLRFLCSelectedModel { get; set; }

        public AdasSelectModel LdwsSelectModel { get; set; }

        public bool ShowNextButton
        {
            get => _showNextButton;
            set
            {
                _showNextButton = value;
                OnPropertyChanged();
            }
        }

        public bool ShowAdasTorronixNextButtons
        {
            get => _showAdasTorronixNextButtons;
            set
            {
                _showAdasTorronixNextButtons = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Implement INotify
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // Blank property names are dropped rather than raised.
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion


        private bool _nextButtonEnabled = true;
        public bool NextButtonEnabled
        {
            get { return _nextButtonEnabled; }
            set
            {
                _nextButtonEnabled = value;
                OnPropertyChanged();
            }
        }


        #region Constructor
        public AdasSelection()
        {
            InitializeComponent();

            // Queued mode means a trigger fired from inside an entry action, such as Exit firing
            // Idle, is processed after the current transition completes instead of nested within
            // it.
            _stateMachine = new StateMachine<States, Trigger>(States.Idle, FiringMode.Queued);
            // Replaces the default exception on an unhandled trigger with a debug log, so a click
            // in a state without that trigger is ignored.
            _stateMachine.OnUnhandledTrigger((state, trigger) => PrintUnhandledTrigger(state, trigger));
            SetupStateMachine();

            LdwsSelectModel = new AdasSelectModel(AdasMode.Ldws);
            FLRFLCSelectedModel = new AdasSelectModel(AdasMode.FLRFLC);

            _selectModelDict = new Dictionary<AdasMode, AdasSelectModel>()
            {
                {AdasMode.Ldws, LdwsSelectModel},
                {AdasMode.FLRFLC, FLRFLCSelectedModel},
            };

            AdasSelectedCommand = new AsyncCommand<AdasMode?>(AdasSelected);
            SwitchToSelectedAdasCommand = new SimpleCommand(SwitchAdasCommand);
            PreviousCommand = new SimpleCommand(PrevCommand);
        }
        #endregion
        #region Implement IView
        /// <summary>
        /// Order matters: visibility is refreshed before Init because the SelectAdas entry action
        /// counts visible tiles. Init is fired only from Idle; in any other state the machine stays
        /// where it is, though borders and selection are still reset.
        /// </summary>
        public void Activate()
        {
            Global.HelpSystemService.SetBookmark(CALVENIA.HomeBase.Interfaces.ItrackIIBookMark.ADAS);
            foreach (var i in _selectModelDict.Values)
            {
                i.UpdateVisibility();

                i.BorderThickness = 1;
            }

            _selectedMode = null;

            if (_stateMachine.State == States.Idle)
            {
                _stateMachine.Fire(Trigger.Init);
            }
        }
        #endregion

        #region State Transition
        private void SetupStateMachine()
        {
            _stateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.SelectAdas);

            _stateMachine.Configure(States.SelectAdas)
                .Permit(Trigger.Next, States.AdasSelected)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.Idle, States.Exit)
                .OnEntry(SelectAdas);

            _stateMachine.Configure(States.AdasSelected)
                .Permit(Trigger.Next, States.Idle)
                .Permit(Trigger.Previous, States.SelectAdas)
                .Permit(Trigger.Idle, States.Exit)
                .PermitReentry(Trigger.ReEnter)
                .OnEntry(EnterAdasSelected)
                .OnExit(ExitAdasSelected);

            _stateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(Exit);
        }


        private void PrintUnhandledTrigger(States state, Trigger trigger)
        {
            var msg = $"Unhandled trigger in {nameof(MeasureTrailerMenu)}, state = {state}, trigger = {trigger}";
            Global.Logger.Debug(msg);
        }

        private void SelectAdas()
        {
            // Counts visible tiles. For example, if only FLRFLC is equipped the count is 1 and the
            // tile is auto-selected, while with both or neither equipped the user must choose.
            IEnumerable<bool> trueValues = _selectModelDict.Values.Select(x => x.IsVisible).Where(w => w.Equals(true));
            _oneAdasItem = trueValues.ToList().Count == 1;

            if (_oneAdasItem)
            {
                AutoSelectAdasBoard();
            }
        }

        private void AutoSelectAdasBoard()
        {
            // Called only when exactly one tile is visible, so the match exists; its mode is
            // handled as if the tile had been clicked.
            AdasSelected(_selectModelDict.Where(x=> x.Value.IsVisible.Equals(true)).FirstOrDefault().Key);
        }

        /// <summary>
        /// FLRFLC shows the pair of next buttons and hides and disables the single one; Ldws shows
        /// the single next button enabled. With no mode nothing changes, leaving the buttons as the
        /// last exit set them.
        /// </summary>
        private void EnterAdasSelected()
        {
            if (!_selectedMode.HasValue)
                return;

            if (_selectedMode == AdasMode.FLRFLC)
            {
                ShowAdasTorronixNextButtons = true;
                ShowNextButton = false;
                NextButtonEnabled = false;
            }

            if (_selectedMode == AdasMode.Ldws)
            {
                ShowNextButton = true;
                ShowAdasTorronixNextButtons = false;
                NextButtonEnabled = true;
            }
        }

        /// <summary>
        /// Runs on every exit from AdasSelected, including ReEnter and the Idle trigger, so all
        /// next buttons stay hidden until the entry action sets them again.
        /// </summary>
        private void ExitAdasSelected()
        {
            ShowAdasTorronixNextButtons = false;
            ShowNextButton = false;
            NextButtonEnabled = false;
        }
        #endregion

        #region Select ADAS System

        /// <summary>
        /// Clicking the chosen tile again deselects it; clicking another tile moves the selection
        /// there.
        /// </summary>
        private async void AdasSelected(AdasMode? mode)
        {
            if (!mode.HasValue)
                return;

            var clickedModel = _selectModelDict[mode.Value];

            // clicked on adas selected (the one we have selected)
            if (clickedModel.IsSelected)
            {
                // An auto-selected lone board stays selected, since there is nothing else to
                // choose.
                if (_oneAdasItem)
                {
                    return;
                }
                
                clickedModel.BorderThickness = 1;
                // Previous moves AdasSelected back to SelectAdas, hiding the next buttons; the
                // selected mode is cleared only after that transition.
                await _stateMachine.FireAsync(Trigger.Previous);
                _selectedMode = null;
                return;
            }

            // we selected something new
            _selectedMode = mode.Value;

            foreach (var adasSelectModel in _selectModelDict)
            {
                // Exactly one tile gets thickness 5; for example, choosing Ldws sets Ldws to 5 and
                // FLRFLC to 1.
                adasSelectModel.Value.BorderThickness = adasSelectModel.Key == mode.Value ? 5 : 1;
            }

            // From SelectAdas, Next enters AdasSelected and its entry action shows the buttons for
            // the new mode.
            if (_stateMachine.State == States.SelectAdas)
            {
                await _stateMachine.FireAsync(Trigger.Next);
            }

            // Switching from one board to the other while already in AdasSelected fires ReEnter,
            // which reruns exit and entry so the buttons match the new mode. The checks run in
            // sequence, so after Next has entered AdasSelected this check can also pass.
            if (_stateMachine.State == States.AdasSelected)
            {
                await _stateMachine.FireAsync(Trigger.ReEnter);
            }
        }

        #endregion

        /// <summary>
        /// The command parameter matters only for FLRFLC: the string "FLS_LPOS" opens the FLSLPOS
        /// menu and any other value opens FLRFLC. Nothing happens when no board is selected.
        /// </summary>
        private void SwitchAdasCommand(object obj)
        {
            if (!_selectedMode.HasValue)
                return;

            switch (_selectedMode)
            {
                case AdasMode.Ldws:
                    Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.PlaceLposUnitMenu));
                    break;
                case AdasMode.FLRFLC:
                    if (obj.ToString() == "FLS_LPOS")
                        Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.FLSLPOS));
                    else
                        Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.FLRFLC));
                    break;
            }
        }

        /// <summary>
        /// Exit is transient: its entry action queues Idle, so the machine lands in Idle, ready for
        /// the next Init.
        /// </summary>
        private void Exit()
        {
            _stateMachine.Fire(Trigger.Idle);
        }

        /// <summary>
        /// Goes to the main menu without firing a trigger; resetting the state machine is left to
        /// the visibility handler.
        /// </summary>
        private void PrevCommand()
        {
            LeaveMenu();
        }

        #region Leave Menu

        private void LeaveMenu()
        {
            Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
        }

        #endregion
        /// <summary>
        /// Hiding the control from SelectAdas or AdasSelected fires Idle, which goes to Exit and
        /// from there to Idle; showing it while still in Exit also fires Idle. Either way the next
        /// Activate finds Idle and restarts with Init.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender,
    DependencyPropertyChangedEventArgs e)
        {

            if ((bool)e.NewValue)
            {
                if (_stateMachine.State == States.Exit)
                {
                    _stateMachine.Fire(Trigger.Idle);
                }
            }
            else
            {
                if (_stateMachine.State == States.AdasSelected || _stateMachine.State == States.SelectAdas)
                {
                    _stateMachine.Fire(Trigger.Idle);
                }
            }
        }

    }
}
