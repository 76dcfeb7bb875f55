/*
 * Shows a booklet as a vertical stack of bordered pages in a scroll viewer, and hands printing and
 * PDF export to PrintHelper. Set must come before Render, ToggleVisibility, ScrollToReport,
 * PrintPages or ExportToPDF, since each of them uses the stored booklet. Render builds fresh page
 * visuals, each framed by a Border the size of the printable area. ToggleVisibility later hides or
 * shows one report's pages and frames and renumbers them in place. The zoom and drag handlers keep
 * one zoom factor and pan by shifting the scroll offsets.
 */
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.Homebase.Reports.Utilities;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CALVENIA.Homebase.Reports
{
    /// <summary>
    /// Interaction logic for ReportView.xaml
    /// </summary>
    public partial class ReportView : UserControl
    {

        /// <summary>
        /// Null until Set is called, and again after Clear.
        /// </summary>
        private BookletModel _booklet;

        public ReportView()
        {
            InitializeComponent();
        }

        public void Set(BookletModel booklet)
        {
            this._booklet = booklet;
        }
        public void Clear()
        {
            this._booklet = null;
            reportBox.Children.Clear();
        }

        public void Render()
        {
            // New page visuals are created on every call, and all old frames are removed before
            // the new ones are added.
            var pages = this._booklet.RenderPages();
            reportBox.Children.Clear();
            foreach (var r in pages)
            {
                var border = new Border()
                {
                    BorderBrush = Brushes.Black,
                    BorderThickness = new Thickness(1),
                    Margin = new Thickness(10, 10, 10, 10),
                    Background = Brushes.White,
                    Child = r.RenderedPage,
                    Width = PrintHelper.PrintableArea.Width,
                    Height = PrintHelper.PrintableArea.Height,
                    HorizontalAlignment = HorizontalAlignment.Stretch
                };
                // The frame takes its page's visibility, so a hidden report leaves no empty border
                // in the stack.
                border.Visibility = r.RenderedPage.Visibility;
                this.reportBox.Children.Add(border);
            }
        }

        public void ToggleVisibility(ReportModel report, bool show)
        {
            report.Display = show;
            if (report.RenderedPages != null)
            {
                foreach (var p in report.RenderedPages)
                {
                    var val = show ? Visibility.Visible : Visibility.Collapsed;
                    p.RenderedPage.Visibility = val;
                    // Pages shown by Render sit inside a Border whose visibility must follow,
                    // otherwise an empty frame would remain.
                    if (p.RenderedPage.Parent is Border border)
                    {
                        border.Visibility = val;
                    }
                }
            }
            // Display is set first, because UpdatePageNumbers counts and numbers only displayed
            // reports.
            this._booklet.UpdatePageNumbers();
        }

        public void ScrollToReport(ReportTypes reportType)
        {
            var report = this._booklet.Reports.FirstOrDefault(p => p.ReportType == reportType);
            if (report == null) return;

            // Unlike ToggleVisibility, this assumes RenderedPages has been set by an earlier
            // render.
            if (!report.RenderedPages.Any()) return;

            // Each earlier page takes its frame height plus 20 for the 10-unit margins above and
            // below. For a first page number of 3 and an area height of 1000, the offset is (3 -
            // 1) × 1020 = 2040. Hidden pages are collapsed and left out of the numbering, so they
            // take no space.
            var pagePosition = (report.RenderedPages.First().PageNumber - 1) * (PrintHelper.PrintableArea.Height + 20);
            this.reportScrollViewer.ScrollToVerticalOffset(pagePosition);
        }

        public void PrintPages()
        {
            // A fresh set of page visuals, filtered to visible pages, goes to the printer. Render
            // then rebuilds the on-screen stack from another new set.
            PrintHelper.PrintPages(
                this._booklet.RenderPages().Where(p => p.RenderedPage.Visibility == Visibility.Visible).Select(p => p.RenderedPage).ToList());
            this.Render();


        }

        public void ExportToPDF()
        {
            // Unlike printing, export reuses the visuals last rendered for the screen, so Render
            // must have run before this.
            PrintHelper.ExportPagesToPdf(this._booklet.GetRenderedPages().Where(p => p.RenderedPage.Visibility == Visibility.Visible).Select(p => p.RenderedPage).ToList());
        }


        #region Zooming and Dragging
        /// <summary>
        /// Each button, key or Ctrl+wheel notch changes the zoom by 0.1. The bound is checked
        /// before the step, so the factor can pass it by part of a step: after a pinch leaves 2.95,
        /// one more step gives about 3.05.
        /// </summary>
        private const double _zoomIncrement = 0.1;
        private const double _maxZoom = 3;
        private const double _minZoom = 0.4;
        private double _zoomFactor = 1;
        private Point _lastCursorPosition;
        private bool _isMouseDragging = false;
        private bool _isTouchDragging = false;

        private void ZoomIn_Click(object sender, RoutedEventArgs e)
        {
            if (_zoomFactor < _maxZoom)
            {
                _zoomFactor += _zoomIncrement;
                ApplyZoom();
            }
        }

        private void ZoomOut_Click(object sender, RoutedEventArgs e)
        {
            if (_zoomFactor > _minZoom)
            {
                _zoomFactor -= _zoomIncrement;
                ApplyZoom();
            }
        }

        private void reportScrollViewer_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Without Ctrl the event is left unhandled so the viewer scrolls as usual. With Ctrl
            // it is marked handled, so zooming does not also scroll.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (e.Delta > 0 && _zoomFactor < _maxZoom)
                {
                    _zoomFactor += _zoomIncrement;
                    ApplyZoom();
                }
                else if (e.Delta < 0 && _zoomFactor > _minZoom)
                {
                    _zoomFactor -= _zoomIncrement;
                    ApplyZoom();
                }

                e.Handled = true;
            }
        }

        private void ApplyZoom()
        {
            // Both axes get the same factor, so pages keep their proportions.
            zoomTransform.ScaleX = _zoomFactor;
            zoomTransform.ScaleY = _zoomFactor;
        }

        private void reportScrollViewer_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken relative to this view rather than the moving content, so deltas
            // stay steady while the content shifts under the cursor.
            _lastCursorPosition = e.GetPosition(this);
            _isMouseDragging = true;
            this.Cursor = Cursors.ScrollAll;
            // Capturing the mouse on reportBox keeps move and release events coming when the
            // cursor leaves it mid-drag.
            this.reportBox.CaptureMouse();
        }

        private void reportScrollViewer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            this.reportBox.ReleaseMouseCapture();
            _isMouseDragging = false;
        }

        private void reportScrollViewer_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseDragging)
            {
                Drag(e.GetPosition(this));
            }
        }

        /// <summary>
        /// Content follows the pointer: dragging 30 units down lowers the vertical offset by 30 and
        /// shows content above. The last position is updated on each move, so each delta counts
        /// only the movement since the previous event.
        /// </summary>
        private void Drag(Point currentPos)
        {
            var deltaX = currentPos.X - _lastCursorPosition.X;
            var deltaY = currentPos.Y - _lastCursorPosition.Y;
            this.reportScrollViewer.ScrollToHorizontalOffset(this.reportScrollViewer.HorizontalOffset - deltaX);
            this.reportScrollViewer.ScrollToVerticalOffset(this.reportScrollViewer.VerticalOffset - deltaY);
            _lastCursorPosition = currentPos;
        }

        private void reportScrollViewer_TouchDown(object sender, TouchEventArgs e)
        {
            _lastCursorPosition = e.GetTouchPoint(this).Position;
            _isTouchDragging = true;
            this.Cursor = Cursors.ScrollAll;
            // Touch drags share the mouse drag's last position and Drag logic, with the capture
            // tied to this touch device.
            this.reportBox.CaptureTouch(e.TouchDevice);
        }

        private void reportScrollViewer_TouchUp(object sender, TouchEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            this.reportBox.ReleaseTouchCapture(e.TouchDevice);
            _isTouchDragging = false;
        }

        private void reportScrollViewer_TouchMove(object sender, TouchEventArgs e)
        {
            if (_isTouchDragging)
            {
                Drag(e.GetTouchPoint(this).Position);
            }
        }

        private void reportScrollViewer_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            // Pinch scales multiply the factor using only the X scale, and the result is then
            // clamped to 0.4 through 3.
            this._zoomFactor *= e.DeltaManipulation.Scale.X;
            if (this._zoomFactor > _maxZoom)
            {
                _zoomFactor = _maxZoom;
            }

            if (this._zoomFactor < _minZoom)
            {
                _zoomFactor = _minZoom;
            }

            ApplyZoom();

            e.Handled = true;
        }

        #endregion

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Plus and minus on both the main keyboard and the numeric keypad go to the button
            // handlers, which apply the zoom bounds.
            switch (e.Key)
            {
                case Key.Add:
                case Key.OemPlus:
                    ZoomIn_Click(sender, e);
                    break;
                case Key.OemMinus:
                case Key.Subtract:
                    ZoomOut_Click(sender, e);
                    break;
            }
        }
    }
}
