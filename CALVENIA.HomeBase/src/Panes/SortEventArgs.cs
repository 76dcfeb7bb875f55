/*
 * Event data naming one of four sort orders, set through the constructor or the Method property.
 */
using System;

namespace CALVENIA.HomeBase.Panes
{
    public class SortEventArgs : EventArgs
    {
        public enum SortMethod
        {
            ByVehicles,
            ByCustomers,
            ByOrders,
            ByTask,
        }

        private SortMethod _sortMethod;

        /// <summary>
        /// Without an argument Method stays ByVehicles, the enum's first member and its default of
        /// zero.
        /// </summary>
        public SortEventArgs()
            : base()
        {

        }

        public SortEventArgs(SortMethod Method)
            : base()
        {
            this._sortMethod = Method;
        }

        public SortMethod Method
        {
            get { return _sortMethod; }
            set { _sortMethod = value; }
        }
    }
}
