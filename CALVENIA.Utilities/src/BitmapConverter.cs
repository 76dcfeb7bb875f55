/*
 * Converts images between System.Drawing bitmaps, PNG byte arrays and frozen WPF BitmapImage
 * objects, and resizes bitmaps. Every method is static and independent, and a null input returns
 * null.
 */
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace CALVENIA.Utilities
{
    public class BitmapConverter
    {
        public static byte[]? ToByteArray(Bitmap? bitmap)
        {
            if (bitmap == null) return null;

            using var ms = new MemoryStream();
            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }

        public static Bitmap? FromByteArray(byte[]? bytes)
        {
            if (bytes == null) return null;
            
            // The stream is not disposed because a System.Drawing Bitmap built from a stream needs
            // that stream open for as long as the bitmap lives.
            var ms = new MemoryStream(bytes);
            return new Bitmap(ms);
        }

        /// <summary>
        /// Converts byte array to WPF BitmapImage
        /// </summary>
        public static BitmapImage? ByteArrayToBitmapImage(byte[]? bytes, int pixelHeight = 0)
        {
            if (bytes == null) return null;

            using var ms = new MemoryStream(bytes);
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.StreamSource = ms;
            // OnLoad decodes all pixels during EndInit, which is why the stream can be disposed by
            // the using when the method returns.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            
            if (pixelHeight > 0)
            {
                // Only the height is set, so WPF scales the width to keep the aspect ratio; zero
                // or a negative value keeps full size.
                bitmap.DecodePixelHeight = pixelHeight;
            }
            
            bitmap.EndInit();
            bitmap.Freeze(); // Make thread-safe for use across threads
            return bitmap;
        }

        /// <summary>
        /// Converts System.Drawing.Bitmap to WPF BitmapImage
        /// </summary>
        public static BitmapImage? ToBitmapImage(Bitmap? bitmap)
        {
            if (bitmap == null) return null;

            using var ms = new MemoryStream();
            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // Saving leaves the position at the end; rewinding lets the decoder read from the
            // first byte.
            ms.Position = 0;

            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = ms;
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.EndInit();
            bitmapImage.Freeze();
            return bitmapImage;
        }

        /// <summary>
        /// Resizes a bitmap to the specified dimensions and returns as byte array
        /// </summary>
        public static byte[]? ResizeImage(Bitmap originalImage, int targetWidth, int targetHeight)
        {
            if (originalImage == null) return null;

            // The image is stretched to exactly the given size with no aspect ratio kept, so
            // 200x100 to 50x50 squashes the width by four and the height by two.
            using var resizedImage = new Bitmap(targetWidth, targetHeight);
            using (var graphics = Graphics.FromImage(resizedImage))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.DrawImage(originalImage, 0, 0, targetWidth, targetHeight);
            }

            using var ms = new MemoryStream();
            resizedImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }
    }
}
