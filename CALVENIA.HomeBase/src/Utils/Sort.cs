/*
 * Orders IWindowsReport items by ascending SortNumber and returns -1, 1 or 0. Equal numbers
 * compare as 0, so List.Sort may reorder ties.
 */
using System.Collections.Generic;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Utils
{
    class Sort : IComparer<IWindowsReport>
    {
        public int Compare(IWindowsReport x, IWindowsReport y)
        {
            int returnValue = 0;
            if (x.SortNumber < y.SortNumber)
            {
                returnValue = -1;
            }
            if (x.SortNumber > y.SortNumber)
            {
                returnValue = 1;
            }
            return returnValue;
        }
    }
}
