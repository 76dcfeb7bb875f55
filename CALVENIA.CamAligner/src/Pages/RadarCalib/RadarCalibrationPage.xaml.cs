/*
 * Ties a radar calibration page to a new RadarCalibration_ViewModel and passes its activation
 * state on to it. Setting Active raises ActiveChanged, and the page's own handler then awaits
 * ActivateAsync or DeActivateAsync.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.CalibrationData;
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.WPFUtilities.Annotations;
using CallaRio.CameraController.Controller.Enums;
namespace CALVENIA.CamAligner.Pages.RadarCalib;

public partial class RadarCalibrationPage : UserControl, IPage
{
    public event EventHandler<bool>? ActiveChanged;

    private bool _active = false;
    public bool Active 
    {
        get =>   _active; 
        set
        {
            _active = value;
            ActiveChanged?.Invoke(this, value);
        }
    }

    /// <summary>
    /// The getter returns this page, and the setter discards any value.
    /// </summary>
    public UserControl Instance { get => this; set { } }

    public RadarCalibrationPage()
    {
        InitializeComponent();
        
        DataContext = new RadarCalibration_ViewModel();

        ActiveChanged += OnActiveChanged;
        
        return;
    }

    private async void OnActiveChanged(object sender, bool wasActivated)
    {
        if (wasActivated)
        {
            // If DataContext is replaced by an object of another type, the as cast yields null and
            // this call throws NullReferenceException.
            await (DataContext as RadarCalibration_ViewModel)!.ActivateAsync();
        }
        else
        {
            await (DataContext as RadarCalibration_ViewModel)!.DeActivateAsync();
        }
    }
}
