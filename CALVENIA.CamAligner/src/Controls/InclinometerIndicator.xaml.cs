/*
 * Colours a border around an inclinometer image. It turns green when an inclinometer device is
 * connected and, if error indication is on, the latest reading is within limits; otherwise it is
 * red. While the control is visible it subscribes to the device service's connect and disconnect
 * events, and to inclinometer messages when IndicateErrorWhenOutSideLimits is set; it unsubscribes
 * when hidden. Each handler goes through the Dispatcher before touching the border. ShouldHide and
 * the UseInclinometer setting decide whether the image shows at all.
 */
using CALVENIA.Utilities;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Math.Core;
using CallaRio.CameraController.Math.Core.Structs;

namespace CALVENIA.CamAligner.Controls;

public partial class InclinometerIndicator
{
    /// <summary>
    /// Last in-limit result from inclinometer messages; it starts false, so with error indication
    /// on the border stays red until a reading falls within limits.
    /// </summary>
    private bool _isWithinLimits;

    public InclinometerIndicator()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The subscription to inclinometer messages is decided only when the control becomes visible,
    /// while the colour check reads this flag on every repaint.
    /// </summary>
    public bool IndicateErrorWhenOutSideLimits { get; set; }
    /// <summary>
    /// Switches the message test from the camber limit to the length of the tilt vector.
    /// </summary>
    public bool ShowTiltLimit { get; set; }

    public static readonly DependencyProperty CamberLimitDependencyProperty = DependencyProperty.Register
    (
        "CamberLimit", typeof(Limit), typeof(InclinometerIndicator), new PropertyMetadata(new Limit(-1.0d, 1.0d))
    );

    public Limit CamberLimit
    {
        get { return (Limit)GetValue(CamberLimitDependencyProperty); }
        set { SetValue(CamberLimitDependencyProperty, value); }
    }


    public static readonly DependencyProperty ShouldHideDependencyProperty = DependencyProperty.Register
    (
        "ShouldHide", typeof(bool), typeof(InclinometerIndicator),
        new PropertyMetadata(new PropertyChangedCallback(ShouldShowChanged))
    );

    public bool ShouldHide
    {
        get { return (bool)GetValue(ShouldHideDependencyProperty); }
        set { SetValue(ShouldHideDependencyProperty, value); }
    }

    private void UpdateInclinometerImageVisibility()
    {
        if (!Global.HomeBaseConfiguration.UseInclinometer || ShouldHide)
        {
            // Hidden keeps the border's layout space, so surrounding content does not shift.
            InclinometerImageBorder.Visibility = Visibility.Hidden;
            return;
        }
        InclinometerImageBorder.Visibility = Visibility.Visible;
    }

    private static void ShouldShowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is InclinometerIndicator c)
        {
            c.UpdateInclinometerImageVisibility();
        }
    }

    private void InclinometerIndicator_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if ((bool)e.NewValue)
        {
            UpdateInclinometerImageVisibility();
            UpdateInclinometerBackgroundColor();

            Global.TCDeviceService.DeviceConnected += TCDeviceServiceOnDeviceConnected;
            Global.TCDeviceService.DeviceDisconnected += TCDeviceServiceOnDeviceDisconnected;
            if (IndicateErrorWhenOutSideLimits)
            {
                Global.TCDeviceService.InclinometerMessage += TCDeviceServiceOnInclinometerMessage;
            }
        }
        else
        {
            Global.TCDeviceService.DeviceConnected -= TCDeviceServiceOnDeviceConnected;
            Global.TCDeviceService.DeviceDisconnected -= TCDeviceServiceOnDeviceDisconnected;
            // All three handlers are removed, including the message handler even when it was not
            // added.
            Global.TCDeviceService.InclinometerMessage -= TCDeviceServiceOnInclinometerMessage;
        }
    }

    private void TCDeviceServiceOnInclinometerMessage(object sender, InclinometerMessage e)
    {
        if (e?.ParsedData?.Incl == null)
        {
            return;
        }

        Dispatcher.Invoke(() =>
        {
            bool isWithinLimits = _isWithinLimits;
            // In tilt mode the X and Y readings must form a vector shorter than 0.5: X 0.3 and Y
            // 0.4 give exactly 0.5 and count as outside. Otherwise the camber reading is checked
            // against CamberLimit.
            _isWithinLimits = ShowTiltLimit              
                ? new Vector2D(e.ParsedData.Incl.X, e.ParsedData.Incl.Y).GetLength() < 0.5
                : CamberLimit.IsWithin(e.ParsedData.Incl.Camber);

            // Repaints only when the in-limit state flips, not on every message.
            if (isWithinLimits != _isWithinLimits)
            {
                UpdateInclinometerBackgroundColor();
            }
        });
    }

    private void TCDeviceServiceOnDeviceDisconnected(object sender, int e)
    {
        // The token cancels after _dispatcherTimeOut, bounding the wait for the UI thread.
        Dispatcher.Invoke(UpdateInclinometerBackgroundColor, 
            System.Windows.Threading.DispatcherPriority.Normal, 
            new CancellationTokenSource(_dispatcherTimeOut).Token);
    }

    private void TCDeviceServiceOnDeviceConnected(object sender, OnDeviceConnectedEventArgs e)
    {
        Dispatcher.Invoke(UpdateInclinometerBackgroundColor, 
            System.Windows.Threading.DispatcherPriority.Normal,
            new CancellationTokenSource(_dispatcherTimeOut).Token);
    }

    /// <summary>
    /// Any connected remote device of inclinometer type counts. Green means connected, and also
    /// within limits whenever error indication is enabled.
    /// </summary>
    private void UpdateInclinometerBackgroundColor()
    {
        bool anyDeviceConnected =
            Global.TCDeviceService.GetConnectedRemoteDevices().Any(x => x.Value == DeviceType.Inclinometer);
        InclinometerImageBorder.Background = (anyDeviceConnected && (!IndicateErrorWhenOutSideLimits || _isWithinLimits))
            ? Brushes.LimeGreen
            : Brushes.Red;
    }

    /// <summary>
    /// Shared by all instances and used only by the connect and disconnect repaints.
    /// </summary>
    private static readonly TimeSpan _dispatcherTimeOut = TimeSpan.FromMilliseconds(1000);
}
