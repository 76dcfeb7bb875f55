/*
 * Orders Axle objects by AxleNumber, smallest first, for any sort or sorted collection that takes
 * an IComparer.
 */
using System.Collections.Generic;


using System.Windows;


using System.Collections;

using NORVEDEX.Logging.Core;

using CALVENIA.Utilities;



using System.Xml.XPath;

namespace CALVENIA.itrack2.Persistance
{
    internal class AxleCompare : IComparer<CALVENIA.HomeBase.cs.Axle>
    {

        #region IComparer<Axle> Members

        public int Compare(CALVENIA.HomeBase.cs.Axle x, CALVENIA.HomeBase.cs.Axle y)
        {
            // Returns only 1, -1 or 0. For example, axle 3 against axle 1 gives 1, and two axles
            // with the same number give 0.
            if (x.AxleNumber > y.AxleNumber)
            {
                return 1;
            }
            else if (x.AxleNumber < y.AxleNumber)
            {
                return -1;
            }
            return 0;
        }

        #endregion
    }
}
