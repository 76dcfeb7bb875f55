/*
 * Orders GUI frame points by the top edge (OccupiedArea.Y) of their area and plain frame points by
 * Distance, both ascending.
 */
using System.Collections.Generic;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;
using System.Windows;
using System.Collections;

namespace CALVENIA.LaserAMFrame
{
    class HorizontalSorting : IComparer<GUIFramePoint>, IComparer<FramePoint>
    {
        public int Compare(GUIFramePoint x, GUIFramePoint y)
        {
            int ret = 0;
            if (x.OccupiedArea.Y < y.OccupiedArea.Y)
            {
                ret = -1;
            }
            if (x.OccupiedArea.Y > y.OccupiedArea.Y)
            {
                ret = 1;
            }

            // Y 10 against 20 gives -1; equal values, or a NaN on either side, leave 0, so such
            // points count as equal.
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
