/*
 * Setup menu whose tiles switch to other menus through MenuBase. Diagnose, align vehicle and
 * mobile scales open only when MenuUtils.CheckConnection returns true. Main opens only when both
 * communication heads exist, and calibration opens unconditionally. SetDemo switches both heads
 * and the laser between simulation and real devices and toggles Bluetooth auto-connect to match.
 * DataContext is set in Activate rather than the constructor, so bindings resolve only after
 * Activate runs.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Interfaces;
using System.Runtime.Versioning;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for SetupMenu.xaml
    /// </summary>
    public partial class SetupMenu : UserControl, Interfaces.IView, INotifyPropertyChanged
    {
        public object Translation => Global.LanguageService.Translate;
        public IHomeBaseConfiguration HomeBaseConfiguration => Global.HomeBaseConfiguration;

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Events

        bool _setDemo = false;

        public SetupMenu()
        {
            InitializeComponent();
        }

        public void Activate()
        {
            // Until this runs, bindings to Translation, HomeBaseConfiguration and SetDemo have no
            // source.
            DataContext = this;
        }

        private void MainTile_Click(object sender, EventArgs e)
        {
            // If either head at index 0 or 1 is null, the click does nothing.
            if (Global.CommunicationHead[0] != null && Global.CommunicationHead[1] != null)
                MenuBase.ActivateMenu(MenuBase.MenuEnum.Main);
        }

        private void CalibrationTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Calibration);
        }

        private void MobileScalesTile_Click(object sender, EventArgs e)
        {
            if (MenuUtils.CheckConnection(this, false))
            {
                // Called before ActivateMenu, so the helper holds these values when the scales
                // menu activates.
                MenuBaseHelper.SetMenus(MenuBase.MenuEnum.Setup, MenuBase.MenuEnum.Setup);
                MenuBase.ActivateMenu(MenuBase.MenuEnum.CenterMobileScales);
            }
        }

        private void DiagnoseTile_Click(object sender, EventArgs e)
        {
            if (MenuUtils.CheckConnection(this, false))
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.Diagnose);
            }
        }

        private void AlignVehicleTile_Click(object sender, EventArgs e)
        {
            if (MenuUtils.CheckConnection(this, false))
            {
                MenuBase.ActivateMenu(MenuBase.MenuEnum.AlignVehicle);
            }
        }

        public bool SetDemo
        {
            get
            {
                return _setDemo;
            }
            set
            {
                // Heads 0 and 1 and the laser must be non-null, or this setter throws before any
                // state or notification changes.
                Global.CommunicationHead[0].Simulator = value;
                Global.CommunicationHead[1].Simulator = value;
                Global.Laser.Simulator = value;

                if(value)
                {
                    // In demo mode head 0 simulates side 1 and head 1 side 2, and auto-connect
                    // stays stopped until demo is turned off again.
                    Global.CommunicationHead[0].SimSide = 1;
                    Global.CommunicationHead[1].SimSide = 2;
                    Global.BluetoothService.StopAutoConnect();
                }
                else
                {
                    Global.BluetoothService.StartAutoConnect();
                }

                // The field changes only after every device has been switched, and the
                // notification fires even when the value is unchanged.
                _setDemo = value;
                OnPropertyChanged("SetDemo");
            }
        }
    }
}
