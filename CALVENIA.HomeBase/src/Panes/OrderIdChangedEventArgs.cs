/*
 * Wraps a single order id as event data; the constructor sets it, and the OrderId setter can
 * replace it later.
 */
using System;

namespace CALVENIA.HomeBase.Panes
{
    public class OrderIdChangedEventArgs : EventArgs
    {
        private int _id;

        public OrderIdChangedEventArgs(int id)
        {
            this._id = id;
        }

        public int OrderId
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
