/*
 * Orders axle data rows by frame number and, within one frame, by axle number, so a sort groups
 * each frame's axles in ascending order.
 */
namespace CALVENIA.WindowsWheelAligmentReport
{
    internal class RowCompare : System.Collections.Generic.IComparer<ReportDataset.AxleDataRow>
    {
        public int Compare(ReportDataset.AxleDataRow x, ReportDataset.AxleDataRow y)
        {
            int returnInt = 0;

            if (x.FrameNumber == y.FrameNumber)
            {
                // Only equal frames fall back to axle order, e.g. frame 3 axle 1 sorts before
                // frame 3 axle 2.
                if (x.AxleNumber == y.AxleNumber)
                    returnInt = 0;
                else if (x.AxleNumber < y.AxleNumber)
                    returnInt = -1;
                else
                    returnInt = 1;
            }
            if (x.FrameNumber < y.FrameNumber)
                returnInt = -1;
            if (x.FrameNumber > y.FrameNumber)
                returnInt = 1;

            return returnInt;
        }
    }
}
