/*
 * Sets up the calibration menu view. Activate binds the control to itself, hides the battery and
 * before/after indicators on the view frame, loads the calibration list and sets the help
 * bookmark. Most tile clicks switch to another menu through MenuBase, and the print tile runs a
 * report navigation command instead.
 */
using System;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2.Interfaces;
using CALVENIA.Plugins.Enums;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for CalibrationMenu.xaml
    /// </summary>
    public partial class CalibrationMenu : UserControl, Interfaces.IView
    {
        public CalibrationMenu()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Exposes the language service's Translate member, so bindings can reach it once Activate
        /// makes this control the data context.
        /// </summary>
        public object Translation { get { return Global.LanguageService.Translate; } }

        public void Activate()
        {
            // Bindings against this control, such as Translation, resolve only after this
            // assignment.
            this.DataContext = this;

            this.viewBase.ShowBattery = false;
            this.viewBase.ShowBeforeAfter = false;
            this.calibrationList.LoadData();
            Global.HelpSystemService.SetBookmark(ItrackIIBookMark.Calibration);
        }

        private void AdjustTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Adjust);
        }

        private void MeasureTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.MeasureAllAxles);
        }

        private void SetupTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.Setup);
        }

        private void CalibrateToeTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.CalibrationToe);
        }

        private void CalibrateCamberTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.CalibrationCamber);
        }

        private void CompareTile_Click(object sender, EventArgs e)
        {
            MenuBase.ActivateMenu(MenuBase.MenuEnum.CalibrationCompare);
        }



        private void PrintCalibrationsTile_Click(object sender, EventArgs e)
        {
            // Unlike the other tiles, this does not switch menus through MenuBase. It runs the
            // report navigation command by name in the menu section.
            Global.CommandService.CmdMgr.CmdExecute(PluginSection.Menu, Global.CommandService.CmdMgr.CommandReportNavigation.Name);
        }

    }
}
