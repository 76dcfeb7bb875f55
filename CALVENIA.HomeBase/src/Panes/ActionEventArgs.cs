/*
 * Packages a table kind, a record id and an action as event data, held in three plain fields that
 * either constructor or the matching properties fill in.
 */
using System;

namespace CALVENIA.HomeBase.Panes
{
    /// <summary>
    /// Arguments to determine Action Events.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
        /// <summary>
        /// Action Enumeration
        /// </summary>
        public enum Actions
        {
            None = 0,
            Show = 1,
            Edit = 2,
            New = 3,
            Delete = 4,

            /// <summary>
            /// The sort actions continue the same numbering, so one Actions value covers both
            /// record operations and sort requests.
            /// </summary>
            SortByVehicles = 5,
            SortByCustomers = 6,
            SortByOrders = 7,
            SortByTask = 8,
        }

        /// <summary>
        /// Table Type enumeration
        /// </summary>
        public enum TableType
        {
            None = 0,
            Order = 1,
            Customer = 2,
            Vehicle = 3,
            Employee = 4,
            Manufacturer = 5
        }

        private int _id;

        private Actions _action;

        private TableType _tableType;

        /// <summary>
        /// Leaves every field at its default: TypeOfTable and Action read as None because both
        /// enums give None the value 0, and Id reads 0.
        /// </summary>
        public ActionEventArgs()
        { }

        public ActionEventArgs(TableType type, int Id, Actions Action)
        {
            this._tableType = type;
            this._id = Id;
            this._action = Action;
        }

        public TableType TypeOfTable
        {
            get { return _tableType; }
            set { _tableType = value; }
        }

        public Actions Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
