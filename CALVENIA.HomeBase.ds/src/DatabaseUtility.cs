/*
 * Runs commands in three forms: no result, a single scalar, or a data reader. Each form works over
 * either a SqlConnection, where commandText names a stored procedure, or a SQLiteConnection, where
 * commandText is the SQL itself. Every execute method reads the connection's state first and opens
 * the connection for the call only when it was Closed. The non-query and scalar forms close it
 * again in a finally block, while the reader forms hand closing over to the reader through
 * OpenAndExecuteReader. A connection the caller opened stays open and under the caller's control,
 * so several calls can run inside one transaction on it. The connection string comes from the
 * connectionString app setting.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	public sealed class DatabaseUtility
	{
		private DatabaseUtility()
		{
		}

		/// <summary>
		/// Returns null when the setting is missing; the SqlConnection then has no connection
		/// string and Open throws.
		/// </summary>
		public static string GetConnectionString()
		{
			return ConfigurationManager.AppSettings["connectionString"];
		}

		/// <summary>
		/// The connection comes back closed, so each execute method below opens and closes it
		/// around its own call.
		/// </summary>
		public static SqlConnection GetConnection()
		{
			return new SqlConnection(
				GetConnectionString());
		}

		/// <summary>
		/// With open set to true the connection is open on return, so the execute methods leave it
		/// open and the caller must close or dispose it.
		/// </summary>
		public static SqlConnection GetConnection(
			bool open)
		{
			SqlConnection retValue = new SqlConnection(
				GetConnectionString());

			if (open)
				retValue.Open();

			return retValue;
		}

		public static void ExecuteNonQuery(
			SqlConnection connection,
			SqlTransaction transaction,
			string commandText)
		{

			// Captured before any change so the finally block closes only a connection this method
			// opened; a caller-opened one, possibly carrying a transaction, is left open.
			ConnectionState state = connection.State;

			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				// StoredProcedure makes commandText the procedure's name, not SQL text.
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Transaction = transaction;

				// Only Closed triggers an open; any other state is used as it is.
				if (state == ConnectionState.Closed)
					connection.Open();

				try
				{
					cmd.ExecuteNonQuery();
				}
				finally
				{
					if (state == ConnectionState.Closed)
						connection.Close();
				}
			}
		}

		public static void ExecuteNonQuery(
			SQLiteConnection connection,
			SQLiteTransaction transaction,
			string commandText)
		{

			ConnectionState state = connection.State;

			using (SQLiteCommand cmd = new SQLiteCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				// Text makes commandText the SQL statement itself, unlike the SqlClient overloads.
				cmd.CommandType = CommandType.Text;
				cmd.Transaction = transaction;

				if (state == ConnectionState.Closed)
					connection.Open();

				try
				{
					cmd.ExecuteNonQuery();
				}
				finally
				{
					if (state == ConnectionState.Closed)
						connection.Close();
				}
			}
		}

		public static void ExecuteNonQuery(
			SqlConnection connection,
			SqlTransaction transaction,
			string commandText,
			params SqlParameter[] parameters)
		{

			ConnectionState state = connection.State;

			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Transaction = transaction;

				// Each parameter instance joins this command's collection, and a SqlParameter
				// already held by another collection is rejected with an exception, so callers
				// build fresh parameters per call.
				foreach (SqlParameter parameter in parameters)
				{
					cmd.Parameters.Add(parameter);
				}

				if (state == ConnectionState.Closed)
					connection.Open();

				try
				{
					cmd.ExecuteNonQuery();
				}
				finally
				{
					if (state == ConnectionState.Closed)
						connection.Close();
				}
			}
		}

		public static void ExecuteNonQuery(
			SQLiteConnection connection,
			SQLiteTransaction transaction,
			string commandText,
			params SQLiteParameter[] parameters)
		{

			ConnectionState state = connection.State;

			using (SQLiteCommand cmd = new SQLiteCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				cmd.CommandType = CommandType.Text;
				cmd.Transaction = transaction;

				foreach (SQLiteParameter parameter in parameters)
				{
					cmd.Parameters.Add(parameter);
				}

				if (state == ConnectionState.Closed)
					connection.Open();

				try
				{
					cmd.ExecuteNonQuery();
				}
				finally
				{
					if (state == ConnectionState.Closed)
						connection.Close();
				}
			}
		}

		// Opens the connection for a reader that closes it with CommandBehavior.CloseConnection.
		// When the command throws there is no reader to do that, so the connection is closed here.
		private static T OpenAndExecuteReader<T>(System.Data.Common.DbCommand cmd) where T : System.Data.Common.DbDataReader
		{
			cmd.Connection.Open();
			try
			{
				// The cast holds because SqlCommand and SQLiteCommand return their own reader
				// types from ExecuteReader.
				return (T)cmd.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				cmd.Connection.Close();
				throw;
			}
		}

		public static SqlDataReader ExecuteReader(
			SqlConnection connection,
			SqlTransaction transaction,
			string commandText)
		{

			ConnectionState state = connection.State;

			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Transaction = transaction;

				if (state == ConnectionState.Closed)
				{
					return OpenAndExecuteReader<SqlDataReader>(cmd);
				}

				// On a connection the caller opened, the reader gets default behavior, so
				// disposing it leaves the connection open for the caller.
				return cmd.ExecuteReader();
			}
		}

		public static SQLiteDataReader ExecuteReader(
			SQLiteConnection connection,
			SQLiteTransaction transaction,
			string commandText)
		{

			ConnectionState state = connection.State;

			using (SQLiteCommand cmd = new SQLiteCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				cmd.CommandType = CommandType.Text;
				cmd.Transaction = transaction;

				if (state == ConnectionState.Closed)
				{
					return OpenAndExecuteReader<SQLiteDataReader>(cmd);
				}

				return cmd.ExecuteReader();
			}
		}

		public static SqlDataReader ExecuteReader(
			SqlConnection connection,
			SqlTransaction transaction,
			string commandText,
			params SqlParameter[] parameters)
		{

			ConnectionState state = connection.State;

			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Transaction = transaction;

				foreach (SqlParameter parameter in parameters)
				{
					cmd.Parameters.Add(parameter);
				}

				if (state == ConnectionState.Closed)
				{
					return OpenAndExecuteReader<SqlDataReader>(cmd);
				}

				return cmd.ExecuteReader();
			}
		}

		public static SQLiteDataReader ExecuteReader(
			SQLiteConnection connection,
			SQLiteTransaction transaction,
			string commandText,
			params SQLiteParameter[] parameters)
		{
			ConnectionState state = connection.State;

			using (SQLiteCommand command = new SQLiteCommand())
			{
				command.Connection = connection;
				command.CommandText = commandText;
				command.CommandType = CommandType.Text;
				command.Transaction = transaction;

				foreach (SQLiteParameter parameter in parameters)
				{
					command.Parameters.Add(parameter);
				}

				if (state == ConnectionState.Closed)
				{
					return OpenAndExecuteReader<SQLiteDataReader>(command);
				}

				return command.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns the first column of the first row, or null when the command yields no rows;
		/// extra rows and columns are ignored.
		/// </summary>
		public static object ExecuteScalar(
			SqlConnection connection,
			SqlTransaction transaction,
			string commandText)
		{

			ConnectionState state = connection.State;

			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Transaction = transaction;

				if (state == ConnectionState.Closed)
					connection.Open();

				try
				{
					// Returning inside try still runs the finally block, so the connection is
					// closed after the value is read and before the caller gets it.
					return cmd.ExecuteScalar();
				}
				finally
				{
					if (state == ConnectionState.Closed)
						connection.Close();
				}
			}
		}

		public static object ExecuteScalar(
			SqlConnection connection,
			SqlTransaction transaction,
			string commandText,
			params SqlParameter[] parameters)
		{
			ConnectionState state = connection.State;

			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Transaction = transaction;

				foreach (SqlParameter parameter in parameters)
				{
					cmd.Parameters.Add(parameter);
				}

				if (state == ConnectionState.Closed)
					connection.Open();

				try
				{
					return cmd.ExecuteScalar();
				}
				finally
				{
					if (state == ConnectionState.Closed)
						connection.Close();
				}
			}
		}

		/// <summary>
		/// EmployeesSQLite.Insert relies on this overload: its INSERT with RETURNING yields the new
		/// rowid as the scalar result.
		/// </summary>
		public static object ExecuteScalar(
			SQLiteConnection connection,
			SQLiteTransaction transaction,
			string commandText,
			params SQLiteParameter[] parameters)
		{
			ConnectionState state = connection.State;

			using (SQLiteCommand cmd = new SQLiteCommand())
			{
				cmd.Connection = connection;
				cmd.CommandText = commandText;
				cmd.CommandType = CommandType.Text;
				cmd.Transaction = transaction;

				foreach (SQLiteParameter parameter in parameters)
				{
					cmd.Parameters.Add(parameter);
				}

				if (state == ConnectionState.Closed)
					connection.Open();

				try
				{
                    return cmd.ExecuteScalar();
				}
				finally
				{
					// An exception goes on to the caller; the connection goes back to its entry state
					// on both paths.
					if (state == ConnectionState.Closed)
						connection.Close();
				}
			}
		}
	}
}
