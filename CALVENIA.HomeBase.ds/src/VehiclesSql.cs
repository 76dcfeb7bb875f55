/*
 * Offers the same Vehicles operations and column ordinals as the SQLite class, but against SQL
 * Server through System.Data.SqlClient. Each method passes a named command such as
 * spgen_VehiclesInsert instead of inline SQL, along with named SqlParameters and the caller's
 * connection and transaction, to DatabaseUtility. The actual statements are therefore not visible
 * in this class, and their behavior is decided by those commands.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.Metadata;
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
    public sealed class VehiclesSql
    {
        /// <summary>
        /// These are the same ordinals as in VehiclesSQLite. They are correct only while
        /// spgen_VehiclesSelect and the other select commands return their columns in this order.
        /// </summary>
        public const int VehicleId               = 0;
        public const int VehicleType             = 1;
        public const int RegNumber               = 2;
        public const int OwnerId                 = 3;
        public const int ChassiNumber            = 4;
        public const int RightHandDrive          = 5;
        public const int Manufacturer            = 6;
        public const int Model                   = 7;
        public const int ModelYear               = 8;
        public const int VehicleCriteriaId       = 9;
        public const int VIN                     = 10;

        /// <summary>
        /// Private so the type cannot be instantiated; every member is static or const.
        /// </summary>
        private VehiclesSql()
        {
        }

        public static int Insert(int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear, int vehicleCriteriaId, string vIN, SqlConnection connection, SqlTransaction transaction)
        {
            // The first value the insert command yields becomes the returned id. Convert.ToInt32
            // turns a null result into 0 and throws InvalidCastException on DBNull, so a usable id
            // depends on spgen_VehiclesInsert returning one.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction,
                    "spgen_VehiclesInsert",
                new SqlParameter("@VehicleType", vehicleType),
                new SqlParameter("@RegNumber", regNumber),
                new SqlParameter("@OwnerId", ownerId),
                new SqlParameter("@ChassiNumber", chassiNumber),
                new SqlParameter("@RightHandDrive", rightHandDrive),
                new SqlParameter("@Manufacturer", manufacturer),
                new SqlParameter("@Model", model),
                new SqlParameter("@ModelYear", modelYear),
                new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId),
                new SqlParameter("@VIN", vIN)));
        }

        public static void Update(int vehicleId, int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear, int vehicleCriteriaId, string vIN, SqlConnection connection, SqlTransaction transaction)
        {
            // Parameters are matched by name, so @VehicleId can come first while the rest keep
            // column order.
            DatabaseUtility.ExecuteNonQuery(connection, transaction,
                    "spgen_VehiclesUpdate",
                new SqlParameter("@VehicleId", vehicleId),
                new SqlParameter("@VehicleType", vehicleType),
                new SqlParameter("@RegNumber", regNumber),
                new SqlParameter("@OwnerId", ownerId),
                new SqlParameter("@ChassiNumber", chassiNumber),
                new SqlParameter("@RightHandDrive", rightHandDrive),
                new SqlParameter("@Manufacturer", manufacturer),
                new SqlParameter("@Model", model),
                new SqlParameter("@ModelYear", modelYear),
                new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId),
                new SqlParameter("@VIN", vIN));
        }

        public static void Delete(int vehicleId, SqlConnection connection, SqlTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction,
                    "spgen_VehiclesDelete",
                new SqlParameter("@VehicleId", vehicleId));
        }

        public static void DeleteAllByVehicleCriteriaId(int vehicleCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction,
                    "spgen_VehiclesDeleteAllByVehicleCriteriaId",
                new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId));
        }

        /// <summary>
        /// The reader is returned open, and nothing here reads or closes it, so the caller must. On
        /// SQL Server, the connection cannot run another command while the reader stays open unless
        /// MARS is enabled.
        /// </summary>
        public static SqlDataReader Select(int vehicleId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction,
                    "spgen_VehiclesSelect",
                new SqlParameter("@VehicleId", vehicleId));
        }

        public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction,
                    "spgen_VehiclesSelectAll");
        }

        /// <summary>
        /// Ordinal constants fit these rows only if this command returns the same column order as
        /// spgen_VehiclesSelect.
        /// </summary>
        public static SqlDataReader SelectByVehicleCriteriaId(int vehicleCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction,
                    "spgen_VehiclesSelectByVehicleCriteriaId",
                new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId));
        }
    }
}
