/*
 * Runs a four-corner frame centreline measurement as a WPF control, visiting the corners
 * counterclockwise from front left to front right. Activate creates an EventControl, subscribes to
 * its button and request events, and moves to the first corner; each corner state requests a laser
 * point. A button press asks for a toe/camber/offset reading, which Ec_OnRequest checks and stores
 * before requesting a laser distance. Once that distance is corrected and stored, the state
 * advances to the next corner. After the fourth corner, CalculateSave combines the corners into a
 * centreline value, then the all-axles menu opens; hiding the control detaches and disposes the
 * EventControl.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using MessageBox = CALVENIA.WPFUtilities.MessageBox;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for MeasureCenterline.xaml
    /// </summary>
    public partial class MeasureCenterline : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        #region Properties
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only for a non-blank name; the setters here pass their names
        /// explicitly, so CallerMemberName only matters when it is called without an argument.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Pass-through to Global so the XAML can bind to the scale indicator and the translation
        /// service.
        /// </summary>
        public ScaleIndicatorType ScaleIndicator { get { return Global.ScaleIndicator; } }
        public object Translate { get { return Global.LanguageService.Translate; } }

        private bool _Simulator;
        public bool Simulator
        {
            get { return _Simulator; }
            set { _Simulator = value; OnPropertyChanged("Simulator"); }
        }
        /// <summary>
        /// Declaration order is the measuring sequence: CurrentState++ moves FrontLeft to RearLeft
        /// to RearRight to FrontRight to Done, so reordering members changes which corner is
        /// measured next.
        /// </summary>
        private enum EnumState
        {
            Idle,
            FrontLeft,
            RearLeft,
            RearRight,
            FrontRight,
            Done

        }
        /// <summary>
        /// One toe/camber/offset reading per corner, keyed by the corner state; Distances holds the
        /// matching corrected laser distance. Both are recreated in Activate and cleared before a
        /// restart, because Distances is filled with Add, which throws if a corner already has an
        /// entry.
        /// </summary>
        private Dictionary<EnumState, RequestModelToeCamberOffset> ToeCambers;
        private Dictionary<EnumState, double> Distances;
        /// <summary>
        /// Starts at Idle so that the first assignment of FrontLeft in Activate gets past the
        /// setter's equality guard and triggers the corner setup.
        /// </summary>
        private EnumState _currentState = EnumState.Idle;
        /// <summary>
        /// Set once in Activate from the current frame's horizontal reference, before or after
        /// adjustment.
        /// </summary>
        private Global.MeasurementMode _MeasureMode;
        public Global.MeasurementMode MeasureMode
        {
            get { return _MeasureMode; }
            set { _MeasureMode = value; OnPropertyChanged("MeasureMode"); }
        }
        /// <summary>
        /// Bound visibility of the left and right press prompts; the CurrentState setter shows only
        /// the prompt for the active corner's side.
        /// </summary>
        private bool _PressButtonLeftVisible = false;
        public bool PressButtonLeftVisible
        {
            get { return _PressButtonLeftVisible; }
            set { _PressButtonLeftVisible = value; OnPropertyChanged("PressButtonLeftVisible"); }
        }
        private bool _PressButtonRightVisible = false;
        public bool PressButtonRightVisible
        {
            get { return _PressButtonRightVisible; }
            set { _PressButtonRightVisible = value; OnPropertyChanged("PressButtonRightVisible"); }
        }
        private bool _TowerAngleVisible = false;
        public bool TowerAngleVisible
        {
            get { return _TowerAngleVisible; }
            set { _TowerAngleVisible = value; OnPropertyChanged("TowerAngleVisible"); }
        }

        /// <summary>
        /// Toe reading of a rejected measurement, shown when its magnitude exceeds 50.
        /// </summary>
        private double _TowerAngle;
        public double TowerAngle
        {
            get { return _TowerAngle; }
            set { _TowerAngle = value; OnPropertyChanged("TowerAngle"); }
        }
        
        /// <summary>
        /// At most one error box is kept open, because NagMessage closes the previous one before
        /// opening a new one.
        /// </summary>
        private MessageBox _nagbox;
        private MeasureControl.EventControl _ec;
        /// <summary>
        /// 1 to 4 for the active corner in measuring order, -1 when idle or when the control is
        /// hidden.
        /// </summary>
        private int _Position;
        public int Position
        {
            get { return _Position; }
            set { _Position = value; OnPropertyChanged("Position"); }
        }
        private ResourcePlayers.CentreLineHtmlContainer.VehicleType _Vehicle;
        public ResourcePlayers.CentreLineHtmlContainer.VehicleType Vehicle
        {
            get { return _Vehicle; }
            set { _Vehicle = value; OnPropertyChanged("Vehicle"); }
        }
        #endregion Properties

        public MeasureCenterline()
        {
            InitializeComponent();
        }
        #region Init
        /// <summary>
        /// Order matters here: the dictionaries and _ec must exist and the handlers must be
        /// attached before CurrentState is set, since the setter immediately calls _ec.Request.
        /// </summary>
        public void Activate()
        {
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.MeasureTruckCentreLine);
            // Reads the simulator flag from the first communication head; a null entry counts as
            // not simulated, which turns the position checks in Ec_OnRequest on.
            Simulator = Global.CommunicationHead[0]?.Simulator ?? false;
            ToeCambers = new Dictionary<EnumState, RequestModelToeCamberOffset>();
            Distances = new Dictionary<EnumState, double>();
            // check if we are after or before the adjustment...
            var currentframe = DbHandler.Instance.GetCurrentFrame(false);
            // A current frame whose horizontal reference is above DbHandler.NoValue means the
            // adjustment has already been recorded.
            if (currentframe != null && currentframe.HorsiontalRef > DbHandler.NoValue)
            {
                MeasureMode = Global.MeasurementMode.After_Adjustement;
            }
            else
            {
                MeasureMode = Global.MeasurementMode.Before_Adjustement;
            }
            TowerAngleVisible = false;
            PressButtonLeftVisible = false;
            PressButtonRightVisible = false;
            Position = -1;
            // Any vehicle type other than Bus or SemiTrailer is shown as Truck.
            switch ((HomeBase.cs.VehicleTypes)DbHandler.Instance.GetVehicleType())
            {
                case HomeBase.cs.VehicleTypes.Bus:
                    Vehicle = ResourcePlayers.CentreLineHtmlContainer.VehicleType.Bus;
                    break;
                case HomeBase.cs.VehicleTypes.SemiTrailer:
                    Vehicle = ResourcePlayers.CentreLineHtmlContainer.VehicleType.Semitrailer;
                    break;
                default:
                    Vehicle = ResourcePlayers.CentreLineHtmlContainer.VehicleType.Truck;
                    break;
            }
            _ec = new EventControl();
            _ec.UseSmallScales = false; // for fastest measurements, unless otherwise stated by the menus
            _ec.ScalesIsReversed = false;
            _ec.OnButton += Ec_OnButton;
            _ec.OnRequest += Ec_OnRequest;
            // Triggers the FrontLeft branch of the setter: Position 1, left prompt visible, laser
            // point requested.
            CurrentState = EnumState.FrontLeft;
        }
        #endregion Init
        /// <summary>
        /// Uses the current state unless one is given; left corners map to Left and right corners
        /// to Right, while Idle and Done give Unknown.
        /// </summary>
        private EcSide GetSide(EnumState? state = null)
        {
            var s = state ?? CurrentState;
            switch (s)
            {
                case EnumState.FrontLeft:
                    return EcSide.Left;
                case EnumState.RearLeft:
                    return EcSide.Left;
                case EnumState.RearRight:
                    return EcSide.Right;
                case EnumState.FrontRight:
                    return EcSide.Right;
            }
            return EcSide.Unknown;
        }

        /// <summary>
        /// Runs on the control's dispatcher so it can be called from the EventControl handlers; any
        /// open box is closed first, so only the latest message stays on screen.
        /// </summary>
        private void NagMessage(string s)
        {
            Dispatcher.Invoke(() =>
            {
                _nagbox?.Close();
                _nagbox = new MessageBox("Error", s, "Dismiss", string.Empty);
                _nagbox.Show(_nagbox.GetHandle(this));
            });
        }
        private void NagDismiss()
        {
            Dispatcher.Invoke(() =>
            {
                _nagbox?.Close();
            });
        }
        /// <summary>
        /// Handles two reply types in sequence for the active corner: a toe/camber/offset reading
        /// (asked for by Ec_OnButton), then the laser distance that this handler requests. Replies
        /// arriving in Idle or Done are ignored.
        /// </summary>
        private void Ec_OnRequest(object sender, RequestModelBase e)
        {
            switch (CurrentState)
            {
                case EnumState.FrontLeft:
                case EnumState.RearLeft:
                case EnumState.RearRight:
                case EnumState.FrontRight:
                    var toe = e as RequestModelToeCamberOffset;
                    if (toe != null)
                    {
                        // A new reading clears any earlier prompt before the checks below can
                        // raise a fresh one.
                        NagDismiss();
                        #region check that we are starting at the right corner, We are running this counterclockwise, starting at the left front corner.
                        // The simulator skips every position and validity check and goes straight
                        // to the tower-angle test.
                        if (!Simulator)
                        {
                            // At the first corner the reading must come from the expected side; a
                            // mismatch discards it, and because GetSide() is Left at FrontLeft,
                            // the prompt to move to the left side is shown.
                            if (GetSide() != toe.ReceivedSide && CurrentState == EnumState.FrontLeft)
                            {
                                if (GetSide() == EcSide.Left)
                                {
                                    NagMessage("Please move the CentrelineTool to the Left side of the Vehicle");
                                }
                                return;
                            }
                            if (CurrentState == EnumState.RearLeft)
                            {
                                // The rear-left reading is refused if its FrontDistance is within
                                // 0.5 of the stored front-left one, since the tool has then not
                                // moved along the vehicle; for example 1200.3 against 1200.0
                                // differs by 0.3 and is rejected. The front-left entry exists
                                // because the state only advances after a corner is stored.
                                if (System.Math.Abs(toe.FrontDistance - (ToeCambers[EnumState.FrontLeft]).FrontDistance) < 0.5)
                                {
                                    NagMessage("Please move the Centreline Tool to the Rear Left corner of the Vehicle and try again");
                                    return;
                                }

                                if (GetSide() != toe.ReceivedSide)
                                {
                                    NagMessage("Please move the Centreline Tool to the Rear Left corner of the Vehicle and try again");
                                    return;
                                }
                            }

                            if (CurrentState == EnumState.FrontRight)
                            {
                                // Same test for the last corner, compared with the rear-right
                                // reading, so the tool must have moved back to the front.
                                if (System.Math.Abs(toe.FrontDistance - (ToeCambers[EnumState.RearRight]).FrontDistance) < 0.5)
                                {
                                    NagMessage("Please move the Centreline Tool to the Front Right corner of the Vehicle and try again");
                                    return;
                                }
                                if (GetSide() != toe.ReceivedSide)
                                {
                                    NagMessage("Please move the Centreline Tool to the Front Right corner of the Vehicle and try again");
                                    return;
                                }

                            }

                            if (CurrentState == EnumState.RearRight)
                            {
                                // Rear right is the reverse case: its FrontDistance must lie
                                // within 0.2 of rear left's so that both rear readings sit at the
                                // same point along the vehicle; for example 3500.0 against 3500.3
                                // differs by 0.3 and is rejected.
                                if (System.Math.Abs(toe.FrontDistance - (ToeCambers[EnumState.RearLeft]).FrontDistance) > 0.2)
                                {
                                    NagMessage("Please move the Centreline Tool to match the Rear Right Position");
                                    return;
                                }
                                if (GetSide() != toe.ReceivedSide)
                                {
                                    NagMessage("Please move the Centreline Tool to match the Rear Right Position");
                                    return;
                                }
                            }

                            // The validity flag is checked only after the position checks, so a
                            // reading taken at the wrong place gets the position prompt rather
                            // than this one.
                            if (!toe.IsValid)
                            {
                                NagMessage("Centreline Tool could not see the target please adjust the position and try again");
                                return;
                            }
                        }
                        #endregion
                        // When the angle is too large, nothing is stored and no laser distance is
                        // requested; the state stays the same, so the next button press repeats
                        // the reading at this corner. For example, a toe of 62 hides both prompts
                        // and shows 62 as the tower angle.
                        if (System.Math.Abs(toe.Toe) > 50) // assume that 50 is a still reasonable abs abs tower angle (since its in thousands, does not influence measurements, only displays in a different color)
                        {
                            PressButtonLeftVisible = false;
                            PressButtonRightVisible = false;
                            TowerAngle = toe.Toe;
                            TowerAngleVisible = true;
                            return;
                        }
                        // A repeated reading at the same corner replaces the earlier entry, so
                        // each corner holds one entry.
                        ToeCambers[CurrentState] = toe;
                        // The reply returns through this same handler as a
                        // RequestModelDistanceLaserMeasure and is handled by the block below.
                        _ec.Request(new[] { new RequestModelDistanceLaserMeasure() });
                    }
                    // Relies on ToeCambers already holding the current corner, which the request
                    // above guarantees for replies that follow a stored reading.
                    var meas = e as RequestModelDistanceLaserMeasure;
                    if (meas != null)
                    {
                        if (meas.IsValid)
                        {

                            var camber = ToeCambers[CurrentState].Camber;
                            var toeValue = ToeCambers[CurrentState].Toe; // since the ec sensor was simple, we have to calculate this part in software
                            // Camber and toe arrive in thousandths, so dividing by 1000 and taking
                            // atan gives the angle in radians; camber 10 gives atan(0.01) ≈
                            // 0.0100, so cZ ≈ -0.0100. Toe is taken as an absolute value because
                            // only its size shortens the distance.
                            double cZ = (-1 * System.Math.Atan((camber / 1000)));
                            double cT = System.Math.Atan((System.Math.Abs(toeValue / 1000)));
                            // Projects the tilted laser path: cos(cZ) scales the laser distance
                            // plus the vertical laser spacing, and sin(cZ) times the horizontal
                            // laser spacing is added. The absolute value covers only the first
                            // term. With camber 0, cZ is 0 and distOX is simply |distance +
                            // vertical spacing|.
                            double distOX = System.Math.Abs(System.Math.Cos(cZ) * (meas.Distance + Global.DistanceBetweenLasersVertical)) + (System.Math.Sin(cZ) * Global.DistanceBetweenLasers);
                            // The toe angle shortens the distance further by cos(cT); toe 20 gives
                            // cT ≈ 0.02 and a factor of about 0.9998.
                            double distOY = System.Math.Cos(cT);
                            double dx = distOX * distOY;
                            Global.Logger.Debug($"Laser Measurements | Camber: {camber}, Toe: {toeValue} Original: {meas.Distance}, Corrected: {dx}");
                            // Each corner is added exactly once and then left, so the Add cannot
                            // meet an existing key until a restart clears it; the increment runs
                            // the next corner's setup, or CalculateSave and NextMenu after
                            // FrontRight.
                            Distances.Add(CurrentState, dx);
                            CurrentState++;
                        }
                        else
                        {
                            // An invalid laser reading is requested again at once, without
                            // operator action, until a valid one arrives.
                            _ec.Request(new[] { new RequestModelDistanceLaserMeasure() });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A button press during any corner state requests a toe/camber/offset reading from the
        /// side the button reports, with target validation turned off; presses in Idle or Done do
        /// nothing.
        /// </summary>
        private void Ec_OnButton(object sender, ButtonMessageModel e)
        {
            switch (CurrentState)
            {
                case EnumState.FrontLeft:
                case EnumState.RearLeft:
                case EnumState.RearRight:
                case EnumState.FrontRight:
                    _ec.Request(new[] { new RequestModelToeCamberOffset(e.Side) { TargetValidation = false } });
                    break;
            }
        }

        /// <summary>
        /// Setting the same state again does nothing, so no duplicate laser point request is sent.
        /// Each corner sets its Position, shows the prompt for its side, hides the tower angle and
        /// requests a laser point; Done computes and stores the result, then opens the all-axles
        /// menu.
        /// </summary>
        private EnumState CurrentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                if (value == _currentState) return;
                _currentState = value;
                Global.Logger.Debug($"{this} Current state = {value}");
                switch (_currentState)
                {
                    case EnumState.FrontLeft:
                        Position = 1;
                        PressButtonLeftVisible = true;
                        PressButtonRightVisible = false;
                        TowerAngleVisible = false;
                        _ec.Request(new[] { new RequestModelDistanceLaserPoint() });
                        break;
                    case EnumState.RearLeft:
                        Position = 2;
                        PressButtonLeftVisible = true;
                        PressButtonRightVisible = false;
                        TowerAngleVisible = false;
                        _ec.Request(new[] { new RequestModelDistanceLaserPoint() });
                        break;
                    case EnumState.RearRight:
                        Position = 3;
                        PressButtonLeftVisible = false;
                        PressButtonRightVisible = true;
                        TowerAngleVisible = false;
                        _ec.Request(new[] { new RequestModelDistanceLaserPoint() });
                        break;
                    case EnumState.FrontRight:
                        Position = 4;
                        PressButtonLeftVisible = false;
                        PressButtonRightVisible = true;
                        TowerAngleVisible = false;
                        _ec.Request(new[] { new RequestModelDistanceLaserPoint() });
                        break;
                    case EnumState.Done:
                        CalculateSave();
                        NextMenu();
                        break;
                    case EnumState.Idle:
                        Position = -1;
                        break;
                }
            }
        }



        /// <summary>
        /// Turns each corner into a lateral frame position: left corners use the negated offset and
        /// right corners the offset as it is, each plus the corrected laser distance. Half the
        /// left-minus-right difference gives the front middle and the rear middle. Outside the
        /// simulator, the change between the two middles is divided by the frame length.
        /// </summary>
        private void CalculateSave()
        {
            double frameLeft;
            double frameLeftRear;
            double frameRight;
            double frameRightRear;
            double frameCenterline = 0;
            if (!Simulator)
            {
                // All four corners must be present in both dictionaries here, which reaching Done
                // ensures.
                frameLeft = (-1 * (ToeCambers[EnumState.FrontLeft].Offset)) + Distances[EnumState.FrontLeft];
                frameLeftRear = (-1 * (ToeCambers[EnumState.RearLeft].Offset)) + Distances[EnumState.RearLeft];
                frameRight = (ToeCambers[EnumState.FrontRight].Offset) + Distances[EnumState.FrontRight];
                frameRightRear = (ToeCambers[EnumState.RearRight].Offset) + Distances[EnumState.RearRight];

                // Worked example: front left 600 and front right 580 give a front middle of 10;
                // rear left 610 and rear right 600 give a rear middle of 5. If the mean front
                // FrontDistance is 1000 and the mean rear is 6000, the length is 5000 and the
                // result is (10 − 5) / 5000 = 0.001.
                frameCenterline = ((((frameLeft - frameRight) / 2)) - (((frameLeftRear - frameRightRear) / 2))) / ((ToeCambers[EnumState.RearLeft].FrontDistance + ToeCambers[EnumState.RearRight].FrontDistance) / 2- (ToeCambers[EnumState.FrontLeft].FrontDistance + ToeCambers[EnumState.FrontRight].FrontDistance) / 2);

                Console.WriteLine(frameCenterline);
                Global.Logger.Debug($"FRONT LEFT | Offset: {ToeCambers[EnumState.FrontLeft].Offset} " +
                                             $"Compensated laserDist: {Distances[EnumState.FrontLeft]}, " +
                                             $"Front Distance: {ToeCambers[EnumState.FrontLeft].FrontDistance}, " +
                                             $"Rear Distance: {ToeCambers[EnumState.FrontLeft].RearDistance}, " +
                                             $"Toe: {ToeCambers[EnumState.FrontLeft].Toe}, " +
                                             $"Toe: {ToeCambers[EnumState.FrontLeft].Camber}");

                Global.Logger.Debug($"REAR LEFT | Offset: {ToeCambers[EnumState.RearLeft].Offset} " +
                             $"Compensated laserDist: {Distances[EnumState.RearLeft]}, " +
                             $"Front Distance: {ToeCambers[EnumState.RearLeft].FrontDistance}, " +
                             $"Rear Distance: {ToeCambers[EnumState.RearLeft].RearDistance}, " +
                             $"Toe: {ToeCambers[EnumState.RearLeft].Toe}, " +
                             $"Toe: {ToeCambers[EnumState.RearLeft].Camber}");

                Global.Logger.Debug($"FRONT RIGHT | Offset: {ToeCambers[EnumState.FrontRight].Offset} " +
                             $"Compensated laserDist: {Distances[EnumState.FrontRight]}, " +
                             $"Front Distance: {ToeCambers[EnumState.FrontRight].FrontDistance}, " +
                             $"Rear Distance: {ToeCambers[EnumState.FrontRight].RearDistance}, " +
                             $"Toe: {ToeCambers[EnumState.FrontRight].Toe}, " +
                             $"Toe: {ToeCambers[EnumState.FrontRight].Camber}");

                Global.Logger.Debug($"REAR RIGHT | Offset: {ToeCambers[EnumState.RearRight].Offset} " +
                             $"Compensated laserDist: {Distances[EnumState.RearRight]}, " +
                             $"Front Distance: {ToeCambers[EnumState.RearRight].FrontDistance}, " +
                             $"Rear Distance: {ToeCambers[EnumState.RearRight].RearDistance}, " +
                             $"Toe: {ToeCambers[EnumState.RearRight].Toe}, " +
                             $"Toe: {ToeCambers[EnumState.RearRight].Camber}");

                Global.Logger.Debug($"Frame centerline: {frameCenterline}");
                Global.Logger.Debug($"Frame Front Middle: {((frameLeft - frameRight) / 2)}");
                Global.Logger.Debug($"Frame Rear Middle: {((frameLeftRear - frameRightRear) / 2)}");
                Global.Logger.Debug($"Frame Length: {(ToeCambers[EnumState.RearLeft].FrontDistance + ToeCambers[EnumState.RearRight].FrontDistance) / 2 - (ToeCambers[EnumState.FrontLeft].FrontDistance + ToeCambers[EnumState.FrontRight].FrontDistance) / 2}");
                Global.Logger.Debug($"Frame Front Distance: {(ToeCambers[EnumState.FrontLeft].FrontDistance + ToeCambers[EnumState.FrontRight].FrontDistance) / 2}");
            }
            else
            {
                frameLeft = (-1 * (ToeCambers[EnumState.FrontLeft].Offset)) + Distances[EnumState.FrontLeft];
                frameLeftRear = (-1 * (ToeCambers[EnumState.RearLeft].Offset)) + Distances[EnumState.RearLeft];
                frameRight = (ToeCambers[EnumState.FrontRight].Offset) + Distances[EnumState.FrontRight];
                frameRightRear = (ToeCambers[EnumState.RearRight].Offset) + Distances[EnumState.RearRight];

                // The simulator branch leaves out the division by length, so the same numbers
                // would give 5.
                frameCenterline = ((frameLeft - frameRight) / 2) - ((frameLeftRear - frameRightRear) / 2);
            }
            Global.Logger.Debug($"{this} frameCenterline={frameCenterline}");
            // A magnitude above 100 counts as a failed run: the modal box blocks until it is
            // dismissed, then both dictionaries are cleared so the Add calls cannot collide and
            // the sequence restarts at front left.
            if (System.Math.Abs(frameCenterline) > 100)
            {
                Dispatcher.Invoke(() =>
                {
                    _nagbox = new MessageBox("Error", ("The measurement went wrong" + frameCenterline.ToString("f2")), "Restart", string.Empty);
                    _nagbox.ShowModalDialog(_nagbox.GetHandle(this));
                });
                ToeCambers.Clear();
                Distances.Clear();
                // The state is Done at this point, so the equality guard lets FrontLeft through
                // and its setup runs again.
                CurrentState = EnumState.FrontLeft;
            }
            else
            {
                // A good result goes into slot 0 of the shared Global arrays, together with the
                // mean front FrontDistance and the front middle, for use by the following menus.
                Global.FrameCenterLineBeforeRoll[0] = frameCenterline;
                Global.FrameFrontDistance[0] = (ToeCambers[EnumState.FrontLeft].FrontDistance + ToeCambers[EnumState.FrontRight].FrontDistance) / 2;
                Global.FrameFrontMiddle[0] = (frameLeft - frameRight) / 2;
            }
        }
        #region Menu
        /// <summary>
        /// The home tile abandons the measurement and returns to the main menu.
        /// </summary>
        private void HomeTile_Click(object sender, EventArgs e)
        {
            LeaveMenu();
        }
        private void LeaveMenu()
        {
            Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.Main));
        }
        private void NextMenu()
        {
            Dispatcher.Invoke(() => MenuBase.ActivateMenu(MenuBase.MenuEnum.MeasureAllAxles));
        }
        /// <summary>
        /// The two on-screen tiles differ only in the second argument passed to
        /// SimulateButtonPressed.
        /// </summary>
        private void OKTile_Click(object sender, EventArgs e)
        {
            _ec.SimulateButtonPressed(0, 0);
        }
        private void OKTile2_Click(object sender, EventArgs e)
        {
            _ec.SimulateButtonPressed(0, 1);
        }
        /// <summary>
        /// Hiding the control ends the run: setting Idle resets Position, and the handlers are
        /// detached before Dispose so the disposed EventControl holds no references to this
        /// control. Activate creates a new EventControl each time, which pairs with the disposal
        /// here.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //When the visibility of the menu changes to false...
            //However when the menu is not loaded the new value is false but there could very well not be an _ec...
            if (!(bool)e.NewValue)
            {
                Position = -1;
                CurrentState = EnumState.Idle;
                _ec.OnRequest -= Ec_OnRequest;
                _ec.OnButton -= Ec_OnButton;
                _ec.Dispose();
            }
        }
        #endregion Menu



    }
}
