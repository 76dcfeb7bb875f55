/*
 * Gives static SQL access to the FramePoints table, where each row ties an angle, a distance, a
 * scale value and a group/number pair to a FrameId. Besides insert, update, delete and the
 * single-row and whole-table reads keyed by FramePointId, two methods act on all points of one
 * frame at once: DeleteAllByFrameId and SelectByFrameId. Every method binds named SQLiteParameters
 * and hands them, with the caller's connection and transaction, to DatabaseUtility. The three
 * readers return the same seven-column layout.
 */
using System;
using System.Data.SQLite;


namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class FramePointsSQLite
    {
        #region Insert
        /// <summary>
        /// Adds one point to frameId and returns its rowid. Angle, Distance and ScaleValue bind as
        /// doubles and the other three values as integers. Nothing here checks that frameId names
        /// an existing frame or that PointGroup and PointNumber are unique within it.
        /// </summary>
        public static int Insert(int frameId,
                                                        double angle,
                                                        int pointGroup,
                                                        int pointNumber,
                                                        double distance,
                                                        double scaleValue,
                                                        SQLiteConnection connection,
                                                        SQLiteTransaction transaction)
        {
            // The column list and the VALUES list pair up by position, so a column added to one
            // must be added to the other at the same place. The parameters themselves bind by
            // name. Convert.ToInt32 throws OverflowException for a rowid above int.MaxValue.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [FramePoints] (
                            [FrameId],
                            [Angle],
                            [PointGroup],
                            [PointNumber],
                            [Distance],
                            [ScaleValue])
                        VALUES(
                            @FrameId,
                            @Angle,
                            @PointGroup,
                            @PointNumber,
                            @Distance,
                            @ScaleValue
                        ) RETURNING rowid", new SQLiteParameter("@FrameId", frameId),
                                                                        new SQLiteParameter("@Angle", angle),
                                                                        new SQLiteParameter("@PointGroup", pointGroup),
                                                                        new SQLiteParameter("@PointNumber", pointNumber),
                                                                        new SQLiteParameter("@Distance", distance),
                                                                        new SQLiteParameter("@ScaleValue", scaleValue)));
        }
        #endregion

        #region Update
        /// <summary>
        /// Rewrites all six data columns of the point framePointId, including FrameId. Passing a
        /// different frameId therefore moves the point to that frame.
        /// </summary>
        public static void Update(int framePointId,
                                                        int frameId,
                                                        double angle,
                                                        int pointGroup,
                                                        int pointNumber,
                                                        double distance,
                                                        double scaleValue,
                                                        SQLiteConnection connection,
                                                        SQLiteTransaction transaction)
        {
            // @FramePointId comes last in the parameter list, which is fine because placeholders
            // bind by name, not by position. An unknown framePointId updates nothing, and the
            // affected-row count is discarded.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"UPDATE [FramePoints]
                            SET
                                [FrameId] = @FrameId,
                                [Angle] = @Angle,
                                [PointGroup] = @PointGroup,
                                [PointNumber] = @PointNumber,
                                [Distance] = @Distance,
                                [ScaleValue] = @ScaleValue
                            WHERE
                                [FramePointId] = @FramePointId", new SQLiteParameter("@FrameId", frameId),
                                                                                new SQLiteParameter("@Angle", angle),
                                                                                new SQLiteParameter("@PointGroup", pointGroup),
                                                                                new SQLiteParameter("@PointNumber", pointNumber),
                                                                                new SQLiteParameter("@Distance", distance),
                                                                                new SQLiteParameter("@ScaleValue", scaleValue),
                                                                                new SQLiteParameter("@FramePointId", framePointId));
        }
        #endregion

        #region Delete
        /// <summary>
        /// Removes the point with this framePointId. An absent id is a silent no-op.
        /// </summary>
        public static void Delete(int framePointId,
                                                        SQLiteConnection connection,
                                                        SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"DELETE FROM [FramePoints]
                        WHERE [FramePointId] = @FramePointId", new SQLiteParameter("@FramePointId", framePointId));
        }
        #endregion

        #region DeleteAllByFrameId
        /// <summary>
        /// Removes every point whose FrameId equals frameId in one statement, whether zero, one or
        /// many rows match. Points of other frames are untouched.
        /// </summary>
        public static void DeleteAllByFrameId(int frameId,
                                                                              SQLiteConnection connection,
                                                                              SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"DELETE FROM [FramePoints]
                        WHERE [FrameId] = @FrameId", new SQLiteParameter("@FrameId", frameId));
        }
        #endregion

        #region Select
        /// <summary>
        /// Returns a reader for one point, positioned before its first row. Ordinals follow the
        /// SELECT list: FramePointId 0, FrameId 1, Angle 2, PointGroup 3, PointNumber 4, Distance
        /// 5, ScaleValue 6. Any change to that list must be made in all three readers alike, or
        /// code reading by index gets the wrong fields.
        /// </summary>
        public static SQLiteDataReader Select(int framePointId,
                                                                    SQLiteConnection connection,
                                                                    SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT 
                                [FramePointId],
                                [FrameId],
                                [Angle],
                                [PointGroup],
                                [PointNumber],
                                [Distance],
                                [ScaleValue]
                            FROM
                                [FramePoints]
                            WHERE
                                [FramePointId] = @FramePointId", new SQLiteParameter("@FramePointId", framePointId));
        }
        #endregion

        #region SelectAll
        /// <summary>
        /// Returns the same seven columns as Select for the whole table. There is no ORDER BY, so
        /// the query does not define the row order.
        /// </summary>
        public static SQLiteDataReader SelectAll(SQLiteConnection connection,
                                                                           SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT 
                                [FramePointId],
                                [FrameId],
                                [Angle],
                                [PointGroup],
                                [PointNumber],
                                [Distance],
                                [ScaleValue]
                            FROM
                                [FramePoints]");
        }
        #endregion

        #region SelectByFrameId
        /// <summary>
        /// Returns all points of one frame in the Select column layout. An unknown frameId yields a
        /// reader with no rows, whose first Read() returns false. There is no ORDER BY, so callers
        /// that rely on PointGroup-then-PointNumber order must sort after reading.
        /// </summary>
        public static SQLiteDataReader SelectByFrameId(int frameId,
                                                                               SQLiteConnection connection,
                                                                               SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT 
                                [FramePointId],
                                [FrameId],
                                [Angle],
                                [PointGroup],
                                [PointNumber],
                                [Distance],
                                [ScaleValue]
                            FROM
                                [FramePoints]
                            WHERE
                                [FrameId] = @FrameId", new SQLiteParameter("@FrameId", frameId));
        }
        #endregion
    }
}
