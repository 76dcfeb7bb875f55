/*
 * Two radio buttons mirror the MeasureMode dependency property in both directions: checking a
 * button writes the property, and each change of the property rechecks the buttons.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2.Views
{
    /// <summary>
    /// The before/after marker of a ViewBase: shows the measurement mode and lets the user pick it.
    /// </summary>
    public class MeasurementModeControl : UserControl
    {
        public static readonly DependencyProperty MeasureModeProperty = DependencyProperty.Register(nameof(MeasureMode),
            typeof(Global.MeasurementMode), typeof(MeasurementModeControl),
            new FrameworkPropertyMetadata(Global.MeasurementMode.Before_Adjustement, (d, e) => ((MeasurementModeControl)d).ShowMode()));

        private readonly RadioButton _before, _after;

        public MeasurementModeControl()
        {
            _before = new RadioButton { Content = Global.LanguageService.Translate.String_BeforeAdjustment };
            _after = new RadioButton { Content = Global.LanguageService.Translate.String_AfterAdjustment };
            // ShowMode setting IsChecked raises Checked again, but that writes the value already
            // held, so no further change callback follows.
            _before.Checked += (s, e) => MeasureMode = Global.MeasurementMode.Before_Adjustement;
            _after.Checked += (s, e) => MeasureMode = Global.MeasurementMode.After_Adjustement;
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            // Both buttons share this panel as parent, which puts them in one group, so checking
            // one unchecks the other.
            panel.Children.Add(_before);
            panel.Children.Add(_after);
            Content = panel;
            // The change callback does not run for the default value, so the buttons are set here
            // to show Before_Adjustement.
            ShowMode();
        }

        public Global.MeasurementMode MeasureMode { get => (Global.MeasurementMode)GetValue(MeasureModeProperty); set => SetValue(MeasureModeProperty, value); }

        private void ShowMode()
        {
            _before.IsChecked = MeasureMode == Global.MeasurementMode.Before_Adjustement;
            _after.IsChecked = MeasureMode == Global.MeasurementMode.After_Adjustement;
        }
    }
}
