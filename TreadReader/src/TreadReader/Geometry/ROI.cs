/*
 * Splits a one-dimensional row of byte or float samples into runs of white (strictly positive)
 * values. ROI_Simple alternates the _White and _Black scanners to walk run, gap, run. It keeps
 * each run as a LineROI from its first white index to the index that ends it, drops runs shorter
 * than n_white, and bridges gaps shorter than n_black.
 */
using System;
using System.Collections.Generic;

namespace TreadReader.Geometry
{
    /// <summary>
    /// Region of interest functions class
    /// </summary>
    public static class ROI
    {
        /// <summary>
        /// Only strictly positive values count as white, so zero and negative values are dark.
        /// </summary>
        public static bool IsWhite(byte src)
        {
            return src > 0;
        }

        public static bool IsWhite(float src)
        {
            return src > 0;
        }

        /// <summary>
        /// Element types with no dedicated overload bind here and throw FormatException.
        /// </summary>
        public static bool IsWhite<T>(T a)
        {
            throw new FormatException();
        }

        /// <summary>
        /// Returns the first white index in [index, maxIndex), or -1 if there is none; maxIndex
        /// itself is never read.
        /// </summary>
        public static int _White(Span<float> src, int index, int maxIndex)
        {
            for (; index < maxIndex; index++)
                if (IsWhite(src[index]))
                    return index;
            return -1;
        }

        public static int _Black(Span<float> src, int index, int maxIndex)
        {
            for (; index < maxIndex; index++)
                if (!IsWhite(src[index]))
                    return index;
            return -1;
        }

        public static int _White(Span<byte> src, int index, int maxIndex)
        {
            for (; index < maxIndex; index++)
                if (IsWhite(src[index]))
                    return index;
            return -1;
        }

        public static int _Black(Span<byte> src, int index, int maxIndex)
        {
            for (; index < maxIndex; index++)
                if (!IsWhite(src[index]))
                    return index;
            return -1;
        }

        /// <summary>
        /// Trace with n_white=2, n_black=2, maxRois=5 over [0,1,1,0,0,0,1,1,1,0]: start is 1, the
        /// first dark sample is at 3 and the next white at 6, so the gap is 3 and the run is 2, and
        /// (1,3) is added. No dark sample follows 6, so (6,9) is added.
        /// </summary>
        public static List<LineROI> ROI_Simple(Span<float> src, int n_white, int n_black, int maxRois)
        {
            var ret = new List<LineROI>();
            // Scans stop before the last index, which serves only as the closing position of a run
            // that reaches the end.
            int maxIndex = src.Length - 1;
            int rois = 0;
            int index = 0;
            int endBlack = 0;

            int start = _White(src, index, maxIndex);
            if (start < 0)
                return ret;

            index = start + 1;

            // The loop goes on while rois is below maxRois, so at most maxRois regions can be
            // added.
            while (maxRois > rois && maxIndex > index)
            {
                endBlack = _Black(src, index, maxIndex);
                // Past the last white run, no dark sample ends it, so the run is closed at the
                // end of the scanned range.
                if (endBlack < 0)
                    if (IsWhite(src[index - 1]))
                        endBlack = maxIndex;

                // When endBlack equals maxIndex, this steps past the scanned range, so the next
                // white search returns -1.
                index = endBlack + 1;

                int startWhite = _White(src, index, maxIndex);
                if (startWhite < 0)
                {
                    // With no later run, the pending run is kept only if endBlack minus start
                    // reaches n_white.
                    if (n_white > endBlack - start)
                        break;

                    ret.Add(new LineROI(start, endBlack));
                    rois++;
                    break;
                }

                index = startWhite + 1;

                // A gap shorter than n_black leaves start unchanged, so the next pass extends the
                // same run across the gap.
                if (n_black <= (startWhite - endBlack))
                {
                    if (n_white <= endBlack - start)
                    {
                        ret.Add(new LineROI(start, endBlack));
                        rois++;
                    }
                    start = startWhite;
                }
            }

            // If no region was accepted, the pending run is added without the n_white check,
            // unless it began at index 0.
            if (start > 0 && rois <= 0)
            {
                endBlack = endBlack > 0 ? endBlack : maxIndex;
                ret.Add(new LineROI(start, endBlack));
            }

            return ret;
        }

        /// <summary>
        /// Same logic as the float overload, for byte samples.
        /// </summary>
        public static List<LineROI> ROI_Simple(Span<byte> src, int n_white, int n_black, int maxRois)
        {
            var ret = new List<LineROI>();
            int maxIndex = src.Length - 1;
            int rois = 0;
            int index = 0;
            int endBlack = 0;

            int start = _White(src, index, maxIndex);
            if (start < 0)
                return ret;

            index = start + 1;

            while (maxRois > rois && maxIndex > index)
            {
                endBlack = _Black(src, index, maxIndex);
                if (endBlack < 0)
                    if (IsWhite(src[index - 1]))
                        endBlack = maxIndex;

                index = endBlack + 1;

                int startWhite = _White(src, index, maxIndex);
                if (startWhite < 0)
                {
                    if (n_white > endBlack - start)
                        break;

                    ret.Add(new LineROI(start, endBlack));
                    rois++;
                    break;
                }

                index = startWhite + 1;

                if (n_black <= (startWhite - endBlack))
                {
                    if (n_white <= endBlack - start)
                    {
                        ret.Add(new LineROI(start, endBlack));
                        rois++;
                    }
                    start = startWhite;
                }
            }

            if (start > 0 && rois <= 0)
            {
                endBlack = endBlack > 0 ? endBlack : maxIndex;
                ret.Add(new LineROI(start, endBlack));
            }

            return ret;
        }
    }
}
