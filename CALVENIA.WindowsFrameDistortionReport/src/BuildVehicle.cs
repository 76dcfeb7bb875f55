/*
 * Renders a frame distortion drawing for one vehicle into PNG bytes. The constructor splits the
 * given frame points into two sides by point group and sorts each side. It then feeds the first
 * two scale values of each side into a VerticalFrameView, which sits on an off-screen canvas of
 * the requested size. VehicleStream lays out that canvas, renders it to a bitmap and encodes it,
 * so each call yields a fresh image of the current view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Shell;

using CALVENIA.Utilities;
using CALVENIA.HomeBase.cs;

using CALVENIA.WPFUtilities;
using System.IO;

namespace CALVENIA.WindowsFrameDistortionReport
{
    internal class BuildVehicle
    {
         #region declarations
            private List<FramePoint> leftPoints = new List<FramePoint>();
            private List<FramePoint> rightPoints = new List<FramePoint>();
            private double oneMeterPixel;
            private System.Drawing.Size size;
            Canvas canvasDistortion = new Canvas();
        #endregion
        #region constructor
            public BuildVehicle(IEnumerable<FramePoint> framePoints, System.Drawing.Size size, double vehicleLength)
            {
                this.size = size; 
                this.canvasDistortion.Width = size.Width;
                this.canvasDistortion.Height = size.Height;
                // Pixels per meter for a drawing 300 pixels long: a vehicleLength of 15 gives 20,
                // and a length of 0 gives positive infinity because the division is done in
                // double.
                this.oneMeterPixel = 300 / vehicleLength;
                
                //Set the vehicleLines
                SortFramePoints(framePoints);
                var frameView = new VerticalFrameView();
                frameView.IsInputControl = false;
                frameView.Zoom(90);
                frameView.VehicleLength(vehicleLength);
                // A side needs at least two points. Index 0 feeds the low corner and index 1 the
                // high corner, in the order set by the sorter. A side with fewer points sets no
                // twist values, and points past the second are ignored.
                if (leftPoints.Count > 1)
                {
                    // Points whose ScaleValue is exactly -100000 are skipped, leaving that corner
                    // as the view has it. Convert.ToInt32 rounds to nearest with ties to even, so
                    // 12.6 becomes 13 and 2.5 becomes 2.
                    if (leftPoints[0].ScaleValue != -100000)
                    {
                        frameView.TwistValue(FrameCorner.LeftLow, Convert.ToInt32(leftPoints[0].ScaleValue));
                    }
                    if (leftPoints[1].ScaleValue != -100000)
                    {
                        frameView.TwistValue(FrameCorner.LeftHigh, Convert.ToInt32(leftPoints[1].ScaleValue));
                    }
                }

                if (rightPoints.Count > 1)
                {
                    if (rightPoints[0].ScaleValue != -100000)
                    {
                        frameView.TwistValue(FrameCorner.RightLow, Convert.ToInt32(rightPoints[0].ScaleValue));
                    }
                    if (rightPoints[1].ScaleValue != -100000)
                    {
                        frameView.TwistValue(FrameCorner.RightHigh, Convert.ToInt32(rightPoints[1].ScaleValue));
                    }
                }
                frameView.ToggleValuesForPrint(false);
                frameView.ToggleCrossLines(true);
                frameView.ToggleVerticalLines(true);
                frameView.DisplayScaleValueDifference(true);
                canvasDistortion.Children.Add(frameView);
                Canvas.SetTop(frameView, 40);
            }
            /// <summary>
            /// Both lists are cleared first, so a repeated call does not add points twice. Group 4
            /// goes left, group 5 goes right, and every other group is dropped.
            /// </summary>
            private void SortFramePoints(IEnumerable<FramePoint> allFramePoints)
            {
                leftPoints.Clear();
                rightPoints.Clear();
                foreach (FramePoint fp in allFramePoints)
                {
                    switch (fp.PointGroup)
                    {
                        case 4:
                            leftPoints.Add(fp);
                            break;
                        case 5:
                            rightPoints.Add(fp); 
                            break;
                    }
                }
                SortFramePoints sorter = new SortFramePoints();
                leftPoints.Sort(sorter);
                rightPoints.Sort(sorter);
            }
        #endregion
        #region public methods
            public byte[] VehicleStream()
            {

                Canvas canv = canvasDistortion;

                // The layout transform is removed for the render and put back afterwards, so the
                // bitmap shows the canvas at its own size rather than scaled.
                Transform transform = canv.LayoutTransform;
                canv.LayoutTransform = null;

                System.Windows.Size myImageSize = new System.Windows.Size(size.Width, size.Height);

                // Nothing here places the canvas in a window, so Measure and Arrange run layout by
                // hand; without them the children would have no size or position and the render
                // could come out blank.
                canv.Measure(new System.Windows.Size(myImageSize.Width, myImageSize.Height));
                canv.Arrange(new System.Windows.Rect(new System.Windows.Size(myImageSize.Width, myImageSize.Height)));

                //Create the source
                RenderTargetBitmap rtb = new RenderTargetBitmap((int)myImageSize.Width, (int)myImageSize.Height, 96d, 96d, PixelFormats.Pbgra32);
                // At 96 DPI one device-independent unit is one pixel, so a 750 by 770 size gives a
                // 750 by 770 bitmap.
                rtb.Render(canv); 
                PngBitmapEncoder pngEncoder = new PngBitmapEncoder();

                pngEncoder.Frames.Add(BitmapFrame.Create(rtb));

                using (MemoryStream stream = new MemoryStream())
                {
                    pngEncoder.Save(stream);
                    // Saving leaves the position at the end, so the stream is rewound before its
                    // bytes are copied into an array of the stream's length.
                    stream.Position = 0;
                     
                    byte[] data = new byte[stream.Length];
                    stream.Read(data, 0, (int)stream.Length);
                    stream.Close();
                    canv.LayoutTransform = transform; 
                    return data;
                }
            }
        #endregion
        
     }
}
