/*
 * WPF control that shows the vertical and horizontal error of a RadarCalibration result as
 * formatted strings. When the Result dependency property changes, DiffChanged converts each error
 * from degrees with ToMmmFromDegrees and formats it in AngleUnit.Milimeters10. It assigns VertDiff
 * and HorzDiff, whose setters raise PropertyChanged so bindings refresh. Translated labels come
 * through a dynamic reference to the global language service.
 */
using CALVENIA.Math;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.CalibrationData;
using CALVENIA.WPFUtilities.Annotations;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.RadarCalib
{
    /// <summary>
    /// Interaction logic for RadarResultView.xaml
    /// </summary>
    public partial class RadarResultView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Registering DiffChanged as the change callback means every new Result, whether set in
        /// code or by binding, reformats both strings. The default is null.
        /// </summary>
        public static readonly DependencyProperty ResultProperty =
        DependencyProperty.Register("Result", typeof(RadarCalibration),
        typeof(RadarResultView), new PropertyMetadata(default(RadarCalibration), DiffChanged));

        /// <summary>
        /// The standard format "X6" writes an integer as uppercase hexadecimal padded to at least
        /// six digits.
        /// </summary>
        private const string SerialFormat = "X6";

        private string _horzDiff;
        private string _vertDiff;

        /// <summary>
        /// Because this is dynamic, label members such as Label_RecalToeCamber are resolved at run
        /// time, and a misspelt name fails only when it is read.
        /// </summary>
        public static dynamic LanguageTranslation => Global.LanguageService.Translate;

        public RadarResultView()
        {
            this.InitializeComponent();
        }

        public string HorzDiff
        {
            get => _horzDiff;
            // The setter is private, so only DiffChanged updates the value; CallerMemberName
            // supplies "HorzDiff" as the notified property.
            private set
            {
                _horzDiff = value;
                OnPropertyChanged();
            }
        }

        public string VertDiff
        {
            get => _vertDiff;
            private set
            {
                _vertDiff = value;
                OnPropertyChanged();
            }
        }

        private static void DiffChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not RadarResultView resultView)
                return;

            // With a null Result the method returns early, so the previous strings stay on screen.
            if (resultView.Result == null)
                return;

            // VertDiff is assigned before HorzDiff, and each assignment raises its own
            // PropertyChanged notification.
            resultView.VertDiff = Angle.Format(resultView.Result.vertError.ToMmmFromDegrees(),
                                AngleUnit.Milimeters10);
            resultView.HorzDiff = Angle.Format(resultView.Result.horzError.ToMmmFromDegrees(),
                AngleUnit.Milimeters10);
        }

        /// <summary>
        /// Pass returns the enum member's name unchanged. FailOffset and FailAngle both map to the
        /// same translated recalibration label, and any other result gives an empty string.
        /// </summary>
        private static string GetStatusText(Calibration calibration)
        {
            switch (calibration.CalibrationResult)
            {
                case DeviceCalibrationResultType.Pass:
                    return calibration.CalibrationResult.ToString();
                case DeviceCalibrationResultType.FailOffset:
                    return LanguageTranslation.Label_RecalToeCamber;
                case DeviceCalibrationResultType.FailAngle:
                    return LanguageTranslation.Label_RecalToeCamber;
                default:
                    return string.Empty;
            }
        }

        public RadarCalibration Result
        {
            get => (RadarCalibration)GetValue(ResultProperty);
            set => SetValue(ResultProperty, value);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
