using System.Collections.Generic;

namespace CALVENIA.WindowsWheelAligmentReportText
{
    /// <summary>
    /// Orders the axle rows by frame number, then by axle number.
    /// </summary>
    class RowCompare : IComparer<ReportDataset.AxleDataRow>
    {
        public int Compare(ReportDataset.AxleDataRow x, ReportDataset.AxleDataRow y)
        {
            if (x.FrameNumber != y.FrameNumber)
                return x.FrameNumber.CompareTo(y.FrameNumber);
            return x.AxleNumber.CompareTo(y.AxleNumber);
        }
    }
}
