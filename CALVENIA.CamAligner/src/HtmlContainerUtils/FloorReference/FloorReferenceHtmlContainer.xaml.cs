/*
 * Hosts the floor reference page and shows one of two steps on it: mounting the clinometer, or a
 * confirmation step that displays the axes and vehicle angles. The switchAction method does all
 * the sending and always reads the current HtmlAction. It runs when the action changes and again
 * whenever either angle reading changes to a number. In the second step, each reading is converted
 * and formatted as degrees and minutes before it reaches the page.
 */
using System;
using System.Reflection;
using System.Windows;
using CALVENIA.CamAligner;
using CALVENIA.Math;
using CALVENIA.WPFUtilities.HtmlContainer;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.HtmlContainerUtils.FloorReference {
    public partial class FloorReferenceHtmlContainer  // Internal code
    {
        public FloorReferenceHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(FloorReferenceHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.Loaded;

            Activate();
        }

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();

        private string URL = "Html/Floor_Reference/Floor reference.html";

        /// <summary>
        /// Loads the Floor reference html.
        /// </summary>
        public void Activate()
        {
            Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
        }
    }

    public partial class FloorReferenceHtmlContainer  // Angle Axes
    {
        /// <summary>
        /// Starts as NaN, which the change callback treats as no reading and skips.
        /// </summary>
        public static readonly DependencyProperty AngleAxesProperty = DependencyProperty.Register(nameof(AngleAxes), typeof(double),
            typeof(FloorReferenceHtmlContainer), new PropertyMetadata(double.NaN, AngleAxesChanged));

        public double AngleAxes
        {
            get { return (double)GetValue(AngleAxesProperty); }
            set { SetValue(AngleAxesProperty, value); }
        }


        private static void AngleAxesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not FloorReferenceHtmlContainer control) return;
            if (e.NewValue is not double val) return;
            // Set readings only while HtmlAction is MountClinometer, ClickOk or Disabled, since
            // switchAction throws for any other action.
            if (!double.IsNaN(val)) control.switchAction();
        }
    }

    public partial class FloorReferenceHtmlContainer  // Angle Vehicle
    {
        public static readonly DependencyProperty AngleVehicleProperty = DependencyProperty
            .Register(nameof(AngleVehicle), typeof(double), typeof(FloorReferenceHtmlContainer),
                new PropertyMetadata(double.NaN, AngleVehicleChanged));

        public double AngleVehicle
        {
            get { return (double)GetValue(AngleVehicleProperty); }
            set { SetValue(AngleVehicleProperty, value); }
        }

        /// <summary>
        /// Same rule as AngleAxes: a numeric reading re-runs switchAction. While ClickOk is
        /// current, each new value resends step "2" with both angles; while MountClinometer is
        /// current, it resends step "1".
        /// </summary>
        private static void AngleVehicleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not FloorReferenceHtmlContainer control) return;
            if (e.NewValue is not double val) return;
            if (!double.IsNaN(val)) control.switchAction();
        }
    }

    public partial class FloorReferenceHtmlContainer  // Html Action
    {
        public static readonly DependencyProperty HtmlActionProperty = DependencyProperty.Register(nameof(HtmlAction),
            typeof(FloorReferenceHtmlActions), typeof(FloorReferenceHtmlContainer),
            new PropertyMetadata(FloorReferenceHtmlActions.Disabled, HtmlActionChanged));

        public FloorReferenceHtmlActions HtmlAction
        {
            get { return (FloorReferenceHtmlActions)GetValue(HtmlActionProperty); }
            set { SetValue(HtmlActionProperty, value); }
        }

        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (d is not FloorReferenceHtmlContainer control) return;
            // The new value itself is not used here: by the time this runs, HtmlAction already
            // returns it, and switchAction reads it from there.
            if (e.NewValue is not FloorReferenceHtmlActions) return;
            control.switchAction();
        }

        /// <summary>
        /// Shared by the action and reading callbacks and keyed on the current HtmlAction:
        /// MountClinometer sends "1", ClickOk "2", Disabled sends nothing, anything else throws.
        /// </summary>
        private void switchAction() {
            switch (HtmlAction) {
                case FloorReferenceHtmlActions.MountClinometer:
                    ShowFloorReference("1");
                    break;
                case FloorReferenceHtmlActions.ClickOk:
                    ShowFloorReference("2");
                    break;
                case FloorReferenceHtmlActions.Disabled:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    public partial class FloorReferenceHtmlContainer  // Json Methods
    {
        protected void ShowFloorReference(string sequence)
        {
            // Step "1" sends only the brand color and step "2" adds both formatted angles; any
            // other sequence sends nothing.
            if (sequence == "1")
            {
                HtmlContainer.ExecuteJavaScriptFunction("showFloorReference", sequence, BrandColor);
            }
            else if (sequence == "2")
            {
                // Each angle goes through ToMmmFromRad before Angle.Format renders it as degrees
                // and minutes. Every apostrophe in the result becomes the letter m before the text
                // is passed to the page.
                string axisDms = Angle.Format(AngleAxes.ToMmmFromRad(), AngleUnit.DegreesMinutes, false).Replace("'", "m");
                string vehicleDms = Angle.Format(AngleVehicle.ToMmmFromRad(), AngleUnit.DegreesMinutes, false).Replace("'", "m");
                HtmlContainer.ExecuteJavaScriptFunction("showFloorReference", sequence, BrandColor, axisDms, vehicleDms);
            }
        }
    }

}
