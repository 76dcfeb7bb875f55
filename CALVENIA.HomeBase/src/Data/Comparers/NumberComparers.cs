using System.Collections.Generic;

namespace CALVENIA.HomeBase.cs.Comparers
{
    /// <summary>
    /// Orders frames, axles and their criteria by their number, as the order's axle view lists them.
    /// </summary>
    public class FrameFrameNumberComparer : IComparer<Frame>
    {
        public int Compare(Frame x, Frame y) => x.FrameNumber.CompareTo(y.FrameNumber);
    }

    public class AxleAxleNumberComparer : IComparer<Axle>
    {
        public int Compare(Axle x, Axle y) => x.AxleNumber.CompareTo(y.AxleNumber);
    }

    public class FrameCriteriaFrameNumberComparer : IComparer<FrameCriteria>
    {
        public int Compare(FrameCriteria x, FrameCriteria y) => x.FrameNumber.CompareTo(y.FrameNumber);
    }

    public class AxleCriteriaAxleNumberComparer : IComparer<AxleCriteria>
    {
        public int Compare(AxleCriteria x, AxleCriteria y) => x.AxleNumber.CompareTo(y.AxleNumber);
    }
}
