/*
 * Grows the groove labelling of a scan after seed points have been placed in the mask.
 * Post_Process_Mat_Bin gives disturbance cells (mask value 1) the tag of a groove whose column
 * span covers them. WiddenTreads spreads each seed's depth sideways along its row while the
 * surface stays close to the seed's height. ExpandTreads builds a new mask by casting each seed's
 * tag along its column and along a bounded stretch of its row. All three read and rewrite the
 * shared MaskData, DepthsData and MillimiterData grids by [row][column], so those grids must have
 * equal sizes; WiddenTreads enforces this through CheckMats.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using TreadReader.Geometry;

#endregion

namespace TreadReader.TyreAnalysis
{
    public partial class BaseFile
    {
        /// <summary>
        /// Works in two passes. The first pass records, for each tag (mask value v ≥ 2, index v-2),
        /// the narrowest column span [X, Y) that covers every cell with that tag in any row. The
        /// second pass relabels each cell with mask 1 that lies strictly inside one of those spans.
        /// Returns true whenever it finishes.
        /// </summary>
        private bool Post_Process_Mat_Bin ()
        {
            if (MaskData.rows <= 0 && MaskData.cols <= 0)
            {
                throw new System.Exception("Empty matrix");
            }

            // Indexed by tag index; X is the leftmost column seen and Y is one past the rightmost.
            var roiContainer = new List<Point<int>>();

            var nValues = 0;
            var counter = 0; // Debugging

            for (int i = 0; i < MaskData.rows; i++)
            {
                int j = 0;

                /// loop through 
                while (j < MaskData.cols)
                {
                    int val = MaskData.data[i][j];

                    // Values 0 and 1 are not groove tags; cells with value 1 are handled in the
                    // second pass.
                    if (val > 1)
                    {
                        int tag = val - 2;

                        if (tag < 0)
                        {
                            new Exception("This should not be possible");
                        }
                        else if (roiContainer.Count() <= tag)
                        {
                            // A tag can appear before lower ones, so missing slots are padded with
                            // the span (cols-1, 0). Because X starts at the far right and Y at
                            // zero, the first real cell of that tag widens the span in both
                            // directions. Example: tag index 2 seen first at column 40 with an
                            // empty list pads slots 0 and 1, then adds (40, 41).
                            while (roiContainer.Count() < tag)
                            {
                                roiContainer.Add(new Point<int>(MaskData.cols - 1, 0));
                            }
                            roiContainer.Add(new Point<int>(j, j + 1));
                        }
                        else
                        {
                            if (roiContainer.Count() < (tag + 1))
                            {
                                new Exception("This should not be possible");
                            }

                            // Widens an existing span: X moves left to j, and Y moves to one past
                            // j when j lies beyond the current end.
                            if (j < roiContainer[tag].X)
                            {
                                roiContainer[tag].X = j;
                            }
                            if (j > roiContainer[tag].Y)
                            {
                                roiContainer[tag].Y = j + 1;
                            }
                        }
                    }
                    j++;
                    counter++;
                }
            }

            // remove once
            nValues = roiContainer.Count();

            // Second pass. Both comparisons are strict, so a span (40, 46) claims only columns 41
            // to 45 for its disturbance cells.
            for (int i = 0; i < MaskData.rows; i++)
            {
                for (int j = 0; j < MaskData.cols; j++)
                {
                    // is a disturbance in a valid area
                    if (MaskData.data[i][j] == 1)
                    {
                        for (int k = 0; k < nValues; k++)
                        {
                            if (j > roiContainer[k].X && j < roiContainer[k].Y)
                            {
                                MaskData.data[i][j] = (byte)(k + 2);
                                // The first span that contains the cell wins, so where spans
                                // overlap the lower tag is used.
                                break;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a fresh depth grid from the seeds in DepthsData. Each seed keeps its depth, and
        /// neighbours along its row take the seed's tag and a depth reduced by how much higher they
        /// sit, as long as that rise stays within dp_ratio_to_fill of the seed depth. Only cells
        /// written here survive, because the new grid replaces DepthsData at the end. Seeds are
        /// read from the old DepthsData, so filled cells never act as seeds, but their mask tags
        /// change in place during the scan.
        /// </summary>
        private void WiddenTreads ( float dp_ratio_to_fill = 0.05f )
        {
            // Throws if the three grids are empty or differ in size.
            CheckMats();

            /// new depth data matrix
            var nMatDepthData = new Matrix<float>(MillimiterData.size());

            // threshold at certain level
            var thh = pCloud_Low + 5;

            // The tag index is checked against this count before DepthsList is indexed below.
            var numtags = DepthsList.Count();

            for (int i = 0; i < DepthsData.rows; i++)
            {
                for (int j = 0; j < DepthsData.cols; j++)
                {
                    float valDepth = DepthsData.data[i][j];
                    float valMM = MillimiterData.data[i][j];
                    byte valTag = MaskData.data[i][j];

                    // A seed needs a positive depth, any mask mark, and a height above thh.
                    if (valDepth <= 0) continue;
                    if (valTag <= 0) continue;
                    if (valMM <= thh) continue;
                    // Tags whose groove depth is under 0.01 are skipped here; Fill_Bald_Regions
                    // stamps those regions instead.
                    if (valTag > 1 && valTag - 2 < numtags && DepthsList[valTag - 2].depth < 0.01)
                    {
                        continue; // dont fill up zero depth regions
                    }

                    if (valDepth > 0)
                    {
                        // start_point is where both fills begin. It stays at the seed column
                        // unless the groove search below moves it.
                        int rowStart = j;
                        int start_point = rowStart;
                        nMatDepthData.data[i][j] = valDepth;
                        int indx_left = j - 1;
                        int indx_right = j + 1;

                        // The left search only stops on an unmarked cell or column 0.
                        while (indx_left >= 0 && MaskData.data[i][indx_left] > 0)
                        {
                            if ((indx_left = indx_left - 1) <= 0)
                                break;
                        }

                        // Right bound: the first unmarked column right of the seed, or the last
                        // column.
                        while (indx_right < MaskData.cols && MaskData.data[i][indx_right] > 0)
                        {
                            if ((indx_right = indx_right + 1) >= MaskData.cols)
                                break;
                        }

                        // The groove search runs only when the marked run is closed by unmarked
                        // cells on both sides and touches neither border.
                        if (indx_left > 0 && indx_right < (MaskData.cols))
                        {
                            int gapSize = indx_right - indx_left;
                            if (gapSize < 0) gapSize = 0;

                            /// if this is atleast not too white, find the lowest point 
                            /// and get highest peak right
                            // Fill the empty
                            // i need largest gap to be able to fill;
                            var maxHeightGrooveLeftRight = 0f;
                            var loc_d = -1;

                            // fill from left to Treadheight
                            // fill from right to Treadheight
                            // tag from right to treadheight
                            var prevHeight = valMM - 1;
                            for (int curr = indx_left; curr < indx_right; curr++)
                            {
                                var currHeight = MillimiterData.data[i][curr];

                                if ((prevHeight < currHeight) && (currHeight < pCloud_High))
                                {
                                    if (currHeight < maxHeightGrooveLeftRight)
                                    {
                                        loc_d = curr;
                                        maxHeightGrooveLeftRight = currHeight;
                                    }
                                }
                            }

                            if ((loc_d > 0) && (loc_d < gapSize))
                            {
                                valMM = maxHeightGrooveLeftRight;
                                start_point = indx_left + loc_d;
                            }
                        }

                        // Rightward fill. tempL is the neighbour's rise above the reference
                        // height, capped at the seed depth. Example with ratio 0.25 and depth 4: a
                        // neighbour 0.6 higher gets depth 3.4, one lower gets the full 4, and one
                        // 1.5 higher stops the fill. Unless the reference was moved, the seed
                        // column has tempL 0 and is rewritten with its own depth.
                        for (int k = start_point; k < indx_right; k++)
                        {
                            var filler = MillimiterData.data[i][k];
                            var tempL = filler - valMM;
                            tempL = tempL > valDepth ? valDepth : tempL;

                            if (true == (tempL <= dp_ratio_to_fill * valDepth) &&
                                true == (filler > thh))
                            {
                                nMatDepthData.data[i][k] = valDepth - (tempL < 0 ? 0 : tempL);
                                // The neighbour takes the seed's tag in MaskData at once, which
                                // later seeds in the same row see when they search for their
                                // bounds.
                                MaskData.data[i][k] = MaskData.data[i][j];

                                continue;
                            }

                            break;

                        }

                        // Leftward fill runs the same test from start_point down to just past
                        // indx_left; the start column is visited by both loops.
                        for (int k = start_point; k > indx_left; k--)
                        {
                            var filler = MillimiterData.data[i][k];
                            var tempL = filler - valMM;
                            tempL = tempL > valDepth ? valDepth : tempL;
                            if (true == (tempL <= dp_ratio_to_fill * valDepth) &&
                                true == (filler > thh))
                            {
                                nMatDepthData.data[i][k] = valDepth - (tempL < 0 ? 0 : tempL);
                                MaskData.data[i][k] = MaskData.data[i][j];

                                continue;
                            }

                            break;
                        }
                    }
                }
            }

            // set the new depth data as the depth matrix
            DepthsData = nMatDepthData;
        }

        /// <summary>
        /// Expand into the valleys.
        /// </summary>
        private void ExpandTreads ()
        {
            // Writes into a zeroed mask, so any cell no seed reaches ends with 0. A seed cell is
            // written only when another seed reaches it. The new grid replaces MaskData at the
            // end.
            var nMatDepthData = new Matrix<byte>(MaskData.size());

            // threshold at certain level
            var thh = pCloud_Low + 5;
            var numTags = DepthsList.Count();

            for (int i = 0; i < DepthsData.rows; i++)
            {
                for (int j = 0; j < DepthsData.cols; j++)
                {
                    float valDepth = DepthsData.data[i][j];
                    var valMM = MillimiterData.data[i][j];
                    byte valMask = MaskData.data[i][j];

                    if (valDepth <= 0) continue;
                    if (valMask <= 0) continue;
                    if (valMM <= thh) continue;
                    if (valDepth <= 0) continue;
                    // Same zero-depth exclusion as in WiddenTreads.
                    if (valMask > 1 && valMask - 2 < numTags && DepthsList[valMask - 2].depth < 0.01)
                    {
                        continue; // dont fill up zero depth regions
                    }

                    // A cell qualifies when it lies no more than half the seed depth below the
                    // seed's height; higher cells always qualify. Example: with seed height 10 and
                    // depth 6, a cell at 8 (2 lower) is tagged and a cell at 6 (4 lower) is not.
                    float valDepthDiv2 = valDepth / 2;

                    int lstLimit;
                    /// go up column
                    for (int k = (i - 1); k > 0; k--)
                    {
                        // The column walks do not stop at a failing cell. Every qualifying cell
                        // from row i-1 up to row 1 is tagged, and later seeds overwrite earlier
                        // tags.
                        var valDiff = valMM - MillimiterData.data[k][j];
                        if (!(valDiff > valDepthDiv2))
                        {
                            nMatDepthData.data[k][j] = valMask;
                        }
                    }

                    /// go down column
                    int lastRow = DepthsData.rows - 1;
                    // The downward walk covers rows i+1 to rows-2.
                    for (int k = (i + 1); k < lastRow; k++)
                    {
                        var valDiff = valMM - MillimiterData.data[k][j];
                        if (!(valDiff > valDepthDiv2))
                        {
                            nMatDepthData.data[k][j] = valMask;
                        }
                    }

                    /// go right along the row
                    int maxCount = MAX_DEPTHS_PER_TREAD;
                    int goOverCount = 0;
                    lstLimit = DepthsData.cols - 1;

                    // Row walks are limited to MAX_DEPTHS_PER_TREAD cells in each direction and
                    // stop before the last and first columns.
                    for (int k = (j + 1); k < lstLimit; k++, goOverCount++)
                    {
                        if (goOverCount >= maxCount)
                            break;

                        var valDiff = valMM - MillimiterData.data[i][k];
                        if (!(valDiff > valDepthDiv2))
                        {
                            nMatDepthData.data[i][k] = valMask;
                        }
                    }

                    /// go left along the row
                    goOverCount = 0;
                    for (int k = (j - 1); k > 0; k--, goOverCount++)
                    {
                        if (goOverCount >= maxCount)
                            break;

                        var valDiff = valMM - MillimiterData.data[i][k];
                        if (!(valDiff > valDepthDiv2))
                        {
                            nMatDepthData.data[i][k] = valMask;
                        }
                    }
                }
            }

            // set the new mask data as the mask matrix
            MaskData = nMatDepthData;
        }
    }
}
