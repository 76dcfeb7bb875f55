using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Linq;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// What the table components share: one call on the back end DatabaseSettings chose (a new
    /// SQL Server connection per call, or the shared SQLite connection), with database errors
    /// shown through ErrorLog; reading rows into entities; filling a table; and writing the
    /// changed rows of a table through the component's own Add, Update and Delete.
    /// </summary>
    internal static class TableAccess
    {
        internal static T Run<T>(Func<SqlConnection, T> sql, Func<SQLiteConnection, T> sqLite, T failed)
        {
            try
            {
                if (!DatabaseSettings.MSSQL)
                    return sqLite(ConnectionManager.GetSqLiteConnection());
                using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                {
                    connection.Open();
                    return sql(connection);
                }
            }
            catch (DbException ex)
            {
                ErrorLog.ShowErrors(ex);
                return failed;
            }
        }

        internal static void Run(Action<SqlConnection> sql, Action<SQLiteConnection> sqLite)
        {
            Run(c => { sql(c); return 0; }, c => { sqLite(c); return 0; }, 0);
        }

        /// <summary>A call that has only a SQLite branch here; the caller's own code serves SQL Server.</summary>
        internal static T Lite<T>(Func<SQLiteConnection, T> sqLite, T failed)
        {
            return Run(null, sqLite, failed);
        }

        internal static void Lite(Action<SQLiteConnection> sqLite)
        {
            Run(null, sqLite);
        }

        /// <summary>The value of a column, or the type's default for DBNull.</summary>
        internal static T Get<T>(object value)
        {
            return value == null || value == DBNull.Value ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }

        internal static T[] ReadAll<T>(IDataReader reader, Func<Func<string, object>, T> read)
        {
            List<T> items = new List<T>();
            using (reader)
                while (reader.Read())
                    items.Add(read(name => reader[name]));
            return items.ToArray();
        }

        /// <summary>Reads each row into a new T, setting each property named like a column.</summary>
        internal static T[] ReadAll<T>(IDataReader reader) where T : new()
        {
            return ReadAll(reader, f =>
            {
                T item = new T();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    System.Reflection.PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
                    object value = reader.GetValue(i);
                    if (property != null && property.CanWrite && value != DBNull.Value)
                        property.SetValue(item, property.PropertyType.IsEnum ? Enum.ToObject(property.PropertyType, value) : Convert.ChangeType(value, property.PropertyType));
                }
                return item;
            });
        }

        internal static T ReadOne<T>(IDataReader reader) where T : class, new()
        {
            return ReadAll<T>(reader).FirstOrDefault();
        }

        internal static T ReadOne<T>(IDataReader reader, Func<Func<string, object>, T> read) where T : class
        {
            return ReadAll(reader, read).FirstOrDefault();
        }

        /// <summary>
        /// Fills the table from the stored procedure (SQL Server) or the query (SQLite), each
        /// taking the one optional parameter.
        /// </summary>
        internal static int Fill(DataSet dataSet, string table, string procedure, string query, string parameter = null, object value = null)
        {
            return Run(c =>
            {
                SqlCommand command = new SqlCommand(procedure, c) { CommandType = CommandType.StoredProcedure };
                if (parameter != null) command.Parameters.AddWithValue(parameter, value);
                return new SqlDataAdapter(command).Fill(dataSet, table);
            }, c =>
            {
                SQLiteCommand command = new SQLiteCommand(query, c);
                if (parameter != null) command.Parameters.AddWithValue(parameter, value);
                return new SQLiteDataAdapter(command).Fill(dataSet, table);
            }, 0);
        }

        /// <summary>
        /// Writes each added, modified or deleted row; an added row takes the key its add returns
        /// (its first column) and is accepted, unless the add failed (-1); the key of a deleted row
        /// is read from its original version. Returns the number of rows written.
        /// </summary>
        internal static int Save(IEnumerable<DataRow> rows, Func<Func<string, object>, int> add, Action<Func<string, object>> update, Action<int> delete)
        {
            int count = 0;
            foreach (DataRow row in rows.ToArray())
            {
                if (row.RowState == DataRowState.Added) { int newId = add(name => row[name]); if (newId != -1) { row[0] = newId; row.AcceptChanges(); } }
                else if (row.RowState == DataRowState.Modified) update(name => row[name]);
                else if (row.RowState == DataRowState.Deleted) delete(Convert.ToInt32(row[0, DataRowVersion.Original]));
                else continue;
                count++;
            }
            return count;
        }

        /// <summary>
        /// Writes the rows to the SQLite table: updates and deletes with the statements a command
        /// builder makes, finding each row by its key; inserts leave the key (the first column) to
        /// the database and write the key it gives back into the row.
        /// </summary>
        internal static int Write(DataRow[] rows, string table)
        {
            if (rows.Length == 0)
                return 0;
            SQLiteConnection connection = ConnectionManager.GetSqLiteConnection();
            DataColumn[] columns = rows[0].Table.Columns.Cast<DataColumn>().Skip(1).ToArray();
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter("SELECT * FROM [" + table + "]", connection))
            using (new SQLiteCommandBuilder(adapter) { ConflictOption = ConflictOption.OverwriteChanges })
            {
                adapter.InsertCommand = new SQLiteCommand("INSERT INTO [" + table + "] (" + string.Join(", ", columns.Select(c => "[" + c.ColumnName + "]"))
                    + ") VALUES (" + string.Join(", ", columns.Select(c => "@" + c.ColumnName)) + ") RETURNING [" + rows[0].Table.Columns[0].ColumnName + "]", connection)
                    { UpdatedRowSource = UpdateRowSource.FirstReturnedRecord };
                foreach (DataColumn column in columns)
                    adapter.InsertCommand.Parameters.Add(new SQLiteParameter("@" + column.ColumnName) { SourceColumn = column.ColumnName });
                return adapter.Update(rows);
            }
        }

        /// <summary>The added, modified and deleted rows of the table.</summary>
        internal static DataRow[] Changes(DataSet dataSet, string table)
        {
            return dataSet.Tables[table].Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
        }

        /// <summary>The added, modified and deleted rows of the given table.</summary>
        internal static DataRow[] Changes(DataTable table)
        {
            return table.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
        }

        internal static IEnumerable<DataRow> Rows(DataSet dataSet, string table)
        {
            return dataSet.Tables[table].Rows.Cast<DataRow>();
        }
    }
}
