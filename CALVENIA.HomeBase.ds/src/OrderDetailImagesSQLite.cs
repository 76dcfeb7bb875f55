/*
 * Holds the SQLite statements for the OrderDetailImages table as static methods that take an open
 * connection and an optional transaction. Writes go through DatabaseUtility.ExecuteScalar or
 * ExecuteNonQuery, and reads return an open reader. All three SELECTs list the seven columns in
 * the order the ordinal constants give. The picture is passed as a byte array parameter in both
 * the insert and the update.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure SQLite class for OrderDetailImages
	/// </summary>
	public sealed class OrderDetailImagesSQLite
	{
		/// <summary>
		/// Positions of the columns in every SELECT below, from OrderDetailImageId at 0 to PosY at
		/// 6.
		/// </summary>
		public const int OrderDetailImageId = 0;
		public const int OrderDetailId = 1;
		public const int Name = 2;
		public const int Description = 3;
		public const int Picture = 4;
		public const int PosX = 5;
		public const int PosY = 6;

		/// <summary>
		/// Private constructor, so only the static members are used.
		/// </summary>
		private OrderDetailImagesSQLite()
		{
		}

		public static int Insert(int orderDetailId, string name, string description, byte[] picture, int posX, int posY, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// The new row's rowid comes back through RETURNING and is narrowed by Convert.ToInt32,
			// which throws OverflowException above int.MaxValue.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "INSERT INTO [OrderDetailImages] ([OrderDetailId], [Name], [Description], [Picture], [PosX], [PosY]) VALUES(@OrderDetailId, @Name, @Description, @Picture, @PosX, @PosY) RETURNING rowid", new SQLiteParameter("@OrderDetailId", orderDetailId), new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description), new SQLiteParameter("@Picture", picture), new SQLiteParameter("@PosX", posX), new SQLiteParameter("@PosY", posY)));
		}

		public static void Update(int orderDetailImageId, int orderDetailId, string name, string description, byte[] picture, int posX, int posY, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// The WHERE clause keys on OrderDetailImageId while SET also rewrites OrderDetailId,
			// so an update can move an image to another order detail.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "UPDATE [OrderDetailImages] SET [OrderDetailId] = @OrderDetailId, [Name] = @Name, [Description] = @Description, [Picture] = @Picture, [PosX] = @PosX, [PosY] = @PosY WHERE [OrderDetailImageId] = @OrderDetailImageId", new SQLiteParameter("@OrderDetailImageId", orderDetailImageId), new SQLiteParameter("@OrderDetailId", orderDetailId), new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description), new SQLiteParameter("@Picture", picture), new SQLiteParameter("@PosX", posX), new SQLiteParameter("@PosY", posY));
		}

		public static void Delete(int orderDetailImageId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [OrderDetailImages] WHERE [OrderDetailImageId] = @OrderDetailImageId", new SQLiteParameter("@OrderDetailImageId", orderDetailImageId));
		}

		public static void DeleteAllByOrderDetailId(int orderDetailId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Removes every image whose OrderDetailId matches, in one statement. A detail with no
			// images deletes nothing.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [OrderDetailImages] WHERE [OrderDetailId] = @OrderDetailId", new SQLiteParameter("@OrderDetailId", orderDetailId));
		}

		public static SQLiteDataReader Select(int orderDetailImageId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [OrderDetailImageId], [OrderDetailId], [Name], [Description], [Picture], [PosX], [PosY] FROM [OrderDetailImages] WHERE [OrderDetailImageId] = @OrderDetailImageId", new SQLiteParameter("@OrderDetailImageId", orderDetailImageId));
		}

		public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [OrderDetailImageId], [OrderDetailId], [Name], [Description], [Picture], [PosX], [PosY] FROM [OrderDetailImages]");
		}

		public static SQLiteDataReader SelectByOrderDetailId(int orderDetailId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Returns all images of one order detail together with their picture bytes, so each
			// row read can carry a large BLOB value.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [OrderDetailImageId], [OrderDetailId], [Name], [Description], [Picture], [PosX], [PosY] FROM [OrderDetailImages] WHERE [OrderDetailId] = @OrderDetailId", new SQLiteParameter("@OrderDetailId", orderDetailId));
		}
	}
}
