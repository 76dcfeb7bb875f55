using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TreadReader.Geometry;
using TreadReader.HandHeld;
using TreadReader.Render;

namespace TreadReader.TyreAnalysis
{
    public partial class BaseFile
    {
        public partial class Measurement
        {
            public int CompareTo(Measurement other)
            {
                return _height.CompareTo(other._height);
            }
        }

        /// <summary>
        /// Returns the offset from norvedex of the first zero value within nElementsRemaining, or -1
        /// when none of them is zero.
        /// </summary>
        private int Black_float(Matrix<float> mmNewMatrix, int row, int norvedex, int nElementsRemaining)
        {
            for (int i = 0; i < nElementsRemaining; i++)
                if (mmNewMatrix.data[row][norvedex + i] == 0)
                    return i;
            return -1;
        }

        /// <summary>
        /// Bridges every zero gap inside a row (drop-outs) by linear interpolation.
        /// </summary>
        private void removeZeroes()
        {
            ApplyFill(MillimiterData.cols, MillimiterData);
        }

        /// <summary>
        /// A single cell standing more than 2 mm above or below both row neighbours is a spot and
        /// gets their mean.
        /// </summary>
        protected void RemoveSpots()
        {
            const float spot = 2f;
            foreach (var row in MillimiterData.data)
            {
                for (int j = 1; j < row.Length - 1; j++)
                {
                    float l = row[j - 1] - row[j], r = row[j + 1] - row[j];
                    if ((l > spot && r > spot) || (l < -spot && r < -spot))
                        row[j] = (row[j - 1] + row[j + 1]) / 2;
                }
            }
        }

        /// <summary>
        /// Joins two cells of the same tread in a row across the untagged cells between them,
        /// when their depths differ by no more than ratio of the larger one.
        /// </summary>
        private void Post_Process_Mat_Depths(float ratio)
        {
            for (int i = 0; i < MaskData.rows; i++)
            {
                byte[] mask = MaskData.data[i];
                float[] depths = DepthsData.data[i];
                int last = -1;
                for (int j = 0; j < MaskData.cols; j++)
                {
                    if (mask[j] < 2 || depths[j] <= 0)
                        continue;
                    if (last >= 0 && mask[last] == mask[j] && j - last > 1 &&
                        Math.Abs(depths[j] - depths[last]) <= ratio * Math.Max(depths[j], depths[last]))
                    {
                        for (int k = last + 1; k < j; k++)
                        {
                            mask[k] = mask[j];
                            depths[k] = depths[last] + (depths[j] - depths[last]) * (k - last) / (j - last);
                        }
                    }
                    last = j;
                }
            }
        }

        /// <summary>
        /// Drops depths below ratio of their tread's depth; their cells fall back to plain marked (1).
        /// </summary>
        private void CleanUp_Mat_Depths(float ratio)
        {
            for (int i = 0; i < MaskData.rows; i++)
            {
                for (int j = 0; j < MaskData.cols; j++)
                {
                    int tag = MaskData.data[i][j] - 2;
                    float depth = DepthsData.data[i][j];
                    if (tag >= 0 && tag < DepthsList.Count && depth > 0 && depth < ratio * DepthsList[tag].depth)
                    {
                        MaskData.data[i][j] = 1;
                        DepthsData.data[i][j] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only the tyre patch inside roi; everything around it is cleared.
        /// </summary>
        public void CleanupTyrePatchArea(Matrix<float> mmData, Analysis.Roi roi)
        {
            for (int r = 0; r < mmData.rows; r++)
                for (int c = 0; c < mmData.cols; c++)
                    if (r < roi.Top || r > roi.Bottom || c < roi.Left || c > roi.Right)
                        mmData.data[r][c] = 0;
        }

        /// <summary>
        /// Point cloud image as text: a header line "width height channels low high res", then one
        /// line of width * channels pixel values per row. A pixel p of the first channel is the
        /// height low + p * res mm; 0 is no data.
        /// </summary>
        public static BaseFile LoadSvFile(Stream stream)
        {
            var reader = new StreamReader(stream);
            var ret = new BaseFile();
            var h = reader.ReadLine().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            ret.Img_Width = int.Parse(h[0]);
            ret.Img_Height = int.Parse(h[1]);
            ret.Img_Channels = int.Parse(h[2]);
            ret.pCloud_Low = double.Parse(h[3], System.Globalization.CultureInfo.InvariantCulture);
            ret.pCloud_High = double.Parse(h[4], System.Globalization.CultureInfo.InvariantCulture);
            ret.pCloud_Res = double.Parse(h[5], System.Globalization.CultureInfo.InvariantCulture);
            ret.MillimiterData = new Matrix<float>(ret.Img_Height, ret.Img_Width);
            ret.MaskData = new Matrix<byte>(ret.Img_Height, ret.Img_Width);
            ret.DepthsList = new List<TreadDepth>();
            for (int i = 0; i < ret.Img_Height; i++)
            {
                var px = reader.ReadLine().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < ret.Img_Width; j++)
                {
                    int p = int.Parse(px[j * ret.Img_Channels]);
                    ret.MillimiterData.data[i][j] = p == 0 ? 0 : (float)(ret.pCloud_Low + p * ret.pCloud_Res);
                }
            }
            return ret;
        }
    }
}
