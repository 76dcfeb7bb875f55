/*
 * Serves VehiclesCriteria rows from SQL Server through stored procedures, mirroring the SQLite
 * class method for method with SqlConnection and SqlTransaction in place of the SQLite types. Each
 * method hands named SqlParameters and the caller's connection to DatabaseUtility, and transaction
 * defaults to null so it may be left out. Insert returns the converted scalar, Update and Delete
 * return nothing, and Select and SelectAll return open readers the caller must dispose. The
 * thirteen constants number the columns from zero, with VehicleCriteriaId first.
 */
using System.Data.SqlClient;
using System;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure sql class for VehiclesCriteria
	/// </summary>
	public sealed class VehiclesCriteriaSql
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
		 /// The private constructor and the sealed modifier leave the class usable only through its
		 /// static members.
		 /// </summary>
		 private VehiclesCriteriaSql()
		{
		}
		
		/// <summary>
		/// SqlParameter infers booleans as SqlDbType.Bit and doubles as Float. A null manufacturer,
		/// model, name, comment or countriesIsoCode3 is sent as not supplied rather than as SQL
		/// NULL.
		/// </summary>
		public static int Insert(int status, int vehicleType, bool rightHandDrive, string manufacturer, string model, string name, string comment, double length, bool useCriteria, int loadType, int roadType, string countriesIsoCode3, int frameType, double cabTowerLength, double throatLength, SqlConnection connection, SqlTransaction transaction = null)
        {
			// The procedure's scalar is converted to int, and a value outside int range throws
			// OverflowException.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_VehiclesCriteriaInsert", new SqlParameter("@Status", status), new SqlParameter("@VehicleType", vehicleType), new SqlParameter("@RightHandDrive", rightHandDrive), new SqlParameter("@Manufacturer", manufacturer), new SqlParameter("@Model", model), new SqlParameter("@Name", name), new SqlParameter("@Comment", comment), new SqlParameter("@Length", length), new SqlParameter("@UseCriteria", useCriteria), new SqlParameter("@LoadType", loadType), new SqlParameter("@RoadType", roadType), new SqlParameter("@CountriesIsoCode3", countriesIsoCode3), new SqlParameter("@FrameType", frameType), new SqlParameter("@CabTowerLength", cabTowerLength), new SqlParameter("@ThroatLength", throatLength)));
		}

		public static void Update(int vehicleCriteriaId, int status, int vehicleType, bool rightHandDrive, string manufacturer, string model, string name, string comment, double length, bool useCriteria, int loadType, int roadType, string countriesIsoCode3, int frameType, double cabTowerLength, double throatLength, SqlConnection connection, SqlTransaction transaction = null)
        {
			// Sends the key together with all fifteen data fields, bound by name; no overload
			// sends only part of them.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_VehiclesCriteriaUpdate", new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId), new SqlParameter("@Status", status), new SqlParameter("@VehicleType", vehicleType), new SqlParameter("@RightHandDrive", rightHandDrive), new SqlParameter("@Manufacturer", manufacturer), new SqlParameter("@Model", model), new SqlParameter("@Name", name), new SqlParameter("@Comment", comment), new SqlParameter("@Length", length), new SqlParameter("@UseCriteria", useCriteria), new SqlParameter("@LoadType", loadType), new SqlParameter("@RoadType", roadType), new SqlParameter("@CountriesIsoCode3", countriesIsoCode3), new SqlParameter("@FrameType", frameType), new SqlParameter("@CabTowerLength", cabTowerLength), new SqlParameter("@ThroatLength", throatLength));
		}

		public static void Delete(int vehicleCriteriaId, SqlConnection connection, SqlTransaction transaction = null)
        {
			// Nothing is returned, so this method cannot tell the caller whether the id matched a
			// row.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_VehiclesCriteriaDelete", new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId));
		}

		public static SqlDataReader Select(int vehicleCriteriaId, SqlConnection connection, SqlTransaction transaction = null)
        {
			// The returned reader stays open on the connection until the caller disposes it.
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_VehiclesCriteriaSelect", new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId));
		}

		public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction = null)
        {
			// The caller owns the reader over all rows, and it blocks further commands on a
			// connection without Multiple Active Result Sets until disposed.
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_VehiclesCriteriaSelectAll");
		}
		
	}
}
