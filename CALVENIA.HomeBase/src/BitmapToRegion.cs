using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace CALVENIA.HomeBase {
    /// <summary>
    /// Builds a Region covering every pixel that does not match the key colour, for shaping
    /// windows.
    /// </summary>
    class BitmapToRegion {
        /// <summary>
        /// Converts bitmap to region
        /// </summary>
        /// <param name="inputBmp">Bitmap from witch to create region</param>
        /// <param name="transperancyKey">Color for transperancy</param>
        /// <param name="tolerance">Tolerance on comparing pixel color to the transperancyKey</param>
        public static Region getRegion(Bitmap inputBmp, Color transperancyKey, int tolerance) {
            // One 1x1 rectangle per kept pixel, so a 100x100 bitmap with no key pixels adds 10,000
            // rectangles.
            GraphicsPath gp = new GraphicsPath();
            for (int i = 0; i < inputBmp.Width; i++)
                for (int j = 0; j < inputBmp.Height; j++)
                    if (!colorsMatch(inputBmp.GetPixel(i, j), transperancyKey, tolerance))
                        gp.AddRectangle(new Rectangle(i, j, 1, 1));
            Region rg = new Region(gp);
            gp.Dispose();
            return rg;
        }
        
        /// <summary>
        /// Alpha is not compared here. A negative tolerance becomes 0, meaning an exact RGB match.
        /// </summary>
        private static bool colorsMatch(Color color1, Color color2, int tolerance) {
            if (tolerance < 0)
                tolerance = 0;
            return
                   Math.Abs(color1.R - color2.R) <= tolerance
                && Math.Abs(color1.G - color2.G) <= tolerance
                && Math.Abs(color1.B - color2.B) <= tolerance;
        }
        
        /// <summary>
        /// Compare pixel with color using tolerance
        /// </summary>
        /// <param name="pixelPtr">Pointer to pixel</param>
        /// <param name="color1">Color for comparison</param>
        /// <param name="tolerance">Tolerance allowed between colors</param>
        private static unsafe bool colorsMatch(uint* pixelPtr, Color color1, int tolerance) {
            if (tolerance < 0)
                tolerance = 0;
            uint uintPixel = *pixelPtr;
            // Format32bppArgb packs a pixel as A in the top byte, then R, G, B.
            byte A = (byte)(uintPixel >> 24);
            byte R = (byte)(uintPixel >> 16);
            byte G = (byte)(uintPixel >> 8);
            byte B = (byte)(uintPixel >> 0);
            Color color2 = Color.FromArgb(A, R, G, B);
            return
                   Math.Abs(color1.A - color2.A) <= tolerance
                && Math.Abs(color1.R - color2.R) <= tolerance
                && Math.Abs(color1.G - color2.G) <= tolerance
                && Math.Abs(color1.B - color2.B) <= tolerance;
        }
        
        /// <summary>
        /// Converts bitmap to region using a pointer (speed optimized version)
        /// </summary>
        /// <param name="bitmap">Bitmap from witch to create region</param>
        /// <param name="transparencyKey">Color for transperancy</param>
        /// <param name="tolerance">Tolerance on comparing pixel color to the transperancyKey</param>
        public unsafe static Region getRegionFast(Bitmap bitmap, Color transparencyKey, int tolerance) {
            GraphicsUnit gu = GraphicsUnit.Pixel;
            RectangleF bounds = bitmap.GetBounds(ref gu);
            Rectangle size = new Rectangle((int)bounds.Left, (int)bounds.Top, (int)bounds.Width, (int)bounds.Height);
            int height = (int)bounds.Height;
            int width = (int)bounds.Width;
            // Zero or less becomes 1, so channels differing by 1 still match, unlike getRegion.
            if (tolerance <= 0) tolerance = 1;
            // Requesting Format32bppArgb makes every pixel one uint whatever the source format.
            BitmapData data = bitmap.LockBits(size, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            uint* scan0 = (uint*)(data.Scan0.ToPointer());
            GraphicsPath gp = new GraphicsPath();
            for (int i = 0; i < height; i++) {
                byte* row = (byte*)scan0;
                for (int j = 0; j < width; j++) {
                    if (!colorsMatch(scan0, transparencyKey, tolerance)) {
                        // Adjacent non-key pixels merge into one rectangle: x=3..7 gives (3, i, 5,
                        // 1).
                        int start = j;
                        while (j < width && !colorsMatch(scan0, transparencyKey, tolerance)) {
                            j++; scan0++;
                        }
                        gp.AddRectangle(new Rectangle(start, i, j - start, 1));
                    }
                    // After a run this also skips the key pixel that ended it, which adds nothing
                    // to the region.
                    ++scan0;
                }
                // Stride, not width, steps to the next row, since rows may be padded.
                scan0 = (uint*)(row + data.Stride);
            }
            Region rg = new Region(gp);
            gp.Dispose();
            bitmap.UnlockBits(data);
            return rg;
        }
    }
}
