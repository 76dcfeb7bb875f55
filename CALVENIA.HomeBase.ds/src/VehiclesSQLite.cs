/*
 * Stores and reads rows of the Vehicles table in an SQLite database. Each static method builds one
 * parameterized statement and hands it, with the caller's connection and transaction, to
 * DatabaseUtility. Insert and Update write all ten data columns, the two delete methods remove
 * rows by VehicleId or by VehicleCriteriaId, and the three select methods return an open
 * SQLiteDataReader whose columns the integer constants index. Nothing is kept between calls, so
 * the caller decides which calls share a transaction. For example, clearing a criteria's vehicles
 * and inserting new ones can commit together.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.Metadata;
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
    public sealed class VehiclesSQLite
    {
        /// <summary>
        /// Ordinals follow the column list in Select, from VehicleId at 0 to VIN at 10, so
        /// reader.GetString(RegNumber) reads column 2; for the SELECT * queries they hold only if
        /// the table declares its columns in this same order.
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
        private VehiclesSQLite()
        {
        }

        /// <summary>
        /// Returns the rowid that the RETURNING clause reports for the new row, converted to int.
        /// VehicleId is not in the column list, so the table itself has to supply its value.
        /// </summary>
        public static int Insert(int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear, int vehicleCriteriaId, string vIN, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // SQLite hands the rowid back as a 64-bit value, so Convert.ToInt32 throws
            // OverflowException for a rowid above 2,147,483,647 instead of wrapping.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction,
                    @"INSERT INTO [Vehicles] (
                    [VehicleType],
                    [RegNumber],
                    [OwnerId],
                    [ChassiNumber],
                    [RightHandDrive],
                    [Manufacturer],
                    [Model],
                    [ModelYear],
                    [VehicleCriteriaId],
                    [VIN]
                ) VALUES(
                    @VehicleType,
                    @RegNumber,
                    @OwnerId,
                    @ChassiNumber,
                    @RightHandDrive,
                    @Manufacturer,
                    @Model,
                    @ModelYear,
                    @VehicleCriteriaId,
                    @VIN
                ) RETURNING rowId", 
                new SQLiteParameter("@VehicleType", vehicleType),
                new SQLiteParameter("@RegNumber", regNumber),
                new SQLiteParameter("@OwnerId", ownerId),
                new SQLiteParameter("@ChassiNumber", chassiNumber),
                new SQLiteParameter("@RightHandDrive", rightHandDrive),
                new SQLiteParameter("@Manufacturer", manufacturer),
                new SQLiteParameter("@Model", model),
                new SQLiteParameter("@ModelYear", modelYear),
                new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId),
                new SQLiteParameter("@VIN", vIN)));
        }

        /// <summary>
        /// Overwrites every data column of the matching row, so a caller changing one field must
        /// resend the current values of all the others. An unknown vehicleId matches no row, and
        /// since the affected-row count is discarded, the call gives no sign of it.
        /// </summary>
        public static void Update(int vehicleId, int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear, int vehicleCriteriaId, string vIN, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction,
                    @"UPDATE
                    [Vehicles]
                SET
                    [VehicleType] = @VehicleType,
                    [RegNumber] = @RegNumber,
                    [OwnerId] = @OwnerId,
                    [ChassiNumber] = @ChassiNumber,
                    [RightHandDrive] = @RightHandDrive,
                    [Manufacturer] = @Manufacturer,
                    [Model] = @Model,
                    [ModelYear] = @ModelYear,
                    [VehicleCriteriaId] = @VehicleCriteriaId,
                    [VIN] = @VIN
                WHERE
                        [VehicleId] = @VehicleId",
                new SQLiteParameter("@VehicleId", vehicleId),
                new SQLiteParameter("@VehicleType", vehicleType),
                new SQLiteParameter("@RegNumber", regNumber),
                new SQLiteParameter("@OwnerId", ownerId),
                new SQLiteParameter("@ChassiNumber", chassiNumber),
                new SQLiteParameter("@RightHandDrive", rightHandDrive),
                new SQLiteParameter("@Manufacturer", manufacturer),
                new SQLiteParameter("@Model", model),
                new SQLiteParameter("@ModelYear", modelYear),
                new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId),
                new SQLiteParameter("@VIN", vIN));
        }

        /// <summary>
        /// A vehicleId with no row deletes nothing and is not reported, because no count is
        /// returned.
        /// </summary>
        public static void Delete(int vehicleId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction,
                    "DELETE FROM [Vehicles] WHERE [VehicleId] = @VehicleId",
                new SQLiteParameter("@VehicleId", vehicleId));
        }

        /// <summary>
        /// Removes every vehicle tied to one criteria id in a single statement, e.g. all rows with
        /// VehicleCriteriaId 5; zero matches is not an error.
        /// </summary>
        public static void DeleteAllByVehicleCriteriaId(int vehicleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction,
                    "DELETE FROM Vehicles WHERE VehicleCriteriaId = @VehicleCriteriaId",
                new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId));
        }

        /// <summary>
        /// Because the columns are named explicitly, the ordinal constants line up with this
        /// reader. Nothing here reads or closes the reader, so the caller must.
        /// </summary>
        public static SQLiteDataReader Select(int vehicleId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction,
                    @"SELECT
                                                                        [VehicleId],
                                                                        [VehicleType],
                                                                        [RegNumber],
                                                                        [OwnerId],
                                                                        [ChassiNumber],
                                                                        [RightHandDrive],
                                                                        [Manufacturer],
                                                                        [Model],
                                                                        [ModelYear],
                                                                        [VehicleCriteriaId],
                                                                        [VIN]
                                                                    FROM
                                                                        [Vehicles]
                                                                    WHERE
                                                                        [VehicleId] = @VehicleId",
                new SQLiteParameter("@VehicleId", vehicleId));
        }

        /// <summary>
        /// There is no ORDER BY, so rows arrive in whatever order SQLite yields.
        /// </summary>
        public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction,
                    "SELECT * FROM Vehicles");
        }

        /// <summary>
        /// Uses SELECT *, so column positions depend on the table layout rather than on the
        /// constants.
        /// </summary>
        public static SQLiteDataReader SelectByVehicleCriteriaId(int vehicleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction,
                    "SELECT * FROM Vehicles WHERE VehicleCriteriaId = @VehicleCriteriaId",
                new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId));
        }
    }
}
