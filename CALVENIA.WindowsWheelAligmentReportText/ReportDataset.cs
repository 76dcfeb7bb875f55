/*
 * Builds an in-memory DataSet holding one table whose columns are generated at construction time
 * from a compact spec string, and gives typed access to that table and its rows. The ReportDataset
 * constructor creates AxleDataDataTable, whose own constructor parses the spec into columns. The
 * AxleData property then finds that table again by its name. Callers get a detached row from
 * NewAxleDataRow, fill it through the typed properties of AxleDataRow, and attach it with
 * AddAxleDataRow. Every property reads and writes its own column by name: null is stored as
 * DBNull, and reading DBNull throws StrongTypingException, so each column must be written before
 * it is read.
 */
using System;
using System.Data;

namespace CALVENIA.WindowsWheelAligmentReportText
{
    /// <summary>
    /// The report's typed data set: one AxleData row per axle, the table the report definition
    /// binds to as "ReportDataset_AxleData". Column specs are "Name:type" with type s string,
    /// i int, b bool, d double, y byte[].
    /// </summary>
    public class ReportDataset : DataSet
    {
        /// <summary>
        /// No table exists until this constructor adds one, and AxleData only looks the table up,
        /// so this is the only place the table is created for the set.
        /// </summary>
        public ReportDataset()
        {
            DataSetName = "ReportDataset";
            // The table is added once per set; adding a second table named "AxleData" to the same
            // set would make Tables.Add throw.
            Tables.Add(new AxleDataDataTable());
        }

        /// <summary>
        /// Finds the table through the name set in the AxleDataDataTable constructor rather than a
        /// stored reference. If that table were removed from Tables, the lookup yields null and the
        /// property returns null instead of throwing.
        /// </summary>
        public AxleDataDataTable AxleData => (AxleDataDataTable)Tables["AxleData"];

        /// <summary>
        /// Deriving from TypedTableBase&lt;AxleDataRow&gt; lets callers enumerate the table
        /// directly as AxleDataRow values, for example in a foreach or a LINQ query, without
        /// casting each DataRow.
        /// </summary>
        public class AxleDataDataTable : TypedTableBase<AxleDataRow>
        {
            public AxleDataDataTable()
            {
                // The name is set before any column is added, and it is the key the AxleData
                // property looks the table up by.
                TableName = "AxleData";
                // The pieces are joined with +, and each piece except the last ends in a space, so
                // the joined text has exactly one space between entries. Split(' ') then yields
                // one entry per column, in spec order, and that order becomes the column order.
                foreach (string column in ("Adjustment:i AxleId:i AxleNumber:i AxleOffset:s AxleType:i CamberLeft:s CamberLeftColor:s CamberRight:s CamberRightColor:s CasterLeft:s " +
                "CasterLeftColor:s CasterRight:s CasterRightColor:s FrameId:i FrameNumber:i KPILeft:s KPILeftColor:s KPIRight:s KPIRightColor:s LeftMaxCamber:s " +
                "LeftMaxCaster:s LeftMaxKPI:s LeftMaxMaxToeTurn:s LeftMaxToe:s LeftMaxToot20:s LeftMinCamber:s LeftMinCaster:s LeftMinKPI:s LeftMinMaxToeTurn:s " +
                "LeftMinToe:s LeftMinToot20:s MaxOutOfSquare:s MaxParallelism:s MaxToeCenterPoint:s MaxTotalToe:s MaxTwinsteer:s MinOutOfSquare:s MinParallelism:s " +
                "MinToeCenterPoint:s MinTotalToe:s MinTwinsteer:s OutOfSquare:s OutOfSquareColor:s Parallellism:s ParallellismColor:s PrevAxleoffset:s PrevCamberLeft:s " +
                "PrevCamberLeftColor:s PrevCamberRight:s PrevCamberRightColor:s PrevCasterLeft:s PrevCasterLeftColor:s PrevCasterRight:s PrevCasterRightColor:s " +
                "PrevKPILeft:s PrevKPILeftColor:s PrevKPIRight:s PrevKPIRightColor:s PrevOutOfSquare:s PrevOutOfSquareColor:s PrevParallellism:s " +
                "PrevParallellismColor:s PrevTOOT20LeftColor:s PrevTOOT20RightColor:s PrevToeCenterPoint:s PrevToeCenterPointColor:s PrevToeLeft:s PrevToeLeftColor:s " +
                "PrevToeMaxTurnLeft:s PrevToeMaxTurnLeftColor:s PrevToeMaxTurnRight:s PrevToeMaxTurnRightColor:s PrevToeRight:s PrevToeRightColor:s PrevToot20Left:s " +
                "PrevToot20Right:s PrevTotalToe:s PrevTotalToeColor:s PrevTwinsteer:s PrevTwinsteerPlay:s RightMaxCamber:s RightMaxCaster:s RightMaxKPI:s " +
                "RightMaxMaxToeTurn:s RightMaxToe:s RightMaxToot20:s RightMinCamber:s RightMinCaster:s RightMinKPI:s RightMinMaxToeTurn:s RightMinToe:s " +
                "RightMinToot20:s ShowAxleOffset:b ShowComment:b ShowHeaderInfoForAxle:b TOOT20LeftColor:s TOOT20RightColor:s ToeCenterPoint:s ToeCenterPointColor:s " +
                "ToeLeft:s ToeLeftColor:s ToeMaxTurnLeft:s ToeMaxTurnLeftColor:s ToeMaxTurnRight:s ToeMaxTurnRightColor:s ToeRight:s ToeRightColor:s Toot20Left:s " +
                "Toot20Right:s TotalToe:s TotalToeColor:s Twinsteer:s TwinsteerPlay:s WorkshopLogo:y").Split(' '))
                {
                    // Each entry must hold exactly one colon. An entry with none, such as the
                    // empty entry a doubled or trailing space would produce, gives a one-element
                    // array, and part[1] then throws IndexOutOfRangeException.
                    string[] part = column.Split(':');
                    // Worked cases: "AxleType:i" splits to ["AxleType", "i"] and adds an int
                    // column; "ShowComment:b" adds a bool column; "WorkshopLogo:y" fails the s, i,
                    // b and d tests and falls through to byte[]. Any other letter falls through to
                    // byte[] in the same way. A name already present makes Columns.Add throw.
                    Columns.Add(part[0], part[1] == "s" ? typeof(string) : part[1] == "i" ? typeof(int) : part[1] == "b" ? typeof(bool) : part[1] == "d" ? typeof(double) : typeof(byte[]));
                }
            }

            /// <summary>
            /// Rows.Count includes rows marked Deleted until AcceptChanges removes them, so this
            /// count can be higher than the number of live axles.
            /// </summary>
            public int Count => Rows.Count;

            /// <summary>
            /// Valid indexes run from 0 to Count - 1 in the order rows were added; any other index
            /// throws. The cast holds because NewRowFromBuilder creates every row of this table.
            /// </summary>
            public AxleDataRow this[int index] => (AxleDataRow)Rows[index];

            /// <summary>
            /// Reports the row type to the base DataTable, which uses it when it builds arrays of
            /// this table's rows.
            /// </summary>
            protected override Type GetRowType() => typeof(AxleDataRow);

            /// <summary>
            /// DataTable.NewRow builds its rows through this override, so every row of the table is
            /// an AxleDataRow. The casts in the indexer and in NewAxleDataRow depend on this.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AxleDataRow(builder);

            /// <summary>
            /// The returned row is detached: it is not yet in Rows, so Count does not change, and
            /// every column holds DBNull until it is set.
            /// </summary>
            public AxleDataRow NewAxleDataRow() => (AxleDataRow)NewRow();

            /// <summary>
            /// Attaches a row from NewAxleDataRow. Rows.Add throws if the row already belongs to a
            /// table, so adding the same row twice fails.
            /// </summary>
            public void AddAxleDataRow(AxleDataRow row) => Rows.Add(row);
        }

        /// <summary>
        /// Has one typed property for each column in the spec string, each bound to its column by a
        /// name literal.
        /// </summary>
        public class AxleDataRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly can get rows only through
            /// NewAxleDataRow.
            /// </summary>
            internal AxleDataRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Shared by every getter, so the DBNull handling is the same for all columns.
            /// </summary>
            private T Get<T>(string column)
            {
                object value = this[column];
                // This check runs before the cast. Without it, unboxing DBNull to int or bool
                // would throw InvalidCastException, and the message would not name the column.
                if (value is DBNull) throw new StrongTypingException("The value for column '" + column + "' in table 'AxleData' is DBNull.", null);
                // Unboxing needs the exact stored type, so T must match the spec letter of the
                // column. For example, Get<int> on a string column throws InvalidCastException.
                return (T)value;
            }

            /// <summary>
            /// A boxed int is never null, so the ?? branch is never taken for int or bool
            /// properties. Setting 0 stores 0, not DBNull.
            /// </summary>
            public int Adjustment { get => Get<int>("Adjustment"); set => this["Adjustment"] = (object)value ?? DBNull.Value; }
            public int AxleId { get => Get<int>("AxleId"); set => this["AxleId"] = (object)value ?? DBNull.Value; }
            public int AxleNumber { get => Get<int>("AxleNumber"); set => this["AxleNumber"] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// For string properties, null is stored as DBNull, so after AxleOffset = null a read
            /// of AxleOffset throws instead of returning null. An empty string is stored and read
            /// back as-is.
            /// </summary>
            public string AxleOffset { get => Get<string>("AxleOffset"); set => this["AxleOffset"] = (object)value ?? DBNull.Value; }
            public int AxleType { get => Get<int>("AxleType"); set => this["AxleType"] = (object)value ?? DBNull.Value; }
            public string CamberLeft { get => Get<string>("CamberLeft"); set => this["CamberLeft"] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// Color properties are plain string columns like the measurement columns. Nothing here
            /// converts, validates or restricts the text they hold.
            /// </summary>
            public string CamberLeftColor { get => Get<string>("CamberLeftColor"); set => this["CamberLeftColor"] = (object)value ?? DBNull.Value; }
            public string CamberRight { get => Get<string>("CamberRight"); set => this["CamberRight"] = (object)value ?? DBNull.Value; }
            public string CamberRightColor { get => Get<string>("CamberRightColor"); set => this["CamberRightColor"] = (object)value ?? DBNull.Value; }
            public string CasterLeft { get => Get<string>("CasterLeft"); set => this["CasterLeft"] = (object)value ?? DBNull.Value; }
            public string CasterLeftColor { get => Get<string>("CasterLeftColor"); set => this["CasterLeftColor"] = (object)value ?? DBNull.Value; }
            public string CasterRight { get => Get<string>("CasterRight"); set => this["CasterRight"] = (object)value ?? DBNull.Value; }
            public string CasterRightColor { get => Get<string>("CasterRightColor"); set => this["CasterRightColor"] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// FrameId and FrameNumber are int in both the property and the spec. Changing one of
            /// the two types without the other makes the getter's unboxing throw.
            /// </summary>
            public int FrameId { get => Get<int>("FrameId"); set => this["FrameId"] = (object)value ?? DBNull.Value; }
            public int FrameNumber { get => Get<int>("FrameNumber"); set => this["FrameNumber"] = (object)value ?? DBNull.Value; }
            public string KPILeft { get => Get<string>("KPILeft"); set => this["KPILeft"] = (object)value ?? DBNull.Value; }
            public string KPILeftColor { get => Get<string>("KPILeftColor"); set => this["KPILeftColor"] = (object)value ?? DBNull.Value; }
            public string KPIRight { get => Get<string>("KPIRight"); set => this["KPIRight"] = (object)value ?? DBNull.Value; }
            public string KPIRightColor { get => Get<string>("KPIRightColor"); set => this["KPIRightColor"] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// The Left and Right Min and Max limits are separate string columns. Nothing in this
            /// row compares a measurement against its limits.
            /// </summary>
            public string LeftMaxCamber { get => Get<string>("LeftMaxCamber"); set => this["LeftMaxCamber"] = (object)value ?? DBNull.Value; }
            public string LeftMaxCaster { get => Get<string>("LeftMaxCaster"); set => this["LeftMaxCaster"] = (object)value ?? DBNull.Value; }
            public string LeftMaxKPI { get => Get<string>("LeftMaxKPI"); set => this["LeftMaxKPI"] = (object)value ?? DBNull.Value; }
            public string LeftMaxMaxToeTurn { get => Get<string>("LeftMaxMaxToeTurn"); set => this["LeftMaxMaxToeTurn"] = (object)value ?? DBNull.Value; }
            public string LeftMaxToe { get => Get<string>("LeftMaxToe"); set => this["LeftMaxToe"] = (object)value ?? DBNull.Value; }
            public string LeftMaxToot20 { get => Get<string>("LeftMaxToot20"); set => this["LeftMaxToot20"] = (object)value ?? DBNull.Value; }
            public string LeftMinCamber { get => Get<string>("LeftMinCamber"); set => this["LeftMinCamber"] = (object)value ?? DBNull.Value; }
            public string LeftMinCaster { get => Get<string>("LeftMinCaster"); set => this["LeftMinCaster"] = (object)value ?? DBNull.Value; }
            public string LeftMinKPI { get => Get<string>("LeftMinKPI"); set => this["LeftMinKPI"] = (object)value ?? DBNull.Value; }
            public string LeftMinMaxToeTurn { get => Get<string>("LeftMinMaxToeTurn"); set => this["LeftMinMaxToeTurn"] = (object)value ?? DBNull.Value; }
            public string LeftMinToe { get => Get<string>("LeftMinToe"); set => this["LeftMinToe"] = (object)value ?? DBNull.Value; }
            public string LeftMinToot20 { get => Get<string>("LeftMinToot20"); set => this["LeftMinToot20"] = (object)value ?? DBNull.Value; }
            public string MaxOutOfSquare { get => Get<string>("MaxOutOfSquare"); set => this["MaxOutOfSquare"] = (object)value ?? DBNull.Value; }
            public string MaxParallelism { get => Get<string>("MaxParallelism"); set => this["MaxParallelism"] = (object)value ?? DBNull.Value; }
            public string MaxToeCenterPoint { get => Get<string>("MaxToeCenterPoint"); set => this["MaxToeCenterPoint"] = (object)value ?? DBNull.Value; }
            public string MaxTotalToe { get => Get<string>("MaxTotalToe"); set => this["MaxTotalToe"] = (object)value ?? DBNull.Value; }
            public string MaxTwinsteer { get => Get<string>("MaxTwinsteer"); set => this["MaxTwinsteer"] = (object)value ?? DBNull.Value; }
            public string MinOutOfSquare { get => Get<string>("MinOutOfSquare"); set => this["MinOutOfSquare"] = (object)value ?? DBNull.Value; }
            public string MinParallelism { get => Get<string>("MinParallelism"); set => this["MinParallelism"] = (object)value ?? DBNull.Value; }
            public string MinToeCenterPoint { get => Get<string>("MinToeCenterPoint"); set => this["MinToeCenterPoint"] = (object)value ?? DBNull.Value; }
            public string MinTotalToe { get => Get<string>("MinTotalToe"); set => this["MinTotalToe"] = (object)value ?? DBNull.Value; }
            public string MinTwinsteer { get => Get<string>("MinTwinsteer"); set => this["MinTwinsteer"] = (object)value ?? DBNull.Value; }
            public string OutOfSquare { get => Get<string>("OutOfSquare"); set => this["OutOfSquare"] = (object)value ?? DBNull.Value; }
            public string OutOfSquareColor { get => Get<string>("OutOfSquareColor"); set => this["OutOfSquareColor"] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// Each name literal must match the spec text exactly. The spec itself spells
            /// Parallellism and MaxParallelism differently, and each property follows its own
            /// entry.
            /// </summary>
            public string Parallellism { get => Get<string>("Parallellism"); set => this["Parallellism"] = (object)value ?? DBNull.Value; }
            public string ParallellismColor { get => Get<string>("ParallellismColor"); set => this["ParallellismColor"] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// This name uses a lowercase "offset", unlike AxleOffset, matching its own entry in
            /// the spec.
            /// </summary>
            public string PrevAxleoffset { get => Get<string>("PrevAxleoffset"); set => this["PrevAxleoffset"] = (object)value ?? DBNull.Value; }
            public string PrevCamberLeft { get => Get<string>("PrevCamberLeft"); set => this["PrevCamberLeft"] = (object)value ?? DBNull.Value; }
            public string PrevCamberLeftColor { get => Get<string>("PrevCamberLeftColor"); set => this["PrevCamberLeftColor"] = (object)value ?? DBNull.Value; }
            public string PrevCamberRight { get => Get<string>("PrevCamberRight"); set => this["PrevCamberRight"] = (object)value ?? DBNull.Value; }
            public string PrevCamberRightColor { get => Get<string>("PrevCamberRightColor"); set => this["PrevCamberRightColor"] = (object)value ?? DBNull.Value; }
            public string PrevCasterLeft { get => Get<string>("PrevCasterLeft"); set => this["PrevCasterLeft"] = (object)value ?? DBNull.Value; }
            public string PrevCasterLeftColor { get => Get<string>("PrevCasterLeftColor"); set => this["PrevCasterLeftColor"] = (object)value ?? DBNull.Value; }
            public string PrevCasterRight { get => Get<string>("PrevCasterRight"); set => this["PrevCasterRight"] = (object)value ?? DBNull.Value; }
            public string PrevCasterRightColor { get => Get<string>("PrevCasterRightColor"); set => this["PrevCasterRightColor"] = (object)value ?? DBNull.Value; }
            public string PrevKPILeft { get => Get<string>("PrevKPILeft"); set => this["PrevKPILeft"] = (object)value ?? DBNull.Value; }
            public string PrevKPILeftColor { get => Get<string>("PrevKPILeftColor"); set => this["PrevKPILeftColor"] = (object)value ?? DBNull.Value; }
            public string PrevKPIRight { get => Get<string>("PrevKPIRight"); set => this["PrevKPIRight"] = (object)value ?? DBNull.Value; }
            public string PrevKPIRightColor { get => Get<string>("PrevKPIRightColor"); set => this["PrevKPIRightColor"] = (object)value ?? DBNull.Value; }
            public string PrevOutOfSquare { get => Get<string>("PrevOutOfSquare"); set => this["PrevOutOfSquare"] = (object)value ?? DBNull.Value; }
            public string PrevOutOfSquareColor { get => Get<string>("PrevOutOfSquareColor"); set => this["PrevOutOfSquareColor"] = (object)value ?? DBNull.Value; }
            public string PrevParallellism { get => Get<string>("PrevParallellism"); set => this["PrevParallellism"] = (object)value ?? DBNull.Value; }
            public string PrevParallellismColor { get => Get<string>("PrevParallellismColor"); set => this["PrevParallellismColor"] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// Each Prev-prefixed property is its own column, so writing a current value such as
            /// ToeLeft leaves its Prev counterpart unchanged. Each one must be filled separately.
            /// </summary>
            public string PrevTOOT20LeftColor { get => Get<string>("PrevTOOT20LeftColor"); set => this["PrevTOOT20LeftColor"] = (object)value ?? DBNull.Value; }
            public string PrevTOOT20RightColor { get => Get<string>("PrevTOOT20RightColor"); set => this["PrevTOOT20RightColor"] = (object)value ?? DBNull.Value; }
            public string PrevToeCenterPoint { get => Get<string>("PrevToeCenterPoint"); set => this["PrevToeCenterPoint"] = (object)value ?? DBNull.Value; }
            public string PrevToeCenterPointColor { get => Get<string>("PrevToeCenterPointColor"); set => this["PrevToeCenterPointColor"] = (object)value ?? DBNull.Value; }
            public string PrevToeLeft { get => Get<string>("PrevToeLeft"); set => this["PrevToeLeft"] = (object)value ?? DBNull.Value; }
            public string PrevToeLeftColor { get => Get<string>("PrevToeLeftColor"); set => this["PrevToeLeftColor"] = (object)value ?? DBNull.Value; }
            public string PrevToeMaxTurnLeft { get => Get<string>("PrevToeMaxTurnLeft"); set => this["PrevToeMaxTurnLeft"] = (object)value ?? DBNull.Value; }
            public string PrevToeMaxTurnLeftColor { get => Get<string>("PrevToeMaxTurnLeftColor"); set => this["PrevToeMaxTurnLeftColor"] = (object)value ?? DBNull.Value; }
            public string PrevToeMaxTurnRight { get => Get<string>("PrevToeMaxTurnRight"); set => this["PrevToeMaxTurnRight"] = (object)value ?? DBNull.Value; }
            public string PrevToeMaxTurnRightColor { get => Get<string>("PrevToeMaxTurnRightColor"); set => this["PrevToeMaxTurnRightColor"] = (object)value ?? DBNull.Value; }
            public string PrevToeRight { get => Get<string>("PrevToeRight"); set => this["PrevToeRight"] = (object)value ?? DBNull.Value; }
            public string PrevToeRightColor { get => Get<string>("PrevToeRightColor"); set => this["PrevToeRightColor"] = (object)value ?? DBNull.Value; }
            public string PrevToot20Left { get => Get<string>("PrevToot20Left"); set => this["PrevToot20Left"] = (object)value ?? DBNull.Value; }
            public string PrevToot20Right { get => Get<string>("PrevToot20Right"); set => this["PrevToot20Right"] = (object)value ?? DBNull.Value; }
            public string PrevTotalToe { get => Get<string>("PrevTotalToe"); set => this["PrevTotalToe"] = (object)value ?? DBNull.Value; }
            public string PrevTotalToeColor { get => Get<string>("PrevTotalToeColor"); set => this["PrevTotalToeColor"] = (object)value ?? DBNull.Value; }
            public string PrevTwinsteer { get => Get<string>("PrevTwinsteer"); set => this["PrevTwinsteer"] = (object)value ?? DBNull.Value; }
            public string PrevTwinsteerPlay { get => Get<string>("PrevTwinsteerPlay"); set => this["PrevTwinsteerPlay"] = (object)value ?? DBNull.Value; }
            public string RightMaxCamber { get => Get<string>("RightMaxCamber"); set => this["RightMaxCamber"] = (object)value ?? DBNull.Value; }
            public string RightMaxCaster { get => Get<string>("RightMaxCaster"); set => this["RightMaxCaster"] = (object)value ?? DBNull.Value; }
            public string RightMaxKPI { get => Get<string>("RightMaxKPI"); set => this["RightMaxKPI"] = (object)value ?? DBNull.Value; }
            public string RightMaxMaxToeTurn { get => Get<string>("RightMaxMaxToeTurn"); set => this["RightMaxMaxToeTurn"] = (object)value ?? DBNull.Value; }
            public string RightMaxToe { get => Get<string>("RightMaxToe"); set => this["RightMaxToe"] = (object)value ?? DBNull.Value; }
            public string RightMaxToot20 { get => Get<string>("RightMaxToot20"); set => this["RightMaxToot20"] = (object)value ?? DBNull.Value; }
            public string RightMinCamber { get => Get<string>("RightMinCamber"); set => this["RightMinCamber"] = (object)value ?? DBNull.Value; }
            public string RightMinCaster { get => Get<string>("RightMinCaster"); set => this["RightMinCaster"] = (object)value ?? DBNull.Value; }
            public string RightMinKPI { get => Get<string>("RightMinKPI"); set => this["RightMinKPI"] = (object)value ?? DBNull.Value; }
            public string RightMinMaxToeTurn { get => Get<string>("RightMinMaxToeTurn"); set => this["RightMinMaxToeTurn"] = (object)value ?? DBNull.Value; }
            public string RightMinToe { get => Get<string>("RightMinToe"); set => this["RightMinToe"] = (object)value ?? DBNull.Value; }
            public string RightMinToot20 { get => Get<string>("RightMinToot20"); set => this["RightMinToot20"] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// An unset bool column throws on read rather than returning false. Set ShowAxleOffset,
            /// ShowComment and ShowHeaderInfoForAxle on every row before they are read.
            /// </summary>
            public bool ShowAxleOffset { get => Get<bool>("ShowAxleOffset"); set => this["ShowAxleOffset"] = (object)value ?? DBNull.Value; }
            public bool ShowComment { get => Get<bool>("ShowComment"); set => this["ShowComment"] = (object)value ?? DBNull.Value; }
            public bool ShowHeaderInfoForAxle { get => Get<bool>("ShowHeaderInfoForAxle"); set => this["ShowHeaderInfoForAxle"] = (object)value ?? DBNull.Value; }
            public string TOOT20LeftColor { get => Get<string>("TOOT20LeftColor"); set => this["TOOT20LeftColor"] = (object)value ?? DBNull.Value; }
            public string TOOT20RightColor { get => Get<string>("TOOT20RightColor"); set => this["TOOT20RightColor"] = (object)value ?? DBNull.Value; }
            public string ToeCenterPoint { get => Get<string>("ToeCenterPoint"); set => this["ToeCenterPoint"] = (object)value ?? DBNull.Value; }
            public string ToeCenterPointColor { get => Get<string>("ToeCenterPointColor"); set => this["ToeCenterPointColor"] = (object)value ?? DBNull.Value; }
            public string ToeLeft { get => Get<string>("ToeLeft"); set => this["ToeLeft"] = (object)value ?? DBNull.Value; }
            public string ToeLeftColor { get => Get<string>("ToeLeftColor"); set => this["ToeLeftColor"] = (object)value ?? DBNull.Value; }
            public string ToeMaxTurnLeft { get => Get<string>("ToeMaxTurnLeft"); set => this["ToeMaxTurnLeft"] = (object)value ?? DBNull.Value; }
            public string ToeMaxTurnLeftColor { get => Get<string>("ToeMaxTurnLeftColor"); set => this["ToeMaxTurnLeftColor"] = (object)value ?? DBNull.Value; }
            public string ToeMaxTurnRight { get => Get<string>("ToeMaxTurnRight"); set => this["ToeMaxTurnRight"] = (object)value ?? DBNull.Value; }
            public string ToeMaxTurnRightColor { get => Get<string>("ToeMaxTurnRightColor"); set => this["ToeMaxTurnRightColor"] = (object)value ?? DBNull.Value; }
            public string ToeRight { get => Get<string>("ToeRight"); set => this["ToeRight"] = (object)value ?? DBNull.Value; }
            public string ToeRightColor { get => Get<string>("ToeRightColor"); set => this["ToeRightColor"] = (object)value ?? DBNull.Value; }
            public string Toot20Left { get => Get<string>("Toot20Left"); set => this["Toot20Left"] = (object)value ?? DBNull.Value; }
            public string Toot20Right { get => Get<string>("Toot20Right"); set => this["Toot20Right"] = (object)value ?? DBNull.Value; }
            public string TotalToe { get => Get<string>("TotalToe"); set => this["TotalToe"] = (object)value ?? DBNull.Value; }
            public string TotalToeColor { get => Get<string>("TotalToeColor"); set => this["TotalToeColor"] = (object)value ?? DBNull.Value; }
            public string Twinsteer { get => Get<string>("Twinsteer"); set => this["Twinsteer"] = (object)value ?? DBNull.Value; }
            public string TwinsteerPlay { get => Get<string>("TwinsteerPlay"); set => this["TwinsteerPlay"] = (object)value ?? DBNull.Value; }
            /// <summary>
            /// The byte[] column follows the same rules as the string columns: assigning null
            /// stores DBNull, and reading that back, or reading the column before it is set, throws
            /// StrongTypingException.
            /// </summary>
            public byte[] WorkshopLogo { get => Get<byte[]>("WorkshopLogo"); set => this["WorkshopLogo"] = (object)value ?? DBNull.Value; }
        }
    }
}
