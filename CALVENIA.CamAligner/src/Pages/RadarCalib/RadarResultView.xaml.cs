using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.CalibrationData;
using CALVENIA.WPFUtilities.Annotations;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.RadarCalib;

public partial class RadarResultView : UserControl, INotifyPropertyChanged
{
    #region LANG
    /// <summary>
    /// Returns the language translation
    /// </summary>
    public static dynamic LanguageTranslation => Global.LanguageService.Translate;
    #endregion

    #region ResultProperty
    /// <summary>
    /// The default is null. WPF calls DiffChanged only when the new value does not compare equal to
    /// the old one, so assigning the same object again does not refresh the texts.
    /// </summary>
    public static readonly DependencyProperty ResultProperty =
        DependencyProperty.Register("Result", typeof(RadarCalibration), typeof(RadarResultView), new PropertyMetadata(null, DiffChanged));
    #endregion

    public RadarResultView()
    {
        InitializeComponent();
        
        return;
    }

    #region Diff
    private const string SerialFormat = "X6";

    private string _horzDiff;
    /// <summary>
    /// Returns the string which shows the diff (difference from initial calibration to clibration)<br/>
    /// </summary>
    public string HorzDiff 
    { 
        get => _horzDiff;
        // Only DiffChanged writes this. It is a plain property, so the PropertyChanged call is
        // what updates the ElementName binding in the XAML.
        private set
        {
            _horzDiff = value;
            OnPropertyChanged();
        }
    }

    private string _vertDiff;
    /// <summary>
    /// Returns the string which shows the diff (difference from initial calibration to clibration)<br/>
    /// </summary>
    public string VertDiff
    {
        get => _vertDiff;
        private set
        {
            _vertDiff = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// When diff of a result is changed
    /// </summary>
    private static void DiffChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not RadarResultView view) return;
        // A null Result leaves the previous HorzDiff and VertDiff texts in place instead of
        // clearing them.
        if (view.Result == null) return;

        view.VertDiff = CALVENIA.Math.Angle.Format(view.Result.vertError
           .ToMmmFromDegrees(),
           CALVENIA.Math.AngleUnit.MM, false);
        view.HorzDiff = CALVENIA.Math.Angle.Format(view.Result.horzError
           .ToMmmFromDegrees(),
           CALVENIA.Math.AngleUnit.MM, false);

        return;
    }

    /// <summary>
    /// Returns the status text for the <paramref name="calibration"/>.<br/>
    /// 
    /// If result is unknown, or in progress then they swill be set to nothing in the text
    /// </summary>
    private static string GetStatusText(Calibration calibration)
        => calibration.CalibrationResult switch
        {
            DeviceCalibrationResultType.NotSet
                or DeviceCalibrationResultType.InProgress
                or DeviceCalibrationResultType.Success => string.Empty,
            DeviceCalibrationResultType.Failed => $"{calibration.CalibrationResult}",
            DeviceCalibrationResultType.BadStartValue => $"{LanguageTranslation.Label_RecalToeCamber}",
            _ => $"{LanguageTranslation.Label_RecalToeCamber}",
        };
    #endregion

    /// <summary>
    /// Result of alignment
    /// </summary>
    public RadarCalibration Result
    {
        get => (RadarCalibration) GetValue(ResultProperty);
        set => SetValue(ResultProperty, value);
    }
         
    public event PropertyChangedEventHandler? PropertyChanged;
    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
