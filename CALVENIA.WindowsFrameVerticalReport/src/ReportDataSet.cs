/*
 * Builds, in code, the typed data set that the vertical frame report is filled through. The
 * constructor adds one VerticalFrameTable, and that table's constructor declares five columns.
 * Typed rows then get and set those columns by name. A caller creates a row with
 * NewVerticalFrameTableRow, sets its values, and adds it with AddVerticalFrameTableRow; until then
 * the row is detached and Count does not include it.
 */
using System;
using System.Data;

namespace CALVENIA.WindowsFrameVerticalReport
{
    /// <summary>
    /// The report's typed data set: one VerticalFrameTable row per frame (FrameGroup 1 measured, 2 adjusted), the
    /// table the report definition binds to.
    /// </summary>
    public class ReportDataSet : DataSet
    {
        public ReportDataSet()
        {
            DataSetName = "ReportDataSet";
            Tables.Add(new VerticalFrameTableDataTable());
        }

        /// <summary>
        /// The name looked up here must equal the TableName set in the table constructor. With a
        /// mismatch, the indexer finds no table and this returns null.
        /// </summary>
        public VerticalFrameTableDataTable VerticalFrameTable => (VerticalFrameTableDataTable)Tables["VerticalFrameTable"];

        public class VerticalFrameTableDataTable : TypedTableBase<VerticalFrameTableRow>
        {
            public VerticalFrameTableDataTable()
            {
                TableName = "VerticalFrameTable";
                Columns.Add("VerticalFrameOverview", typeof(byte[]));
                Columns.Add("FrameType", typeof(string));
                Columns.Add("FrameId", typeof(int));
                Columns.Add("FrameGroup", typeof(int));
                Columns.Add("WorkshopLogo", typeof(byte[]));
            }

            public int Count => Rows.Count;

            /// <summary>
            /// Rows are indexed in insertion order from 0 to Count - 1. An index outside that range
            /// throws.
            /// </summary>
            public VerticalFrameTableRow this[int index] => (VerticalFrameTableRow)Rows[index];

            protected override Type GetRowType() => typeof(VerticalFrameTableRow);

            /// <summary>
            /// Without this override and GetRowType, NewRow would build plain DataRow objects, and
            /// the cast in NewVerticalFrameTableRow would throw.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new VerticalFrameTableRow(builder);

            public VerticalFrameTableRow NewVerticalFrameTableRow() => (VerticalFrameTableRow)NewRow();

            public void AddVerticalFrameTableRow(VerticalFrameTableRow row) => Rows.Add(row);
        }

        public class VerticalFrameTableRow : DataRow
        {
            internal VerticalFrameTableRow(DataRowBuilder rb) : base(rb) { }

            public byte[] VerticalFrameOverview { get => (byte[])this["VerticalFrameOverview"]; set => this["VerticalFrameOverview"] = value; }
            public string FrameType { get => (string)this["FrameType"]; set => this["FrameType"] = value; }
            public int FrameId { get => (int)this["FrameId"]; set => this["FrameId"] = value; }
            public int FrameGroup { get => (int)this["FrameGroup"]; set => this["FrameGroup"] = value; }
            /// <summary>
            /// A null value is written as DBNull. Because the getter casts directly, reading that
            /// back throws InvalidCastException, as does reading any column of a fresh row before
            /// it is set.
            /// </summary>
            public byte[] WorkshopLogo { get => (byte[])this["WorkshopLogo"]; set => this["WorkshopLogo"] = (object)value ?? DBNull.Value; }
        }
    }
}
