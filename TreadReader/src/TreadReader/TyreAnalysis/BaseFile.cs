/*
 * Holds one tyre scan as three equal-sized grids and the groove data that goes with them. The
 * grids are a height grid (MillimiterData), a per-cell groove depth (DepthsData) and a tag mask
 * (MaskData, where a value v ≥ 2 refers to DepthsList[v-2]); the per-groove depth list and the raw
 * depth points complete the scan. Scans enter through LoadRawFile, which reads plain or
 * LZ4-wrapped binary records. SummerAnalysis then runs Analysis.RunAnalysis, RenderObj to turn the
 * point lists into labelled regions, and PrepareObjectFile to trim and taper the heights. Results
 * leave as raw bytes from GenerateRawData, as groove positions through GetDepths, or as a vertex
 * buffer from ToVBO.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using K4os.Compression.LZ4;
using TreadManager;
using TreadReader.Geometry;
using TreadReader.HandHeld;
using TreadReader.Render;

#endregion

namespace TreadReader.TyreAnalysis
{
   
    public partial class BaseFile
    {
        public partial class Measurement : IComparable<Measurement>
        {
            public float _height=0;
            public int _norvedex, _row=0;

            public Measurement ( float height, int norvedex, int row )
            {
                _height = height;
                _norvedex =norvedex;
                _row = row;
            }
        }

        /// <summary>
        /// Byte size of one tread record as GenerateRawData writes it: x and y as Int32, and depth
        /// and width as double (4 + 4 + 8 + 8).
        /// </summary>
        private const int SIZEOF_TreadDepth = 24;
        internal const int N_MAX_TREADS = 6;
        internal const int MAX_DEPTHS_PER_TREAD = 100;
        /// <summary>
        /// 24 × 6 × 100 = 14400 bytes of tread records.
        /// </summary>
        internal const int TOTAL_SIZE_TREADS = SIZEOF_TreadDepth * N_MAX_TREADS * MAX_DEPTHS_PER_TREAD;
        private const int SIZE_RAW_TREADS = 3600;
        /// <summary>
        /// Everything before the cell data, 14436 bytes in all: a 4-byte code, six Int32 regional
        /// depths (24 bytes, equal to SIZEOF_TreadDepth), the tread records, and 8 bytes of rows
        /// and cols. Readers subtract this from the stream length to check that rows × cols cells
        /// fit.
        /// </summary>
        private const int SIZE_RAW_HEADER = 4 + SIZEOF_TreadDepth + TOTAL_SIZE_TREADS + 8;
        /// <summary>
        /// Height per cell. RenderObj, the fill routines and ToVBO all index it as [row][column].
        /// </summary>
        public TreadReader.Geometry.Matrix<float> MillimiterData;
        public TreadReader.Geometry.Matrix<float> DepthsData;
        /// <summary>
        /// 0 means no tag, 1 marks a disturbance cell, and v ≥ 2 tags the cell as groove v-2 in
        /// DepthsList. Raw files store this value in the low byte of each cell.
        /// </summary>
        public TreadReader.Geometry.Matrix<byte> MaskData;

        /// <summary>
        /// One entry per groove; depth, x and width are read from each entry.
        /// </summary>
        public List<TreadDepth> DepthsList;

        public string srcFile = string.Empty;
        public float mapPercentage = 0f;

        /// <summary>
        /// Raw depth points in N_MAX_TREADS rows of MAX_DEPTHS_PER_TREAD entries. RenderObj ends a
        /// groove at its first null or zero-depth entry.
        /// </summary>
        internal TreadDepth[][] _all_d_fw;
        /// <summary>
        /// Cleaned point lists that RenderObj builds from _all_d_fw, with y shifted into the
        /// cropped grid.
        /// </summary>
        internal List<List<TreadDepth>> all_depths;

        int Img_Width;
        int Img_Height;
        int Img_Channels;

        /// <summary>
        /// Height limits read by WiddenTreads and ExpandTreads; cells at or below pCloud_Low + 5
        /// are not used as seeds.
        /// </summary>
        double pCloud_Low;
        double pCloud_High;
        double pCloud_Res;

        public System.Action FileLoaded;

        /// <summary>
        /// Rows cut from the top by RenderObj and RemoveBottom. Both keep rows-22 rows, so the same
        /// count goes from the bottom, and point y values are shifted by this amount.
        /// </summary>
        private const int y_crop_val = 11;

        /// <summary>
        /// When true, SummerAnalysis runs Analysis.PreAnalysisCleanScan first and RemoveWings
        /// returns at once.
        /// </summary>
        public bool PreAnalysisCleanScan = true;

        private float lowestNonZeroVal = float.MaxValue;
        private float highestValue = float.MinValue;

        /// <summary>
        /// Leaves every grid and list null; Clone, FromByteMatrix and the static LoadRawFile assign
        /// them afterwards.
        /// </summary>
        public BaseFile ()
        {
        }

        /// <summary>
        /// Creates height and mask grids of the given size and an empty depth list; DepthsData is
        /// left unassigned.
        /// </summary>
        public BaseFile ( int rows, int cols )
        {
            MillimiterData = new Matrix<float>(rows, cols);
            MaskData = new Matrix<byte>(rows, cols);
            DepthsList = new List<TreadDepth>();
        }

        /// <summary>
        /// Take a deep copy
        /// </summary>
        /// <returns></returns>
        public BaseFile Clone ()
        {
            // Copies heights, mask and the depth list. The new list holds the same TreadDepth
            // objects, and DepthsData, the point arrays and the scan-speed fields are not carried
            // over.
            return new BaseFile()
            {
                MillimiterData = MillimiterData.Clone(),
                MaskData = MaskData.Clone(),
                DepthsList = new List<TreadDepth>(DepthsList.ToArray())
            };
        }

        /// <summary>
        /// Interleaved vertex data from ToVBO: eight floats per vertex (position, normal, colour
        /// code, height) and three vertices per triangle.
        /// </summary>
        public float[] Vbo;

        public int TrianglesCount;

        /// <summary>
        /// First uint of a raw file. The two compressed codes wrap an LZ4 block whose own first
        /// uint is VALID_NON_PROCESSED_RAW_DATA or VALID_RAW_DATA. The WITH_SPEED form adds two
        /// uint speed fields to the outer header.
        /// </summary>
        private const uint VALID_COMPRESSED_RAW_DATA = 0xffaaffbc;
        private const uint VALID_COMPRESSED_RAW_DATA_WITH_SPEED = 0xffaaffbf;

        private const uint VALID_RAW_DATA = 0xffaaffbb;
        private const uint VALID_NON_PROCESSED_RAW_DATA = 0xffaaffbd;
        private const uint INVALID_RAW_DATA = 0xffeeffdd;
        private const uint INVALID_NON_PROCESSED_RAW_DATA = 0xffeeffde;


        /// <summary>
        /// An average scan speed below this marks the scan as slow; the log prints the average in
        /// mm/s.
        /// </summary>
        private const float normalScanSpeedLowerLimit = 35f;

        public bool hasScanSpeedInfo = false;
        public bool slowScanSpeed = false;
        public float averageScanSpeed = 0f;


        /// <summary>
        /// Builds the vertex buffer with the summer thresholds from ApiSettings.Workshop and no
        /// winter marker columns.
        /// </summary>
        public void ToVBOSummer ()
        {
            ToVBO(ApiSettings.Workshop.TreadDepthWarningThresholdSummer, ApiSettings.Workshop.TreadDepthFailThresholdSummer, false);
        }

        public void ToVBOWinter ( bool showWinterRegions = true )
        {
            ToVBO(ApiSettings.Workshop.TreadDepthWarningThresholdWinter, ApiSettings.Workshop.TreadDepthFailThresholdWinter, showWinterRegions);
        }

        /// <summary>
        /// Throws unless MaskData is non-empty and DepthsData and MillimiterData match its size.
        /// Otherwise it returns true, so callers can use it inside a condition.
        /// </summary>
        private bool CheckMats ()
        {
            if (MaskData.rows == 0 || MaskData.cols == 0)
                throw new Exception("size mismatch!");
            if (MaskData.cols != DepthsData.cols || MaskData.rows != DepthsData.rows)
                throw new Exception("size mismatch!");
            if (MaskData.cols != MillimiterData.cols || MaskData.rows != MillimiterData.rows)
                throw new Exception("size mismatch!");
            return true;
        }

        /// <summary>
        /// Bridges short runs of zeros in each row by linear interpolation; nothing changes when
        /// maxFillSize is zero or less. Each row is rebuilt in a separate matrix, and the result is
        /// copied back into mmMatrix.
        /// </summary>
        public void ApplyFill ( int maxFillSize, Matrix<float> mmMatrix )
        {
            if (maxFillSize > 0)
            {
                var mmNewMatrix = new Matrix<float>(mmMatrix.rows, mmMatrix.cols);
                for (int row = 0; row < mmMatrix.rows; row++)
                {
                    FillLinInt_float(row, mmNewMatrix, mmMatrix, maxFillSize);
                }

                mmNewMatrix.CopyTo(mmMatrix);
            }
        }

        private void FillLinInt_float ( int row, TreadReader.Geometry.Matrix<float> mmNewMatrix, TreadReader.Geometry.Matrix<float> mmMatrix, int fillLength )
        {
            // ArrRoi_float is given maxRoi as its span limit, which keeps it inside these arrays
            // while it scans.
            int maxRoi = mmMatrix.cols / 2;
            int nValues = 0;
            int[] roiStart = new int[maxRoi];
            int[] roiEnd = new int[maxRoi];

            // copy original row, workin row is changing.
            Array.Copy(mmMatrix.data[row], mmNewMatrix.data[row], mmMatrix.cols);

            // Spans of non-zero cells, start inclusive and end exclusive; minimum run lengths of 1
            // accept every run.
            nValues = ArrRoi_float(roiStart, roiEnd, mmNewMatrix, row, 1, 1, maxRoi);

            // need to interpolate
            if (nValues >= 2)
            {
                int curRoi = 0;
                for (int roi = 1; roi < nValues; roi++)
                {
                    // Only neighbouring spans are paired, and a gap is filled when it is shorter
                    // than fillLength. Example: a span ending at 10 (last value 2.0 at column 9)
                    // and one starting at 13 (value 2.6) with fillLength 5 give slope 0.15 and
                    // offset 0.65, so columns 10, 11 and 12 become 2.15, 2.3 and 2.45.
                    if ((roiStart[roi] - roiEnd[curRoi]) < fillLength)
                    {
                        // interpolate from curRoi to roi
                        float lx = roiEnd[curRoi] - 1;
                        float ly = mmNewMatrix.data[row][roiEnd[curRoi] - 1];
                        float hx = roiStart[roi];
                        float hy = mmNewMatrix.data[row][roiStart[roi]];
                        // Both end values must be positive and at different columns, which also
                        // keeps the divisor below away from zero.
                        if ((ly > 0) && (hy > 0) && (lx != hx))
                        {
                            // linear interpolation slope and offset
                            double m = (double)(hy - ly) / (double)(hx - lx);
                            // Intercept of the line through (lx, ly) and (hx, hy).
                            double b = (double)((ly * hx) - (hy * lx)) / (double)(hx - lx);
                            for (int i = (int)(lx + 1); i < (int)hx; i++)
                            {
                                mmNewMatrix.data[row][i] = (float)(m * i + b);
                            }
                        }
                    }

                    curRoi++;
                }
            }
        }

        /// <summary>
        /// Splits a row into runs of non-zero (white) and zero (black) cells with White_float and
        /// Black_float, adding each returned offset back onto the scan position. A white run is
        /// kept as a span [start, end) when it is at least nWhite long and the black run after it
        /// is at least nBlack long. A white run that reaches the row end is kept if it is long
        /// enough. Returns the number of spans written.
        /// </summary>
        private int ArrRoi_float ( int[] roiStart, int[] roiEnd, TreadReader.Geometry.Matrix<float> mmMatrix, int row, int nWhite, int nBlack, int maxNRoi )
        {
            int nCols = mmMatrix.cols;
            int mNorvedex = nCols - 1;
            int nRoi = 0;
            int dim_rem = 0;
            int start_c = 0;
            int nExamined = 0;
            int n_nextBlack = 0;

            /// First white
            start_c = nExamined;
            dim_rem = nCols - nExamined;
            int n_nextWhite = White_float(mmMatrix, row, start_c, dim_rem);

            // A row with no non-zero cell yields no spans.
            if (0 > n_nextWhite)
                return 0;

            n_nextWhite += nExamined;

            nExamined = n_nextWhite + 1;

            /// rest of the file
            while ((maxNRoi > nRoi) && (mNorvedex > nExamined))
            {
                start_c = nExamined;
                dim_rem = nCols - nExamined;
                n_nextBlack = Black_float(mmMatrix, row, start_c, dim_rem);
                // When no further zero is reported but the last cell is non-zero, the white run is
                // taken to reach the end of the row.
                if (0 > n_nextBlack && mmMatrix.data[row][start_c + dim_rem - 1] != 0)
                {
                    n_nextBlack = dim_rem;
                }

                n_nextBlack += nExamined;
                nExamined = n_nextBlack + 1;

                // White;
                start_c = nExamined;
                dim_rem = nCols - nExamined;
                int n_nextWhite_again = White_float(mmMatrix, row, start_c, dim_rem);

                // We fnished on a black line
                if (0 > n_nextWhite_again)
                {
                    // if the block meets the criteria
                    if (nWhite > (n_nextBlack - n_nextWhite))
                        break;

                    // The row ended inside a zero run, so the last white run is recorded if it met
                    // nWhite, and the scan stops.
                    roiStart[nRoi] = n_nextWhite;
                    roiEnd[nRoi] = n_nextBlack;
                    nRoi++;

                    break;
                }

                n_nextWhite_again += nExamined;
                nExamined = n_nextWhite_again + 1;

                // Is it a valid black block
                if (nBlack <= (n_nextWhite_again - n_nextBlack))
                {
                    if (nWhite <= (n_nextBlack - n_nextWhite))
                    {
                        roiStart[nRoi] = n_nextWhite;
                        roiEnd[nRoi] = n_nextBlack;
                        nRoi++;
                    }

                    // Only a long enough zero run closes a white run. A shorter one leaves
                    // n_nextWhite unchanged, so the white run continues across it.
                    n_nextWhite = n_nextWhite_again;
                }
            }

            // Fallback when the loop kept nothing: one span from the first white cell to the last
            // reported break, or to the row end when there is none. It applies only when that
            // white cell lies past column 0.
            if ((n_nextWhite != 0) && (nRoi == 0))
            {
                n_nextBlack = ((n_nextBlack > 0) ? n_nextBlack : nCols);
                roiStart[nRoi] = n_nextWhite;
                roiEnd[nRoi] = n_nextBlack;
                nRoi++;
            }


            return nRoi;
        }

        /// <summary>
        /// Returns the offset from norvedex of the first non-zero value within nElementsRemaining, or -1
        /// when all of them are zero.
        /// </summary>
        private int White_float ( Matrix<float> mmNewMatrix, int row, int norvedex, int nElementsRemaining )
        {
            int n_roi = -1;
            for (int i = 0; i < nElementsRemaining; i++)
            {
                if (mmNewMatrix.data[row][norvedex + i] != 0)
                {
                    n_roi = i;
                    break;
                }
            }

            return n_roi;
        }

        /// <summary>
        /// Serialises the current grids in the VALID_RAW_DATA layout that LoadRawFile reads. The
        /// layout is the code, six regional depths in thousandths (0 for missing grooves), 600
        /// tread records (zeros for missing points), rows and cols, then one uint per cell.
        /// </summary>
        public byte[] GenerateRawData ( List<TreadDepth> regionDepths, List<List<TreadDepth>> allTreadDepths )
        {
            // The size equals SIZE_RAW_HEADER plus four bytes per cell, and the stream writes into
            // this fixed array, so it never grows.
            int raw_length = 4 + SIZEOF_TreadDepth + TOTAL_SIZE_TREADS + 8 + MillimiterData.rows * MillimiterData.cols * 4;
            var ret = new byte[raw_length];
            using (MemoryStream ms = new MemoryStream(ret))
            {
                ms.Write(BitConverter.GetBytes(VALID_RAW_DATA), 0, 4);

                //Regional depts
                for (int i = 0; i < N_MAX_TREADS; i++)
                {
                    Int32 depth = 0;
                    if (i < regionDepths.Count)
                    {
                        // Example: a depth of 3.456 is stored as 3456 after truncation.
                        // LoadRawFile divides by 1000 and stops at the first value ≤ 0.
                        depth = (Int32)(regionDepths[i].depth * 1000);
                    }
                    ms.Write(BitConverter.GetBytes(depth), 0, 4);
                }

                //RawTreadDepths
                for (int i = 0; i < N_MAX_TREADS; i++)
                {
                    for (int j = 0; j < MAX_DEPTHS_PER_TREAD; j++)
                    {
                        Int32 x = 0;
                        Int32 y = 0;
                        Double d = 0;
                        Double w = 0;

                        if (i < allTreadDepths.Count)
                        {
                            if (j < allTreadDepths[i].Count)
                            {
                                x = allTreadDepths[i][j].x;
                                y = allTreadDepths[i][j].y;
                                d = allTreadDepths[i][j].depth;
                                w = allTreadDepths[i][j].width;
                            }
                        }
                        ms.Write(BitConverter.GetBytes(x), 0, 4);
                        ms.Write(BitConverter.GetBytes(y), 0, 4);
                        ms.Write(BitConverter.GetBytes(d), 0, 8);
                        ms.Write(BitConverter.GetBytes(w), 0, 8);
                    }
                }

                // Rows and Cols
                ms.Write(BitConverter.GetBytes(MillimiterData.rows), 0, 4);
                ms.Write(BitConverter.GetBytes(MillimiterData.cols), 0, 4);

                //write matrixes
                for (int i = 0; i < MillimiterData.rows; i++)
                {
                    // Example packing: a height of 1.23 with tag 3 gives 123 << 8 | 3 = 31491.
                    // Readers recover the height as (v >> 8) / 100 and the tag as v & 255.
                    for (int j = 0; j < MillimiterData.cols; j++)
                    {
                        // float=100 => 1.23562f => 12356 => 01001101111111110100 => 0100110111111111 01000100010100000 (17bits)
                        // byte=255  => 0x30 => 110000
                        uint data = (uint)(MillimiterData.data[i][j] * 100f) << 8 |
                            MaskData.data[i][j];
                        ms.Write(BitConverter.GetBytes(data), 0, 4);
                    }
                }

            }
            return ret;
        }



        /// <summary>
        /// Copies groove depths to the tyre, writing 0 for any depth above 98 or below 0. It then
        /// records each groove's column in the topmost and bottommost mask rows that contain its
        /// tag, scaled so the full width maps to 100, and finally calls tyre.FindDefect. The tyre's
        /// lists are cleared first, so an empty DepthsList leaves them empty and FindDefect is not
        /// called.
        /// </summary>
        public void GetDepths ( Tyre tyre, int leftOffset = 126, int rightOffset = 114, int width = 800 )
        {
            int treadCount = DepthsList.Count;
            tyre.Depths.Clear();
            tyre.TopGroovePositions.Clear();
            tyre.BottomGroovePositions.Clear();

            if (treadCount <= 0)
                return;

            for (int i = 0; i < DepthsList.Count; i++)
            {
                if (DepthsList[i].depth > 98)
                {
                    tyre.Depths.Add(0);
                    continue;
                }
                if (DepthsList[i].depth < 0)
                {
                    tyre.Depths.Add(0);
                    continue;
                }
                tyre.Depths.Add(DepthsList[i].depth);
            }

            treadCount = DepthsList.Count;

            // Example with the defaults: pixelRate is 0.125, the cropped span is 70 and the left
            // offset is 15.75. With 280 mask columns conFactor is 0.25, so column 100 maps to
            // 40.75 and is stored as 40.
            double pixelRate = 100d / width;

            double croppedWidth = pixelRate * (width - leftOffset - rightOffset);

            double leftOffsetMM = pixelRate * leftOffset;

            double conFactor = croppedWidth / MaskData.cols;

            // Tags run from 2 to treadCount+1. A tag missing from the mask adds no position, so
            // the position lists can be shorter than Depths.
            for (int i = 2; i < treadCount + 2; i++)
            {
                bool found = false;
                bool foundBottom = false;

                for (int j = 0; j < MaskData.rows; j++)
                {
                    for (int k = 0; k < MaskData.cols; k++)
                    {
                        if (MaskData.data[j][k] == i)
                        {
                            tyre.TopGroovePositions.Add((int)(conFactor * k + leftOffsetMM));
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        break;
                    }
                }

                for (int j = MaskData.rows - 1; j >= 0; j--)
                {
                    for (int k = 0; k < MaskData.cols; k++)
                    {
                        if (MaskData.data[j][k] == i)
                        {
                            tyre.BottomGroovePositions.Add((int)(conFactor * k + leftOffsetMM));
                            foundBottom = true;
                            break;
                        }
                    }
                    if (foundBottom)
                    {
                        break;
                    }
                }
            }
            tyre.FindDefect();
        }

        /// <summary>
        /// Finds where data starts and ends across the columns from the column averages, and crops
        /// all three grids to that range.
        /// </summary>
        protected void RemoveWings ()
        {
            if (PreAnalysisCleanScan)
                return;

            /// remove start and end whisps
            int rm1 = MillimiterData.rows - 1;
            // Column averages leave out the last row and the last column, and the edge search
            // looks only within the outer quarter of columns.
            int nm1 = MillimiterData.cols - 1;
            int edge_ofs = nm1 / 4;

            List<float> avgs = new List<float>(nm1);
            for (int norvedex = 0; norvedex < nm1; norvedex++)
            {
                float val = 0;
                for (int row = 0; row < rm1; row++)
                {
                    val += MillimiterData.data[row][norvedex];
                }
                avgs.Add(val / rm1);
            }

            // The right edge comes from running EdgeStart on the reversed averages, and rstart
            // becomes the width kept. Example: 201 columns with a left edge of 8 and a right edge
            // of 5 give a crop starting at column 8 that is 187 columns wide.
            int lstart = EdgeStart(avgs, edge_ofs);
            avgs.Reverse();
            int rstart = nm1 - EdgeStart(avgs, edge_ofs) - lstart;

            if (lstart < 0)
            {
                lstart = 0;
            }

            if ((rstart < 0) || (rstart > MillimiterData.cols))
            {
                rstart = MillimiterData.cols;
            }

            var roi = new Rectangle<int>(lstart, 0, rstart, MillimiterData.rows);

            // Each crop is tried on its own and failures are ignored, so a grid that is null or
            // cannot be cropped keeps its old size.
            try
            {
                MillimiterData.Crop(roi);
            }
            catch
            {
            }

            try
            {
                MaskData.Crop(roi);
            }
            catch
            {
            }

            try
            {
                DepthsData.Crop(roi);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Searches the first maxIdx averages for where real data starts. It first skips the
        /// leading run of averages at or below 1. It then looks for an index where the next average
        /// rises by more than 0.1, keeps rising until it is 7 above that point, and has no
        /// four-column window averaging below 1. Returns the index after that rise, or the end of
        /// the low run if none qualifies; an index error part-way returns the value found so far.
        /// </summary>
        private int EdgeStart ( List<float> avgs, int maxIdx )
        {
            int edge_start = 0;
            try
            {
                // Example: averages 0, 0, 0.5, 3 leave edge_start at 2.
                for (int i = 0; i < maxIdx; i++)
                {
                    if (avgs[i] > 1)
                        break;
                    else
                        edge_start = i;
                }

                for (int i = edge_start; i < maxIdx; i++)
                {
                    /// if there is an increasing trend we could be at the end
                    if (avgs[i + 1] > (avgs[i] + 0.1f))
                    {
                        /// test that it is an increasing trend, but a noisy edge
                        /// which is not immediatley zero and goes up steeply later
                        bool detected = true;
                        for (int j = i; (j < maxIdx) && detected; j++)
                        {
                            if (avgs[j] > (avgs[i] + 7))
                                break;
                            detected = detected && (avgs[j + 1] >= avgs[j]);
                        }

                        /// check at the end, there are missing rows hence the wierd mean trend
                        for (int j = i; (j < maxIdx) && detected; j++)
                        {
                            if (avgs.Skip(j).Take(4).Average() < 1)
                            {
                                detected = false;
                            }
                        }

                        if (detected)
                        {
                            edge_start = i + 1;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return edge_start;
        }

        /// <summary>
        /// Cuts y_crop_val rows from the top and the same number from the bottom of all three
        /// grids; DepthsData must already exist.
        /// </summary>
        protected void RemoveBottom ()
        {
            var r = new Rectangle<int>(0, y_crop_val, MillimiterData.cols, MillimiterData.rows - 22);
            MillimiterData.Crop(r);
            MaskData.Crop(r);
            DepthsData.Crop(r);
        }

        /// <summary>
        /// Scales the first and last 20 columns of every row by the sine of angles from 25° to 82°
        /// in 3° steps. Column 0 keeps about 42% of its height and column 19 about 99%. It acts
        /// only when the median of row 0 exceeds 4.
        /// </summary>
        protected void TaperEdge ()
        {
            int rows = MillimiterData.rows;
            int lastNorvedex = MillimiterData.cols - 1;
            int numSubs = 20;
            float thresholdTaperOn = 4;
            double mult = Math.PI / 180;

            float minTaperAngle = 25;
            float maxTaperAngle = 85;

            float taperStep = (maxTaperAngle - minTaperAngle) / numSubs;
            List<float> row = MillimiterData.data[0].ToList();
            row.Sort();
            // Median of row 0 taken from a sorted copy; for an even count this takes the upper
            // middle value.
            float middleRowVal = row[row.Count / 2];
            double thisTaperAngleDegs = minTaperAngle;

            float[] forwardSubList = new float[numSubs];

            for (int i = 0; i < numSubs; i++)
            {
                forwardSubList[i] = (float)Math.Sin(thisTaperAngleDegs * mult);
                thisTaperAngleDegs += taperStep;
            }

            if (middleRowVal > thresholdTaperOn)
            {
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < numSubs; j++)
                    {
                        MillimiterData.data[i][j] *= forwardSubList[j];
                        MillimiterData.data[i][lastNorvedex - j] *= forwardSubList[j];
                    }
                }
            }
        }


        /// <summary>
        /// Trims and tapers the height grid. taperEdge treats only the left edge, so the grid is
        /// flipped, tapered again and flipped back to treat the right edge too. Any exception is
        /// logged and the remaining steps are skipped.
        /// </summary>
        private void PrepareObjectFile ()
        {
            try
            {
                removeZeroes();
                RemoveWings();
                RemoveSpots();
                taperEdge();
                MillimiterData.FlipHorizontal();
                taperEdge();
                MillimiterData.FlipHorizontal();
            }
            catch (Exception Ex)
            {
                Logger.AddLog(Ex, true);
            }
        }

        /// <summary>
        /// Left-edge-only form of TaperEdge with the same angles and median test, computed in
        /// double.
        /// </summary>
        void taperEdge ()
        {
            int numSubs = 20;
            double thresholdTaperOn = 4;
            double pi = Math.PI;

            double minTaperAngle = 25;
            double maxTaperAngle = 85;

            double taperStep = (maxTaperAngle - minTaperAngle) / numSubs;

            List<float> row = new List<float>();
            for (int i = 0; i < MillimiterData.cols; i++)
            {
                row.Add(MillimiterData.data[0][i]);
            }
            row.Sort();

            double middleRowVal = row[row.Count / 2];
            double thisTaperAngleDegs = minTaperAngle;

            List<double> forwardSubList = new List<double>();

            for (int i = 0; i < numSubs; i++)
            {
                forwardSubList.Add(Math.Sin(thisTaperAngleDegs * pi / 180));
                thisTaperAngleDegs += taperStep;
            }

            if (middleRowVal > thresholdTaperOn)
            {
                for (int i = 0; i < MillimiterData.rows; i++)
                {
                    for (int j = 0; j < numSubs; j++)
                    {
                        MillimiterData.data[i][j] *= (float)forwardSubList[j];
                    }
                }
            }
        }

        /// <summary>
        /// Checks the validity of a Raw data, compressed or raw.
        /// </summary>
        public static bool IsValidRawId ( byte[] raw, int offset = 0 )
        {
            if (raw.Length < 4 + offset)
                return false;

            // Only the four outer codes pass; VALID_NON_PROCESSED_RAW_DATA and
            // INVALID_NON_PROCESSED_RAW_DATA are rejected.
            var rawCode = BitConverter.ToUInt32(raw, offset);

            if (rawCode != VALID_RAW_DATA && rawCode != INVALID_RAW_DATA &&
                rawCode != VALID_COMPRESSED_RAW_DATA && rawCode != VALID_COMPRESSED_RAW_DATA_WITH_SPEED)
                return false;

            return true;
        }

        /// <summary>
        /// Loads a file into this instance, copying heights, mask, depth list, raw points and speed
        /// fields; DepthsData and other fields keep their values.
        /// </summary>
        public void LoadRawFile ( string path )
        {
            var loaded = LoadRawFile(File.ReadAllBytes(path));
            MillimiterData = loaded.MillimiterData;
            MaskData = loaded.MaskData;
            DepthsList = loaded.DepthsList;
            _all_d_fw = loaded._all_d_fw;
            hasScanSpeedInfo = loaded.hasScanSpeedInfo;
            slowScanSpeed = loaded.slowScanSpeed;
            averageScanSpeed = loaded.averageScanSpeed;
        }

        /// <summary>
        /// Uses a jagged float array as the height grid. The row count and the length of the first
        /// row set the size, so data needs at least one row.
        /// </summary>
        public static BaseFile FromByteMatrix ( float[][] data )
        {
            var f = new BaseFile();
            f.MillimiterData = new Matrix<float>(data.Length, data[0].Length);
            f.MillimiterData.data = data;

            return f;
        }

        /// <summary>
        /// Parses the raw formats. Compressed files are LZ4-decoded and handled entirely in the
        /// inner block, which sets rawCode to VALID_NON_PROCESSED_RAW_DATA so the blocks below do
        /// not read again. Plain VALID_RAW_DATA files read depths, points and grids, while
        /// INVALID_RAW_DATA files read only depths and points and leave the grids null. A
        /// non-processed inner block fills only MillimiterData.
        /// </summary>
        public static BaseFile LoadRawFile ( byte[] raw )
        {

            int rows, cols;
            using (MemoryStream ms = new MemoryStream(raw))
            using (BinaryReader br = new BinaryReader(ms))
            {
                uint rawCode = br.ReadUInt32();

                if (rawCode != VALID_RAW_DATA && rawCode != INVALID_RAW_DATA &&
                    rawCode != VALID_COMPRESSED_RAW_DATA && rawCode != VALID_COMPRESSED_RAW_DATA_WITH_SPEED)
                {
                    throw new InvalidDataException("Incompatible Raw code.");
                }
                var ret = new BaseFile();

                if (rawCode == VALID_COMPRESSED_RAW_DATA || rawCode == VALID_COMPRESSED_RAW_DATA_WITH_SPEED)
                {
                    int dataLength = br.ReadInt32();

                    uint scanSpeedSum = 0, scanSpeedDenom = 0;

                    if (rawCode == VALID_COMPRESSED_RAW_DATA_WITH_SPEED)
                    {
                        ret.hasScanSpeedInfo = true;
                        scanSpeedSum = br.ReadUInt32();
                        scanSpeedDenom = br.ReadUInt32();

                        // Average speed is sum × 100 / denom. For example, 30 and 100 give 30,
                        // which is below the limit of 35, so the scan is marked slow.
                        ret.averageScanSpeed = (float)scanSpeedSum * 100 / scanSpeedDenom;

                        if (ret.averageScanSpeed < normalScanSpeedLowerLimit)
                        {
                            ret.slowScanSpeed = true;
                        }
                    }
                    byte[] data = br.ReadBytes(dataLength);

                    // Decode buffer of 24 + 14400 + 131072 = 145496 bytes.
                    int totalSize = SIZEOF_TreadDepth + N_MAX_TREADS * MAX_DEPTHS_PER_TREAD * SIZEOF_TreadDepth +
                                    128 * 1024;
                    byte[] rawdata = new byte[totalSize];

                    int decodedSize = LZ4Codec.Decode(data, 0, dataLength, rawdata, 0, totalSize);


                    Stream ms2 = null;
                    try
                    {
                        // A negative decoded size makes the MemoryStream constructor throw, and
                        // the exception is passed on.
                        ms2 = new MemoryStream(rawdata, 0, decodedSize);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    using (StreamReader temp = new StreamReader(ms2))
                    using (BinaryReader br2 = new BinaryReader(temp.BaseStream))
                    {
                        rawCode = br2.ReadUInt32();


                        if (rawCode == VALID_NON_PROCESSED_RAW_DATA)
                        {
                            rows = br2.ReadInt32();
                            cols = br2.ReadInt32();
                            // Each cell is an Int16 holding height × 100, so rows × cols × 2 bytes
                            // must remain; for example, 1234 reads as 12.34.
                            if (rows < 0 || cols < 0 || (long)rows * cols * 2 > br2.BaseStream.Length - br2.BaseStream.Position)
                                throw new InvalidDataException("Invalid matrixes sise.");
                            ret.MillimiterData = new Matrix<float>(rows, cols);

                            for (int i = 0; i < rows; i++)
                            {
                                var c = ret.MillimiterData.data[i];
                                for (int j = 0; j < cols; j++)
                                {
                                    Int16 v = br2.ReadInt16();

                                    c[j] = v / 100f;
                                }
                            }
                        }
                        else if (rawCode == VALID_RAW_DATA)
                        {
                            /// Load regional depths
                            ret.DepthsList = new List<TreadDepth>();
                            for (int i = 0; i < N_MAX_TREADS; i++)
                            {
                                int depth = br2.ReadInt32();
                                // Depths are stored in thousandths. Reading stops at the first
                                // value ≤ 0, which is why the position is then reset to byte 28,
                                // where the tread records begin.
                                if (depth <= 0) break;
                                ret.DepthsList.Add(new TreadDepth(depth / 1000f, 0, 0, 0));
                            }
                            /// 
                            ret._all_d_fw = new TreadDepth[N_MAX_TREADS][];

                            /// make sure this is correct... we should be at the right location
                            br2.BaseStream.Position = N_MAX_TREADS * 4 + 4;

                            for (int i = 0; i < N_MAX_TREADS; i++)
                            {
                                ret._all_d_fw[i] = new TreadDepth[MAX_DEPTHS_PER_TREAD];
                                for (int j = 0; j < MAX_DEPTHS_PER_TREAD; j++)
                                {
                                    ret._all_d_fw[i][j] = TreadDepth.LoadFromHH(br2);
                                }
                            }
                            rows = br2.ReadInt32();
                            cols = br2.ReadInt32();
                            // The cell data must fit in what follows the fixed header.
                            var len = br2.BaseStream.Length - (SIZE_RAW_HEADER);
                            if (rows < 0 || cols < 0 || (long)rows * cols * 4 > len) throw new InvalidDataException("Invalid matrixes sise.");

                            ret.MillimiterData = new Matrix<float>(rows, cols);
                            ret.MaskData = new Matrix<byte>(rows, cols);

                            for (int i = 0; i < ret.MillimiterData.rows; i++)
                            {
                                for (int j = 0; j < ret.MillimiterData.cols; j++)
                                {
                                    int v = br2.ReadInt32();
                                    ret.MillimiterData.data[i][j] = (v >> 8) / 100f;
                                    ret.MaskData.data[i][j] = (byte)(v & 255);
                                }
                            }

                            // Marks the file as fully read so that the uncompressed branches below
                            // are skipped.
                            rawCode = VALID_NON_PROCESSED_RAW_DATA;
                        }
                        else
                        {
                            throw new InvalidDataException("Incompatible Raw code.");
                        }
                    }
                }

                /// if we are here, we did not use the processed raw file, so do the remaining part

                if (rawCode == VALID_RAW_DATA || rawCode == INVALID_RAW_DATA)
                {
                    /// Load regional depths
                    ret.DepthsList = new List<TreadDepth>();
                    // Same layout as the inner branch, read here from the outer stream.
                    for (int i = 0; i < N_MAX_TREADS; i++)
                    {
                        int depth = br.ReadInt32();
                        if (depth <= 0) break;
                        ret.DepthsList.Add(new TreadDepth(depth / 1000f, 0, 0, 0));
                    }
                    /// 
                    ret._all_d_fw = new TreadDepth[N_MAX_TREADS][];

                    /// make sure this is correct... we should be at the right location
                    br.BaseStream.Position = N_MAX_TREADS * 4 + 4;

                    for (int i = 0; i < N_MAX_TREADS; i++)
                    {
                        ret._all_d_fw[i] = new TreadDepth[MAX_DEPTHS_PER_TREAD];
                        for (int j = 0; j < MAX_DEPTHS_PER_TREAD; j++)
                        {
                            ret._all_d_fw[i][j] = TreadDepth.LoadFromHH(br);
                        }
                    }
                }


                // INVALID_RAW_DATA stops after the points and returns a file with no grids.
                if (rawCode == VALID_RAW_DATA)
                {
                    rows = br.ReadInt32();
                    cols = br.ReadInt32();

                    /// make sure that we have the data available in the stream and that we are not just processing garbage
                    var len = br.BaseStream.Length - (SIZE_RAW_HEADER);
                    if (rows < 0 || cols < 0 || (long)rows * cols * 4 > len) throw new InvalidDataException("Invalid matrixes sise.");

                    ret.MillimiterData = new Matrix<float>(rows, cols);
                    ret.MaskData = new Matrix<byte>(rows, cols);

                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < cols; j++)
                        {
                            int v = br.ReadInt32();
                            ret.MillimiterData.data[i][j] = (v >> 8) / 100f;
                            ret.MaskData.data[i][j] = (byte)(v & 255);
                        }
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Flip the input MM_DATA horizontally
        /// </summary>
        /// <param name="raw"></param>
        public static void FlipMMDataHorizontally ( ref byte[] raw )
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(raw))
                using (BinaryReader br = new BinaryReader(ms))
                {
                    uint rawCode = br.ReadUInt32();

                    if (rawCode != VALID_COMPRESSED_RAW_DATA && rawCode != VALID_COMPRESSED_RAW_DATA_WITH_SPEED)
                        return;

                    // Counts the outer header: code and length, plus 8 bytes of speed fields when
                    // present, so the new header can be laid out the same way.
                    int headerLength = 4;

                    int dataLength = br.ReadInt32();
                    headerLength += 4;

                    bool hasScanSpeedInfo = false;
                    uint scanSpeedSum = 0, scanSpeedDenom = 0;
                    if (rawCode == VALID_COMPRESSED_RAW_DATA_WITH_SPEED)
                    {
                        hasScanSpeedInfo = true;
                        scanSpeedSum = br.ReadUInt32();
                        headerLength += 4;
                        scanSpeedDenom = br.ReadUInt32();
                        headerLength += 4;
                    }

                    byte[] data = br.ReadBytes(dataLength);

                    int totalSize = SIZEOF_TreadDepth + N_MAX_TREADS * MAX_DEPTHS_PER_TREAD * SIZEOF_TreadDepth +
                                    128 * 1024;
                    byte[] rawdata = new byte[totalSize];

                    int decodedSize = LZ4Codec.Decode(data, 0, dataLength, rawdata, 0, totalSize);

                    Stream ms2 = null;
                    try
                    {
                        ms2 = new MemoryStream(rawdata, 0, decodedSize);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    using (StreamReader temp = new StreamReader(ms2))
                    using (BinaryReader br2 = new BinaryReader(temp.BaseStream))
                    {
                        uint innerRawCode = br2.ReadUInt32();

                        if (innerRawCode == VALID_NON_PROCESSED_RAW_DATA)
                        {
                            int rows = br2.ReadInt32();
                            int cols = br2.ReadInt32();
                            if (rows < 0 || cols < 0 || (long)rows * cols * 2 > br2.BaseStream.Length - br2.BaseStream.Position)
                                throw new InvalidDataException("Invalid matrixes sise.");
                            Matrix<float> matrix = new Matrix<float>(rows, cols);

                            for (int i = 0; i < rows; i++)
                            {
                                float[] c = matrix.data[i];
                                for (int j = 0; j < cols; j++)
                                {
                                    Int16 v = br2.ReadInt16();

                                    c[j] = v / 100f;
                                }
                            }

                            matrix.FlipHorizontal();

                            //write the file
                            int newHeaderLength = 4;

                            newHeaderLength += 4; //rows
                            newHeaderLength += 4; //cols

                            // Inner payload: code, rows, cols and one Int16 per cell. Example: 100
                            // × 200 gives 40012 bytes, and the encode target is twice that size.
                            newHeaderLength += (rows) * (cols) * 2;

                            byte[] newRaw = new byte[newHeaderLength];

                            using (MemoryStream newMs = new MemoryStream(newRaw))
                            using (BinaryWriter newBw = new BinaryWriter(newMs, Encoding.UTF8))
                            {
                                newBw.Write(innerRawCode);
                                newBw.Write(rows);
                                newBw.Write(cols);

                                for (int i = 0; i < rows; i++)
                                {
                                    for (int j = 0; j < cols; j++)
                                    {
                                        // Heights are truncated to hundredths when converted back
                                        // to Int16.
                                        Int16 v = (Int16)(matrix.data[i][j] * 100f);
                                        newBw.Write(v);
                                    }
                                }

                            }
                            int maxSize = newHeaderLength * 2;
                            byte[] rawData = new byte[maxSize];

                            var encSize = LZ4Codec.Encode(newRaw, rawData, LZ4Level.L00_FAST);

                            byte[] finalRaw = new byte[headerLength + encSize];

                            using (MemoryStream finalMs = new MemoryStream(finalRaw))
                            using (BinaryWriter finalBw = new BinaryWriter(finalMs, Encoding.UTF8))
                            {
                                finalBw.Write(rawCode);
                                finalBw.Write(encSize);
                                if (hasScanSpeedInfo)
                                {
                                    finalBw.Write(scanSpeedSum);
                                    finalBw.Write(scanSpeedDenom);
                                }
                            }


                            // The compressed block follows directly after the header.
                            Buffer.BlockCopy(rawData, 0, finalRaw, headerLength, encSize);
                            raw = finalRaw;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns the raw point lists into labelled regions. It crops the grids, places each point's
        /// tag and depth, then widens, joins and cleans the tags with the post-processing passes
        /// and stamps bald grooves. It needs _all_d_fw to be filled, as SummerAnalysis does, and
        /// creates DepthsData here at the cropped size. Returns true when it finishes.
        /// </summary>
        private bool RenderObj ()
        {
            /* Crop Images and Remove Bottom */
            MillimiterData.Crop(new Rectangle<int>(0, y_crop_val, MillimiterData.cols, MillimiterData.rows - 22));
            MaskData.Crop(new Rectangle<int>(0, y_crop_val, MaskData.cols, MaskData.rows - 22));

            all_depths = new List<List<TreadDepth>>();

            // Copy Depths and remove blanks
            for (int i = 0; i < N_MAX_TREADS; i++)
            {
                List<TreadDepth> im_depth = new List<TreadDepth>();
                for (int k = 0; k < MAX_DEPTHS_PER_TREAD; k++)
                {
                    if (_all_d_fw[i][k] == null)
                        break;

                    // Points are shifted up by the crop and clamped into the mask rows; x is used
                    // as given.
                    TreadDepth point = new TreadDepth(_all_d_fw[i][k].depth, _all_d_fw[i][k].width, _all_d_fw[i][k].x, _all_d_fw[i][k].y - y_crop_val);

                    if (point.y > MaskData.rows - 1)
                    {
                        point.y = MaskData.rows - 1;
                    }
                    else if (point.y < 0)
                    {
                        point.y = 0;
                    }

                    // A zero depth ends the groove, just as a null entry does.
                    if (point.depth == 0)
                        break;

                    im_depth.Add(point);

                }
                all_depths.Add(im_depth);
            }

            // Make a Matrix with the Depth Values
            DepthsData = new Matrix<float>(MaskData.rows, MaskData.cols);

            // Tag i+2 marks groove i, which matches the DepthsList[v-2] lookup in ToVBO.
            for (int i = 0; i < all_depths.Count(); i++)
            {
                for (int j = 0; j < all_depths[i].Count(); j++)
                {
                    int row = all_depths[i][j].y;
                    int norvedex = all_depths[i][j].x;

                    MaskData.data[row][norvedex] = (byte)(i + 2);
                    DepthsData.data[row][norvedex] = (float)all_depths[i][j].depth;

                }
            }

            // This is where a process of moving the depths and tag splining occurr.
            // This function widens the tags and contracts nearby, but only if the 
            // matrix entry falls into a reasonable thresholded heigth
            WiddenTreads(0.25f);

            // this makes horizontal connections lines between skewed treads.
            Post_Process_Mat_Depths(0.2f);
            CleanUp_Mat_Depths(0.2f);

            // This is how the segmented region is declared
            // the initial point treads are thicker, making severe thrading sometimes result in 
            // one thick trad, rather than 2 shorter independent ones.
            Post_Process_Mat_Bin();
            CleanUp_Mat_Depths(0.2f);

            Fill_Bald_Regions();

            /// now, remove or replace extra tags 
            int maxTag = 0;

            for (int i = 0; i < MillimiterData.rows; i++)
            {
                for (int j = 0; j < MillimiterData.cols; j++)
                {
                    if (MaskData.data[i][j] > maxTag)
                    {
                        maxTag = MaskData.data[i][j];
                    }
                }
            }
            // Because tag v ≥ 2 means groove v-2, the highest tag minus 1 is the groove count.
            // Example: tags 2 to 5 give maxTag 4.
            maxTag = maxTag - 1;
            if (maxTag > DepthsList.Count())
            {
                int count = 0;
                for (int i = 0; i < all_depths.Count(); i++)
                {
                    if (all_depths[i].Count() > 0)
                    {
                        count += 1;
                    }
                }

                // When the mask shows more grooves than DepthsList holds and exactly that many
                // point lists are non-empty, one entry per list is appended with the mean depth of
                // its points.
                if (count == maxTag)
                {
                    for (int i = 0; i < maxTag; i++)
                    {
                        List<double> dd = new List<double>();
                        for (int j = 0; j < all_depths[i].Count(); j++)
                        {
                            dd.Add(all_depths[i][j].depth);
                        }
                        TreadDepth ttd = new TreadDepth();
                        ttd.depth = dd.Sum() / dd.Count();
                        DepthsList.Add(ttd); // This should happen right away in Process_Analysis
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the full analysis on the current heights. It picks slow-speed or pre-cleaned
        /// settings, runs Analysis.RunAnalysis into a fresh mask and fresh depth lists, and copies
        /// the point lists into _all_d_fw. It then calls RenderObj and PrepareObjectFile, in that
        /// order.
        /// </summary>
        public void SummerAnalysis ()
        {
            AnalysisSettings analysisSettings = new AnalysisSettings();

            if (hasScanSpeedInfo)
            {
                if (slowScanSpeed)
                {
                    analysisSettings.SetupAnalysisForSlowSpeed();

                    Logger.AddLog("Slow speed: " + averageScanSpeed.ToString("0.0") + "mm/s", true);
                }
                else
                {
                    Logger.AddLog("Normal speed: " + averageScanSpeed.ToString("0.0") + "mm/s", true);
                }
            }
            Analysis analysis = new Analysis();
            analysisSettings.SetLogPath = srcFile;

            DepthsList = new List<TreadDepth>();
            all_depths = new List<List<TreadDepth>>();

            if (PreAnalysisCleanScan)
            {
                Analysis.PreAnalysisCleanScan(MillimiterData);

                analysisSettings.SetupAnalysisForAlreadyCleanedScan();
            }

            MaskData = new Matrix<byte>(MillimiterData.size());

            mapPercentage = 0;

            // RunAnalysis fills the mask and both depth lists through the references.
            analysis.RunAnalysis(MillimiterData, analysisSettings, MaskData, ref DepthsList, ref all_depths);

            _all_d_fw = new TreadDepth[N_MAX_TREADS][];

            for (int i = 0; i < N_MAX_TREADS; i++)
            {
                _all_d_fw[i] = new TreadDepth[MAX_DEPTHS_PER_TREAD];
                for (int j = 0; j < MAX_DEPTHS_PER_TREAD; j++)
                {
                    // At most N_MAX_TREADS lists of MAX_DEPTHS_PER_TREAD points are kept. The rest
                    // of each row stays null, which RenderObj reads as the end of the groove.
                    if ((i < all_depths.Count) && (j < all_depths[i].Count))
                        {
                        _all_d_fw[i][j] = all_depths[i][j];
                    }
                    else
                    {
                        break;
                    }
                }
            }

            RenderObj();
            PrepareObjectFile();
        }

        /// <summary>
        /// Static form of GenerateRawData that takes a chosen code and given grids and logs the
        /// stream position after each section. Example positions: 4 after the code, 28 after the
        /// depths, 14428 after the records, 14436 after rows and cols, then 14436 + rows × cols × 4
        /// at the end.
        /// </summary>
        public static byte[] GenerateRawData ( uint rawId, List<TreadDepth> regionDepths, List<List<TreadDepth>> allTreadDepths, Matrix<float> mm_data_32f, Matrix<byte> binMatrix )
        {
            int raw_length = 4 + SIZEOF_TreadDepth + TOTAL_SIZE_TREADS + 8 + mm_data_32f.rows * mm_data_32f.cols * 4;
            Logger.AddLog("GenRawData: raw size=" + raw_length.ToString(), true);
            var ret = new byte[raw_length];
            using (MemoryStream ms = new MemoryStream(ret))
            {
                ms.Write(BitConverter.GetBytes(rawId), 0, 4);
                Logger.AddLog("GenRawData: Added id" + rawId.ToString() + ", len="+ms.Position.ToString(), true);
                //Regional depts
                for (int i = 0; i < N_MAX_TREADS; i++)
                {
                    Int32 depth = 0;
                    if (i < regionDepths.Count)
                    {
                        depth = (Int32)(regionDepths[i].depth * 1000);
                    }
                    ms.Write(BitConverter.GetBytes(depth), 0, 4);
                }
                Logger.AddLog("GenRawData: Added regional depths, len=" + ms.Position.ToString(), true);
                //RawTreadDepths
                for (int i = 0; i < N_MAX_TREADS; i++)
                {
                    for (int j = 0; j < MAX_DEPTHS_PER_TREAD; j++)
                    {
                        Int32 x = 0;
                        Int32 y = 0;
                        Double d = 0;
                        Double w = 0;

                        if (i < allTreadDepths.Count)
                        {
                            if (j < allTreadDepths[i].Count)
                            {
                                x = allTreadDepths[i][j].x;
                                y = allTreadDepths[i][j].y;
                                d = allTreadDepths[i][j].depth;
                                w = allTreadDepths[i][j].width;
                            }
                        }
                        ms.Write(BitConverter.GetBytes(x), 0, 4);
                        ms.Write(BitConverter.GetBytes(y), 0, 4);
                        ms.Write(BitConverter.GetBytes(d), 0, 8);
                        ms.Write(BitConverter.GetBytes(w), 0, 8);
                    }
                }
                Logger.AddLog("GenRawData: Added all depths, len=" + ms.Position.ToString(), true);
                // Rows and Cols
                ms.Write(BitConverter.GetBytes(mm_data_32f.rows), 0, 4);
                ms.Write(BitConverter.GetBytes(mm_data_32f.cols), 0, 4);
                Logger.AddLog("GenRawData: Added rows cols, len=" + ms.Position.ToString(), true);
                //write matrixes
                for (int i = 0; i < mm_data_32f.rows; i++)
                {
                    for (int j = 0; j < mm_data_32f.cols; j++)
                    {
                        // float=100 => 1.23562f => 12356 => 01001101111111110100 => 0100110111111111 01000100010100000 (17bits)
                        // byte=255  => 0x30 => 110000
                        uint data = (uint)(mm_data_32f.data[i][j] * 100f) << 8 |
                            binMatrix.data[i][j];
                        ms.Write(BitConverter.GetBytes(data), 0, 4);
                    }
                }
                Logger.AddLog("GenRawData: Added mm+bin, len=" + ms.Position.ToString(), true);

            }
            return ret;
        }


        /// <summary>
        /// Turns a compressed non-processed file into an uncompressed VALID_RAW_DATA file that
        /// holds analysis results; any other input is returned unchanged. The analysis uses
        /// slow-speed settings when the stored average is below the limit, but the speed fields are
        /// not written to the output.
        /// </summary>
        public static byte[] ConvertRawToFatRaw ( byte[] raw )
        {
            int rows, cols;
            using (MemoryStream ms = new MemoryStream(raw))
            using (BinaryReader br = new BinaryReader(ms))
            {
                uint rawCode = br.ReadUInt32();
                Logger.AddLog("Raw id: " + rawCode.ToString("X8"), true);


                bool hasSlowScanSpeed = false;
                if (rawCode == VALID_COMPRESSED_RAW_DATA || rawCode == VALID_COMPRESSED_RAW_DATA_WITH_SPEED)
                {
                    int dataLength = br.ReadInt32();

                    if (rawCode == VALID_COMPRESSED_RAW_DATA_WITH_SPEED)
                    {
                        uint scanSpeedSum = br.ReadUInt32();
                        uint scanSpeedDenom = br.ReadUInt32();
                        // Same speed test as in LoadRawFile, used here only to choose settings.
                        if ((float)scanSpeedSum * 100 / scanSpeedDenom < normalScanSpeedLowerLimit)
                        {
                            hasSlowScanSpeed = true;
                        }
                    }
                    byte[] data = br.ReadBytes(dataLength);

                    int totalSize = SIZEOF_TreadDepth + N_MAX_TREADS * MAX_DEPTHS_PER_TREAD * SIZEOF_TreadDepth +
                                    128 * 1024;
                    byte[] rawdata = new byte[totalSize];

                    int decodedSize = LZ4Codec.Decode(data, 0, dataLength, rawdata, 0, totalSize);

                    using (StreamReader temp = new StreamReader(new MemoryStream(rawdata, 0, decodedSize)))
                    using (BinaryReader br2 = new BinaryReader(temp.BaseStream))
                    {
                        rawCode = br2.ReadUInt32();
                        Logger.AddLog("Raw id: " + rawCode.ToString("X8"), true);


                        if (rawCode != VALID_NON_PROCESSED_RAW_DATA)
                        {
                            return raw;
                        }
                        else
                        {
                            rows = br2.ReadInt32();
                            cols = br2.ReadInt32();
                            Logger.AddLog("nrows: " + rows.ToString() + ", ncols: " + cols.ToString(), true);
                            if (rows < 0 || cols < 0 || (long)rows * cols * 2 > br2.BaseStream.Length - br2.BaseStream.Position)
                                throw new InvalidDataException("Invalid matrixes sise.");

                            Matrix<float> matrix = new Matrix<float>(rows, cols);

                            /// go to data and read in
                            for (int i = 0; i < matrix.rows; i++)
                            {
                                for (int j = 0; j < matrix.cols; j++)
                                {
                                    Int16 v = br2.ReadInt16();
                                    matrix.data[i][j] = v / 100f;
                                }
                            }
                            AnalysisSettings analysisSettings = new AnalysisSettings();
                            if (hasSlowScanSpeed)
                            {
                                analysisSettings.SetupAnalysisForSlowSpeed();
                            }
                            Analysis analysis = new Analysis();
                            Matrix<byte> mask = new Matrix<byte>(matrix.rows, matrix.cols);
                            List<TreadDepth> regionDepths = new List<TreadDepth>();
                            List<List<TreadDepth>> allTreadDepths = new List<List<TreadDepth>>();
                            // A fresh mask and fresh lists receive the results, which
                            // GenerateRawData then writes out together with the heights.
                            analysis.RunAnalysis(matrix, analysisSettings, mask, ref regionDepths, ref allTreadDepths);
                            Logger.AddLog("analysis gave " + regionDepths.Count + " depths", true);
                            /// call your analysis function
                            /// get the original depths, region depths and new mask out
                            return GenerateRawData(VALID_RAW_DATA, regionDepths, allTreadDepths, matrix, mask);
                        }
                    }
                }
                else
                {
                    return raw;
                }
            }
        }

        /// <summary>
        /// Opens the file as ASCII and parses its stream with the stream overload; the reader is
        /// disposed after parsing.
        /// </summary>
        public static BaseFile LoadSvFile ( string filename )
        {
            using (var verPointCloud = new StreamReader(filename, Encoding.ASCII))
            {
                return LoadSvFile(verPointCloud.BaseStream);
            }
        }


        /// <summary>
        /// Make VBO from the millimeter data
        /// </summary>
        public void ToVBO ( double advisory = 3, double fail = 1.6, bool showWinterRegions = false )
        {
            int mmCols = MillimiterData.cols;
            int mmRows = MillimiterData.rows;

            int lastNorvedex = mmCols - 1;
            int lastRow = mmRows - 1;

            // (rows + 1) bands of (cols - 1) quads, two triangles each. Example: a 100 × 200 grid
            // gives 101 × 199 × 2 = 40198 triangles and 20400 vertices.
            int totalTriangles = (lastRow + 2) * (lastNorvedex) * 2;
            TrianglesCount = totalTriangles;

            int vertNr = (mmRows + 2) * mmCols;


            float scaleFactorCols = 175f / mmCols;
            float scaleFactorRows = 65f / mmRows;

            Face[] Faces = new Face[totalTriangles];

            // Which Vertices Belong to which face
            Vector3[] VertsArray = new Vector3[vertNr];

            // Vertex Normal Vectors
            Vector3[] VertexNormalsArray = new Vector3[vertNr];

            //Vertex Array Object
            Vbo = new float[6 * 4 * totalTriangles];

            int vertexId = 0;
            float len = 0;
            float row = 0;

            // boundary top
            for (int j = 0; j < mmCols; j++)
            {
                // Top border vertices sit at X 0 with height 0.
                VertsArray[vertexId++] = new Vector3(0, len, 0);
                len += scaleFactorCols;
            }

            // main meat
            for (int i = 0; i < mmRows; i++)
            {
                len = 0;
                for (int j = 0; j < mmCols; j++)
                {
                    VertsArray[vertexId++] = new Vector3(row, len, MillimiterData.data[i][j]);
                    len += scaleFactorCols;
                }
                row += scaleFactorRows;
            }
            // Steps back so that the bottom border shares the last data row's X.
            row -= scaleFactorRows;

            // bottom boundary            
            len = 0;
            for (int j = 0; j < mmCols; j++)
            {
                VertsArray[vertexId++] = new Vector3(row, len, 0);
                len += scaleFactorCols;
            }

            // Vertices to be connected
            int fid = 0;
            vertexId = 0;
            // Top border band, with colour 0 and height 0.
            for (int i = 0; i < lastNorvedex; i++)
            {
                Faces[fid++] = new Face(vertexId, vertexId + mmCols, vertexId + 1, 0, 0);
                Faces[fid++] = new Face(vertexId + 1, vertexId + mmCols, vertexId + mmCols + 1, 0, 0);
                vertexId += 1;
            }
            // Skips the last column so that vertexId points at the first data row.
            vertexId += 1;
            // Winter marker columns sit at two thirds and one third of the width, and each is
            // widened by one column when cols exceed 220. Example: 240 columns marks 160, 161, 79
            // and 80.
            int start_of_winter = (mmCols * 2) / 3;
            int end_of_winter = mmCols / 3;


            bool expanded_winter = false;

            if (MillimiterData.cols > 220)
                expanded_winter = true;

            // Main Meat
            for (int j = 0; j < mmRows - 1; j++)
            {
                var maskrow = MaskData.data[j];
                var mmrow = MillimiterData.data[j];
                for (int i = 0; i < mmCols - 1; i++)
                {
                    /// set default and overwrite
                    float norvedexType = 1;
                    // Colour codes: 1 untagged, 2 at least advisory, 3 at least fail, 4 below
                    // fail, and 5 winter marker. Tagged cells look up DepthsList[v-2].
                    var maskval = maskrow[i];

                    var depth = mmrow[i];
                    if (showWinterRegions)
                    {
                        if (
                            (i == start_of_winter) ||
                            ((true == expanded_winter) && ((i == start_of_winter + 1))) ||
                            ((true == expanded_winter) && ((i == end_of_winter - 1))) ||
                            (i == end_of_winter))
                        {
                            norvedexType = 5;
                        }
                        else
                        {
                            if (maskval >= 2)
                            {
                                double currentDepth = DepthsList[maskval - 2].depth;
                                if (currentDepth >= advisory)
                                    norvedexType = 2;
                                else if (currentDepth >= fail)
                                    norvedexType = 3;
                                else
                                    norvedexType = 4;
                            }
                        }
                    }
                    else
                    {
                        if (maskval >= 2)
                        {
                            double currentDepth = DepthsList[maskval - 2].depth;
                            if (currentDepth >= advisory)
                                norvedexType = 2;
                            else if (currentDepth >= fail)
                                norvedexType = 3;
                            else
                                norvedexType = 4;
                        }
                    }
                    // Both triangles of a quad take the colour and height of its top-left cell.
                    Faces[fid++] = new Face(vertexId, vertexId + mmCols, vertexId + 1, norvedexType,
                                                     depth);
                    Faces[fid++] = new Face(vertexId + 1, vertexId + mmCols, vertexId + mmCols + 1, norvedexType,
                                                     depth);
                    vertexId += 1;
                }
                // Skips the last column, which starts no quad.
                vertexId += 1;
            }

            // Boundary at the bottom
            for (int i = 0; i < mmCols - 1; i++)
            {
                // Bottom border band, with colour 0.
                Faces[fid++] = new Face(vertexId, vertexId + mmCols, vertexId + 1, 0, 0);
                Faces[fid++] = new Face(vertexId + 1, vertexId + mmCols, vertexId + mmCols + 1, 0, 0);
                vertexId += 1;
            }

            // Now Normalize
            int duplicatedVertsAddedOut = totalTriangles - 2 * mmCols;
            for (int i = 0; i < duplicatedVertsAddedOut; i++)
            {
                Face face = Faces[i];

                Vector3 vertN1 = VertsArray[face[1]];
                Vector3 vert1 = VertsArray[face[0]] - vertN1;
                Vector3 vert2 = VertsArray[face[2]] - vertN1;

                // The cross-product order sets which way the normal faces. Each face adds its
                // unnormalised normal to its three corners, so larger faces weigh more before
                // normalisation.
                Vector3 normal = Vector3.Cross(vert2, vert1);

                // Add triangle normal to connected faces normals
                VertexNormalsArray[face[0]] += normal;
                VertexNormalsArray[face[1]] += normal;
                VertexNormalsArray[face[2]] += normal;
            }

            // normalize Normals
            for (int i = 0; i < vertNr; i++)
            {
                // Each vertex normal is the sum of its face normals scaled to unit length.
                VertexNormalsArray[i] = Vector3.Normalize(VertexNormalsArray[i]);
            }

            int vboPos = 0;

            // Writes one face's three vertices as position, normal, colour and height, eight
            // floats each.
            void InsertFaceToVBO ( Face face )
            {
                for (int i = 0; i < 3; i++)
                {
                    Vector3 vert = VertsArray[face[i]];
                    Vector3 norm = VertexNormalsArray[face[i]];

                    Vbo[vboPos++] = vert.X;
                    Vbo[vboPos++] = vert.Y;
                    Vbo[vboPos++] = vert.Z;

                    Vbo[vboPos++] = norm.X;
                    Vbo[vboPos++] = norm.Y;
                    Vbo[vboPos++] = norm.Z;

                    Vbo[vboPos++] = face.Color;
                    Vbo[vboPos++] = face.Height;
                }
            }


            // Every face, border bands included, goes into Vbo, so TrianglesCount matches the
            // number written.
            for (int i = 0; i < totalTriangles; i++)
            {
                InsertFaceToVBO(Faces[i]);
            }
        }

        /// <summary>
        /// For each groove whose depth is under 0.01, stamps its tag in every row over a band of
        /// width columns centred on its x, clipped at both grid edges. Example: x 120 and width 30
        /// fill columns 105 to 134. Returns false only when DepthsList is empty; mismatched grids
        /// throw from CheckMats.
        /// </summary>
        private bool Fill_Bald_Regions ()
        {
            bool canFill = this.CheckMats() && DepthsList.Count() != 0;
            if (canFill)
            {
                // find 0's, get the average width and pad out
                for (int i = 0; i < DepthsList.Count(); i++)
                {
                    if (DepthsList[i].depth < 0.01)
                    {
                        int fillWidth = (int)DepthsList[i].width;
                        int fillStart = ((DepthsList[i].x - (fillWidth >> 1)));
                        if (fillStart < 0)
                        {
                            fillStart = 0;
                        }

                        for (int j = 0; j < MaskData.rows; j++)
                        {
                            for (int k = 0; k < fillWidth; k++)
                            {
                                if (k + fillStart >= MaskData.cols)
                                    break;
                                MaskData.data[j][k + fillStart] = (byte)(i + 2);
                            }
                        }
                    }
                }
            }
            return canFill;
        }
    }
}
