/*
 * Drives a WPF menu that offers steering adjustment choices for the axle currently selected in the
 * database. Activate binds the control to itself and hides the before/after and battery parts of
 * viewBase. It then looks up the current axle and its counterpart and sets three visibility flags
 * from the axle type, stored steer-angle data and twin-steer values. Each flag setter raises
 * PropertyChanged so the bound tiles update, and each tile click passes control to
 * MenuBase.ActivateMenu with a matching menu. ScaleIndicatorType is a separate bindable holder of
 * four per-wheel flags.
 */
namespace CALVENIA.itrack2
{
    /// <summary>
    /// Holds one flag per wheel position; every assignment raises PropertyChanged with the
    /// property's name, even when the new value equals the old one.
    /// </summary>
    public class ScaleIndicatorType : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// The caller's member name fills propertyName, so setters need not pass it; a blank or
        /// whitespace-only name raises nothing.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                // Reading the event into a local means an unsubscribe between the null check and
                // the call cannot leave a null delegate to invoke.
                System.ComponentModel.PropertyChangedEventHandler? handler = this.PropertyChanged;
                handler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private bool _LeftFront = false;
        public bool LeftFront
        {
            get { return _LeftFront; }
            set { this._LeftFront = value; this.OnPropertyChanged(); }
        }
        private bool _RightFront = false;
        public bool RightFront
        {
            get { return _RightFront; }
            set { this._RightFront = value; this.OnPropertyChanged(); }
        }
        private bool _LeftRear = false;
        public bool LeftRear
        {
            get { return _LeftRear; }
            set { this._LeftRear = value; this.OnPropertyChanged(); }
        }
        private bool _RightRear = false;
        public bool RightRear
        {
            get { return _RightRear; }
            set { this._RightRear = value; this.OnPropertyChanged(); }
        }
    }

    public partial class SteeringAdjustMenu : System.Windows.Controls.UserControl, Interfaces.IView, System.ComponentModel.INotifyPropertyChanged
    {
        public SteeringAdjustMenu()
        {
            this.InitializeComponent();
        }

        #region INotifyPropertyChanged Members
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                System.ComponentModel.PropertyChangedEventHandler? handler = this.PropertyChanged;
                handler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Properties
        private bool _ShowAdjustToeCamber = default!;
        private bool _ShowAdjustMaxTurn = default!;
        private bool _ShowAdjustTwinSteer = default!;

        /// <summary>
        /// Exposes the language service's translator for bindings; this property itself never
        /// raises PropertyChanged.
        /// </summary>
        public object Translation { get { return Global.LanguageService.Translate; } }

        public bool ShowAdjustToeCamber
        {
            get { return this._ShowAdjustToeCamber; }
            set { this._ShowAdjustToeCamber = value; this.OnPropertyChanged(); }
        }

        public bool ShowAdjustMaxTurn
        {
            get { return this._ShowAdjustMaxTurn; }
            set { this._ShowAdjustMaxTurn = value; this.OnPropertyChanged(); }
        }

        public bool ShowAdjustTwinSteer
        {
            get { return this._ShowAdjustTwinSteer; }
            set { this._ShowAdjustTwinSteer = value; this.OnPropertyChanged(); }
        }

        #endregion

        public void Activate()
        {
            // DataContext is set before the flags change, so the notifications raised below reach
            // bindings that already resolve against this control.
            this.DataContext = this;

            // Before After button not shown
            this.viewBase.ShowBeforeAfter = false;
            this.viewBase.ShowBattery = false;
            // Passing false fetches the current axle and true the other axle; both are read here
            // although only the tandem and drive case uses the second.
            var currentAxle = Persistance.DbHandler.Instance.GetCurrentAxle(false);
            var other = Persistance.DbHandler.Instance.GetCurrentAxle(true);

            // The stored axle type is cast to the AxleTypes enum; any type not listed falls to
            // default and hides all three options.
            switch ((HomeBase.cs.AxleTypes)currentAxle.AxleType)
            {
                // These axles never offer twin steer, and max turn is offered only when the
                // current axle has steer angle values stored.
                case HomeBase.cs.AxleTypes.Front:
                case HomeBase.cs.AxleTypes.Tag:
                    this.ShowAdjustToeCamber = true;
                    this.ShowAdjustMaxTurn = Persistance.DbHandler.Instance.CurrentAxleHasSteerAnglesValues(false);
                    this.ShowAdjustTwinSteer = false;
                    break;
                case HomeBase.cs.AxleTypes.TandemFront:
                case HomeBase.cs.AxleTypes.TandemRear_1:
                case HomeBase.cs.AxleTypes.TandemRear_2:
                case HomeBase.cs.AxleTypes.DriveFront:
                    this.ShowAdjustToeCamber = true;
                    this.ShowAdjustMaxTurn = Persistance.DbHandler.Instance.CurrentAxleHasSteerAnglesValues(false);
                    this.ShowAdjustTwinSteer = false;
                    // The configuration picks which stored value counts: twin-steer play when
                    // MeasureTwinsteerPlay is set, otherwise the twin steer reading. A value other
                    // than NoValue on either axle is enough, so a TandemRear_1 whose own
                    // TwinsteerPlay is NoValue but whose other axle has one still shows the twin
                    // steer option.
                    if (Global.HomeBaseConfiguration.MeasureTwinsteerPlay)
                    {
                        if (currentAxle.TwinsteerPlay != Persistance.DbHandler.NoValue || other.TwinsteerPlay != Persistance.DbHandler.NoValue)
                        {
                            this.ShowAdjustTwinSteer = true;
                        }
                    }
                    else
                    {
                        if (currentAxle.TwinSteer != Persistance.DbHandler.NoValue || other.TwinSteer != Persistance.DbHandler.NoValue)
                        {
                            this.ShowAdjustTwinSteer = true;
                        }
                    }
                    break;
                default:
                    this.ShowAdjustToeCamber = false;
                    this.ShowAdjustMaxTurn = false;
                    this.ShowAdjustTwinSteer = false;
                    break;
            }
        }

        /// <summary>
        /// Each tile handler only asks MenuBase to switch to the named menu and changes no state of
        /// this control.
        /// </summary>
        private void HomeTile_Click(object sender, System.EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
        }

        private void AdjustToeCamber_Click(object sender, System.EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.AdjustToeCamber);
        }

        private void Twinsteer_Click(object sender, System.EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.AdjustTwinSteer);
        }

        private void AdjustMaxTurn_Click(object sender, System.EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.AdjustMaxturn);
        }
    }
}
