using System.Collections.Generic;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.WindowsFrameVerticalReport
{
    /// <summary>
    /// Orders frame points along the frame by their distance, nearest first.
    /// </summary>
    class SortFramePoints : IComparer<FramePoint>
    {
        public int Compare(FramePoint framePoint1, FramePoint framePoint2)
        {
            return framePoint1.Distance.CompareTo(framePoint2.Distance);
        }
    }
}
