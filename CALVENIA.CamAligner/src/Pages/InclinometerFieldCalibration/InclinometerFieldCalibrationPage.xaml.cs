/*
 * Couples a WPF page to the view model it creates in its constructor. Setting Active stores the
 * flag and raises ActiveChanged, and the page subscribes to that event itself, so each change
 * awaits the view model's activation or deactivation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;

namespace CALVENIA.CamAligner.Pages.InclinometerFieldCalibration;

/// <summary>
///     Interaction logic for InclinometerFieldCalibrationPage.xaml
/// </summary>
public partial class InclinometerFieldCalibrationPage : UserControl, IPage
{
    private bool m_Active;

    public InclinometerFieldCalibrationPage()
    {
        InitializeComponent();
        DataContext = new InclinometerFieldCalibrationPage_ViewModel();
        ActiveChanged += OnActiveChanged;
    }

    public event EventHandler<bool> ActiveChanged;

    public bool Active
    {
        get => m_Active;
        set
        {
            m_Active = value;
            // Raised on every assignment, even when the value is unchanged, so the view model's
            // activation or deactivation can run again.
            ActiveChanged?.Invoke(this, value);
        }
    }

    private async void OnActiveChanged(object sender, bool wasActivated)
    {
        if (wasActivated)
            await ((InclinometerFieldCalibrationPage_ViewModel)DataContext).ActivateAsync();

        else
            await ((InclinometerFieldCalibrationPage_ViewModel)DataContext).DeActivateAsync();
    }

    public UserControl Instance
    {
        get => this;
        set { }
    }
}
