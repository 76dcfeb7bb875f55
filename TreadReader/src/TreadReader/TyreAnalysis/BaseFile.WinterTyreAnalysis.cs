/*
 * Turns the millimetre height scan into a winter-tyre groove mask, a per-cell depth matrix and
 * three regional depths. WinterAnalysis runs the steps in order: it cleans MillimiterData in
 * place, then splits cells into groove and surface by comparing each one with its column and row
 * averages. It narrows the columns with GetRoiWithoutSlopedSides and rebuilds a continuous surface
 * over the grooves with HorizontalBridges and then VerticalBridges. Groove cells are cleared of
 * specks and short runs, given a depth equal to the bridged surface minus their own height, and
 * tagged 2, 3 or 4 by column third. MaskData, DepthsData and DepthsList are all replaced with new
 * objects, and the closing steps, such as RemoveBottom, crop those shared fields, so they must run
 * after all three are built.
 */
#region

using System.Collections.Generic;
using System.Linq;
using TreadReader.Geometry;
using TreadReader.Render;

#endregion

namespace TreadReader.TyreAnalysis
{
    public partial class BaseFile
    {
        /// <summary>
        /// Splits the scan into three equal column regions, finds the dark grooves in each, and
        /// sets DepthsList to one average depth per region.
        /// </summary>
        public void WinterAnalysis ()
        {
            // Right and Bottom are the last column and row rather than counts, which is why the
            // loops over the roi use <= on them.
            HandHeld.Analysis.Roi roi = new HandHeld.Analysis.Roi(0, MillimiterData.cols - 1, 0,
                MillimiterData.rows - 1);


            // The clean-up works in place on MillimiterData and may narrow the roi.
            CleanupWinterTyreData(MillimiterData, roi);

            // Mean of the positive heights in each column over the roi rows, ignoring zeros; for
            // example 2, 0 and 4 give 3. Columns outside the roi keep 0.
            float[] norvedexAvgs = new float[MillimiterData.cols];
            for (int norvedex = roi.Left; norvedex <= roi.Right; norvedex++)
            {
                float tempAvg = 0;
                float numVals = 0;
                for (int row = roi.Top; row <= roi.Bottom; row++)
                {
                    float mmVal = MillimiterData.data[row][norvedex];
                    if (mmVal > 0)
                    {
                        tempAvg += mmVal;
                        numVals += 1;
                    }
                }
                if (numVals > 0)
                {
                    // Columns with no positive value keep an average of zero.
                    norvedexAvgs[norvedex] = (tempAvg / numVals);
                }
            }

            // With one chunk it covers every column; more chunks would add one to each start and
            // leave out the column between chunks.
            const int numChunks = 1;
            int widthChunk = MillimiterData.cols / numChunks;
            // chunkEnd is exclusive and is used with < below, while the roi bounds are inclusive.
            int[] chunkStart = new int[numChunks];
            int[] chunkEnd = new int[numChunks];
            for (int i = 0; i < numChunks; i++)
            {
                if (i == 0)
                {
                    chunkStart[0] = 0;
                }
                else
                {
                    chunkStart[i] = chunkStart[i - 1] + 1;
                }
                if (i == numChunks - 1)
                {
                    chunkEnd[i] = MillimiterData.cols;
                }
                else
                {
                    chunkEnd[i] = chunkStart[i] + widthChunk;
                }
            }

            // Row means run over every column of the chunk, not only the roi columns, and rows
            // outside the roi keep 0.
            var rowAvgs = new float[MillimiterData.rows];
            for (int chunkIter = 0; chunkIter < numChunks; chunkIter++)
            {
                for (int row = roi.Top; row <= roi.Bottom; row++)
                {
                    float tempAvg = 0;
                    float numVals = 0;
                    for (int norvedex = chunkStart[chunkIter]; norvedex < chunkEnd[chunkIter]; norvedex++)
                    {
                        float mmVal = MillimiterData.data[row][norvedex];
                        if (mmVal > 0)
                        {
                            tempAvg += mmVal;
                            numVals += 1;
                        }
                    }
                    if (numVals > 0)
                    {
                        rowAvgs[row] = (tempAvg / numVals);
                    }
                }
            }

            // Each roi cell is written into exactly one of the two matrices and the other keeps 0;
            // a height of zero is stored as zero, so it counts in neither. Outside the roi both
            // matrices stay zero.
            var thresholdMat = new TreadReader.Geometry.Matrix<float>(MillimiterData.rows, MillimiterData.cols);
            var depthMat = new TreadReader.Geometry.Matrix<float>(MillimiterData.rows, MillimiterData.cols);
            for (int row = roi.Top; row <= roi.Bottom; row++)
            {
                float[] mmFRow = MillimiterData.data[row];
                float[] tRow = thresholdMat.data[row];
                float[] dRow = depthMat.data[row];
                for (int norvedex = roi.Left; norvedex <= roi.Right; norvedex++)
                {
                    float mmVal = mmFRow[norvedex];
                    // A cell lower than its row or column average is treated as groove; the others
                    // as tread surface.
                    if (norvedexAvgs[norvedex] > mmVal || rowAvgs[row] > mmVal)
                    {
                        tRow[norvedex] = mmVal;
                    }
                    else
                    {
                        dRow[norvedex] = mmVal;
                    }
                }
            }

            // Only newRoiLeft and newRoiRight are passed on by reference, so top and bottom stay
            // at the roi bounds and the trim below only removes columns.
            int newRoiTop = roi.Top;
            int newRoiBottom = roi.Bottom;
            int newRoiLeft = roi.Left;
            int newRoiRight = roi.Right;

            // Moves the left and right bounds in past sloped shoulders; the 1/20 margin then trims
            // a little more.
            GetRoiWithoutSlopedSides(MillimiterData, roi, ref newRoiLeft, ref newRoiRight);

            // For example bounds of 20 and 260 give a margin of 12, which keeps columns 32 to 248
            // in the two matrices.
            int boundarySize = (newRoiRight - newRoiLeft) / 20;
            int newSmallerLeft = newRoiLeft + boundarySize;
            int newSmallerRight = newRoiRight - boundarySize;

            // Clearing both matrices outside the narrowed band means the bridging and the mask
            // built next both ignore the sloped shoulders and the margin.
            for (int row = roi.Top; row <= roi.Bottom; row++)
            {
                float[] tRow = thresholdMat.data[row];
                float[] dRow = depthMat.data[row];
                for (int norvedex = roi.Left; norvedex <= roi.Right; norvedex++)
                {
                    if (row < newRoiTop || row > newRoiBottom ||
                        norvedex < newSmallerLeft || norvedex > newSmallerRight)
                    {
                        tRow[norvedex] = 0;
                        dRow[norvedex] = 0;
                    }
                }
            }

            /// round 1 to bridge the gaps caused by clipping
            var newTemMat = HorizontalBridges(depthMat);
            // depthMat holds only surface cells; bridging it across rows and then down columns
            // gives an estimate of the surface height above each groove, which newTemMat2 supplies
            // when depths are taken below.
            var newTemMat2 = VerticalBridges(newTemMat);

            // Make a Matrix with the Depth Values

            MaskData = new Matrix<byte>(MillimiterData.rows, MillimiterData.cols);
            // Cells between newRoiLeft and newSmallerLeft, and past newSmallerRight, are already
            // zero in thresholdMat, so only the trimmed band is marked 255.
            for (int i = newRoiTop; i <= newRoiBottom; i++)
            {
                float[] tempFloatRow = thresholdMat.data[i];

                for (int j = newRoiLeft; j <= newRoiRight; j++)
                {
                    if (tempFloatRow[j] > 0)
                    {
                        MaskData.data[i][j] = 255;
                    }
                }
            }

            /// line cleaning, make sure the lines are thick enough
            
            int numRemoved = 0; 

            // Reads come from a copy, so cells cleared here do not change the neighbour counts of
            // later cells.
            var MaskMat2 = MaskData.Clone();

            // Starting two in from the top and left, and stopping two short of the bottom and of
            // the narrowed right edge, keeps every 5 by 5 read inside the matrix; cells within two
            // of those edges are never thinned here.
            var adjNewRoiBottom = newRoiBottom - 2;
            var adjNewRoiRight = newSmallerRight - 2;

            for (int i = newRoiTop + 2; i < (adjNewRoiBottom); i++)
            {
                byte[] old2Mask = MaskMat2.data[i - 2];
                byte[] oldMask = MaskMat2.data[i - 1];
                byte[] curMask = MaskMat2.data[i];
                byte[] newMask = MaskMat2.data[i + 1];
                byte[] new2Mask = MaskMat2.data[i + 2];

                for (int j = newRoiLeft + 2; j < (adjNewRoiRight); j++)
                {
                    if (curMask[j] > 0)
                    {
                        // Counts the centre plus each of the other 24 block cells that is marked;
                        // a one-cell-wide vertical line gives 5 and is cleared, while a
                        // two-cell-wide one gives 10 and stays.
                        int numPixFilled = 1;
                        if (old2Mask[j - 2] > 0) { numPixFilled += 1; }
                        if (old2Mask[j - 1] > 0) { numPixFilled += 1; }
                        if (old2Mask[j] > 0) { numPixFilled += 1; }
                        if (old2Mask[j + 1] > 0) { numPixFilled += 1; }
                        if (old2Mask[j + 2] > 0) { numPixFilled += 1; }

                        if (oldMask[j - 2] > 0) { numPixFilled += 1; }
                        if (oldMask[j - 1] > 0) { numPixFilled += 1; }
                        if (oldMask[j] > 0) { numPixFilled += 1; }
                        if (oldMask[j + 1] > 0) { numPixFilled += 1; }
                        if (oldMask[j + 2] > 0) { numPixFilled += 1; }

                        if (curMask[j - 2] > 0) { numPixFilled += 1; }
                        if (curMask[j - 1] > 0) { numPixFilled += 1; }
                        if (curMask[j + 1] > 0) { numPixFilled += 1; }
                        if (curMask[j + 2] > 0) { numPixFilled += 1; }

                        if (newMask[j - 2] > 0) { numPixFilled += 1; }
                        if (newMask[j - 1] > 0) { numPixFilled += 1; }
                        if (newMask[j] > 0) { numPixFilled += 1; }
                        if (newMask[j + 1] > 0) { numPixFilled += 1; }
                        if (newMask[j + 2] > 0) { numPixFilled += 1; }

                        if (new2Mask[j - 2] > 0) { numPixFilled += 1; }
                        if (new2Mask[j - 1] > 0) { numPixFilled += 1; }
                        if (new2Mask[j] > 0) { numPixFilled += 1; }
                        if (new2Mask[j + 1] > 0) { numPixFilled += 1; }
                        if (new2Mask[j + 2] > 0) { numPixFilled += 1; }

                        // A marked cell with fewer than 7 marked cells in its 5 by 5 block,
                        // counting itself, is too thin to be a groove.
                        if (numPixFilled < 7)
                        {
                            // Line to remove
                            MaskData.data[i][j] = 0;
                            numRemoved += 1;
                        }
                    }
                }
            }

            for (int row = newRoiTop; row <= newRoiBottom; row++)
            {
                byte[] rowMask = MaskData.data[row];
                for (int norvedex = newRoiLeft; norvedex < newRoiRight; norvedex++)
                {
                    if (rowMask[norvedex] > 0)
                    {
                        // curNorvedex ends one past the run, at the first unmarked cell or at
                        // newRoiRight, so the run covers norvedex to curNorvedex - 1.
                        int curNorvedex = norvedex + 1;
                        while (curNorvedex < newRoiRight && rowMask[curNorvedex] > 0)
                        {
                            curNorvedex += 1;
                        }
                        int tempNum = 0;
                        float tempSum = 0;
                        for (int i = norvedex; i < curNorvedex; i++)
                        {
                            tempSum += MillimiterData.data[row][i];
                            tempNum += 1;
                        }
                        if (tempNum > 0)
                        {
                            tempSum = tempSum / tempNum;
                        }
                        // For a run with heights 2, 3 and 4 the mean is 3, so one cell lies above
                        // it and the first cell of the run is cleared once.
                        for (int i = norvedex; i < curNorvedex; i++)
                        {
                            if (MillimiterData.data[row][i] > tempSum)
                            {
                                // Only the first cell of the run is cleared for each cell above
                                // the run's mean, not that cell.
                                MaskData.data[row][norvedex] = 0;
                                numRemoved += 1;
                            }
                        }
                        // norvedex + 1 and then the loop step skip two cells past the end of the run.
                        norvedex = curNorvedex + 1;
                    }
                }
            }

            // Scans each column from top to bottom; after a run is handled, row is set to curRow +
            // 1 and the loop step moves it one further.
            int minDist = 2;
            for (int norvedex = newRoiLeft; norvedex < newRoiRight; norvedex++)
            {
                for (int row = newRoiTop + 1; row < newRoiBottom; row++)
                {
                    if (MaskData.data[row][norvedex] > 0)
                    {
                        // curRow is advanced before the test, so it ends one past the first
                        // unmarked row; for a lone marked cell at row r, the loop reads r + 1,
                        // finds zero and stops at r + 2, giving curRow - row of 2.
                        int curRow = row + 1;
                        while (curRow < newRoiBottom)
                        {
                            var MaskD = MaskData.data;
                            int idx = curRow++;
                            if (MaskD[idx][norvedex] == 0)
                            {
                                break;
                            }
                        }
                        // Vertical runs of two cells or fewer are cleared.
                        if (curRow - row <= minDist)
                        {
                            /// to remove the above lines
                            for (int i = row; i < curRow; i++)
                            {
                                MaskData.data[i][norvedex] = 0;
                            }
                        }
                        row = curRow + 1;
                    }
                }
            }

            int minDistToRemoveCols = 3;
            // Rows run from roi.Top up to but not including roi.Bottom, which here equal newRoiTop
            // and newRoiBottom.
            for (int row = roi.Top; row < roi.Bottom; row++)
            {
                // maskRow is the row array of MaskData, not a copy, so clearing its cells below
                // clears the mask itself.
                byte[] maskRow = MaskData.data[row];
                for (int norvedex = newRoiLeft; norvedex < newRoiRight; norvedex++)
                {
                    if (maskRow[norvedex] > 0)
                    {
                        // As in the column pass, curNorvedex ends one past the first unmarked
                        // cell; two marked cells followed by a zero give curNorvedex - norvedex of
                        // 3.
                        int curNorvedex = norvedex + 1;
                        while (curNorvedex < newRoiRight)
                        {
                            var temprow = maskRow;
                            int idx = curNorvedex++;
                            if (temprow[idx] == 0)
                            {
                                break;
                            }
                        }
                        // Horizontal runs of three cells or fewer are cleared.
                        if (curNorvedex - norvedex <= minDistToRemoveCols)
                        {
                            for (int i = norvedex; i < curNorvedex; i++)
                            {
                                maskRow[i] = 0;
                            }
                        }
                        norvedex = curNorvedex + 1;
                    }
                }
            }


            // assign the color here information here
            // make one color matrix and one depth matrix
            DepthsData = new TreadReader.Geometry.Matrix<float>(MillimiterData.rows, MillimiterData.cols);
            // Depths are taken only for marked cells in columns newRoiLeft to newRoiRight - 1;
            // every other cell of the new DepthsData stays zero.
            for (int i = newRoiTop; i <= newRoiBottom; i++)
            {
                byte[] tagSus = MaskData.data[i];

                for (int j = newRoiLeft; j < newRoiRight; j++)
                {
                    if (tagSus[j] > 0)
                    {
                        float tempVal = MillimiterData.data[i][j];
                        // newTemMat2 is zero where bridging left no surface, and then no depth is
                        // written; for example a surface of 8.0 over a groove at 5.5 gives 2.5.
                        float tempVal2 = newTemMat2.data[i][j];
                        // The depth is the bridged surface height minus the groove height, kept
                        // only where positive.
                        if (tempVal2 > tempVal)
                        {
                            float newVal = tempVal2 - tempVal;
                            DepthsData.data[i][j] = newVal;
                        }
                    }

                }
            }

            /// add the lines and update the tags
            int numRegions = 3;
            // The + 1 keeps every column below the third boundary; for example 301 columns give
            // width 101 and regions 0, 1, 2.
            int widthRegions = (newRoiRight - newRoiLeft) / numRegions + 1;
            // For each region these hold the deepest marked cell, the sum of marked depths and the
            // count of marked cells; the maximum sets the 85% cut used further down.
            float[] maxRegionDepths = new float[numRegions];
            float[] countRegionDepths = new float[numRegions];
            int[] numRegionPixels = new int[numRegions];
            // Rows stop before newRoiBottom and columns before newRoiRight, so marks on the last
            // row or column keep 255.
            for (int norvedex = newRoiLeft; norvedex < newRoiRight; norvedex++)
            {
                int curRegion = (norvedex - newRoiLeft) / widthRegions;
                for (int row = newRoiTop; row < newRoiBottom; row++)
                {
                    if (MaskData.data[row][norvedex] > 0)
                    {
                        float tempDepth = DepthsData.data[row][norvedex];
                        if (maxRegionDepths[curRegion] < tempDepth)
                        {
                            maxRegionDepths[curRegion] = tempDepth;
                        }
                        // Replaces 255 with the region tag, 2 to 4, so the tag minus 2 indexes the
                        // matching DepthsList entry.
                        MaskData.data[row][norvedex] = (byte)(curRegion + 2);
                        countRegionDepths[curRegion] += tempDepth;
                        numRegionPixels[curRegion] += 1;
                    }
                }
            }

            /// added for lines, remove this for displays
            int removeLinesMaxThreshold = numRegions + 2;

            // This pass reaches the last row and column, so it clears the marks there that are
            // still 255.
            for (int row = newRoiTop; row <= newRoiBottom; row++)
            {
                byte[] maskRow = MaskData.data[row];
                for (int norvedex = newRoiLeft; norvedex <= newRoiRight; norvedex++)
                {
                    int tempVal = maskRow[norvedex];
                    // Tags above numRegions + 2 are cleared; the region tags 2 to 4 all pass.
                    if (tempVal > removeLinesMaxThreshold)
                    {
                        MaskData.data[row][norvedex] = 0;
                    }
                }
            }
            /// end removing lines

            for (int i = 0; i < numRegions; i++)
            {
                if (numRegionPixels[i] > 0)
                {
                    countRegionDepths[i] = countRegionDepths[i] / numRegionPixels[i];
                }
            }

            // This pass reads DepthsData over the full inclusive band, one row and one column more
            // than the tagging loop; DepthsData is positive only on cells that were marked when
            // depths were written, so only those can count.
            var countRegionDepths2 = new float[numRegions];
            var numRegionPixels2 = new int[numRegions];
            for (int i = newRoiLeft; i <= newRoiRight; i++)
            {
                int regionToUse = (i - newRoiLeft) / widthRegions;
                for (int j = newRoiTop; j <= newRoiBottom; j++)
                {
                    // Only cells within 85% of the region's deepest point count towards its depth,
                    // so shallow groove edges do not pull it down.
                    if (DepthsData.data[j][i] > maxRegionDepths[regionToUse] * 0.85)
                    {
                        // With a regional maximum of 4.0, only depths above 3.4 are summed.
                        countRegionDepths2[regionToUse] += DepthsData.data[j][i];
                        numRegionPixels2[regionToUse] += 1;
                    }
                }
            }

            // Exactly three entries are made, even for regions with no grooves, with widthRegions
            // as the width and 0 for x and y, the same argument order that RenderObj uses.
            DepthsList = new List<TreadDepth>();
            for (int i = 0; i < numRegions; i++)
            {
                // A region with no qualifying cells gets a depth of zero.
                DepthsList.Add(new TreadDepth(numRegionPixels2[i] > 0 ? countRegionDepths2[i] / numRegionPixels2[i] : 0, widthRegions, 0, 0));
            }

            // Each post step is tried on its own, so one failing does not stop the rest.
            try
            {
                // RemoveWings returns at once while PreAnalysisCleanScan is true, its default.
                // RemoveBottom crops all three matrices by the same rows, so it needs the
                // DepthsData built above and keeps mask and depths aligned; TaperEdge then scales
                // only MillimiterData.
                RemoveWings();
            }
            catch (System.Exception Ex)
            {
                Logger.AddLog(Ex, true);
            }
            try
            {
                RemoveSpots();
            }
            catch (System.Exception Ex)
            {
                Logger.AddLog(Ex, true);
            }
            try
            {
                RemoveBottom();
            }
            catch (System.Exception Ex)
            {
                Logger.AddLog(Ex, true);
            }
            try
            {
                TaperEdge();
            }
            catch (System.Exception Ex)
            {
                Logger.AddLog(Ex, true);
            }
        }

        public void CleanupWinterTyreData ( TreadReader.Geometry.Matrix<float> mmData, HandHeld.Analysis.Roi roi )
        {
            HandHeld.Analysis.UpdateRoiWithDataBounds(mmData, roi);
            HandHeld.Analysis.RemoveNegativeDepths(mmData, roi);
            HandHeld.Analysis.RemoveNoisyScanSides(mmData, roi);
            CleanupTyrePatchArea(mmData, roi);
        }

        /// <summary>
        /// Checks each half of the column averages from the outside inward for the first column
        /// where no steep rise lies within the next ten columns; the right half is found by
        /// reversing the array.
        /// </summary>
        private void GetRoiWithoutSlopedSides ( TreadReader.Geometry.Matrix<float> mmData, HandHeld.Analysis.Roi roi,
                                               ref int newRoiLeft, ref int newRoiRight )
        {
            const int numInterestChunks = 2;
            int chunkSize = (roi.Right - roi.Left + 1) / numInterestChunks;
            int[] chunkStartCols = new int[numInterestChunks];
            int[] chunkEndCols = new int[numInterestChunks];
            for (int i = 0; i < numInterestChunks; i++)
            {
                chunkStartCols[i] = roi.Left + i * chunkSize;
                chunkEndCols[i] = roi.Left + (i + 1) * chunkSize;

                if (i > 0)
                {
                    chunkStartCols[i] = chunkEndCols[i - 1] + 1;
                    if (i == numInterestChunks - 1)
                    {
                        chunkEndCols[i] = roi.Right;
                    }
                }
            }

            // Column means of positive heights, built as a fresh array because the right-side
            // search reverses it in place.
            var norvedexAvgs = new float[mmData.cols];
            for (int norvedex = roi.Left; norvedex <= roi.Right; norvedex++)
            {
                var nonZeroVals = new List<float>();
                for (int row = roi.Top; row <= roi.Bottom; row++)
                {
                    if (mmData.data[row][norvedex] > 0)
                        nonZeroVals.Add(mmData.data[row][norvedex]);
                }
                if (nonZeroVals.Count > 0)
                {
                    var tempAvg = nonZeroVals.Average();
                    norvedexAvgs[norvedex] = tempAvg;
                }
            }

            // This approach has issues because of noise
            for (int chunkIter = 0; chunkIter < numInterestChunks; chunkIter++)
            {
                // Each side searches only the outer third of the roi width, and stops ten columns
                // short of that end so the comparison window stays inside it.
                int diffBound = (roi.Right - roi.Left) / 3;
                int startAt = roi.Left;
                int endAt = startAt + diffBound;
                if (chunkIter == 1)
                {
                    System.Array.Reverse(norvedexAvgs);
                    // After the reversal column c sits at cols - 1 - c, so the search starts from
                    // roi.Right's mirrored position.
                    startAt = mmData.cols - 1 - roi.Right;
                    endAt = startAt + diffBound;
                }
                // Column c is compared with the nine columns c + 1 to c + 9.
                int numConsiderations = 10;
                bool firstGreaterThanSlope = false;
                for (int curNorvedex = startAt; curNorvedex <= endAt - numConsiderations && !firstGreaterThanSlope; curNorvedex++)
                {
                    bool isSloped = false;
                    bool secondGreaterThanSlope = false;
                    // Ends at c + 8 when the window runs to its end, or at c + i - 1 when a drop
                    // breaks out at i.
                    int lastTestedNorvedex = curNorvedex;
                    for (int i = 1; i < numConsiderations; i++)
                    {
                        lastTestedNorvedex = (curNorvedex + i) - 1;
                        // A drop of more than 2 within the window also ends the search at this
                        // column.
                        if (norvedexAvgs[curNorvedex] > norvedexAvgs[curNorvedex + i] &&
                            norvedexAvgs[curNorvedex] - norvedexAvgs[curNorvedex + i] > 2)
                        {
                            isSloped = true;
                            break;
                        }
                        else if (norvedexAvgs[curNorvedex] < norvedexAvgs[curNorvedex + i] &&
                            norvedexAvgs[curNorvedex + i] - norvedexAvgs[curNorvedex] > 2)
                        {
                            secondGreaterThanSlope = true;
                        }
                    }

                    // A column is taken when a drop was found, or when no column in the window
                    // rises more than 2 above it. For example, if all nine columns after column 20
                    // on the left are within 2 of it, newRoiLeft becomes 28; if no column is
                    // taken, the bound keeps its incoming value.
                    if (isSloped || !secondGreaterThanSlope)
                    {
                        // On the right side the reversed index is mirrored back; with 300 columns
                        // a reversed index of 20 becomes column 279.
                        if (chunkIter == 0)
                            newRoiLeft = lastTestedNorvedex;
                        else
                            newRoiRight = mmData.cols - 1 - lastTestedNorvedex;
                        firstGreaterThanSlope = true;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the mean of all cells below the overall column average as a dark level, then walks
        /// out from the middle third and middle row to the first column and row averages below it.
        /// </summary>
        private void RoiFromUpperMat ( TreadReader.Geometry.Matrix<float> sourceMap,
            ref int rowRoiStart, ref int rowRoiEnd, ref int norvedexRoiStart, ref int norvedexRoiEnd )
        {
            int numCols = sourceMap.cols, numRows = sourceMap.rows;

            // Column means of positive values over every row and column of the source, with no roi
            // applied.
            var norvedexAverages = new float[numCols];
            for (int i = 0; i < numCols; i++)
            {
                float tempAvg = 0.0f;
                float numVals = 0.0f;
                for (int j = 0; j < numRows; j++)
                {
                    float mmVal = sourceMap.data[j][i];
                    if (mmVal > 0)
                    {
                        tempAvg += mmVal;
                        numVals += 1.0f;
                    }
                }
                if (numVals > 0)
                {
                    norvedexAverages[i] = tempAvg / numVals;
                }
            }

            // Mean of the column means that are positive; it is the cut for dark cells below.
            float averageTotalNorvedexVal = 0.0f;
            int numNonZeroCols = 0;
            for (int i = 0; i < numCols; i++)
            {
                if (norvedexAverages[i] > 0)
                {
                    averageTotalNorvedexVal += norvedexAverages[i];
                    numNonZeroCols += 1;
                }
            }
            if (numNonZeroCols > 0)
            {
                averageTotalNorvedexVal = averageTotalNorvedexVal / numNonZeroCols;
            }

            var rowAverages = new float[numRows];
            // Dark cells are any below that mean, zeros included, and averageDarkBits becomes
            // their mean height.
            float averageDarkBits = 0;
            int numDarkPixels = 0;

            for (int i = 0; i < numRows; i++)
            {
                float tempVal = 0;
                float tempNum = 0;
                for (int j = 0; j < numCols; j++)
                {
                    float mmVal = sourceMap.data[i][j];
                    if (mmVal > 0)
                    {
                        tempVal += mmVal;
                        tempNum += 1;
                    }
                    if (mmVal < averageTotalNorvedexVal)
                    {
                        numDarkPixels += 1;
                        averageDarkBits += mmVal;
                    }
                }
                if (tempNum > 0)
                {
                    rowAverages[i] = tempVal / tempNum;
                }
            }
            if (numDarkPixels > 0) { averageDarkBits = averageDarkBits / numDarkPixels; }

            // Walks left from one third of the width to the first column darker than that level
            // and starts the roi one column to its right; with 300 columns the walk starts at 100.
            // If no column qualifies, the ref value is left as passed in.
            for (int i = numCols / 3; i >= 0; i--)
            {
                if (norvedexAverages[i] < averageDarkBits)
                {
                    norvedexRoiStart = i + 1;
                    break;
                }
            }

            // Walks right from two thirds of the width and ends the roi one column before the
            // first dark column.
            for (int i = numCols / 3 * 2; i < numCols; i++)
            {
                if (norvedexAverages[i] < averageDarkBits)
                {
                    norvedexRoiEnd = i - 1;
                    break;
                }
            }

            // Rows are found the same way, walking up and then down from the middle row.
            for (int i = numRows / 2; i >= 0; i--)
            {
                if (rowAverages[i] < averageDarkBits)
                {
                    rowRoiStart = i + 1;
                    break;
                }
            }

            for (int i = numRows / 2; i < numRows; i++)
            {
                if (rowAverages[i] < averageDarkBits)
                {
                    rowRoiEnd = i - 1;
                    break;
                }
            }
        }

        /// <summary>
        /// Fills each row's zero gaps that have data on both sides with a straight line from the
        /// nearest local peak on the left to the nearest local peak on the right.
        /// </summary>
        private TreadReader.Geometry.Matrix<float> HorizontalBridges ( TreadReader.Geometry.Matrix<float> sourceMap )
        {
            int numCols = sourceMap.cols, numRows = sourceMap.rows;
            int numFixed = 0;
            // fixedMap starts all zero and positive cells are copied across, so zeros stay zero
            // unless a bridge covers them.
            TreadReader.Geometry.Matrix<float> fixedMap = new TreadReader.Geometry.Matrix<float>(numRows, numCols);
            for (int curRow = 0; curRow < numRows; curRow++)
            {
                int numPositive = 0;

                float[] rowVec = sourceMap.data[curRow];
                float[] outRowVec = fixedMap.data[curRow];
                for (int curNorvedex = 0; curNorvedex < numCols; curNorvedex++)
                {
                    float mmVal = rowVec[curNorvedex];
                    if (mmVal > 0)
                    {
                        // numPositive counts positive cells in the run before the gap.
                        numPositive += 1;
                        outRowVec[curNorvedex] = mmVal;
                    }
                    else if (numPositive > 0)
                    {
                        // Finds the last zero before the next positive cell; for 5, 6, 0, 0, 0, 7
                        // with the gap starting at index 2 it stops at 4. With no later positive
                        // cell it ends at numCols.
                        int norvedexSearch = curNorvedex + 1;
                        for (; norvedexSearch < numCols; norvedexSearch++)
                        {
                            if (rowVec[norvedexSearch] > 0)
                            {
                                norvedexSearch -= 1;
                                break;
                            }
                        }
                        // A gap of only one cell is not bridged.
                        if (norvedexSearch - curNorvedex > 0)
                        {
                            // The gap must be followed by at least one positive cell, so a gap
                            // running to the end of the row is never bridged; a gap at the start
                            // of the row is skipped earlier because numPositive is 0.
                            int numRightPixels = 0;
                            for (int i = norvedexSearch + 1; i < numCols; i++)
                            {
                                if (!(rowVec[i] > 0))
                                    break;
                                numRightPixels += 1;
                            }
                            if (numRightPixels > 0)
                            {
                                numFixed += 1;
                                // For 4, 6, 5 before the gap the walk stops on the 4 with valStart
                                // 6, so the line starts one cell left of the peak, at the peak's
                                // height.
                                int norvedexStart = curNorvedex - 1;
                                float valStart = rowVec[norvedexStart];
                                // Walks left while the values keep rising, so the line starts on
                                // the peak before the gap.
                                for (; norvedexStart > 0; norvedexStart--)
                                {
                                    float leftPix = rowVec[norvedexStart];
                                    if (leftPix < valStart)
                                        break;
                                    valStart = leftPix;
                                }
                                // The right walk starts on the last zero of the gap, so valEnd
                                // climbs from 0 through the rising cells and stops one past the
                                // right peak, or at numCols.
                                int norvedexOthEnd = norvedexSearch;
                                float valEnd = rowVec[norvedexOthEnd];
                                for (; norvedexOthEnd < numCols; norvedexOthEnd++)
                                {
                                    float rightPix = rowVec[norvedexOthEnd];
                                    if (rightPix < valEnd)
                                        break;
                                    valEnd = rightPix;
                                }
                                int norvedexIntervalDist = norvedexOthEnd - norvedexStart;
                                // For example from 5.0 over 10 columns to 7.0 the step is 0.2 per
                                // column.
                                float valSlope = (valEnd - valStart) / norvedexIntervalDist;
                                float curVal = valStart;
                                for (int norvedexThird = norvedexStart; norvedexThird < norvedexOthEnd; norvedexThird++)
                                {
                                    outRowVec[norvedexThird] = curVal;
                                    curVal += valSlope;
                                }
                                // The scan resumes after the gap and copies original positives
                                // again, so cells right of the gap that the line covered get their
                                // own heights back; only the gap and the cells to its left keep
                                // line values.
                                curNorvedex = norvedexSearch;
                            }
                        }
                        numPositive = 0;
                    }
                    else
                    {
                        numPositive = 0;
                    }
                }
            }

            return fixedMap;
        }

        /// <summary>
        /// Column-wise version of HorizontalBridges, run on its output.
        /// </summary>
        private TreadReader.Geometry.Matrix<float> VerticalBridges ( TreadReader.Geometry.Matrix<float> sourceMap )
        {
            int numCols = sourceMap.cols, numRows = sourceMap.rows;
            int numFixed = 0;
            TreadReader.Geometry.Matrix<float> fixedMap = new TreadReader.Geometry.Matrix<float>(numRows, numCols);
            // Same steps as HorizontalBridges, run down each column with rows in place of columns;
            // it is given the output of HorizontalBridges.
            for (int curNorvedex = 0; curNorvedex < numCols; curNorvedex++)
            {
                int numPositive = 0;
                for (int curRow = 0; curRow < numRows; curRow++)
                {
                    float mmVal = sourceMap.data[curRow][curNorvedex];
                    if (mmVal > 0)
                    {
                        numPositive += 1;
                        fixedMap.data[curRow][curNorvedex] = mmVal;
                    }
                    else if (numPositive > 0)
                    {
                        int rowSearch = curRow + 1;
                        while (rowSearch < numRows)
                        {
                            if (sourceMap.data[rowSearch][curNorvedex] > 0)
                            {
                                rowSearch -= 1;
                                break;
                            }
                            rowSearch += 1;
                        }
                        if (rowSearch - curRow > 0)
                        {
                            int numBottomPixels = 0;
                            for (int i = rowSearch + 1; i < numRows; i++)
                            {
                                if (!(sourceMap.data[i][curNorvedex] > 0))
                                    break;

                                numBottomPixels += 1;
                            }
                            if (numBottomPixels > 0)
                            {
                                numFixed += 1;

                                int rowStart = curRow - 1;
                                float valStart = sourceMap.data[rowStart][curNorvedex];
                                while (rowStart > 0)
                                {
                                    float topPix = sourceMap.data[rowStart][curNorvedex];
                                    if (topPix < valStart)
                                        break;
                                    valStart = topPix;
                                    rowStart -= 1;
                                }
                                int rowOthEnd = rowSearch;
                                float valEnd = sourceMap.data[rowOthEnd][curNorvedex];
                                while (rowOthEnd < numRows)
                                {
                                    float bottomPix = sourceMap.data[rowOthEnd][curNorvedex];
                                    if (bottomPix < valEnd)
                                        break;
                                    valEnd = bottomPix;
                                    rowOthEnd += 1;
                                }
                                int rowIntervalDist = rowOthEnd - rowStart;
                                float valSlope = (valEnd - valStart) / rowIntervalDist;
                                float curVal = valStart;
                                for (int rowThird = rowStart; rowThird < rowOthEnd; rowThird++)
                                {
                                    fixedMap.data[rowThird][curNorvedex] = curVal;
                                    curVal += valSlope;
                                }
                                // As in the row version, cells below the gap are copied back over
                                // the line as the scan goes on.
                                curRow = rowSearch;
                            }
                        }
                        numPositive = 0;
                    }
                    else
                    {
                        numPositive = 0;
                    }
                }
            }

            return fixedMap;
        }

        /// <summary>
        /// Moving average to separate low grooves from close spaced treads.
        /// </summary>
        /// <param name="threshold"></param>
        /// <param name="mmSrc"></param>
        /// <param name="norvedexStart"></param>
        /// <param name="nElements"></param>
        /// <param name="windowSize"></param>
        /// <param name="thresh"></param>
        private void MovingAverageThreshold ( float[] threshold, List<float> mmSrc,
                                                     int norvedexStart, int nElements,
                                                     int windowSize, float thresh )
        {
            // For even windows halfWin rounds down, so the extra column goes on the right; a
            // 4-wide window covers i-1 to i+1.
            int winLeftExt = (windowSize % 2 == 0) ? 1 : 0;
            // For a windowSize of 5, halfWin is 2 and the window covers i - 2 to i + 1; the first
            // and last halfWin positions are never written.
            int halfWin = (windowSize - 1) / 2;

            for (int i = halfWin; i < nElements - halfWin; i++)
            {
                float valTemp = 0.0f;
                int divValTemp = 0;

                // Indices are offsets from norvedexStart in both mmSrc and threshold.
                for (int j = i - halfWin; j < i + halfWin + winLeftExt; j++)
                {
                    float curVal = mmSrc[norvedexStart + j];
                    // Only values above thresh are averaged, and a window with none of them gets
                    // thresh itself, so no output is ever below thresh.
                    if (curVal > thresh)
                    {
                        valTemp += curVal;
                        divValTemp += 1;
                    }
                }
                if (divValTemp > 0)
                {
                    threshold[norvedexStart + i] = valTemp / divValTemp;
                }
                else
                {
                    threshold[norvedexStart + i] = thresh;
                }
            }
        }
    }
}
