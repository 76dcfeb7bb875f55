/*
 * Hosts a workflow settings view bound to the HomeBase configuration, the Translate method and the
 * logged-in employee's admin flag. Whenever the control becomes visible, it reads the steering
 * wheel lower and upper limits and their display unit from the configuration. It then writes both
 * limits, formatted for that unit, into two text boxes. On each visibility change it also sets the
 * help system bookmark for this workflow page.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
    /// <summary>
    /// Interaction logic for WPFCamAlignerWorkflow.xaml
    /// </summary>
    public partial class WPFCamAlignerWorkflow : UserControl
    {
        public WPFCamAlignerWorkflow()
        {
            // Simple holds the current employee's IsAdmin value as read once here, so a later
            // change of employee does not update it.
            DataContext = new
            {
                Configuration = Services.ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration,
                HB = Services.ServiceManager.Services.Service<ILanguageService>().Translate,
                Simple = Services.ServiceManager.Services.Service<ICommandService>().OrderSubject.CurrentLoggedInEmployee
                .IsAdmin,
            };
            InitializeComponent();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Both values must be bools; otherwise the handler returns before touching the text
            // boxes or the help bookmark.
            if (e.NewValue is not bool newValue) return;
            if (e.OldValue is not bool oldValue) return;
            if (newValue)
            {
                double lower = Services.ServiceManager.Services.Service<IConfigurationService>()
                    .HomeBaseConfiguration.SteeringWheelLowerLimit;
                double upper = Services.ServiceManager.Services.Service<IConfigurationService>()
                    .HomeBaseConfiguration.SteeringWheelUpperLimit;
                AngleUnit unit = Services.ServiceManager.Services.Service<IConfigurationService>()
                    .HomeBaseConfiguration.UnitSteeringWheel;

                // The stored limits are read as millimeters per meter, whatever display unit is
                // chosen below.
                Angle low = Angle.FromMillimetersPerMeter(lower);
                Angle high = Angle.FromMillimetersPerMeter(upper);
                low.NoUnitUsed = high.NoUnitUsed = true;

                switch (unit)
                {
                    case AngleUnit.Degrees:
                        SteeringWheelLowerLimitTextbox.Text = low.ToStringDecimalDegrees();
                        SteeringWheelUpperLimitTextbox.Text = high.ToStringDecimalDegrees();
                        break;
                    case AngleUnit.MillimetersPerMeter:
                        SteeringWheelLowerLimitTextbox.Text = low.ToStringMillimetersPerMeter(2);
                        SteeringWheelUpperLimitTextbox.Text = high.ToStringMillimetersPerMeter(2);
                        break;
                    case AngleUnit.FractionalDegrees:
                        SteeringWheelLowerLimitTextbox.Text = low.ToStringDegreesFraction();
                        SteeringWheelUpperLimitTextbox.Text = high.ToStringDegreesFraction();
                        break;
                    // Any other unit leaves the text boxes with the text they already held.
                    default: break;
                }
            }

            // This runs on hiding as well as showing, because only the text refresh depends on
            // newValue.
            Services.ServiceManager.Services.Service<IHelpSystem>().SetBookmark(SettingsBookMark.CamAligner_WorkFlow);
        }
    }
}
