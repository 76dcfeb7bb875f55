/*
 * Builds, in code, the typed data set that the distortion report is filled through. The
 * constructor adds one DistortionTable, and that table's constructor lays down five columns. Typed
 * rows then read and write those columns by name. A caller makes a row with NewDistortionTableRow,
 * fills it, and then passes it to AddDistortionTableRow; before that the row is detached and not
 * counted.
 */
using System;
using System.Data;

namespace CALVENIA.WindowsFrameDistortionReport
{
    /// <summary>
    /// The report's typed data set: one DistortionTable row per frame (FrameGroup 1 measured, 2 adjusted), the
    /// table the report definition binds to.
    /// </summary>
    public class ReportDataSet : DataSet
    {
        public ReportDataSet()
        {
            DataSetName = "ReportDataSet";
            Tables.Add(new DistortionTableDataTable());
        }

        /// <summary>
        /// The cast lookup uses the TableName that the table constructor sets. The two strings must
        /// match, or this property returns null.
        /// </summary>
        public DistortionTableDataTable DistortionTable => (DistortionTableDataTable)Tables["DistortionTable"];

        public class DistortionTableDataTable : TypedTableBase<DistortionTableRow>
        {
            public DistortionTableDataTable()
            {
                TableName = "DistortionTable";
                Columns.Add("DistortionOverview", typeof(byte[]));
                Columns.Add("FrameType", typeof(string));
                Columns.Add("FrameId", typeof(int));
                Columns.Add("FrameGroup", typeof(int));
                Columns.Add("WorkshopLogo", typeof(byte[]));
            }

            public int Count => Rows.Count;

            public DistortionTableRow this[int index] => (DistortionTableRow)Rows[index];

            protected override Type GetRowType() => typeof(DistortionTableRow);

            /// <summary>
            /// Paired with GetRowType, this override makes NewRow hand out DistortionTableRow
            /// objects, which the cast in NewDistortionTableRow depends on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DistortionTableRow(builder);

            public DistortionTableRow NewDistortionTableRow() => (DistortionTableRow)NewRow();

            public void AddDistortionTableRow(DistortionTableRow row) => Rows.Add(row);
        }

        public class DistortionTableRow : DataRow
        {
            internal DistortionTableRow(DataRowBuilder rb) : base(rb) { }

            public byte[] DistortionOverview { get => (byte[])this["DistortionOverview"]; set => this["DistortionOverview"] = value; }
            public string FrameType { get => (string)this["FrameType"]; set => this["FrameType"] = value; }
            public int FrameId { get => (int)this["FrameId"]; set => this["FrameId"] = value; }
            public int FrameGroup { get => (int)this["FrameGroup"]; set => this["FrameGroup"] = value; }
            /// <summary>
            /// Null is stored as DBNull, but the getter casts straight to byte[]. Reading an unset
            /// or null logo therefore throws InvalidCastException, as any getter here does on an
            /// unset column.
            /// </summary>
            public byte[] WorkshopLogo { get => (byte[])this["WorkshopLogo"]; set => this["WorkshopLogo"] = (object)value ?? DBNull.Value; }
        }
    }
}
