/*
 * Orders axle data rows for sorting: rows compare by Adjustment first, then by FrameNumber on a
 * tie, then by AxleNumber, each ascending through CompareTo. The result is zero only when all
 * three values are equal.
 */
using System;
using System.Collections.Generic;
using CALVENIA.WindowsWheelAligmentReportSplit;
using System.Collections;

namespace CALVENIA.WindowsWheelAligmentReportSplit
{
    class RowCompare : IComparer<ReportDataset.AxleDataRow>
    {
        public int Compare(ReportDataset.AxleDataRow x, ReportDataset.AxleDataRow y)
        {
            int comp = 0;

            if (x.Adjustment == y.Adjustment)
                {
                    if (x.FrameNumber == y.FrameNumber)
                    {
                        comp = x.AxleNumber.CompareTo(y.AxleNumber);
                    }
                    else
                    {
                        comp = x.FrameNumber.CompareTo(y.FrameNumber);
                    }
                }
                else
                {
                    comp = x.Adjustment.CompareTo(y.Adjustment);
                }
            return comp;
        }
    }
}
