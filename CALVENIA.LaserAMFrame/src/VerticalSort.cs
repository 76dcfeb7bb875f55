/*
 * Orders GUI frame points by the left edge (OccupiedArea.X) of their area and plain frame points
 * by Distance, both ascending; the Distance ordering matches HorizontalSorting's.
 */
using System.Collections.Generic;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;
using System.Windows;
using System.Collections;

namespace CALVENIA.LaserAMFrame
{
    class VerticalSort : IComparer<GUIFramePoint>, IComparer<FramePoint>
    {
        public int Compare(GUIFramePoint x, GUIFramePoint y)
        {
            int ret = 0;
            if (x.OccupiedArea.X < y.OccupiedArea.X)
            {
                ret = -1;
            }
            if (x.OccupiedArea.X > y.OccupiedArea.X)
            {
                ret = 1;
            }

            // X 30 against 12 gives 1; equal X, or a NaN on either side, gives 0, so the order
            // between such points is left to the sort.
            return ret;
        }

        public int Compare(FramePoint framePoint1, FramePoint framePoint2)
        {
            int ret = 0;
            if (framePoint1.Distance < framePoint2.Distance)
            {
                ret = -1;
            }
            if (framePoint1.Distance > framePoint2.Distance)
            {
                ret = 1;
            }

            return ret;
        }
    }
}
