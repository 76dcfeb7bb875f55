/*
 * A WPF user control that draws line segments on a canvas and colours two indicator panels.
 * Setting the factory property clears the canvas and draws one black line per scaled segment. The
 * segments are scaled to the canvas's current ActualWidth and ActualHeight. Setting
 * CanvasBorderBrush paints both indicators. The last brush applied is kept, so a factory change
 * repaints the indicators with it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using CallaRio.CameraController.Adapter.Factories;
using CallaRio.CameraController.Adapter.Models;

namespace CALVENIA.CamAligner.Controls;

/// <summary>
/// Interaction logic for SegmentsControl.xaml
/// </summary>
public partial class SegmentsControl : UserControl
{
    /// <summary>
    /// The brush last given to the indicators. It starts as white to match the CanvasBorderBrush
    /// default.
    /// </summary>
    private Brush _lastBrush = Brushes.White;

    public SegmentsControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// With a brush, it stores that brush and paints both indicators. With none, it repaints them
    /// with the stored brush.
    /// </summary>
    private void SetIndicator(Brush? brush = null)
    {
        if (brush != null)
            LeftIndicator.Background = RightIndicator.Background = _lastBrush = brush;
        else
            RightIndicator.Background = LeftIndicator.Background = _lastBrush;
    }

    /// <summary>
    /// Redraws from scratch on each call, and null leaves the canvas empty. Scaling uses the size
    /// at call time, so before layout the factory receives 0 for both width and height.
    /// </summary>
    public void Display(SegmentImageCoordinatesFactory? imageFactory)
    {
        SegmentsCanvas.Children.Clear();

        if (imageFactory != null)
        {
            foreach (var segment in imageFactory.ScaleImageCoordinates(SegmentsCanvas.ActualWidth, SegmentsCanvas.ActualHeight))
            {
                Line line = new()
                {
                    X1 = segment.TopPosition.X,
                    Y1 = segment.TopPosition.Y,
                    X2 = segment.BottomPosition.X,
                    Y2 = segment.BottomPosition.Y,
                    Stroke = Brushes.Black,
                };

                SegmentsCanvas.Children.Add(line);
            }
        }
    }

    public static readonly DependencyProperty SegmentImageCoordinatesFactoryProperty = DependencyProperty.Register(nameof(SegmentImageCoordinatesFactory), typeof(SegmentImageCoordinatesFactory), typeof(SegmentsControl), new PropertyMetadata(null, OnFactoryChanged));
    public SegmentImageCoordinatesFactory? SegmentImageCoordinatesFactory
    {
        get { return (SegmentImageCoordinatesFactory)GetValue(SegmentImageCoordinatesFactoryProperty); }
        set { SetValue(SegmentImageCoordinatesFactoryProperty, value); }
    }

    /// <summary>
    /// Repaints the indicators with the kept brush, then redraws from the new value read back
    /// through the property.
    /// </summary>
    private static void OnFactoryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is SegmentsControl ctrl)
        {
            ctrl.SetIndicator();
            ctrl.Display(ctrl.SegmentImageCoordinatesFactory);
        }
    }

    public static readonly DependencyProperty CanvasBorderBrushProperty = DependencyProperty.Register(nameof(CanvasBorderBrush), typeof(Brush), typeof(SegmentsControl), new PropertyMetadata(Brushes.White, OnCanvasBorderBrushChanged));
    public Brush CanvasBorderBrush
    {
        get { return (Brush)GetValue(CanvasBorderBrushProperty); }
        set { SetValue(CanvasBorderBrushProperty, value); }
    }

    /// <summary>
    /// Stores the new brush so that later factory changes reuse it.
    /// </summary>
    private static void OnCanvasBorderBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is SegmentsControl ctrl)
        {
            ctrl.SetIndicator((Brush)e.NewValue);
        }
    }
}
