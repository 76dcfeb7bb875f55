/*
 * Hosts a page whose DataContext is a MAN_RadarPage_ViewModel and passes its activation state on
 * to it. Assigning Active raises ActiveChanged, which the page handles itself by awaiting
 * ActivateAsync on true or DeActivateAsync on false.
 */
using CALVENIA.CamAligner.CalibrationData;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.WPFUtilities;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using CallaRio.CameraController.Controller.Enums;
namespace CALVENIA.CamAligner.Pages.MAN_Radar;

public partial class MAN_RadarPage : UserControl, IPage
{
    public event EventHandler<bool>? ActiveChanged;
    private bool _active = false;
    public bool Active
    {
        get => _active;
        set
        {
            // The event fires on every assignment, not only on a change, so setting true twice
            // runs ActivateAsync twice.
            _active = value;
            ActiveChanged?.Invoke(this, value);
        }
    }
    public UserControl Instance { get => this; set { } }

    public MAN_RadarPage()
    {
        InitializeComponent();
        DataContext = new MAN_RadarPage_ViewModel();
        ActiveChanged += OnActiveChanged;
        return;
    }

    /// <summary>
    /// Because this handler is async void, the Active setter returns as soon as the view model call
    /// first awaits, not when it completes.
    /// </summary>
    private async void OnActiveChanged(object sender, bool wasActivated)
    {
        if (wasActivated)
        {
            await (DataContext as MAN_RadarPage_ViewModel)!.ActivateAsync();
        }
        else
        {
            await (DataContext as MAN_RadarPage_ViewModel)!.DeActivateAsync();
        }
    }
}
