/*
 * Builds, in code, the typed data set that the centerline report is filled through. The
 * constructor adds one CenterlineTable, and that table's constructor lays down five columns. Typed
 * rows then read and write those columns by name. A caller makes a row with NewCenterlineTableRow,
 * sets its columns, and then adds it; until AddCenterlineTableRow is called the row is detached
 * and not counted.
 */
using System;
using System.Data;

namespace CALVENIA.WindowsFrameCenterlineReport
{
    /// <summary>
    /// The report's typed data set: one CenterlineTable row per frame (FrameGroup 1 measured, 2 adjusted), the
    /// table the report definition binds to.
    /// </summary>
    public class ReportDataSet : DataSet
    {
        public ReportDataSet()
        {
            DataSetName = "ReportDataSet";
            Tables.Add(new CenterlineTableDataTable());
        }

        /// <summary>
        /// The table is looked up by the name its constructor sets, so the two strings must stay
        /// equal. If they differ, the lookup yields null.
        /// </summary>
        public CenterlineTableDataTable CenterlineTable => (CenterlineTableDataTable)Tables["CenterlineTable"];

        public class CenterlineTableDataTable : TypedTableBase<CenterlineTableRow>
        {
            public CenterlineTableDataTable()
            {
                TableName = "CenterlineTable";
                Columns.Add("CenterLineOverView", typeof(byte[]));
                Columns.Add("FrameType", typeof(string));
                Columns.Add("FrameId", typeof(int));
                Columns.Add("FrameGroup", typeof(int));
                Columns.Add("WorkshopLogo", typeof(byte[]));
            }

            public int Count => Rows.Count;

            public CenterlineTableRow this[int index] => (CenterlineTableRow)Rows[index];

            protected override Type GetRowType() => typeof(CenterlineTableRow);

            /// <summary>
            /// Together with GetRowType, this makes NewRow build a CenterlineTableRow. Without it,
            /// the cast in NewCenterlineTableRow would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CenterlineTableRow(builder);

            public CenterlineTableRow NewCenterlineTableRow() => (CenterlineTableRow)NewRow();

            public void AddCenterlineTableRow(CenterlineTableRow row) => Rows.Add(row);
        }

        public class CenterlineTableRow : DataRow
        {
            internal CenterlineTableRow(DataRowBuilder rb) : base(rb) { }

            public byte[] CenterLineOverView { get => (byte[])this["CenterLineOverView"]; set => this["CenterLineOverView"] = value; }
            public string FrameType { get => (string)this["FrameType"]; set => this["FrameType"] = value; }
            public int FrameId { get => (int)this["FrameId"]; set => this["FrameId"] = value; }
            public int FrameGroup { get => (int)this["FrameGroup"]; set => this["FrameGroup"] = value; }
            /// <summary>
            /// A null logo is stored as DBNull, and reading it back then fails the byte[] cast with
            /// InvalidCastException. Every getter here fails the same way on a column left unset.
            /// </summary>
            public byte[] WorkshopLogo { get => (byte[])this["WorkshopLogo"]; set => this["WorkshopLogo"] = (object)value ?? DBNull.Value; }
        }
    }
}
