using System.Collections.Generic;
using System.Linq;
using TreadReader.Geometry;
using TreadReader.Render;
using TreadReader.TyreAnalysis;

namespace TreadReader.HandHeld
{
    public class AnalysisSettings
    {
        /// <summary>Height in mm a column average must lie below the tread surface to be groove.</summary>
        public float MinGrooveDepth = 1f;
        /// <summary>Narrowest groove and narrowest rib between grooves, in columns.</summary>
        public int MinGrooveWidth = 3;
        public int MinRibWidth = 3;
        /// <summary>Columns of rib on each side of a groove that give the local tread surface.</summary>
        public int RibSampleWidth = 5;
        /// <summary>False when the scan was already cleaned by PreAnalysisCleanScan.</summary>
        public bool CleanScan = true;

        public string SetLogPath { get; set; }

        /// <summary>
        /// Slow scans carry more noise per row, so a groove must stand out more.
        /// </summary>
        public void SetupAnalysisForSlowSpeed()
        {
            MinGrooveDepth = 1.5f;
        }

        public void SetupAnalysisForAlreadyCleanedScan()
        {
            CleanScan = false;
        }
    }

    /// <summary>
    /// Summer tread analysis of a height map (mm, rows along the scan, columns across the tread).
    /// </summary>
    public class Analysis
    {
        /// <summary>
        /// Inclusive bounds of the part of a scan that holds tyre data.
        /// </summary>
        public class Roi
        {
            public int Left, Right, Top, Bottom;

            public Roi(int left, int right, int top, int bottom)
            {
                Left = left;
                Right = right;
                Top = top;
                Bottom = bottom;
            }
        }

        public static void PreAnalysisCleanScan(Matrix<float> mm)
        {
            var roi = new Roi(0, mm.cols - 1, 0, mm.rows - 1);
            UpdateRoiWithDataBounds(mm, roi);
            RemoveNegativeDepths(mm, roi);
            RemoveNoisyScanSides(mm, roi);
        }

        /// <summary>
        /// Narrows roi to the rows and columns that hold any positive value.
        /// </summary>
        public static void UpdateRoiWithDataBounds(Matrix<float> mm, Roi roi)
        {
            int top = int.MaxValue, bottom = -1, left = int.MaxValue, right = -1;
            for (int r = roi.Top; r <= roi.Bottom; r++)
                for (int c = roi.Left; c <= roi.Right; c++)
                    if (mm.data[r][c] > 0)
                    {
                        if (r < top) top = r;
                        bottom = r;
                        if (c < left) left = c;
                        if (c > right) right = c;
                    }
            if (bottom < 0)
                return;
            roi.Top = top;
            roi.Bottom = bottom;
            roi.Left = left;
            roi.Right = right;
        }

        public static void RemoveNegativeDepths(Matrix<float> mm, Roi roi)
        {
            for (int r = roi.Top; r <= roi.Bottom; r++)
                for (int c = roi.Left; c <= roi.Right; c++)
                    if (mm.data[r][c] < 0)
                        mm.data[r][c] = 0;
        }

        /// <summary>
        /// Clears the side columns, from each edge inwards, that have data in fewer than half of
        /// the rows, and moves roi in past them.
        /// </summary>
        public static void RemoveNoisyScanSides(Matrix<float> mm, Roi roi)
        {
            int half = (roi.Bottom - roi.Top + 1) / 2;
            bool Noisy(int c) => Enumerable.Range(roi.Top, roi.Bottom - roi.Top + 1).Count(r => mm.data[r][c] > 0) < half;
            void Clear(int c) { for (int r = roi.Top; r <= roi.Bottom; r++) mm.data[r][c] = 0; }

            while (roi.Left < roi.Right && Noisy(roi.Left)) Clear(roi.Left++);
            while (roi.Right > roi.Left && Noisy(roi.Right)) Clear(roi.Right--);
        }

        /// <summary>
        /// Finds the grooves from the column averages, then measures each groove every few rows
        /// against the ribs beside it. regionDepths gets one depth per groove (the median of its
        /// points), allTreadDepths the points, and mask 1 on the groove cells.
        /// </summary>
        public void RunAnalysis(Matrix<float> mm, AnalysisSettings settings, Matrix<byte> mask,
                                ref List<TreadDepth> regionDepths, ref List<List<TreadDepth>> allTreadDepths)
        {
            if (settings.CleanScan)
                PreAnalysisCleanScan(mm);

            int rows = mm.rows, cols = mm.cols;
            var profile = new float[cols];
            for (int c = 0; c < cols; c++)
            {
                float sum = 0;
                int n = 0;
                for (int r = 0; r < rows; r++)
                    if (mm.data[r][c] > 0) { sum += mm.data[r][c]; n++; }
                profile[c] = n > 0 ? sum / n : 0;
            }

            var levels = profile.Where(v => v > 0).OrderBy(v => v).ToList();
            if (levels.Count == 0)
                return;
            float ribLevel = levels[levels.Count * 3 / 4] - settings.MinGrooveDepth;

            // Grooves must lie between ribs: the falling shoulders at the scan sides are no groove.
            int firstRib = System.Array.FindIndex(profile, v => v >= ribLevel);
            int lastRib = System.Array.FindLastIndex(profile, v => v >= ribLevel);
            var groove = profile.Select((v, c) => v > 0 && v < ribLevel && c > firstRib && c < lastRib ? 1f : 0f).ToArray();
            var rois = ROI.ROI_Simple(groove, settings.MinGrooveWidth, settings.MinRibWidth, BaseFile.N_MAX_TREADS)
                .Where(g => groove[g.Start] > 0 && g.End > g.Start)
                .Take(BaseFile.N_MAX_TREADS);

            int step = System.Math.Max(1, (rows + BaseFile.MAX_DEPTHS_PER_TREAD - 1) / BaseFile.MAX_DEPTHS_PER_TREAD);
            foreach (var g in rois)
            {
                int width = g.End - g.Start;
                var points = new List<TreadDepth>();
                var surfaces = new float[rows];
                for (int r = 0; r < rows; r++)
                {
                    float[] row = mm.data[r];
                    var ribs = Enumerable.Range(g.Start - settings.RibSampleWidth, settings.RibSampleWidth)
                        .Concat(Enumerable.Range(g.End, settings.RibSampleWidth))
                        .Where(c => c >= 0 && c < cols && row[c] > 0).Select(c => row[c]).ToList();
                    int x = -1;
                    for (int c = g.Start; c < g.End; c++)
                        if (row[c] > 0 && (x < 0 || row[c] < row[x])) x = c;
                    if (ribs.Count == 0 || x < 0)
                        continue;

                    surfaces[r] = ribs.Average();
                    float depth = surfaces[r] - row[x];
                    if (r % step == 0 && depth > 0 && points.Count < BaseFile.MAX_DEPTHS_PER_TREAD)
                        points.Add(new TreadDepth(x, r, (double)width, (double)depth));
                }
                if (points.Count == 0)
                    continue;

                for (int r = 0; r < rows; r++)
                    for (int c = g.Start; c < g.End; c++)
                        if (mm.data[r][c] > 0 && mm.data[r][c] < surfaces[r] - settings.MinGrooveDepth / 2)
                            mask.data[r][c] = 1;

                var sorted = points.Select(p => p.depth).OrderBy(d => d).ToList();
                regionDepths.Add(new TreadDepth(sorted[sorted.Count / 2], width, (g.Start + g.End) / 2, rows / 2));
                allTreadDepths.Add(points);
            }
            Logger.AddLog("Analysis of " + settings.SetLogPath + ": " + regionDepths.Count + " grooves", true);
        }
    }
}
