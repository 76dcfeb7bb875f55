/*
 * Defines the order data set as 31 typed tables, each with its own typed row class, so callers
 * read and write cells through properties instead of column names and casts. The constructor adds
 * each table once. Each table builds its columns by passing a space-separated spec string to the
 * shared TypedTable base, which turns it into typed DataColumns and makes the first column an
 * auto-increment primary key. Rows are created through each table's NewRowFromBuilder override, so
 * NewRow, AddRow, the indexer and the Find methods all return the matching row class. Property
 * getters go through TypedRow.Get, which throws StrongTypingException on DBNull, so unset or null
 * cells must be checked before they are read.
 */
using System;
using System.Data;

namespace CALVENIA.HomeBase.cs.DataSets
{
    /// <summary>
    /// The order data set: one typed table per database table, each keyed by an auto-increment id
    /// in its first column. The relations between the tables are added at run time by OrderSubject.
    /// Column specs are "Name:type" with type i int (default), d double, s string, b bool,
    /// t DateTime, y byte[], m decimal, h short; a trailing * gives the column a default of 0.
    /// </summary>
    public partial class DatasetOrderSubject
    {
        /// <summary>
        /// Adds the 31 tables once each, in a fixed order; each table constructor builds its own
        /// columns and key, so nothing else is set up here. The order fixes each table's index in
        /// Tables, but the accessors below find tables by name, so reordering these lines does not
        /// break them. Adding a second table with a name already in the collection throws
        /// DuplicateNameException from the table collection.
        /// </summary>
        public DatasetOrderSubject()
        {
            // DataSetName names the set itself, for example as the root element when the set is
            // written out as XML; it is separate from every table name.
            DataSetName = "DatasetOrderSubject";
            Tables.Add(new OrdersDataTable());
            Tables.Add(new OrderDetailsDataTable());
            Tables.Add(new CustomersDataTable());
            Tables.Add(new EmployeesDataTable());
            Tables.Add(new VehiclesDataTable());
            Tables.Add(new VehiclesCriteriaDataTable());
            Tables.Add(new FramesCriteriaDataTable());
            Tables.Add(new AxlesCriteriaDataTable());
            Tables.Add(new WheelsCriteriaDataTable());
            Tables.Add(new FramesDataTable());
            Tables.Add(new AxlesDataTable());
            Tables.Add(new WheelsDataTable());
            Tables.Add(new TiresDataTable());
            Tables.Add(new FramePointsDataTable());
            Tables.Add(new FrameMembersDataTable());
            Tables.Add(new CountriesDataTable());
            Tables.Add(new RegionsDataTable());
            Tables.Add(new PrioritysDataTable());
            Tables.Add(new ManufacturersDataTable());
            Tables.Add(new ModelsDataTable());
            Tables.Add(new WorkTypesDataTable());
            Tables.Add(new SystemTypesDataTable());
            Tables.Add(new SynchronizationsDataTable());
            Tables.Add(new UpdatesDataTable());
            Tables.Add(new OrderDetailImagesDataTable());
            Tables.Add(new ExternalFactorsDataTable());
            // SmalOrder is the one table whose spec holds only its key column.
            Tables.Add(new SmalOrderDataTable());
            Tables.Add(new AdasTypesDataTable());
            Tables.Add(new AdasMeasurementTypesDataTable());
            Tables.Add(new AdasMeasurementsDataTable());
            Tables.Add(new AdasMeasurementValuesDataTable());
        }

        /// <summary>
        /// Each accessor looks its table up by name on every call and casts the result. For a name
        /// not in Tables the lookup gives null and the cast passes that null through, while a table
        /// of another class under the same name throws InvalidCastException. These names must match
        /// the TableName each table constructor passes to TypedTable.
        /// </summary>
        public OrdersDataTable Orders => (OrdersDataTable)Tables["Orders"];
        public OrderDetailsDataTable OrderDetails => (OrderDetailsDataTable)Tables["OrderDetails"];
        public CustomersDataTable Customers => (CustomersDataTable)Tables["Customers"];
        public EmployeesDataTable Employees => (EmployeesDataTable)Tables["Employees"];
        public VehiclesDataTable Vehicles => (VehiclesDataTable)Tables["Vehicles"];
        public VehiclesCriteriaDataTable VehiclesCriteria => (VehiclesCriteriaDataTable)Tables["VehiclesCriteria"];
        public FramesCriteriaDataTable FramesCriteria => (FramesCriteriaDataTable)Tables["FramesCriteria"];
        public AxlesCriteriaDataTable AxlesCriteria => (AxlesCriteriaDataTable)Tables["AxlesCriteria"];
        public WheelsCriteriaDataTable WheelsCriteria => (WheelsCriteriaDataTable)Tables["WheelsCriteria"];
        public FramesDataTable Frames => (FramesDataTable)Tables["Frames"];
        public AxlesDataTable Axles => (AxlesDataTable)Tables["Axles"];
        public WheelsDataTable Wheels => (WheelsDataTable)Tables["Wheels"];
        public TiresDataTable Tires => (TiresDataTable)Tables["Tires"];
        public FramePointsDataTable FramePoints => (FramePointsDataTable)Tables["FramePoints"];
        public FrameMembersDataTable FrameMembers => (FrameMembersDataTable)Tables["FrameMembers"];
        public CountriesDataTable Countries => (CountriesDataTable)Tables["Countries"];
        public RegionsDataTable Regions => (RegionsDataTable)Tables["Regions"];
        public PrioritysDataTable Prioritys => (PrioritysDataTable)Tables["Prioritys"];
        public ManufacturersDataTable Manufacturers => (ManufacturersDataTable)Tables["Manufacturers"];
        public ModelsDataTable Models => (ModelsDataTable)Tables["Models"];
        public WorkTypesDataTable WorkTypes => (WorkTypesDataTable)Tables["WorkTypes"];
        public SystemTypesDataTable SystemTypes => (SystemTypesDataTable)Tables["SystemTypes"];
        public SynchronizationsDataTable Synchronizations => (SynchronizationsDataTable)Tables["Synchronizations"];
        public UpdatesDataTable Updates => (UpdatesDataTable)Tables["Updates"];
        public OrderDetailImagesDataTable OrderDetailImages => (OrderDetailImagesDataTable)Tables["OrderDetailImages"];
        public ExternalFactorsDataTable ExternalFactors => (ExternalFactorsDataTable)Tables["ExternalFactors"];
        public SmalOrderDataTable SmalOrder => (SmalOrderDataTable)Tables["SmalOrder"];
        public AdasTypesDataTable AdasTypes => (AdasTypesDataTable)Tables["AdasTypes"];
        public AdasMeasurementTypesDataTable AdasMeasurementTypes => (AdasMeasurementTypesDataTable)Tables["AdasMeasurementTypes"];
        public AdasMeasurementsDataTable AdasMeasurements => (AdasMeasurementsDataTable)Tables["AdasMeasurements"];
        public AdasMeasurementValuesDataTable AdasMeasurementValues => (AdasMeasurementValuesDataTable)Tables["AdasMeasurementValues"];

        /// <summary>
        /// The inherited Clone result is cast back to this class, so the copy is a
        /// DatasetOrderSubject even though the signature returns DataSet; callers that want the
        /// typed accessors on the copy must still cast it themselves.
        /// </summary>
        public override DataSet Clone() => (DatasetOrderSubject)base.Clone();

        /// <summary>
        /// A typed table: builds its columns from the spec and makes rows of type TRow.
        /// </summary>
        public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// Parses the column spec into DataColumns, then makes the first column the key. Trace
            /// for the Axles entry "SteeringWheel:d*": the star is trimmed, "SteeringWheel:d"
            /// splits into name and code d, and the column is added as double. Because the
            /// untrimmed entry ends in *, its DefaultValue becomes 0.0. For "OrderId" there is no
            /// colon, so the code falls back to "i" and the column is int.
            /// </summary>
            protected TypedTable(string tableName, string columns)
            {
                TableName = tableName;
                // Splits on single spaces only, so a doubled or trailing space would give an empty
                // entry that is still passed to Columns.Add; spec strings keep exactly one space
                // between entries.
                foreach (string spec in columns.Split(' '))
                {
                    // TrimEnd removes every trailing star before the split. Only the first two
                    // parts after splitting on ':' are used, so "X:d:z" still yields a double
                    // column named X.
                    string[] part = spec.TrimEnd('*').Split(':');
                    // Columns are added in spec order, which is the order AddRow fills by
                    // position. A name already used in the same table makes Columns.Add throw
                    // DuplicateNameException.
                    DataColumn column = Columns.Add(part[0], ColumnType(part.Length > 1 ? part[1] : "i"));
                    // The test runs on the untrimmed entry. The default is the double 0.0, which
                    // fits the starred columns in this set, all of code d: Axles SteeringWheel and
                    // Parallelism, and Tires PatternInnerMost and PatternOuterMost. New rows then
                    // hold 0.0 there rather than DBNull, so those getters do not throw.
                    if (spec.EndsWith("*")) column.DefaultValue = 0.0;
                }
                // The first spec entry becomes the key. Every table here starts with an untyped
                // entry, so each key is an int column.
                DataColumn key = Columns[0];
                // With seed 1 and step 1, rows created one after another get keys 1, 2, 3 and so
                // on, which is why AddRow never writes column 0.
                key.AutoIncrement = true;
                key.AutoIncrementSeed = 1;
                key.AutoIncrementStep = 1;
                // The key may not be DBNull and must be unique. Writing a row's key to a value
                // another row already has throws ConstraintException while constraints are
                // enforced.
                key.AllowDBNull = false;
                key.Unique = true;
                // Setting PrimaryKey is what lets each table's FindBy method call Rows.Find with a
                // single id value.
                PrimaryKey = new[] { key };
            }

            /// <summary>
            /// Maps a one-letter code to a CLR type. The switch is case-sensitive and has no case
            /// for "i", so "i", an unknown code and a wrong-case code such as "S" all fall through
            /// to int.
            /// </summary>
            private static Type ColumnType(string code)
            {
                switch (code)
                {
                    case "d": return typeof(double);
                    case "s": return typeof(string);
                    case "b": return typeof(bool);
                    case "t": return typeof(DateTime);
                    case "y": return typeof(byte[]);
                    case "m": return typeof(decimal);
                    case "h": return typeof(short);
                    default: return typeof(int);
                }
            }

            /// <summary>
            /// Count and the indexer below give the typed tables list-style access without going
            /// through Rows at each call site.
            /// </summary>
            public int Count => Rows.Count;

            /// <summary>
            /// Indexes by position in Rows, not by key: after a removal, index 0 may hold the row
            /// whose id is 2. An index outside 0 to Count-1 throws IndexOutOfRangeException from
            /// the row collection.
            /// </summary>
            public TRow this[int index] => (TRow)Rows[index];

            /// <summary>
            /// Reports TRow as the row class. Each concrete table's NewRowFromBuilder must build
            /// that same class, or the casts in the New helpers, the Find methods, the indexer and
            /// AddRow throw InvalidCastException.
            /// </summary>
            protected override Type GetRowType() => typeof(TRow);

            /// <summary>
            /// Creates an empty instance of the concrete table class through its public
            /// parameterless constructor, so every subclass needs one. Each table here has such a
            /// constructor, and it builds the columns.
            /// </summary>
            protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(GetType());

            /// <summary>
            /// Adds a row with the values for the columns after the key, in column order.
            /// </summary>
            protected TRow AddRow(params object[] values)
            {
                // NewRow goes through the table's NewRowFromBuilder, so the cast to TRow holds.
                // The new row starts with each column's default, which is DBNull or 0.0 for
                // starred columns, plus the next auto-increment key.
                TRow row = (TRow)NewRow();
                // values[0] goes to column 1, values[1] to column 2 and so on, skipping the key.
                // Example: AddFrameMembersRow(4, 1250.0) sets VehicleCriteriaId to 4 and Distance
                // to 1250.0. A null becomes DBNull, whose getter then throws. More values than
                // non-key columns throws IndexOutOfRangeException. Fewer values leave the trailing
                // columns at their defaults.
                for (int i = 0; i < values.Length; i++) row[i + 1] = values[i] ?? DBNull.Value;
                // Only here does the row join the table, with RowState Added; before this call it
                // is detached and Find cannot see it.
                Rows.Add(row);
                // Returning the row lets the caller read the generated key, for example
                // AddOrdersRow(...).OrderId.
                return row;
            }
        }

        /// <summary>
        /// A typed row; reading a null column throws StrongTypingException.
        /// </summary>
        public abstract class TypedRow : DataRow
        {
            /// <summary>
            /// Rows are built only by a table's NewRowFromBuilder, which passes in the builder that
            /// ties the row to that table.
            /// </summary>
            protected TypedRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// Shared getter for every typed property. It reads the cell by column name and unboxes
            /// it to T, and it turns DBNull into StrongTypingException instead of letting the cast
            /// fail with InvalidCastException.
            /// </summary>
            protected T Get<T>(string column)
            {
                // A name that is not in the table makes the row indexer throw ArgumentException,
                // so each property's string must match its spec entry.
                object value = this[column];
                // The message names both the column and the table, so a failed read identifies the
                // cell that was left DBNull.
                if (value is DBNull) throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
                // This is an unboxing cast, so T must be the column's exact type. Get<int> on the
                // short TireType column would throw InvalidCastException, which is why TiresRow
                // reads that column with Get<short>.
                return (T)value;
            }
        }

        public class OrdersDataTable : TypedTable<OrdersRow>
        {
            /// <summary>
            /// Builds 12 columns: int key OrderId, then CustomerId, OrderStr (string), OrderDate
            /// and ChangeDate (DateTime), OrderState, VehicleId, Comments (string), EmployeeId,
            /// Milage, Milage2 and VehicleId2 as int. No entry is starred, so a fresh row holds
            /// DBNull in every column but the key.
            /// </summary>
            public OrdersDataTable() : base("Orders", "OrderId CustomerId OrderStr:s OrderDate:t ChangeDate:t OrderState VehicleId Comments:s EmployeeId Milage Milage2 VehicleId2") { }

            /// <summary>
            /// Makes NewRow and the table's other row-creating paths produce OrdersRow. The casts
            /// in NewOrdersRow, FindByOrderId, the indexer and AddRow depend on this.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new OrdersRow(builder);
            /// <summary>
            /// The row stays detached until it is passed to AddOrdersRow(row). Any column left
            /// unset stays DBNull, and reading it through its property throws
            /// StrongTypingException.
            /// </summary>
            public OrdersRow NewOrdersRow() => (OrdersRow)NewRow();
            /// <summary>
            /// Rows.Add throws ArgumentException if the row already belongs to a table, and
            /// ConstraintException if its key clashes with an existing row.
            /// </summary>
            public void AddOrdersRow(OrdersRow row) => Rows.Add(row);
            /// <summary>
            /// Rows.Remove takes the row out of the table at once rather than marking it Deleted,
            /// so no deleted row is left behind for change tracking.
            /// </summary>
            public void RemoveOrdersRow(OrdersRow row) => Rows.Remove(row);
            /// <summary>
            /// Looks the id up through the primary key and returns null when no row has it, for
            /// example FindByOrderId(99) on a table whose keys run 1 to 3.
            /// </summary>
            public OrdersRow FindByOrderId(int OrderId) => (OrdersRow)Rows.Find(OrderId);
            /// <summary>
            /// The 11 arguments fill columns 1 to 11 in spec order, and the key comes from
            /// auto-increment. The compiler cannot tell adjacent int arguments apart, such as
            /// Milage and Milage2, so their order must follow the spec. A null OrderStr or Comments
            /// is stored as DBNull.
            /// </summary>
            public OrdersRow AddOrdersRow(int CustomerId, string OrderStr, DateTime OrderDate, DateTime ChangeDate, int OrderState, int VehicleId, string Comments, int EmployeeId, int Milage, int Milage2, int VehicleId2) => AddRow(CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2);
        }

        public class OrdersRow : TypedRow
        {
            /// <summary>
            /// The constructor is internal, so code outside the assembly gets rows from the table's
            /// New and Add methods rather than by constructing them.
            /// </summary>
            internal OrdersRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Writing OrderId replaces the generated key; a value another row already holds throws
            /// ConstraintException.
            /// </summary>
            public int OrderId { get => Get<int>("OrderId"); set => this["OrderId"] = value; }
            public int CustomerId { get => Get<int>("CustomerId"); set => this["CustomerId"] = value; }
            public string OrderStr { get => Get<string>("OrderStr"); set => this["OrderStr"] = value; }
            public DateTime OrderDate { get => Get<DateTime>("OrderDate"); set => this["OrderDate"] = value; }
            /// <summary>
            /// ChangeDate, Milage2 and VehicleId2 are the columns with null helpers below. Call
            /// IsChangeDateNull before reading ChangeDate, because the getter throws on DBNull.
            /// </summary>
            public DateTime ChangeDate { get => Get<DateTime>("ChangeDate"); set => this["ChangeDate"] = value; }
            public int OrderState { get => Get<int>("OrderState"); set => this["OrderState"] = value; }
            public int VehicleId { get => Get<int>("VehicleId"); set => this["VehicleId"] = value; }
            public string Comments { get => Get<string>("Comments"); set => this["Comments"] = value; }
            public int EmployeeId { get => Get<int>("EmployeeId"); set => this["EmployeeId"] = value; }
            public int Milage { get => Get<int>("Milage"); set => this["Milage"] = value; }
            public int Milage2 { get => Get<int>("Milage2"); set => this["Milage2"] = value; }
            public int VehicleId2 { get => Get<int>("VehicleId2"); set => this["VehicleId2"] = value; }
            public bool IsChangeDateNull() => IsNull("ChangeDate");
            /// <summary>
            /// Writes DBNull into ChangeDate; after this, the ChangeDate getter throws until a
            /// DateTime is set again.
            /// </summary>
            public void SetChangeDateNull() => this["ChangeDate"] = DBNull.Value;
            public bool IsMilage2Null() => IsNull("Milage2");
            /// <summary>
            /// Clears Milage2 to DBNull, so IsMilage2Null then returns true and the Milage2 getter
            /// throws.
            /// </summary>
            public void SetMilage2Null() => this["Milage2"] = DBNull.Value;
            public bool IsVehicleId2Null() => IsNull("VehicleId2");
            /// <summary>
            /// VehicleId2 follows the same pattern: test it with IsVehicleId2Null before reading
            /// it.
            /// </summary>
            public void SetVehicleId2Null() => this["VehicleId2"] = DBNull.Value;
        }

        /// <summary>
        /// Carries one OrdersRow and the DataRowAction done to it. Both are set once in the
        /// constructor and are read-only afterwards.
        /// </summary>
        public class OrdersRowChangeEvent : EventArgs
        {
            public OrdersRowChangeEvent(OrdersRow row, DataRowAction action) { Row = row; Action = action; }
            public OrdersRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class OrderDetailsDataTable : TypedTable<OrderDetailsRow>
        {
            /// <summary>
            /// Builds 12 columns: int key OrderDetailId and int OrderId, and Price as decimal (code
            /// m, the only decimal column in the set). Then come int WorkType, Status,
            /// VehicleCriteriaId and EmployeeId, DateTime StartDate and EndDate, string Comment and
            /// Title, and int PriorityId.
            /// </summary>
            public OrderDetailsDataTable() : base("OrderDetails", "OrderDetailId OrderId Price:m WorkType Status VehicleCriteriaId EmployeeId StartDate:t EndDate:t Comment:s Title:s PriorityId") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new OrderDetailsRow(builder);
            public OrderDetailsRow NewOrderDetailsRow() => (OrderDetailsRow)NewRow();
            public void AddOrderDetailsRow(OrderDetailsRow row) => Rows.Add(row);
            public void RemoveOrderDetailsRow(OrderDetailsRow row) => Rows.Remove(row);
            /// <summary>
            /// Returns the detail row for that key, or null. It searches only the key column, so it
            /// cannot find details by OrderId.
            /// </summary>
            public OrderDetailsRow FindByOrderDetailId(int OrderDetailId) => (OrderDetailsRow)Rows.Find(OrderDetailId);
            /// <summary>
            /// Arguments fill columns 1 to 11 in order. Example: AddOrderDetailsRow(5, 120.50m, 2,
            /// 0, 7, 3, start, end, null, "Front axle", 1) gives OrderId 5 and Price 120.50. The
            /// null Comment is stored as DBNull, so the Comment getter then throws.
            /// </summary>
            public OrderDetailsRow AddOrderDetailsRow(int OrderId, decimal Price, int WorkType, int Status, int VehicleCriteriaId, int EmployeeId, DateTime StartDate, DateTime EndDate, string Comment, string Title, int PriorityId) => AddRow(OrderId, Price, WorkType, Status, VehicleCriteriaId, EmployeeId, StartDate, EndDate, Comment, Title, PriorityId);
        }

        public class OrderDetailsRow : TypedRow
        {
            internal OrderDetailsRow(DataRowBuilder rb) : base(rb) { }

            public int OrderDetailId { get => Get<int>("OrderDetailId"); set => this["OrderDetailId"] = value; }
            public int OrderId { get => Get<int>("OrderId"); set => this["OrderId"] = value; }
            /// <summary>
            /// Unboxes with Get&lt;decimal&gt; to match the m column; a getter typed as double
            /// would throw InvalidCastException on this cell.
            /// </summary>
            public decimal Price { get => Get<decimal>("Price"); set => this["Price"] = value; }
            public int WorkType { get => Get<int>("WorkType"); set => this["WorkType"] = value; }
            public int Status { get => Get<int>("Status"); set => this["Status"] = value; }
            public int VehicleCriteriaId { get => Get<int>("VehicleCriteriaId"); set => this["VehicleCriteriaId"] = value; }
            public int EmployeeId { get => Get<int>("EmployeeId"); set => this["EmployeeId"] = value; }
            public DateTime StartDate { get => Get<DateTime>("StartDate"); set => this["StartDate"] = value; }
            public DateTime EndDate { get => Get<DateTime>("EndDate"); set => this["EndDate"] = value; }
            public string Comment { get => Get<string>("Comment"); set => this["Comment"] = value; }
            public string Title { get => Get<string>("Title"); set => this["Title"] = value; }
            public int PriorityId { get => Get<int>("PriorityId"); set => this["PriorityId"] = value; }
        }

        /// <summary>
        /// Pairs an OrderDetailsRow with the DataRowAction applied to it; both properties are
        /// read-only.
        /// </summary>
        public class OrderDetailsRowChangeEvent : EventArgs
        {
            public OrderDetailsRowChangeEvent(OrderDetailsRow row, DataRowAction action) { Row = row; Action = action; }
            public OrderDetailsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class CustomersDataTable : TypedTable<CustomersRow>
        {
            /// <summary>
            /// Builds 15 columns: the int key CustomerId and 14 string columns from CompanyName to
            /// Salt. No entry is starred, so each string cell starts as DBNull.
            /// </summary>
            public CustomersDataTable() : base("Customers", "CustomerId CompanyName:s FirstName:s LastName:s ContactTitle:s Address:s City:s Region:s PostalCode:s Country:s Phone:s Fax:s Email:s PasswordHash:s Salt:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CustomersRow(builder);
            public CustomersRow NewCustomersRow() => (CustomersRow)NewRow();
            public void AddCustomersRow(CustomersRow row) => Rows.Add(row);
            public void RemoveCustomersRow(CustomersRow row) => Rows.Remove(row);
            /// <summary>
            /// Finds by the CustomerId key only; finding a customer by Email or name means scanning
            /// Rows.
            /// </summary>
            public CustomersRow FindByCustomerId(int CustomerId) => (CustomersRow)Rows.Find(CustomerId);
            /// <summary>
            /// All 14 arguments are strings in spec order, so swapping City and Region compiles but
            /// stores each in the other's column. Any null argument becomes DBNull, and that
            /// property then throws when it is read.
            /// </summary>
            public CustomersRow AddCustomersRow(string CompanyName, string FirstName, string LastName, string ContactTitle, string Address, string City, string Region, string PostalCode, string Country, string Phone, string Fax, string Email, string PasswordHash, string Salt) => AddRow(CompanyName, FirstName, LastName, ContactTitle, Address, City, Region, PostalCode, Country, Phone, Fax, Email, PasswordHash, Salt);
        }

        public class CustomersRow : TypedRow
        {
            internal CustomersRow(DataRowBuilder rb) : base(rb) { }

            public int CustomerId { get => Get<int>("CustomerId"); set => this["CustomerId"] = value; }
            public string CompanyName { get => Get<string>("CompanyName"); set => this["CompanyName"] = value; }
            public string FirstName { get => Get<string>("FirstName"); set => this["FirstName"] = value; }
            public string LastName { get => Get<string>("LastName"); set => this["LastName"] = value; }
            public string ContactTitle { get => Get<string>("ContactTitle"); set => this["ContactTitle"] = value; }
            public string Address { get => Get<string>("Address"); set => this["Address"] = value; }
            public string City { get => Get<string>("City"); set => this["City"] = value; }
            public string Region { get => Get<string>("Region"); set => this["Region"] = value; }
            public string PostalCode { get => Get<string>("PostalCode"); set => this["PostalCode"] = value; }
            public string Country { get => Get<string>("Country"); set => this["Country"] = value; }
            public string Phone { get => Get<string>("Phone"); set => this["Phone"] = value; }
            public string Fax { get => Get<string>("Fax"); set => this["Fax"] = value; }
            public string Email { get => Get<string>("Email"); set => this["Email"] = value; }
            public string PasswordHash { get => Get<string>("PasswordHash"); set => this["PasswordHash"] = value; }
            /// <summary>
            /// Like every string property in this set, Salt throws StrongTypingException when its
            /// cell is DBNull instead of returning null.
            /// </summary>
            public string Salt { get => Get<string>("Salt"); set => this["Salt"] = value; }
        }

        public class CustomersRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds a CustomersRow and its DataRowAction, both fixed at construction.
            /// </summary>
            public CustomersRowChangeEvent(CustomersRow row, DataRowAction action) { Row = row; Action = action; }
            public CustomersRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class EmployeesDataTable : TypedTable<EmployeesRow>
        {
            /// <summary>
            /// Builds 7 columns: int key EmployeeId, string LastName and FirstName, and int
            /// EmployeeNumber, which is a separate column from the key. Then come string Password
            /// and Salt, and bool IsAdmin.
            /// </summary>
            public EmployeesDataTable() : base("Employees", "EmployeeId LastName:s FirstName:s EmployeeNumber Password:s Salt:s IsAdmin:b") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new EmployeesRow(builder);
            public EmployeesRow NewEmployeesRow() => (EmployeesRow)NewRow();
            public void AddEmployeesRow(EmployeesRow row) => Rows.Add(row);
            public void RemoveEmployeesRow(EmployeesRow row) => Rows.Remove(row);
            /// <summary>
            /// Finds by EmployeeId, not by EmployeeNumber; only EmployeeId is unique, so two rows
            /// may share an EmployeeNumber.
            /// </summary>
            public EmployeesRow FindByEmployeeId(int EmployeeId) => (EmployeesRow)Rows.Find(EmployeeId);
            /// <summary>
            /// Six arguments fill columns 1 to 6. LastName comes before FirstName, as in the spec,
            /// and both are strings, so swapping them compiles.
            /// </summary>
            public EmployeesRow AddEmployeesRow(string LastName, string FirstName, int EmployeeNumber, string Password, string Salt, bool IsAdmin) => AddRow(LastName, FirstName, EmployeeNumber, Password, Salt, IsAdmin);
        }

        public class EmployeesRow : TypedRow
        {
            internal EmployeesRow(DataRowBuilder rb) : base(rb) { }

            public int EmployeeId { get => Get<int>("EmployeeId"); set => this["EmployeeId"] = value; }
            public string LastName { get => Get<string>("LastName"); set => this["LastName"] = value; }
            public string FirstName { get => Get<string>("FirstName"); set => this["FirstName"] = value; }
            public int EmployeeNumber { get => Get<int>("EmployeeNumber"); set => this["EmployeeNumber"] = value; }
            public string Password { get => Get<string>("Password"); set => this["Password"] = value; }
            public string Salt { get => Get<string>("Salt"); set => this["Salt"] = value; }
            /// <summary>
            /// IsAdmin starts as DBNull in a row made by NewEmployeesRow, so it must be set before
            /// it is read, or the getter throws.
            /// </summary>
            public bool IsAdmin { get => Get<bool>("IsAdmin"); set => this["IsAdmin"] = value; }
        }

        public class EmployeesRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds an EmployeesRow and the DataRowAction done to it.
            /// </summary>
            public EmployeesRowChangeEvent(EmployeesRow row, DataRowAction action) { Row = row; Action = action; }
            public EmployeesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class VehiclesDataTable : TypedTable<VehiclesRow>
        {
            /// <summary>
            /// Builds 11 columns: int key VehicleId, int VehicleType, string RegNumber, int
            /// OwnerId, string ChassiNumber, bool RightHandDrive, string Manufacturer and Model,
            /// DateTime ModelYear, int VehicleCriteriaId and string VIN.
            /// </summary>
            public VehiclesDataTable() : base("Vehicles", "VehicleId VehicleType RegNumber:s OwnerId ChassiNumber:s RightHandDrive:b Manufacturer:s Model:s ModelYear:t VehicleCriteriaId VIN:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new VehiclesRow(builder);
            public VehiclesRow NewVehiclesRow() => (VehiclesRow)NewRow();
            public void AddVehiclesRow(VehiclesRow row) => Rows.Add(row);
            public void RemoveVehiclesRow(VehiclesRow row) => Rows.Remove(row);
            /// <summary>
            /// Returns null when no vehicle row has that id.
            /// </summary>
            public VehiclesRow FindByVehicleId(int VehicleId) => (VehiclesRow)Rows.Find(VehicleId);
            /// <summary>
            /// Ten arguments fill columns 1 to 10. Manufacturer and Model are stored as text here,
            /// not as ids into the Manufacturers or Models tables.
            /// </summary>
            public VehiclesRow AddVehiclesRow(int VehicleType, string RegNumber, int OwnerId, string ChassiNumber, bool RightHandDrive, string Manufacturer, string Model, DateTime ModelYear, int VehicleCriteriaId, string VIN) => AddRow(VehicleType, RegNumber, OwnerId, ChassiNumber, RightHandDrive, Manufacturer, Model, ModelYear, VehicleCriteriaId, VIN);
        }

        public class VehiclesRow : TypedRow
        {
            internal VehiclesRow(DataRowBuilder rb) : base(rb) { }

            public int VehicleId { get => Get<int>("VehicleId"); set => this["VehicleId"] = value; }
            public int VehicleType { get => Get<int>("VehicleType"); set => this["VehicleType"] = value; }
            public string RegNumber { get => Get<string>("RegNumber"); set => this["RegNumber"] = value; }
            public int OwnerId { get => Get<int>("OwnerId"); set => this["OwnerId"] = value; }
            public string ChassiNumber { get => Get<string>("ChassiNumber"); set => this["ChassiNumber"] = value; }
            public bool RightHandDrive { get => Get<bool>("RightHandDrive"); set => this["RightHandDrive"] = value; }
            public string Manufacturer { get => Get<string>("Manufacturer"); set => this["Manufacturer"] = value; }
            public string Model { get => Get<string>("Model"); set => this["Model"] = value; }
            /// <summary>
            /// ModelYear uses code t, so the column holds a full DateTime and is read with
            /// Get&lt;DateTime&gt;.
            /// </summary>
            public DateTime ModelYear { get => Get<DateTime>("ModelYear"); set => this["ModelYear"] = value; }
            public int VehicleCriteriaId { get => Get<int>("VehicleCriteriaId"); set => this["VehicleCriteriaId"] = value; }
            public string VIN { get => Get<string>("VIN"); set => this["VIN"] = value; }
        }

        public class VehiclesRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds a VehiclesRow and its DataRowAction.
            /// </summary>
            public VehiclesRowChangeEvent(VehiclesRow row, DataRowAction action) { Row = row; Action = action; }
            public VehiclesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class VehiclesCriteriaDataTable : TypedTable<VehiclesCriteriaRow>
        {
            /// <summary>
            /// Builds 16 columns. Six are ints: the key, Status, VehicleType, LoadType, RoadType
            /// and FrameType. Two are bools: RightHandDrive and UseCriteria. Five are strings:
            /// Manufacturer, Model, Name, Comment and CountriesIsoCode3. Three are doubles: Length,
            /// CabTowerLength and ThroatLength.
            /// </summary>
            public VehiclesCriteriaDataTable() : base("VehiclesCriteria", "VehicleCriteriaId Status VehicleType RightHandDrive:b Manufacturer:s Model:s Name:s Comment:s Length:d UseCriteria:b LoadType RoadType CountriesIsoCode3:s FrameType CabTowerLength:d ThroatLength:d") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new VehiclesCriteriaRow(builder);
            public VehiclesCriteriaRow NewVehiclesCriteriaRow() => (VehiclesCriteriaRow)NewRow();
            public void AddVehiclesCriteriaRow(VehiclesCriteriaRow row) => Rows.Add(row);
            public void RemoveVehiclesCriteriaRow(VehiclesCriteriaRow row) => Rows.Remove(row);
            /// <summary>
            /// Finds by VehicleCriteriaId and returns null when no row has it.
            /// </summary>
            public VehiclesCriteriaRow FindByVehicleCriteriaId(int VehicleCriteriaId) => (VehiclesCriteriaRow)Rows.Find(VehicleCriteriaId);
            /// <summary>
            /// Fifteen arguments in spec order. FrameType sits between CountriesIsoCode3 and
            /// CabTowerLength, so int, string and double arguments interleave and must follow that
            /// sequence.
            /// </summary>
            public VehiclesCriteriaRow AddVehiclesCriteriaRow(int Status, int VehicleType, bool RightHandDrive, string Manufacturer, string Model, string Name, string Comment, double Length, bool UseCriteria, int LoadType, int RoadType, string CountriesIsoCode3, int FrameType, double CabTowerLength, double ThroatLength) => AddRow(Status, VehicleType, RightHandDrive, Manufacturer, Model, Name, Comment, Length, UseCriteria, LoadType, RoadType, CountriesIsoCode3, FrameType, CabTowerLength, ThroatLength);
        }

        public class VehiclesCriteriaRow : TypedRow
        {
            internal VehiclesCriteriaRow(DataRowBuilder rb) : base(rb) { }

            public int VehicleCriteriaId { get => Get<int>("VehicleCriteriaId"); set => this["VehicleCriteriaId"] = value; }
            public int Status { get => Get<int>("Status"); set => this["Status"] = value; }
            public int VehicleType { get => Get<int>("VehicleType"); set => this["VehicleType"] = value; }
            public bool RightHandDrive { get => Get<bool>("RightHandDrive"); set => this["RightHandDrive"] = value; }
            public string Manufacturer { get => Get<string>("Manufacturer"); set => this["Manufacturer"] = value; }
            public string Model { get => Get<string>("Model"); set => this["Model"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string Comment { get => Get<string>("Comment"); set => this["Comment"] = value; }
            public double Length { get => Get<double>("Length"); set => this["Length"] = value; }
            public bool UseCriteria { get => Get<bool>("UseCriteria"); set => this["UseCriteria"] = value; }
            public int LoadType { get => Get<int>("LoadType"); set => this["LoadType"] = value; }
            public int RoadType { get => Get<int>("RoadType"); set => this["RoadType"] = value; }
            /// <summary>
            /// Holds the code as text. It shares its name with a Countries column, but nothing in
            /// this table links the two.
            /// </summary>
            public string CountriesIsoCode3 { get => Get<string>("CountriesIsoCode3"); set => this["CountriesIsoCode3"] = value; }
            public int FrameType { get => Get<int>("FrameType"); set => this["FrameType"] = value; }
            public double CabTowerLength { get => Get<double>("CabTowerLength"); set => this["CabTowerLength"] = value; }
            public double ThroatLength { get => Get<double>("ThroatLength"); set => this["ThroatLength"] = value; }
        }

        public class VehiclesCriteriaRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds a VehiclesCriteriaRow and the DataRowAction applied to it.
            /// </summary>
            public VehiclesCriteriaRowChangeEvent(VehiclesCriteriaRow row, DataRowAction action) { Row = row; Action = action; }
            public VehiclesCriteriaRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class FramesCriteriaDataTable : TypedTable<FramesCriteriaRow>
        {
            /// <summary>
            /// Builds 7 columns: int key FrameCriteriaId, int VehicleCriteriaId and FrameNumber,
            /// double MaxParallelism and MinParallelism, and string Name and Comment.
            /// </summary>
            public FramesCriteriaDataTable() : base("FramesCriteria", "FrameCriteriaId VehicleCriteriaId FrameNumber MaxParallelism:d MinParallelism:d Name:s Comment:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FramesCriteriaRow(builder);
            public FramesCriteriaRow NewFramesCriteriaRow() => (FramesCriteriaRow)NewRow();
            public void AddFramesCriteriaRow(FramesCriteriaRow row) => Rows.Add(row);
            public void RemoveFramesCriteriaRow(FramesCriteriaRow row) => Rows.Remove(row);
            public FramesCriteriaRow FindByFrameCriteriaId(int FrameCriteriaId) => (FramesCriteriaRow)Rows.Find(FrameCriteriaId);
            /// <summary>
            /// Six arguments; MaxParallelism comes before MinParallelism. Nothing in the table
            /// checks that the maximum is at least the minimum, so swapped limits are stored as
            /// given.
            /// </summary>
            public FramesCriteriaRow AddFramesCriteriaRow(int VehicleCriteriaId, int FrameNumber, double MaxParallelism, double MinParallelism, string Name, string Comment) => AddRow(VehicleCriteriaId, FrameNumber, MaxParallelism, MinParallelism, Name, Comment);
        }

        public class FramesCriteriaRow : TypedRow
        {
            internal FramesCriteriaRow(DataRowBuilder rb) : base(rb) { }

            public int FrameCriteriaId { get => Get<int>("FrameCriteriaId"); set => this["FrameCriteriaId"] = value; }
            public int VehicleCriteriaId { get => Get<int>("VehicleCriteriaId"); set => this["VehicleCriteriaId"] = value; }
            public int FrameNumber { get => Get<int>("FrameNumber"); set => this["FrameNumber"] = value; }
            public double MaxParallelism { get => Get<double>("MaxParallelism"); set => this["MaxParallelism"] = value; }
            public double MinParallelism { get => Get<double>("MinParallelism"); set => this["MinParallelism"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string Comment { get => Get<string>("Comment"); set => this["Comment"] = value; }
        }

        public class FramesCriteriaRowChangeEvent : EventArgs
        {
            public FramesCriteriaRowChangeEvent(FramesCriteriaRow row, DataRowAction action) { Row = row; Action = action; }
            public FramesCriteriaRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class AxlesCriteriaDataTable : TypedTable<AxlesCriteriaRow>
        {
            /// <summary>
            /// Builds 33 columns. Four are ints: the key, FrameCriteriaId, AxleType and AxleNumber.
            /// Four are strings: Name, Manufacturer, Model and Comment. Two are bools: DoMeasure
            /// and Driven. The remaining 23 are doubles: FrontDistance plus 11 Max/Min pairs, each
            /// pair listing Max before Min.
            /// </summary>
            public AxlesCriteriaDataTable() : base("AxlesCriteria", "AxleCriteriaId FrameCriteriaId Name:s Manufacturer:s Model:s Comment:s AxleType AxleNumber DoMeasure:b FrontDistance:d MaxTotalToe:d MinTotalToe:d MaxToot20Left:d MinToot20Left:d MaxToot20Right:d MinToot20Right:d MaxTootMaxLeft:d MinTootMaxLeft:d MaxTootMaxRight:d MinTootMaxRight:d MaxOutOfSquare:d MinOutOfSquare:d MaxRatio:d MinRatio:d MaxTwinSteerParallelism:d MinTwinSteerParallelism:d MaxTwinsteerPlay:d MinTwinsteerPlay:d MaxAxlePlay:d MinAxlePlay:d Driven:b MaxToeCentrePoint:d MinToeCentrePoint:d") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AxlesCriteriaRow(builder);
            public AxlesCriteriaRow NewAxlesCriteriaRow() => (AxlesCriteriaRow)NewRow();
            public void AddAxlesCriteriaRow(AxlesCriteriaRow row) => Rows.Add(row);
            public void RemoveAxlesCriteriaRow(AxlesCriteriaRow row) => Rows.Remove(row);
            /// <summary>
            /// Finds by AxleCriteriaId only; rows belonging to one FrameCriteriaId must be gathered
            /// by scanning Rows.
            /// </summary>
            public AxlesCriteriaRow FindByAxleCriteriaId(int AxleCriteriaId) => (AxlesCriteriaRow)Rows.Find(AxleCriteriaId);
            /// <summary>
            /// The 32 arguments fill columns 1 to 32 by position. Driven is column 31, between
            /// MinAxlePlay and MaxToeCentrePoint, so the last double pair comes after the bool. In
            /// the long run of doubles, a swapped pair compiles and stores each limit in the
            /// other's column.
            /// </summary>
            public AxlesCriteriaRow AddAxlesCriteriaRow(int FrameCriteriaId, string Name, string Manufacturer, string Model, string Comment, int AxleType, int AxleNumber, bool DoMeasure, double FrontDistance, double MaxTotalToe, double MinTotalToe, double MaxToot20Left, double MinToot20Left, double MaxToot20Right, double MinToot20Right, double MaxTootMaxLeft, double MinTootMaxLeft, double MaxTootMaxRight, double MinTootMaxRight, double MaxOutOfSquare, double MinOutOfSquare, double MaxRatio, double MinRatio, double MaxTwinSteerParallelism, double MinTwinSteerParallelism, double MaxTwinsteerPlay, double MinTwinsteerPlay, double MaxAxlePlay, double MinAxlePlay, bool Driven, double MaxToeCentrePoint, double MinToeCentrePoint) => AddRow(FrameCriteriaId, Name, Manufacturer, Model, Comment, AxleType, AxleNumber, DoMeasure, FrontDistance, MaxTotalToe, MinTotalToe, MaxToot20Left, MinToot20Left, MaxToot20Right, MinToot20Right, MaxTootMaxLeft, MinTootMaxLeft, MaxTootMaxRight, MinTootMaxRight, MaxOutOfSquare, MinOutOfSquare, MaxRatio, MinRatio, MaxTwinSteerParallelism, MinTwinSteerParallelism, MaxTwinsteerPlay, MinTwinsteerPlay, MaxAxlePlay, MinAxlePlay, Driven, MaxToeCentrePoint, MinToeCentrePoint);
        }

        public class AxlesCriteriaRow : TypedRow
        {
            internal AxlesCriteriaRow(DataRowBuilder rb) : base(rb) { }

            public int AxleCriteriaId { get => Get<int>("AxleCriteriaId"); set => this["AxleCriteriaId"] = value; }
            public int FrameCriteriaId { get => Get<int>("FrameCriteriaId"); set => this["FrameCriteriaId"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string Manufacturer { get => Get<string>("Manufacturer"); set => this["Manufacturer"] = value; }
            public string Model { get => Get<string>("Model"); set => this["Model"] = value; }
            public string Comment { get => Get<string>("Comment"); set => this["Comment"] = value; }
            public int AxleType { get => Get<int>("AxleType"); set => this["AxleType"] = value; }
            public int AxleNumber { get => Get<int>("AxleNumber"); set => this["AxleNumber"] = value; }
            /// <summary>
            /// DoMeasure is one of the two bools. In a row from NewAxlesCriteriaRow it stays DBNull
            /// and throws on read until it is set.
            /// </summary>
            public bool DoMeasure { get => Get<bool>("DoMeasure"); set => this["DoMeasure"] = value; }
            public double FrontDistance { get => Get<double>("FrontDistance"); set => this["FrontDistance"] = value; }
            public double MaxTotalToe { get => Get<double>("MaxTotalToe"); set => this["MaxTotalToe"] = value; }
            public double MinTotalToe { get => Get<double>("MinTotalToe"); set => this["MinTotalToe"] = value; }
            public double MaxToot20Left { get => Get<double>("MaxToot20Left"); set => this["MaxToot20Left"] = value; }
            public double MinToot20Left { get => Get<double>("MinToot20Left"); set => this["MinToot20Left"] = value; }
            public double MaxToot20Right { get => Get<double>("MaxToot20Right"); set => this["MaxToot20Right"] = value; }
            public double MinToot20Right { get => Get<double>("MinToot20Right"); set => this["MinToot20Right"] = value; }
            public double MaxTootMaxLeft { get => Get<double>("MaxTootMaxLeft"); set => this["MaxTootMaxLeft"] = value; }
            public double MinTootMaxLeft { get => Get<double>("MinTootMaxLeft"); set => this["MinTootMaxLeft"] = value; }
            public double MaxTootMaxRight { get => Get<double>("MaxTootMaxRight"); set => this["MaxTootMaxRight"] = value; }
            public double MinTootMaxRight { get => Get<double>("MinTootMaxRight"); set => this["MinTootMaxRight"] = value; }
            public double MaxOutOfSquare { get => Get<double>("MaxOutOfSquare"); set => this["MaxOutOfSquare"] = value; }
            public double MinOutOfSquare { get => Get<double>("MinOutOfSquare"); set => this["MinOutOfSquare"] = value; }
            public double MaxRatio { get => Get<double>("MaxRatio"); set => this["MaxRatio"] = value; }
            public double MinRatio { get => Get<double>("MinRatio"); set => this["MinRatio"] = value; }
            public double MaxTwinSteerParallelism { get => Get<double>("MaxTwinSteerParallelism"); set => this["MaxTwinSteerParallelism"] = value; }
            public double MinTwinSteerParallelism { get => Get<double>("MinTwinSteerParallelism"); set => this["MinTwinSteerParallelism"] = value; }
            public double MaxTwinsteerPlay { get => Get<double>("MaxTwinsteerPlay"); set => this["MaxTwinsteerPlay"] = value; }
            public double MinTwinsteerPlay { get => Get<double>("MinTwinsteerPlay"); set => this["MinTwinsteerPlay"] = value; }
            public double MaxAxlePlay { get => Get<double>("MaxAxlePlay"); set => this["MaxAxlePlay"] = value; }
            public double MinAxlePlay { get => Get<double>("MinAxlePlay"); set => this["MinAxlePlay"] = value; }
            public bool Driven { get => Get<bool>("Driven"); set => this["Driven"] = value; }
            public double MaxToeCentrePoint { get => Get<double>("MaxToeCentrePoint"); set => this["MaxToeCentrePoint"] = value; }
            public double MinToeCentrePoint { get => Get<double>("MinToeCentrePoint"); set => this["MinToeCentrePoint"] = value; }
        }

        public class AxlesCriteriaRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds an AxlesCriteriaRow and its DataRowAction, both read-only.
            /// </summary>
            public AxlesCriteriaRowChangeEvent(AxlesCriteriaRow row, DataRowAction action) { Row = row; Action = action; }
            public AxlesCriteriaRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class WheelsCriteriaDataTable : TypedTable<WheelsCriteriaRow>
        {
            /// <summary>
            /// Builds 21 columns: int key WheelCriteriaId, string Name and Comment, and int
            /// AxleCriteriaId as the fourth column rather than the second. Then come bool
            /// RightWheel and 16 doubles.
            /// </summary>
            public WheelsCriteriaDataTable() : base("WheelsCriteria", "WheelCriteriaId Name:s Comment:s AxleCriteriaId RightWheel:b MaxToe:d MinToe:d MaxMaxTurnRight:d MaxMaxTurnLeft:d MinMaxTurnRight:d MinMaxTurnLeft:d MaxCamber:d MinCamber:d MaxKPI:d MinKPI:d MaxCaster:d MinCaster:d MaxTOOTLeft:d MaxTOOTRight:d MinTOOTLeft:d MinTOOTRight:d") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new WheelsCriteriaRow(builder);
            public WheelsCriteriaRow NewWheelsCriteriaRow() => (WheelsCriteriaRow)NewRow();
            public void AddWheelsCriteriaRow(WheelsCriteriaRow row) => Rows.Add(row);
            public void RemoveWheelsCriteriaRow(WheelsCriteriaRow row) => Rows.Remove(row);
            public WheelsCriteriaRow FindByWheelCriteriaId(int WheelCriteriaId) => (WheelsCriteriaRow)Rows.Find(WheelCriteriaId);
            /// <summary>
            /// Twenty arguments, with Name and Comment first and then AxleCriteriaId. The turn
            /// limits run MaxMaxTurnRight, MaxMaxTurnLeft, MinMaxTurnRight, MinMaxTurnLeft, while
            /// the TOOT limits run MaxTOOTLeft, MaxTOOTRight, MinTOOTLeft, MinTOOTRight. Right and
            /// left therefore swap order between the two groups, and all of them are doubles.
            /// </summary>
            public WheelsCriteriaRow AddWheelsCriteriaRow(string Name, string Comment, int AxleCriteriaId, bool RightWheel, double MaxToe, double MinToe, double MaxMaxTurnRight, double MaxMaxTurnLeft, double MinMaxTurnRight, double MinMaxTurnLeft, double MaxCamber, double MinCamber, double MaxKPI, double MinKPI, double MaxCaster, double MinCaster, double MaxTOOTLeft, double MaxTOOTRight, double MinTOOTLeft, double MinTOOTRight) => AddRow(Name, Comment, AxleCriteriaId, RightWheel, MaxToe, MinToe, MaxMaxTurnRight, MaxMaxTurnLeft, MinMaxTurnRight, MinMaxTurnLeft, MaxCamber, MinCamber, MaxKPI, MinKPI, MaxCaster, MinCaster, MaxTOOTLeft, MaxTOOTRight, MinTOOTLeft, MinTOOTRight);
        }

        public class WheelsCriteriaRow : TypedRow
        {
            internal WheelsCriteriaRow(DataRowBuilder rb) : base(rb) { }

            public int WheelCriteriaId { get => Get<int>("WheelCriteriaId"); set => this["WheelCriteriaId"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string Comment { get => Get<string>("Comment"); set => this["Comment"] = value; }
            public int AxleCriteriaId { get => Get<int>("AxleCriteriaId"); set => this["AxleCriteriaId"] = value; }
            /// <summary>
            /// RightWheel is a plain bool. Nothing here stops two rows with the same AxleCriteriaId
            /// and the same side.
            /// </summary>
            public bool RightWheel { get => Get<bool>("RightWheel"); set => this["RightWheel"] = value; }
            public double MaxToe { get => Get<double>("MaxToe"); set => this["MaxToe"] = value; }
            public double MinToe { get => Get<double>("MinToe"); set => this["MinToe"] = value; }
            public double MaxMaxTurnRight { get => Get<double>("MaxMaxTurnRight"); set => this["MaxMaxTurnRight"] = value; }
            public double MaxMaxTurnLeft { get => Get<double>("MaxMaxTurnLeft"); set => this["MaxMaxTurnLeft"] = value; }
            public double MinMaxTurnRight { get => Get<double>("MinMaxTurnRight"); set => this["MinMaxTurnRight"] = value; }
            public double MinMaxTurnLeft { get => Get<double>("MinMaxTurnLeft"); set => this["MinMaxTurnLeft"] = value; }
            public double MaxCamber { get => Get<double>("MaxCamber"); set => this["MaxCamber"] = value; }
            public double MinCamber { get => Get<double>("MinCamber"); set => this["MinCamber"] = value; }
            public double MaxKPI { get => Get<double>("MaxKPI"); set => this["MaxKPI"] = value; }
            public double MinKPI { get => Get<double>("MinKPI"); set => this["MinKPI"] = value; }
            public double MaxCaster { get => Get<double>("MaxCaster"); set => this["MaxCaster"] = value; }
            public double MinCaster { get => Get<double>("MinCaster"); set => this["MinCaster"] = value; }
            public double MaxTOOTLeft { get => Get<double>("MaxTOOTLeft"); set => this["MaxTOOTLeft"] = value; }
            public double MaxTOOTRight { get => Get<double>("MaxTOOTRight"); set => this["MaxTOOTRight"] = value; }
            public double MinTOOTLeft { get => Get<double>("MinTOOTLeft"); set => this["MinTOOTLeft"] = value; }
            public double MinTOOTRight { get => Get<double>("MinTOOTRight"); set => this["MinTOOTRight"] = value; }
        }

        public class WheelsCriteriaRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds a WheelsCriteriaRow and the DataRowAction done to it.
            /// </summary>
            public WheelsCriteriaRowChangeEvent(WheelsCriteriaRow row, DataRowAction action) { Row = row; Action = action; }
            public WheelsCriteriaRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class FramesDataTable : TypedTable<FramesRow>
        {
            /// <summary>
            /// Builds 17 columns: int key FrameId, int OrderDetailId, Adjustment, FrameNumber and
            /// FrameType, double ScaleDist, and int HorsiontalRef and VerticalRef. Then come double
            /// Parallelism, six int twist and DrvPos columns, and bool Calibrated and HightCheck.
            /// </summary>
            public FramesDataTable() : base("Frames", "FrameId OrderDetailId Adjustment FrameNumber FrameType ScaleDist:d HorsiontalRef VerticalRef Parallelism:d TwistLeft TwistRight DrvPosFrLeft DrvPosFrRight DrvPosBkLeft DrvPosBkRight Calibrated:b HightCheck:b") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FramesRow(builder);
            public FramesRow NewFramesRow() => (FramesRow)NewRow();
            public void AddFramesRow(FramesRow row) => Rows.Add(row);
            public void RemoveFramesRow(FramesRow row) => Rows.Remove(row);
            /// <summary>
            /// Returns the frame row with that key, or null.
            /// </summary>
            public FramesRow FindByFrameId(int FrameId) => (FramesRow)Rows.Find(FrameId);
            /// <summary>
            /// Sixteen arguments fill columns 1 to 16. ScaleDist and Parallelism are the only
            /// doubles, and HorsiontalRef and HightCheck are spelled as in the spec.
            /// </summary>
            public FramesRow AddFramesRow(int OrderDetailId, int Adjustment, int FrameNumber, int FrameType, double ScaleDist, int HorsiontalRef, int VerticalRef, double Parallelism, int TwistLeft, int TwistRight, int DrvPosFrLeft, int DrvPosFrRight, int DrvPosBkLeft, int DrvPosBkRight, bool Calibrated, bool HightCheck) => AddRow(OrderDetailId, Adjustment, FrameNumber, FrameType, ScaleDist, HorsiontalRef, VerticalRef, Parallelism, TwistLeft, TwistRight, DrvPosFrLeft, DrvPosFrRight, DrvPosBkLeft, DrvPosBkRight, Calibrated, HightCheck);
        }

        public class FramesRow : TypedRow
        {
            internal FramesRow(DataRowBuilder rb) : base(rb) { }

            public int FrameId { get => Get<int>("FrameId"); set => this["FrameId"] = value; }
            public int OrderDetailId { get => Get<int>("OrderDetailId"); set => this["OrderDetailId"] = value; }
            public int Adjustment { get => Get<int>("Adjustment"); set => this["Adjustment"] = value; }
            public int FrameNumber { get => Get<int>("FrameNumber"); set => this["FrameNumber"] = value; }
            public int FrameType { get => Get<int>("FrameType"); set => this["FrameType"] = value; }
            public double ScaleDist { get => Get<double>("ScaleDist"); set => this["ScaleDist"] = value; }
            public int HorsiontalRef { get => Get<int>("HorsiontalRef"); set => this["HorsiontalRef"] = value; }
            public int VerticalRef { get => Get<int>("VerticalRef"); set => this["VerticalRef"] = value; }
            public double Parallelism { get => Get<double>("Parallelism"); set => this["Parallelism"] = value; }
            /// <summary>
            /// TwistLeft and TwistRight are int columns, unlike the double Parallelism before them,
            /// so Get&lt;int&gt; is the matching unbox.
            /// </summary>
            public int TwistLeft { get => Get<int>("TwistLeft"); set => this["TwistLeft"] = value; }
            public int TwistRight { get => Get<int>("TwistRight"); set => this["TwistRight"] = value; }
            public int DrvPosFrLeft { get => Get<int>("DrvPosFrLeft"); set => this["DrvPosFrLeft"] = value; }
            public int DrvPosFrRight { get => Get<int>("DrvPosFrRight"); set => this["DrvPosFrRight"] = value; }
            public int DrvPosBkLeft { get => Get<int>("DrvPosBkLeft"); set => this["DrvPosBkLeft"] = value; }
            public int DrvPosBkRight { get => Get<int>("DrvPosBkRight"); set => this["DrvPosBkRight"] = value; }
            public bool Calibrated { get => Get<bool>("Calibrated"); set => this["Calibrated"] = value; }
            public bool HightCheck { get => Get<bool>("HightCheck"); set => this["HightCheck"] = value; }
        }

        public class FramesRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds a FramesRow and its DataRowAction.
            /// </summary>
            public FramesRowChangeEvent(FramesRow row, DataRowAction action) { Row = row; Action = action; }
            public FramesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class AxlesDataTable : TypedTable<AxlesRow>
        {
            /// <summary>
            /// Builds 18 columns: int key AxleId, int FrameId, AxleNumber and AxleType, doubles
            /// TotalToe through OutOfSquare, and int ParallelGroup. Then come doubles Ratio,
            /// TwinSteer, TwinsteerPlay and AxlePlay, bool Driven, and the starred doubles
            /// SteeringWheel and Parallelism, which default to 0.0.
            /// </summary>
            public AxlesDataTable() : base("Axles", "AxleId FrameId AxleNumber AxleType TotalToe:d Toot20Left:d Toot20Right:d TootMaxLeft:d TootMaxRight:d OutOfSquare:d ParallelGroup Ratio:d TwinSteer:d TwinsteerPlay:d AxlePlay:d Driven:b SteeringWheel:d* Parallelism:d*") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AxlesRow(builder);
            public AxlesRow NewAxlesRow() => (AxlesRow)NewRow();
            public void AddAxlesRow(AxlesRow row) => Rows.Add(row);
            public void RemoveAxlesRow(AxlesRow row) => Rows.Remove(row);
            public AxlesRow FindByAxleId(int AxleId) => (AxlesRow)Rows.Find(AxleId);
            /// <summary>
            /// The 15 arguments fill columns 1 to 15, FrameId through Driven. SteeringWheel and
            /// Parallelism are not arguments, so a row added here holds 0.0 in both and their
            /// getters return 0.0. Change them through the row's setters afterwards.
            /// </summary>
            public AxlesRow AddAxlesRow(int FrameId, int AxleNumber, int AxleType, double TotalToe, double Toot20Left, double Toot20Right, double TootMaxLeft, double TootMaxRight, double OutOfSquare, int ParallelGroup, double Ratio, double TwinSteer, double TwinsteerPlay, double AxlePlay, bool Driven) => AddRow(FrameId, AxleNumber, AxleType, TotalToe, Toot20Left, Toot20Right, TootMaxLeft, TootMaxRight, OutOfSquare, ParallelGroup, Ratio, TwinSteer, TwinsteerPlay, AxlePlay, Driven);
        }

        public class AxlesRow : TypedRow
        {
            internal AxlesRow(DataRowBuilder rb) : base(rb) { }

            public int AxleId { get => Get<int>("AxleId"); set => this["AxleId"] = value; }
            public int FrameId { get => Get<int>("FrameId"); set => this["FrameId"] = value; }
            public int AxleNumber { get => Get<int>("AxleNumber"); set => this["AxleNumber"] = value; }
            public int AxleType { get => Get<int>("AxleType"); set => this["AxleType"] = value; }
            public double TotalToe { get => Get<double>("TotalToe"); set => this["TotalToe"] = value; }
            public double Toot20Left { get => Get<double>("Toot20Left"); set => this["Toot20Left"] = value; }
            public double Toot20Right { get => Get<double>("Toot20Right"); set => this["Toot20Right"] = value; }
            public double TootMaxLeft { get => Get<double>("TootMaxLeft"); set => this["TootMaxLeft"] = value; }
            public double TootMaxRight { get => Get<double>("TootMaxRight"); set => this["TootMaxRight"] = value; }
            public double OutOfSquare { get => Get<double>("OutOfSquare"); set => this["OutOfSquare"] = value; }
            /// <summary>
            /// ParallelGroup is the one int among the measured values and is unboxed with
            /// Get&lt;int&gt;.
            /// </summary>
            public int ParallelGroup { get => Get<int>("ParallelGroup"); set => this["ParallelGroup"] = value; }
            public double Ratio { get => Get<double>("Ratio"); set => this["Ratio"] = value; }
            public double TwinSteer { get => Get<double>("TwinSteer"); set => this["TwinSteer"] = value; }
            public double TwinsteerPlay { get => Get<double>("TwinsteerPlay"); set => this["TwinsteerPlay"] = value; }
            public double AxlePlay { get => Get<double>("AxlePlay"); set => this["AxlePlay"] = value; }
            public bool Driven { get => Get<bool>("Driven"); set => this["Driven"] = value; }
            public double SteeringWheel { get => Get<double>("SteeringWheel"); set => this["SteeringWheel"] = value; }
            /// <summary>
            /// Because of the starred default, this reads 0.0 on any row where Parallelism was
            /// never set, rather than throwing like unstarred columns.
            /// </summary>
            public double Parallelism { get => Get<double>("Parallelism"); set => this["Parallelism"] = value; }
        }

        public class AxlesRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds an AxlesRow and the DataRowAction applied to it.
            /// </summary>
            public AxlesRowChangeEvent(AxlesRow row, DataRowAction action) { Row = row; Action = action; }
            public AxlesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class WheelsDataTable : TypedTable<WheelsRow>
        {
            /// <summary>
            /// Builds 32 columns: ints WheelId, AxleId, LinkType, FrontScale and RearScale, bool
            /// RightWheel, and 26 doubles from Toe through CamberRunout.
            /// </summary>
            public WheelsDataTable() : base("Wheels", "WheelId AxleId RightWheel:b Toe:d Toe0Turn:d Toe20LeftTurn:d Toe20RightTurn:d ToeCentrePoint:d ToeMaxTurn:d Camber:d Camber0Turn:d Camber20LeftTurn:d Camber20RightTurn:d CamberMaxTurn:d KPI:d Caster:d FrontDistance:d BackDistance:d Toe_RTZ:d Toe_LTZ:d Weight:d LinkDistance:d LinkType FrontScale RearScale TOOTLeft:d TOOTRight:d MaxTurnRight:d MaxTurnLeft:d RimDiameter:d ToeRunout:d CamberRunout:d") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new WheelsRow(builder);
            public WheelsRow NewWheelsRow() => (WheelsRow)NewRow();
            public void AddWheelsRow(WheelsRow row) => Rows.Add(row);
            public void RemoveWheelsRow(WheelsRow row) => Rows.Remove(row);
            /// <summary>
            /// Finds by WheelId and returns null when no wheel row has it.
            /// </summary>
            public WheelsRow FindByWheelId(int WheelId) => (WheelsRow)Rows.Find(WheelId);
            /// <summary>
            /// Thirty-one arguments fill columns 1 to 31 in spec order. After AxleId, the only ints
            /// are LinkType, FrontScale and RearScale, between LinkDistance and TOOTLeft. Every
            /// other argument from Toe on is a double, so a misplaced double compiles.
            /// </summary>
            public WheelsRow AddWheelsRow(int AxleId, bool RightWheel, double Toe, double Toe0Turn, double Toe20LeftTurn, double Toe20RightTurn, double ToeCentrePoint, double ToeMaxTurn, double Camber, double Camber0Turn, double Camber20LeftTurn, double Camber20RightTurn, double CamberMaxTurn, double KPI, double Caster, double FrontDistance, double BackDistance, double Toe_RTZ, double Toe_LTZ, double Weight, double LinkDistance, int LinkType, int FrontScale, int RearScale, double TOOTLeft, double TOOTRight, double MaxTurnRight, double MaxTurnLeft, double RimDiameter, double ToeRunout, double CamberRunout) => AddRow(AxleId, RightWheel, Toe, Toe0Turn, Toe20LeftTurn, Toe20RightTurn, ToeCentrePoint, ToeMaxTurn, Camber, Camber0Turn, Camber20LeftTurn, Camber20RightTurn, CamberMaxTurn, KPI, Caster, FrontDistance, BackDistance, Toe_RTZ, Toe_LTZ, Weight, LinkDistance, LinkType, FrontScale, RearScale, TOOTLeft, TOOTRight, MaxTurnRight, MaxTurnLeft, RimDiameter, ToeRunout, CamberRunout);
        }

        public class WheelsRow : TypedRow
        {
            internal WheelsRow(DataRowBuilder rb) : base(rb) { }

            public int WheelId { get => Get<int>("WheelId"); set => this["WheelId"] = value; }
            public int AxleId { get => Get<int>("AxleId"); set => this["AxleId"] = value; }
            public bool RightWheel { get => Get<bool>("RightWheel"); set => this["RightWheel"] = value; }
            public double Toe { get => Get<double>("Toe"); set => this["Toe"] = value; }
            public double Toe0Turn { get => Get<double>("Toe0Turn"); set => this["Toe0Turn"] = value; }
            public double Toe20LeftTurn { get => Get<double>("Toe20LeftTurn"); set => this["Toe20LeftTurn"] = value; }
            public double Toe20RightTurn { get => Get<double>("Toe20RightTurn"); set => this["Toe20RightTurn"] = value; }
            public double ToeCentrePoint { get => Get<double>("ToeCentrePoint"); set => this["ToeCentrePoint"] = value; }
            public double ToeMaxTurn { get => Get<double>("ToeMaxTurn"); set => this["ToeMaxTurn"] = value; }
            public double Camber { get => Get<double>("Camber"); set => this["Camber"] = value; }
            public double Camber0Turn { get => Get<double>("Camber0Turn"); set => this["Camber0Turn"] = value; }
            public double Camber20LeftTurn { get => Get<double>("Camber20LeftTurn"); set => this["Camber20LeftTurn"] = value; }
            public double Camber20RightTurn { get => Get<double>("Camber20RightTurn"); set => this["Camber20RightTurn"] = value; }
            public double CamberMaxTurn { get => Get<double>("CamberMaxTurn"); set => this["CamberMaxTurn"] = value; }
            public double KPI { get => Get<double>("KPI"); set => this["KPI"] = value; }
            public double Caster { get => Get<double>("Caster"); set => this["Caster"] = value; }
            public double FrontDistance { get => Get<double>("FrontDistance"); set => this["FrontDistance"] = value; }
            public double BackDistance { get => Get<double>("BackDistance"); set => this["BackDistance"] = value; }
            /// <summary>
            /// Toe_RTZ and Toe_LTZ keep the underscore of their spec entries in both the property
            /// and the column name.
            /// </summary>
            public double Toe_RTZ { get => Get<double>("Toe_RTZ"); set => this["Toe_RTZ"] = value; }
            public double Toe_LTZ { get => Get<double>("Toe_LTZ"); set => this["Toe_LTZ"] = value; }
            public double Weight { get => Get<double>("Weight"); set => this["Weight"] = value; }
            public double LinkDistance { get => Get<double>("LinkDistance"); set => this["LinkDistance"] = value; }
            /// <summary>
            /// LinkType, FrontScale and RearScale are int columns, unboxed with Get&lt;int&gt;
            /// unlike the doubles around them.
            /// </summary>
            public int LinkType { get => Get<int>("LinkType"); set => this["LinkType"] = value; }
            public int FrontScale { get => Get<int>("FrontScale"); set => this["FrontScale"] = value; }
            public int RearScale { get => Get<int>("RearScale"); set => this["RearScale"] = value; }
            public double TOOTLeft { get => Get<double>("TOOTLeft"); set => this["TOOTLeft"] = value; }
            public double TOOTRight { get => Get<double>("TOOTRight"); set => this["TOOTRight"] = value; }
            public double MaxTurnRight { get => Get<double>("MaxTurnRight"); set => this["MaxTurnRight"] = value; }
            public double MaxTurnLeft { get => Get<double>("MaxTurnLeft"); set => this["MaxTurnLeft"] = value; }
            public double RimDiameter { get => Get<double>("RimDiameter"); set => this["RimDiameter"] = value; }
            public double ToeRunout { get => Get<double>("ToeRunout"); set => this["ToeRunout"] = value; }
            public double CamberRunout { get => Get<double>("CamberRunout"); set => this["CamberRunout"] = value; }
        }

        public class WheelsRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds a WheelsRow and its DataRowAction.
            /// </summary>
            public WheelsRowChangeEvent(WheelsRow row, DataRowAction action) { Row = row; Action = action; }
            public WheelsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class TiresDataTable : TypedTable<TiresRow>
        {
            /// <summary>
            /// Builds 23 columns: ints TireId, WheelId, TireNumber, RadialConstructionType and
            /// DiagnosticIssue, and strings Manufacture and Model. It also holds byte[]
            /// PatternImage (code y) and short TireType (code h, the only short column in the set).
            /// The rest are doubles, and the last two are starred with a default of 0.0.
            /// </summary>
            public TiresDataTable() : base("Tires", "TireId WheelId TireNumber Size:d LifeTime:d Pressure:d BalanceInOvality:d RimDeviation:d Manufacture:s Model:s PatternInner:d PatternCenter:d PatternOuter:d Height:d Width:d AspectRatio:d RadialConstructionType PatternImage:y PatternInnerCenter:d TireType:h DiagnosticIssue PatternInnerMost:d* PatternOuterMost:d*") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new TiresRow(builder);
            public TiresRow NewTiresRow() => (TiresRow)NewRow();
            public void AddTiresRow(TiresRow row) => Rows.Add(row);
            public void RemoveTiresRow(TiresRow row) => Rows.Remove(row);
            public TiresRow FindByTireId(int TireId) => (TiresRow)Rows.Find(TireId);
            /// <summary>
            /// Twenty arguments fill columns 1 to 20, WheelId through DiagnosticIssue, and
            /// PatternInnerMost and PatternOuterMost stay at 0.0. A null PatternImage is stored as
            /// DBNull, which the PatternImage getter turns back into null. TireType must be passed
            /// as a short.
            /// </summary>
            public TiresRow AddTiresRow(int WheelId, int TireNumber, double Size, double LifeTime, double Pressure, double BalanceInOvality, double RimDeviation, string Manufacture, string Model, double PatternInner, double PatternCenter, double PatternOuter, double Height, double Width, double AspectRatio, int RadialConstructionType, byte[] PatternImage, double PatternInnerCenter, short TireType, int DiagnosticIssue) => AddRow(WheelId, TireNumber, Size, LifeTime, Pressure, BalanceInOvality, RimDeviation, Manufacture, Model, PatternInner, PatternCenter, PatternOuter, Height, Width, AspectRatio, RadialConstructionType, PatternImage, PatternInnerCenter, TireType, DiagnosticIssue);
        }

        public class TiresRow : TypedRow
        {
            internal TiresRow(DataRowBuilder rb) : base(rb) { }

            public int TireId { get => Get<int>("TireId"); set => this["TireId"] = value; }
            public int WheelId { get => Get<int>("WheelId"); set => this["WheelId"] = value; }
            public int TireNumber { get => Get<int>("TireNumber"); set => this["TireNumber"] = value; }
            public double Size { get => Get<double>("Size"); set => this["Size"] = value; }
            public double LifeTime { get => Get<double>("LifeTime"); set => this["LifeTime"] = value; }
            public double Pressure { get => Get<double>("Pressure"); set => this["Pressure"] = value; }
            public double BalanceInOvality { get => Get<double>("BalanceInOvality"); set => this["BalanceInOvality"] = value; }
            public double RimDeviation { get => Get<double>("RimDeviation"); set => this["RimDeviation"] = value; }
            public string Manufacture { get => Get<string>("Manufacture"); set => this["Manufacture"] = value; }
            public string Model { get => Get<string>("Model"); set => this["Model"] = value; }
            public double PatternInner { get => Get<double>("PatternInner"); set => this["PatternInner"] = value; }
            public double PatternCenter { get => Get<double>("PatternCenter"); set => this["PatternCenter"] = value; }
            public double PatternOuter { get => Get<double>("PatternOuter"); set => this["PatternOuter"] = value; }
            public double Height { get => Get<double>("Height"); set => this["Height"] = value; }
            public double Width { get => Get<double>("Width"); set => this["Width"] = value; }
            public double AspectRatio { get => Get<double>("AspectRatio"); set => this["AspectRatio"] = value; }
            public int RadialConstructionType { get => Get<int>("RadialConstructionType"); set => this["RadialConstructionType"] = value; }
            /// <summary>
            /// This getter checks IsNull first and returns null for a DBNull image instead of
            /// throwing; it is the only getter in the set that does so, so callers test its result
            /// for null.
            /// </summary>
            public byte[] PatternImage { get => IsNull("PatternImage") ? null : Get<byte[]>("PatternImage"); set => this["PatternImage"] = value; }
            public double PatternInnerCenter { get => Get<double>("PatternInnerCenter"); set => this["PatternInnerCenter"] = value; }
            /// <summary>
            /// Unboxed as short to match the h column; Get&lt;int&gt; here would throw even for a
            /// small value.
            /// </summary>
            public short TireType { get => Get<short>("TireType"); set => this["TireType"] = value; }
            public int DiagnosticIssue { get => Get<int>("DiagnosticIssue"); set => this["DiagnosticIssue"] = value; }
            /// <summary>
            /// PatternInnerMost and PatternOuterMost read 0.0 on rows where they were never set,
            /// because of their starred defaults.
            /// </summary>
            public double PatternInnerMost { get => Get<double>("PatternInnerMost"); set => this["PatternInnerMost"] = value; }
            public double PatternOuterMost { get => Get<double>("PatternOuterMost"); set => this["PatternOuterMost"] = value; }
        }

        public class TiresRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds a TiresRow and the DataRowAction done to it.
            /// </summary>
            public TiresRowChangeEvent(TiresRow row, DataRowAction action) { Row = row; Action = action; }
            public TiresRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class FramePointsDataTable : TypedTable<FramePointsRow>
        {
            /// <summary>
            /// Builds 7 columns: int key FramePointId and FrameId, double Angle, int PointGroup and
            /// PointNumber, and double Distance and ScaleValue.
            /// </summary>
            public FramePointsDataTable() : base("FramePoints", "FramePointId FrameId Angle:d PointGroup PointNumber Distance:d ScaleValue:d") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FramePointsRow(builder);
            public FramePointsRow NewFramePointsRow() => (FramePointsRow)NewRow();
            public void AddFramePointsRow(FramePointsRow row) => Rows.Add(row);
            public void RemoveFramePointsRow(FramePointsRow row) => Rows.Remove(row);
            public FramePointsRow FindByFramePointId(int FramePointId) => (FramePointsRow)Rows.Find(FramePointId);
            /// <summary>
            /// Only the key is unique, so two rows with the same FrameId, PointGroup and
            /// PointNumber are both accepted.
            /// </summary>
            public FramePointsRow AddFramePointsRow(int FrameId, double Angle, int PointGroup, int PointNumber, double Distance, double ScaleValue) => AddRow(FrameId, Angle, PointGroup, PointNumber, Distance, ScaleValue);
        }

        public class FramePointsRow : TypedRow
        {
            internal FramePointsRow(DataRowBuilder rb) : base(rb) { }

            public int FramePointId { get => Get<int>("FramePointId"); set => this["FramePointId"] = value; }
            public int FrameId { get => Get<int>("FrameId"); set => this["FrameId"] = value; }
            public double Angle { get => Get<double>("Angle"); set => this["Angle"] = value; }
            public int PointGroup { get => Get<int>("PointGroup"); set => this["PointGroup"] = value; }
            public int PointNumber { get => Get<int>("PointNumber"); set => this["PointNumber"] = value; }
            public double Distance { get => Get<double>("Distance"); set => this["Distance"] = value; }
            public double ScaleValue { get => Get<double>("ScaleValue"); set => this["ScaleValue"] = value; }
        }

        public class FramePointsRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds a FramePointsRow and its DataRowAction.
            /// </summary>
            public FramePointsRowChangeEvent(FramePointsRow row, DataRowAction action) { Row = row; Action = action; }
            public FramePointsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class FrameMembersDataTable : TypedTable<FrameMembersRow>
        {
            /// <summary>
            /// Builds 3 columns: int key FrameMemberId, int VehicleCriteriaId and double Distance.
            /// </summary>
            public FrameMembersDataTable() : base("FrameMembers", "FrameMemberId VehicleCriteriaId Distance:d") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FrameMembersRow(builder);
            public FrameMembersRow NewFrameMembersRow() => (FrameMembersRow)NewRow();
            public void AddFrameMembersRow(FrameMembersRow row) => Rows.Add(row);
            public void RemoveFrameMembersRow(FrameMembersRow row) => Rows.Remove(row);
            public FrameMembersRow FindByFrameMemberId(int FrameMemberId) => (FrameMembersRow)Rows.Find(FrameMemberId);
            /// <summary>
            /// Example: in a fresh table, the first call AddFrameMembersRow(4, 1250.0) gives
            /// FrameMemberId 1, VehicleCriteriaId 4 and Distance 1250.0, and the next call gets id
            /// 2.
            /// </summary>
            public FrameMembersRow AddFrameMembersRow(int VehicleCriteriaId, double Distance) => AddRow(VehicleCriteriaId, Distance);
        }

        public class FrameMembersRow : TypedRow
        {
            internal FrameMembersRow(DataRowBuilder rb) : base(rb) { }

            public int FrameMemberId { get => Get<int>("FrameMemberId"); set => this["FrameMemberId"] = value; }
            public int VehicleCriteriaId { get => Get<int>("VehicleCriteriaId"); set => this["VehicleCriteriaId"] = value; }
            public double Distance { get => Get<double>("Distance"); set => this["Distance"] = value; }
        }

        public class FrameMembersRowChangeEvent : EventArgs
        {
            public FrameMembersRowChangeEvent(FrameMembersRow row, DataRowAction action) { Row = row; Action = action; }
            public FrameMembersRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class CountriesDataTable : TypedTable<CountriesRow>
        {
            /// <summary>
            /// Builds 5 columns: int key CountriesId, strings CountriesName, CountriesIsoCode2 and
            /// CountriesIsoCode3, and int AddressFormatId.
            /// </summary>
            public CountriesDataTable() : base("Countries", "CountriesId CountriesName:s CountriesIsoCode2:s CountriesIsoCode3:s AddressFormatId") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new CountriesRow(builder);
            public CountriesRow NewCountriesRow() => (CountriesRow)NewRow();
            public void AddCountriesRow(CountriesRow row) => Rows.Add(row);
            public void RemoveCountriesRow(CountriesRow row) => Rows.Remove(row);
            /// <summary>
            /// Finds by CountriesId only. The code columns are not unique, so a lookup by code must
            /// scan Rows and may match more than one row.
            /// </summary>
            public CountriesRow FindByCountriesId(int CountriesId) => (CountriesRow)Rows.Find(CountriesId);
            public CountriesRow AddCountriesRow(string CountriesName, string CountriesIsoCode2, string CountriesIsoCode3, int AddressFormatId) => AddRow(CountriesName, CountriesIsoCode2, CountriesIsoCode3, AddressFormatId);
        }

        public class CountriesRow : TypedRow
        {
            internal CountriesRow(DataRowBuilder rb) : base(rb) { }

            public int CountriesId { get => Get<int>("CountriesId"); set => this["CountriesId"] = value; }
            public string CountriesName { get => Get<string>("CountriesName"); set => this["CountriesName"] = value; }
            public string CountriesIsoCode2 { get => Get<string>("CountriesIsoCode2"); set => this["CountriesIsoCode2"] = value; }
            public string CountriesIsoCode3 { get => Get<string>("CountriesIsoCode3"); set => this["CountriesIsoCode3"] = value; }
            public int AddressFormatId { get => Get<int>("AddressFormatId"); set => this["AddressFormatId"] = value; }
        }

        public class CountriesRowChangeEvent : EventArgs
        {
            public CountriesRowChangeEvent(CountriesRow row, DataRowAction action) { Row = row; Action = action; }
            public CountriesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class RegionsDataTable : TypedTable<RegionsRow>
        {
            /// <summary>
            /// Builds 4 columns: int key RegionId, int CountriesId, and strings Name and
            /// Description.
            /// </summary>
            public RegionsDataTable() : base("Regions", "RegionId CountriesId Name:s Description:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new RegionsRow(builder);
            public RegionsRow NewRegionsRow() => (RegionsRow)NewRow();
            public void AddRegionsRow(RegionsRow row) => Rows.Add(row);
            public void RemoveRegionsRow(RegionsRow row) => Rows.Remove(row);
            public RegionsRow FindByRegionId(int RegionId) => (RegionsRow)Rows.Find(RegionId);
            /// <summary>
            /// Three arguments; a null Description is stored as DBNull, and its getter then throws.
            /// </summary>
            public RegionsRow AddRegionsRow(int CountriesId, string Name, string Description) => AddRow(CountriesId, Name, Description);
        }

        public class RegionsRow : TypedRow
        {
            internal RegionsRow(DataRowBuilder rb) : base(rb) { }

            public int RegionId { get => Get<int>("RegionId"); set => this["RegionId"] = value; }
            public int CountriesId { get => Get<int>("CountriesId"); set => this["CountriesId"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string Description { get => Get<string>("Description"); set => this["Description"] = value; }
        }

        public class RegionsRowChangeEvent : EventArgs
        {
            public RegionsRowChangeEvent(RegionsRow row, DataRowAction action) { Row = row; Action = action; }
            public RegionsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class PrioritysDataTable : TypedTable<PrioritysRow>
        {
            /// <summary>
            /// Builds 3 columns: int key PriorityId and strings Name and Description. OrderDetails
            /// stores a PriorityId of its own as a plain int.
            /// </summary>
            public PrioritysDataTable() : base("Prioritys", "PriorityId Name:s Description:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new PrioritysRow(builder);
            public PrioritysRow NewPrioritysRow() => (PrioritysRow)NewRow();
            public void AddPrioritysRow(PrioritysRow row) => Rows.Add(row);
            public void RemovePrioritysRow(PrioritysRow row) => Rows.Remove(row);
            public PrioritysRow FindByPriorityId(int PriorityId) => (PrioritysRow)Rows.Find(PriorityId);
            /// <summary>
            /// Two string arguments fill Name and Description; the PriorityId key is generated.
            /// </summary>
            public PrioritysRow AddPrioritysRow(string Name, string Description) => AddRow(Name, Description);
        }

        public class PrioritysRow : TypedRow
        {
            internal PrioritysRow(DataRowBuilder rb) : base(rb) { }

            public int PriorityId { get => Get<int>("PriorityId"); set => this["PriorityId"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string Description { get => Get<string>("Description"); set => this["Description"] = value; }
        }

        public class PrioritysRowChangeEvent : EventArgs
        {
            public PrioritysRowChangeEvent(PrioritysRow row, DataRowAction action) { Row = row; Action = action; }
            public PrioritysRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class ManufacturersDataTable : TypedTable<ManufacturersRow>
        {
            /// <summary>
            /// Builds 2 columns: int key ManufacturerId and string ManufacturerName.
            /// </summary>
            public ManufacturersDataTable() : base("Manufacturers", "ManufacturerId ManufacturerName:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ManufacturersRow(builder);
            public ManufacturersRow NewManufacturersRow() => (ManufacturersRow)NewRow();
            public void AddManufacturersRow(ManufacturersRow row) => Rows.Add(row);
            public void RemoveManufacturersRow(ManufacturersRow row) => Rows.Remove(row);
            public ManufacturersRow FindByManufacturerId(int ManufacturerId) => (ManufacturersRow)Rows.Find(ManufacturerId);
            /// <summary>
            /// The one argument fills column 1, and the id comes from auto-increment, for example 1
            /// for the first row created in a fresh table.
            /// </summary>
            public ManufacturersRow AddManufacturersRow(string ManufacturerName) => AddRow(ManufacturerName);
        }

        public class ManufacturersRow : TypedRow
        {
            internal ManufacturersRow(DataRowBuilder rb) : base(rb) { }

            public int ManufacturerId { get => Get<int>("ManufacturerId"); set => this["ManufacturerId"] = value; }
            public string ManufacturerName { get => Get<string>("ManufacturerName"); set => this["ManufacturerName"] = value; }
        }

        public class ManufacturersRowChangeEvent : EventArgs
        {
            public ManufacturersRowChangeEvent(ManufacturersRow row, DataRowAction action) { Row = row; Action = action; }
            public ManufacturersRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class ModelsDataTable : TypedTable<ModelsRow>
        {
            /// <summary>
            /// Builds 3 columns: int key ModelsId, int ManufacturerId and string ModelsName.
            /// ManufacturerId is a plain int with no constraint in this table.
            /// </summary>
            public ModelsDataTable() : base("Models", "ModelsId ManufacturerId ModelsName:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ModelsRow(builder);
            public ModelsRow NewModelsRow() => (ModelsRow)NewRow();
            public void AddModelsRow(ModelsRow row) => Rows.Add(row);
            public void RemoveModelsRow(ModelsRow row) => Rows.Remove(row);
            public ModelsRow FindByModelsId(int ModelsId) => (ModelsRow)Rows.Find(ModelsId);
            /// <summary>
            /// ManufacturerId goes to column 1 and ModelsName to column 2.
            /// </summary>
            public ModelsRow AddModelsRow(int ManufacturerId, string ModelsName) => AddRow(ManufacturerId, ModelsName);
        }

        public class ModelsRow : TypedRow
        {
            internal ModelsRow(DataRowBuilder rb) : base(rb) { }

            public int ModelsId { get => Get<int>("ModelsId"); set => this["ModelsId"] = value; }
            public int ManufacturerId { get => Get<int>("ManufacturerId"); set => this["ManufacturerId"] = value; }
            public string ModelsName { get => Get<string>("ModelsName"); set => this["ModelsName"] = value; }
        }

        public class ModelsRowChangeEvent : EventArgs
        {
            public ModelsRowChangeEvent(ModelsRow row, DataRowAction action) { Row = row; Action = action; }
            public ModelsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class WorkTypesDataTable : TypedTable<WorkTypesRow>
        {
            /// <summary>
            /// Builds 4 columns: int key WorkTypeId, int SystemTypeId, and strings Name and
            /// Description.
            /// </summary>
            public WorkTypesDataTable() : base("WorkTypes", "WorkTypeId SystemTypeId Name:s Description:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new WorkTypesRow(builder);
            public WorkTypesRow NewWorkTypesRow() => (WorkTypesRow)NewRow();
            public void AddWorkTypesRow(WorkTypesRow row) => Rows.Add(row);
            public void RemoveWorkTypesRow(WorkTypesRow row) => Rows.Remove(row);
            public WorkTypesRow FindByWorkTypeId(int WorkTypeId) => (WorkTypesRow)Rows.Find(WorkTypeId);
            public WorkTypesRow AddWorkTypesRow(int SystemTypeId, string Name, string Description) => AddRow(SystemTypeId, Name, Description);
        }

        public class WorkTypesRow : TypedRow
        {
            internal WorkTypesRow(DataRowBuilder rb) : base(rb) { }

            public int WorkTypeId { get => Get<int>("WorkTypeId"); set => this["WorkTypeId"] = value; }
            public int SystemTypeId { get => Get<int>("SystemTypeId"); set => this["SystemTypeId"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string Description { get => Get<string>("Description"); set => this["Description"] = value; }
        }

        public class WorkTypesRowChangeEvent : EventArgs
        {
            public WorkTypesRowChangeEvent(WorkTypesRow row, DataRowAction action) { Row = row; Action = action; }
            public WorkTypesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class SystemTypesDataTable : TypedTable<SystemTypesRow>
        {
            /// <summary>
            /// Builds 4 columns: int key SystemTypeId, strings Name and Description, and int
            /// SystemValue, which is a value separate from the key.
            /// </summary>
            public SystemTypesDataTable() : base("SystemTypes", "SystemTypeId Name:s Description:s SystemValue") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SystemTypesRow(builder);
            public SystemTypesRow NewSystemTypesRow() => (SystemTypesRow)NewRow();
            public void AddSystemTypesRow(SystemTypesRow row) => Rows.Add(row);
            public void RemoveSystemTypesRow(SystemTypesRow row) => Rows.Remove(row);
            public SystemTypesRow FindBySystemTypeId(int SystemTypeId) => (SystemTypesRow)Rows.Find(SystemTypeId);
            /// <summary>
            /// SystemValue is the last argument and lands in column 3; it is not unique, unlike the
            /// key.
            /// </summary>
            public SystemTypesRow AddSystemTypesRow(string Name, string Description, int SystemValue) => AddRow(Name, Description, SystemValue);
        }

        public class SystemTypesRow : TypedRow
        {
            internal SystemTypesRow(DataRowBuilder rb) : base(rb) { }

            public int SystemTypeId { get => Get<int>("SystemTypeId"); set => this["SystemTypeId"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string Description { get => Get<string>("Description"); set => this["Description"] = value; }
            public int SystemValue { get => Get<int>("SystemValue"); set => this["SystemValue"] = value; }
        }

        public class SystemTypesRowChangeEvent : EventArgs
        {
            public SystemTypesRowChangeEvent(SystemTypesRow row, DataRowAction action) { Row = row; Action = action; }
            public SystemTypesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class SynchronizationsDataTable : TypedTable<SynchronizationsRow>
        {
            /// <summary>
            /// Builds 12 columns: int key SynchronizationId, and ints OrderId, OrderDetailId,
            /// Cockie, Status and Action. Then come DateTime Created and Updated, strings PCName
            /// and DeviceName, and ints Result and SessionId.
            /// </summary>
            public SynchronizationsDataTable() : base("Synchronizations", "SynchronizationId OrderId OrderDetailId Cockie Status Action Created:t Updated:t PCName:s DeviceName:s Result SessionId") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SynchronizationsRow(builder);
            public SynchronizationsRow NewSynchronizationsRow() => (SynchronizationsRow)NewRow();
            public void AddSynchronizationsRow(SynchronizationsRow row) => Rows.Add(row);
            public void RemoveSynchronizationsRow(SynchronizationsRow row) => Rows.Remove(row);
            public SynchronizationsRow FindBySynchronizationId(int SynchronizationId) => (SynchronizationsRow)Rows.Find(SynchronizationId);
            /// <summary>
            /// Eleven arguments in spec order. The five ints from OrderId through Action come one
            /// after another, so the compiler cannot tell them apart by type.
            /// </summary>
            public SynchronizationsRow AddSynchronizationsRow(int OrderId, int OrderDetailId, int Cockie, int Status, int Action, DateTime Created, DateTime Updated, string PCName, string DeviceName, int Result, int SessionId) => AddRow(OrderId, OrderDetailId, Cockie, Status, Action, Created, Updated, PCName, DeviceName, Result, SessionId);
        }

        public class SynchronizationsRow : TypedRow
        {
            internal SynchronizationsRow(DataRowBuilder rb) : base(rb) { }

            public int SynchronizationId { get => Get<int>("SynchronizationId"); set => this["SynchronizationId"] = value; }
            public int OrderId { get => Get<int>("OrderId"); set => this["OrderId"] = value; }
            public int OrderDetailId { get => Get<int>("OrderDetailId"); set => this["OrderDetailId"] = value; }
            public int Cockie { get => Get<int>("Cockie"); set => this["Cockie"] = value; }
            public int Status { get => Get<int>("Status"); set => this["Status"] = value; }
            /// <summary>
            /// This Action is an int column of the row and is unrelated to the DataRowAction
            /// carried by the change event classes.
            /// </summary>
            public int Action { get => Get<int>("Action"); set => this["Action"] = value; }
            public DateTime Created { get => Get<DateTime>("Created"); set => this["Created"] = value; }
            public DateTime Updated { get => Get<DateTime>("Updated"); set => this["Updated"] = value; }
            public string PCName { get => Get<string>("PCName"); set => this["PCName"] = value; }
            public string DeviceName { get => Get<string>("DeviceName"); set => this["DeviceName"] = value; }
            public int Result { get => Get<int>("Result"); set => this["Result"] = value; }
            public int SessionId { get => Get<int>("SessionId"); set => this["SessionId"] = value; }
        }

        public class SynchronizationsRowChangeEvent : EventArgs
        {
            public SynchronizationsRowChangeEvent(SynchronizationsRow row, DataRowAction action) { Row = row; Action = action; }
            public SynchronizationsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class UpdatesDataTable : TypedTable<UpdatesRow>
        {
            /// <summary>
            /// Builds 7 columns: int key UpdateId, string ModuleName, ints Major, Minor, Release
            /// and Build, and DateTime DateOfUpdate.
            /// </summary>
            public UpdatesDataTable() : base("Updates", "UpdateId ModuleName:s Major Minor Release Build DateOfUpdate:t") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UpdatesRow(builder);
            public UpdatesRow NewUpdatesRow() => (UpdatesRow)NewRow();
            public void AddUpdatesRow(UpdatesRow row) => Rows.Add(row);
            public void RemoveUpdatesRow(UpdatesRow row) => Rows.Remove(row);
            public UpdatesRow FindByUpdateId(int UpdateId) => (UpdatesRow)Rows.Find(UpdateId);
            /// <summary>
            /// Example: AddUpdatesRow("Core", 2, 1, 0, 15, when) stores Major 2, Minor 1, Release 0
            /// and Build 15 in columns 2 to 5, and when in column 6.
            /// </summary>
            public UpdatesRow AddUpdatesRow(string ModuleName, int Major, int Minor, int Release, int Build, DateTime DateOfUpdate) => AddRow(ModuleName, Major, Minor, Release, Build, DateOfUpdate);
        }

        public class UpdatesRow : TypedRow
        {
            internal UpdatesRow(DataRowBuilder rb) : base(rb) { }

            public int UpdateId { get => Get<int>("UpdateId"); set => this["UpdateId"] = value; }
            public string ModuleName { get => Get<string>("ModuleName"); set => this["ModuleName"] = value; }
            public int Major { get => Get<int>("Major"); set => this["Major"] = value; }
            public int Minor { get => Get<int>("Minor"); set => this["Minor"] = value; }
            public int Release { get => Get<int>("Release"); set => this["Release"] = value; }
            public int Build { get => Get<int>("Build"); set => this["Build"] = value; }
            public DateTime DateOfUpdate { get => Get<DateTime>("DateOfUpdate"); set => this["DateOfUpdate"] = value; }
        }

        public class UpdatesRowChangeEvent : EventArgs
        {
            public UpdatesRowChangeEvent(UpdatesRow row, DataRowAction action) { Row = row; Action = action; }
            public UpdatesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class OrderDetailImagesDataTable : TypedTable<OrderDetailImagesRow>
        {
            /// <summary>
            /// Builds 7 columns: int key OrderDetailImageId, int OrderDetailId, strings Name and
            /// Description, byte[] Picture (code y), and ints PosX and PosY.
            /// </summary>
            public OrderDetailImagesDataTable() : base("OrderDetailImages", "OrderDetailImageId OrderDetailId Name:s Description:s Picture:y PosX PosY") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new OrderDetailImagesRow(builder);
            public OrderDetailImagesRow NewOrderDetailImagesRow() => (OrderDetailImagesRow)NewRow();
            public void AddOrderDetailImagesRow(OrderDetailImagesRow row) => Rows.Add(row);
            public void RemoveOrderDetailImagesRow(OrderDetailImagesRow row) => Rows.Remove(row);
            public OrderDetailImagesRow FindByOrderDetailImageId(int OrderDetailImageId) => (OrderDetailImagesRow)Rows.Find(OrderDetailImageId);
            /// <summary>
            /// Six arguments; a null Picture is stored as DBNull.
            /// </summary>
            public OrderDetailImagesRow AddOrderDetailImagesRow(int OrderDetailId, string Name, string Description, byte[] Picture, int PosX, int PosY) => AddRow(OrderDetailId, Name, Description, Picture, PosX, PosY);
        }

        public class OrderDetailImagesRow : TypedRow
        {
            internal OrderDetailImagesRow(DataRowBuilder rb) : base(rb) { }

            public int OrderDetailImageId { get => Get<int>("OrderDetailImageId"); set => this["OrderDetailImageId"] = value; }
            public int OrderDetailId { get => Get<int>("OrderDetailId"); set => this["OrderDetailId"] = value; }
            public string Name { get => Get<string>("Name"); set => this["Name"] = value; }
            public string Description { get => Get<string>("Description"); set => this["Description"] = value; }
            /// <summary>
            /// Unlike TiresRow.PatternImage, this getter goes straight to Get, so a DBNull picture
            /// throws StrongTypingException. Check IsNull("Picture") first.
            /// </summary>
            public byte[] Picture { get => Get<byte[]>("Picture"); set => this["Picture"] = value; }
            public int PosX { get => Get<int>("PosX"); set => this["PosX"] = value; }
            public int PosY { get => Get<int>("PosY"); set => this["PosY"] = value; }
        }

        public class OrderDetailImagesRowChangeEvent : EventArgs
        {
            public OrderDetailImagesRowChangeEvent(OrderDetailImagesRow row, DataRowAction action) { Row = row; Action = action; }
            public OrderDetailImagesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class ExternalFactorsDataTable : TypedTable<ExternalFactorsRow>
        {
            /// <summary>
            /// Builds 4 columns: int key ExternalFactorsId, int OrderDetailId, and doubles
            /// DriftBetweenScales and VehiclePositionBetweenScales.
            /// </summary>
            public ExternalFactorsDataTable() : base("ExternalFactors", "ExternalFactorsId OrderDetailId DriftBetweenScales:d VehiclePositionBetweenScales:d") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ExternalFactorsRow(builder);
            public ExternalFactorsRow NewExternalFactorsRow() => (ExternalFactorsRow)NewRow();
            public void AddExternalFactorsRow(ExternalFactorsRow row) => Rows.Add(row);
            public void RemoveExternalFactorsRow(ExternalFactorsRow row) => Rows.Remove(row);
            public ExternalFactorsRow FindByExternalFactorsId(int ExternalFactorsId) => (ExternalFactorsRow)Rows.Find(ExternalFactorsId);
            /// <summary>
            /// OrderDetailId fills column 1 and the two doubles fill columns 2 and 3, in that
            /// order.
            /// </summary>
            public ExternalFactorsRow AddExternalFactorsRow(int OrderDetailId, double DriftBetweenScales, double VehiclePositionBetweenScales) => AddRow(OrderDetailId, DriftBetweenScales, VehiclePositionBetweenScales);
        }

        public class ExternalFactorsRow : TypedRow
        {
            internal ExternalFactorsRow(DataRowBuilder rb) : base(rb) { }

            public int ExternalFactorsId { get => Get<int>("ExternalFactorsId"); set => this["ExternalFactorsId"] = value; }
            public int OrderDetailId { get => Get<int>("OrderDetailId"); set => this["OrderDetailId"] = value; }
            public double DriftBetweenScales { get => Get<double>("DriftBetweenScales"); set => this["DriftBetweenScales"] = value; }
            public double VehiclePositionBetweenScales { get => Get<double>("VehiclePositionBetweenScales"); set => this["VehiclePositionBetweenScales"] = value; }
        }

        public class ExternalFactorsRowChangeEvent : EventArgs
        {
            public ExternalFactorsRowChangeEvent(ExternalFactorsRow row, DataRowAction action) { Row = row; Action = action; }
            public ExternalFactorsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class SmalOrderDataTable : TypedTable<SmalOrderRow>
        {
            /// <summary>
            /// The spec holds only the key, so the table is a single auto-increment int column
            /// named OrderId. It has no value-taking Add method: rows come from NewSmalOrderRow and
            /// are added with AddSmalOrderRow.
            /// </summary>
            public SmalOrderDataTable() : base("SmalOrder", "OrderId") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SmalOrderRow(builder);
            public SmalOrderRow NewSmalOrderRow() => (SmalOrderRow)NewRow();
            public void AddSmalOrderRow(SmalOrderRow row) => Rows.Add(row);
            public void RemoveSmalOrderRow(SmalOrderRow row) => Rows.Remove(row);
            /// <summary>
            /// Searches this table's own key column, which is separate from the key of the same
            /// name in Orders.
            /// </summary>
            public SmalOrderRow FindByOrderId(int OrderId) => (SmalOrderRow)Rows.Find(OrderId);
        }

        public class SmalOrderRow : TypedRow
        {
            internal SmalOrderRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// OrderId here is this table's own key, generated as 1, 2, 3 unless written. Writing a
            /// value another row already holds throws ConstraintException.
            /// </summary>
            public int OrderId { get => Get<int>("OrderId"); set => this["OrderId"] = value; }
        }

        public class SmalOrderRowChangeEvent : EventArgs
        {
            public SmalOrderRowChangeEvent(SmalOrderRow row, DataRowAction action) { Row = row; Action = action; }
            public SmalOrderRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class AdasTypesDataTable : TypedTable<AdasTypesRow>
        {
            /// <summary>
            /// Builds 2 columns: int key AdasTypeId and string Description.
            /// </summary>
            public AdasTypesDataTable() : base("AdasTypes", "AdasTypeId Description:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AdasTypesRow(builder);
            public AdasTypesRow NewAdasTypesRow() => (AdasTypesRow)NewRow();
            public void AddAdasTypesRow(AdasTypesRow row) => Rows.Add(row);
            public void RemoveAdasTypesRow(AdasTypesRow row) => Rows.Remove(row);
            public AdasTypesRow FindByAdasTypeId(int AdasTypeId) => (AdasTypesRow)Rows.Find(AdasTypeId);
            public AdasTypesRow AddAdasTypesRow(string Description) => AddRow(Description);
        }

        public class AdasTypesRow : TypedRow
        {
            internal AdasTypesRow(DataRowBuilder rb) : base(rb) { }

            public int AdasTypeId { get => Get<int>("AdasTypeId"); set => this["AdasTypeId"] = value; }
            public string Description { get => Get<string>("Description"); set => this["Description"] = value; }
        }

        public class AdasTypesRowChangeEvent : EventArgs
        {
            public AdasTypesRowChangeEvent(AdasTypesRow row, DataRowAction action) { Row = row; Action = action; }
            public AdasTypesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class AdasMeasurementTypesDataTable : TypedTable<AdasMeasurementTypesRow>
        {
            /// <summary>
            /// Builds 3 columns: int key AdasMeasurementTypeId, int AdasTypeId and string
            /// Description.
            /// </summary>
            public AdasMeasurementTypesDataTable() : base("AdasMeasurementTypes", "AdasMeasurementTypeId AdasTypeId Description:s") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AdasMeasurementTypesRow(builder);
            public AdasMeasurementTypesRow NewAdasMeasurementTypesRow() => (AdasMeasurementTypesRow)NewRow();
            public void AddAdasMeasurementTypesRow(AdasMeasurementTypesRow row) => Rows.Add(row);
            public void RemoveAdasMeasurementTypesRow(AdasMeasurementTypesRow row) => Rows.Remove(row);
            public AdasMeasurementTypesRow FindByAdasMeasurementTypeId(int AdasMeasurementTypeId) => (AdasMeasurementTypesRow)Rows.Find(AdasMeasurementTypeId);
            /// <summary>
            /// AdasTypeId fills column 1 and Description column 2; a null Description becomes
            /// DBNull.
            /// </summary>
            public AdasMeasurementTypesRow AddAdasMeasurementTypesRow(int AdasTypeId, string Description) => AddRow(AdasTypeId, Description);
        }

        public class AdasMeasurementTypesRow : TypedRow
        {
            internal AdasMeasurementTypesRow(DataRowBuilder rb) : base(rb) { }

            public int AdasMeasurementTypeId { get => Get<int>("AdasMeasurementTypeId"); set => this["AdasMeasurementTypeId"] = value; }
            public int AdasTypeId { get => Get<int>("AdasTypeId"); set => this["AdasTypeId"] = value; }
            public string Description { get => Get<string>("Description"); set => this["Description"] = value; }
        }

        public class AdasMeasurementTypesRowChangeEvent : EventArgs
        {
            public AdasMeasurementTypesRowChangeEvent(AdasMeasurementTypesRow row, DataRowAction action) { Row = row; Action = action; }
            public AdasMeasurementTypesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class AdasMeasurementsDataTable : TypedTable<AdasMeasurementsRow>
        {
            /// <summary>
            /// Builds 2 columns: int key AdasMeasurementId and int OrderId.
            /// </summary>
            public AdasMeasurementsDataTable() : base("AdasMeasurements", "AdasMeasurementId OrderId") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AdasMeasurementsRow(builder);
            public AdasMeasurementsRow NewAdasMeasurementsRow() => (AdasMeasurementsRow)NewRow();
            public void AddAdasMeasurementsRow(AdasMeasurementsRow row) => Rows.Add(row);
            public void RemoveAdasMeasurementsRow(AdasMeasurementsRow row) => Rows.Remove(row);
            public AdasMeasurementsRow FindByAdasMeasurementId(int AdasMeasurementId) => (AdasMeasurementsRow)Rows.Find(AdasMeasurementId);
            /// <summary>
            /// The one argument is stored in column 1, and the id is generated.
            /// </summary>
            public AdasMeasurementsRow AddAdasMeasurementsRow(int OrderId) => AddRow(OrderId);
        }

        public class AdasMeasurementsRow : TypedRow
        {
            internal AdasMeasurementsRow(DataRowBuilder rb) : base(rb) { }

            public int AdasMeasurementId { get => Get<int>("AdasMeasurementId"); set => this["AdasMeasurementId"] = value; }
            public int OrderId { get => Get<int>("OrderId"); set => this["OrderId"] = value; }
        }

        public class AdasMeasurementsRowChangeEvent : EventArgs
        {
            public AdasMeasurementsRowChangeEvent(AdasMeasurementsRow row, DataRowAction action) { Row = row; Action = action; }
            public AdasMeasurementsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class AdasMeasurementValuesDataTable : TypedTable<AdasMeasurementValuesRow>
        {
            /// <summary>
            /// Builds 4 columns: int key AdasMeasurementValueId, ints AdasMeasurementId and
            /// AdasMeasurementTypeId, and double Value.
            /// </summary>
            public AdasMeasurementValuesDataTable() : base("AdasMeasurementValues", "AdasMeasurementValueId AdasMeasurementId AdasMeasurementTypeId Value:d") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AdasMeasurementValuesRow(builder);
            public AdasMeasurementValuesRow NewAdasMeasurementValuesRow() => (AdasMeasurementValuesRow)NewRow();
            public void AddAdasMeasurementValuesRow(AdasMeasurementValuesRow row) => Rows.Add(row);
            public void RemoveAdasMeasurementValuesRow(AdasMeasurementValuesRow row) => Rows.Remove(row);
            public AdasMeasurementValuesRow FindByAdasMeasurementValueId(int AdasMeasurementValueId) => (AdasMeasurementValuesRow)Rows.Find(AdasMeasurementValueId);
            /// <summary>
            /// Example: AddAdasMeasurementValuesRow(3, 2, 0.75) stores AdasMeasurementId 3,
            /// AdasMeasurementTypeId 2 and Value 0.75. The compiler cannot tell the two leading
            /// ints apart by type.
            /// </summary>
            public AdasMeasurementValuesRow AddAdasMeasurementValuesRow(int AdasMeasurementId, int AdasMeasurementTypeId, double Value) => AddRow(AdasMeasurementId, AdasMeasurementTypeId, Value);
        }

        public class AdasMeasurementValuesRow : TypedRow
        {
            internal AdasMeasurementValuesRow(DataRowBuilder rb) : base(rb) { }

            public int AdasMeasurementValueId { get => Get<int>("AdasMeasurementValueId"); set => this["AdasMeasurementValueId"] = value; }
            public int AdasMeasurementId { get => Get<int>("AdasMeasurementId"); set => this["AdasMeasurementId"] = value; }
            public int AdasMeasurementTypeId { get => Get<int>("AdasMeasurementTypeId"); set => this["AdasMeasurementTypeId"] = value; }
            /// <summary>
            /// Because the column has no default, Value throws StrongTypingException on a row from
            /// NewAdasMeasurementValuesRow until it is set.
            /// </summary>
            public double Value { get => Get<double>("Value"); set => this["Value"] = value; }
        }

        public class AdasMeasurementValuesRowChangeEvent : EventArgs
        {
            /// <summary>
            /// Holds an AdasMeasurementValuesRow and the DataRowAction done to it, both read-only.
            /// </summary>
            public AdasMeasurementValuesRowChangeEvent(AdasMeasurementValuesRow row, DataRowAction action) { Row = row; Action = action; }
            public AdasMeasurementValuesRow Row { get; }
            public DataRowAction Action { get; }
        }
    }
}
