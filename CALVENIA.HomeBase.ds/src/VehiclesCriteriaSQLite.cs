/*
 * Stores VehiclesCriteria rows in a SQLite database using inline parameterized SQL, with the same
 * method shapes as the SQL Server variant. Each method hands SQL text, named SQLiteParameters, the
 * connection and an optional transaction to DatabaseUtility. Insert reads back the new rowid,
 * Update and Delete return nothing, and the selects return an open SQLiteDataReader that the
 * caller must dispose. The constants match the first thirteen columns of Select's explicit column
 * list, and FrameType, CabTowerLength and ThroatLength follow at positions 13, 14 and 15.
 */
using System.Data.SQLite;
using System;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure sql class for VehiclesCriteria
	/// </summary>
	public sealed class VehiclesCriteriaSQLite
	{
		/// <summary>
		/// VehicleCriteriaId = 0
		/// </summary>
		public const int VehicleCriteriaId = 0;
		/// <summary>
		/// Status = 1
		/// </summary>
		public const int Status = 1;
		/// <summary>
		/// VehicleType = 2
		/// </summary>
		public const int VehicleType = 2;
		/// <summary>
		/// RightHandDrive = 3
		/// </summary>
		public const int RightHandDrive = 3;
		/// <summary>
		/// Manufacturer = 4
		/// </summary>
		public const int Manufacturer = 4;
		/// <summary>
		/// Model = 5
		/// </summary>
		public const int Model = 5;
		/// <summary>
		/// Name = 6
		/// </summary>
		public const int Name = 6;
		/// <summary>
		/// Comment = 7
		/// </summary>
		public const int Comment = 7;
		/// <summary>
		/// Length = 8
		/// </summary>
		public const int Length = 8;
		/// <summary>
		/// UseCriteria = 9
		/// </summary>
		public const int UseCriteria = 9;
		/// <summary>
		/// LoadType = 10
		/// </summary>
		public const int LoadType = 10;
		/// <summary>
		/// RoadType = 11
		/// </summary>
		public const int RoadType = 11;
		/// <summary>
		/// CountriesIsoCode3 = 12
		/// </summary>
		public const int CountriesIsoCode3 = 12;
		
		 /// <summary>
		 /// The private constructor and the sealed modifier leave only the static members in use.
		 /// </summary>
		 private VehiclesCriteriaSQLite()
		{
		}
		
		/// <summary>
		/// transaction defaults to null, so a single call may omit it. SQLite has no separate
		/// boolean type, so rightHandDrive and useCriteria end up stored as 1 or 0. frameType,
		/// cabTowerLength and throatLength go to columns that come after CountriesIsoCode3.
		/// </summary>
		public static int Insert(int status, int vehicleType, bool rightHandDrive, string manufacturer, string model, string name, string comment, double length, bool useCriteria, int loadType, int roadType, string countriesIsoCode3, int frameType, double cabTowerLength, double throatLength, SQLiteConnection connection, SQLiteTransaction transaction = null)
        {
			// The statement fills fifteen columns, and RETURNING rowid makes it yield one row
			// holding the new rowid, which ExecuteScalar reads as the first column of the first
			// row. SQLite returns rowid as a 64-bit integer, so Convert.ToInt32 throws
			// OverflowException once it passes int range, for example at 2147483648. The rowid
			// equals VehicleCriteriaId only when that column is declared INTEGER PRIMARY KEY. The
			// \r\n and padding inside the string are just whitespace to SQLite.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "INSERT INTO [VehiclesCriteria] (\r\n                                                                                                    [Status],\r\n                                                                                                    [VehicleType],\r\n                                                                                                    [RightHandDrive],\r\n                                                                                                    [Manufacturer],\r\n                                                                                                    [Model],\r\n                                                                                                    [Name],\r\n                                                                                                    [Comment],\r\n                                                                                                    [Length],\r\n                                                                                                    [UseCriteria],\r\n                                                                                                    [LoadType],\r\n                                                                                                    [RoadType],\r\n                                                                                                    [CountriesIsoCode3],\r\n [FrameType], [CabTowerLength], [ThroatLength]\r\n                                                                                                ) VALUES(\r\n                                                                                                    @Status,\r\n                                                                                                    @VehicleType,\r\n                                                                                                    @RightHandDrive,\r\n                                                                                                    @Manufacturer,\r\n                                                                                                    @Model,\r\n                                                                                                    @Name,\r\n                                                                                                    @Comment,\r\n                                                                                                    @Length,\r\n                                                                                                    @UseCriteria,\r\n                                                                                                    @LoadType,\r\n                                                                                                    @RoadType,\r\n                                                                                                    @CountriesIsoCode3,\r\n @FrameType, @CabTowerLength, @ThroatLength\r\n                                                                                                ) RETURNING rowid", new SQLiteParameter("@Status", status), new SQLiteParameter("@VehicleType", vehicleType), new SQLiteParameter("@RightHandDrive", rightHandDrive), new SQLiteParameter("@Manufacturer", manufacturer), new SQLiteParameter("@Model", model), new SQLiteParameter("@Name", name), new SQLiteParameter("@Comment", comment), new SQLiteParameter("@Length", length), new SQLiteParameter("@UseCriteria", useCriteria), new SQLiteParameter("@LoadType", loadType), new SQLiteParameter("@RoadType", roadType), new SQLiteParameter("@CountriesIsoCode3", countriesIsoCode3), new SQLiteParameter("@FrameType", frameType), new SQLiteParameter("@CabTowerLength", cabTowerLength), new SQLiteParameter("@ThroatLength", throatLength)));
		}

		/// <summary>
		/// Takes the key first and then the same fifteen values as Insert, in the same order.
		/// transaction again defaults to null.
		/// </summary>
		public static void Update(int vehicleCriteriaId, int status, int vehicleType, bool rightHandDrive, string manufacturer, string model, string name, string comment, double length, bool useCriteria, int loadType, int roadType, string countriesIsoCode3, int frameType, double cabTowerLength, double throatLength, SQLiteConnection connection, SQLiteTransaction transaction = null)
        {
			// Sets all fifteen data columns of the row whose VehicleCriteriaId matches; the key
			// appears only in the WHERE clause and is never changed. An id that matches no row
			// updates zero rows and raises no error, and since nothing is returned the caller
			// cannot tell.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "UPDATE\r\n                                                                        [VehiclesCriteria]\r\n                                                                    SET\r\n                                                                        [Status] = @Status,\r\n                                                                        [VehicleType] = @VehicleType,\r\n                                                                        [RightHandDrive] = @RightHandDrive,\r\n                                                                        [Manufacturer] = @Manufacturer,\r\n                                                                        [Model] = @Model,\r\n                                                                        [Name] = @Name,\r\n                                                                        [Comment] = @Comment,\r\n                                                                        [Length] = @Length,\r\n                                                                        [UseCriteria] = @UseCriteria,\r\n                                                                        [LoadType] = @LoadType,\r\n                                                                        [RoadType] = @RoadType,\r\n                                                                        [CountriesIsoCode3] = @CountriesIsoCode3,\r\n [FrameType] = @FrameType, [CabTowerLength] = @CabTowerLength, [ThroatLength] = @ThroatLength\r\n                                                                    WHERE\r\n                                                                         [VehicleCriteriaId] = @VehicleCriteriaId", new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId), new SQLiteParameter("@Status", status), new SQLiteParameter("@VehicleType", vehicleType), new SQLiteParameter("@RightHandDrive", rightHandDrive), new SQLiteParameter("@Manufacturer", manufacturer), new SQLiteParameter("@Model", model), new SQLiteParameter("@Name", name), new SQLiteParameter("@Comment", comment), new SQLiteParameter("@Length", length), new SQLiteParameter("@UseCriteria", useCriteria), new SQLiteParameter("@LoadType", loadType), new SQLiteParameter("@RoadType", roadType), new SQLiteParameter("@CountriesIsoCode3", countriesIsoCode3), new SQLiteParameter("@FrameType", frameType), new SQLiteParameter("@CabTowerLength", cabTowerLength), new SQLiteParameter("@ThroatLength", throatLength));
		}

		public static void Delete(int vehicleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction = null)
        {
			// An id with no row deletes nothing and raises no error. The value travels as a
			// parameter, not as part of the SQL text.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM VehiclesCriteria WHERE VehicleCriteriaId = @VehicleCriteriaId", new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId));
		}

		/// <summary>
		/// The returned reader keeps the query's results open on the connection; the caller reads
		/// it and then disposes it.
		/// </summary>
		public static SQLiteDataReader Select(int vehicleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction = null)
        {
			// The columns are listed explicitly, so their ordinals are fixed regardless of the
			// table's layout: VehicleCriteriaId is 0, CountriesIsoCode3 is 12, then FrameType is
			// 13, CabTowerLength 14 and ThroatLength 15.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT\r\n                                                                            [VehicleCriteriaId],\r\n                                                                            [Status],\r\n                                                                            [VehicleType],\r\n                                                                            [RightHandDrive],\r\n                                                                            [Manufacturer],\r\n                                                                            [Model],\r\n                                                                            [Name],\r\n                                                                            [Comment],\r\n                                                                            [Length],\r\n                                                                            [UseCriteria],\r\n                                                                            [LoadType],\r\n                                                                            [RoadType],\r\n                                                                            [CountriesIsoCode3],\r\n [FrameType], [CabTowerLength], [ThroatLength]\r\n                                                                        FROM\r\n                                                                            [VehiclesCriteria]\r\n                                                                        WHERE\r\n                                                                            [VehicleCriteriaId] = @VehicleCriteriaId", new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId));
		}

		public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction = null)
        {
			// SELECT * returns columns in the table's declared order, so the constant ordinals
			// hold here only if the table declares its columns in the same order that Select lists
			// them.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM VehiclesCriteria");
		}
		
	}
}
