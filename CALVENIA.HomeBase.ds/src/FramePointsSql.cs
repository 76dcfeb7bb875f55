/*
 * Wraps seven stored procedures for frame point rows as static calls over the caller's
 * SqlConnection and transaction through DatabaseUtility. Rows are keyed either by their own id or
 * by the frame id they carry. Insert returns the scalar result as an int, the update and delete
 * calls discard row counts, and the three selects hand back a SqlDataReader the caller must
 * dispose.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
	public sealed class FramePointsSql
	{
		/// <summary>
		/// Ordinals for reading rows by index, valid only if the procedures return their columns in
		/// this order.
		/// </summary>
		public const int FramePointId = 0;
		public const int FrameId = 1;
		public const int Angle = 2;
		public const int PointGroup = 3;
		public const int PointNumber = 4;
		public const int Distance = 5;
		public const int ScaleValue = 6;

		private FramePointsSql()
		{
		}

		/// <summary>
		/// angle, distance and scaleValue go in as double, so SqlClient infers SqlDbType.Float for
		/// them, while pointGroup and pointNumber infer Int.
		/// </summary>
		public static int Insert(
			int frameId,
			double angle,
			int pointGroup,
			int pointNumber,
			double distance,
			double scaleValue,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection,
					transaction,
					"spgen_FramePointsInsert",
					new SqlParameter("@FrameId", frameId),
					new SqlParameter("@Angle", angle),
					new SqlParameter("@PointGroup", pointGroup),
					new SqlParameter("@PointNumber", pointNumber),
					new SqlParameter("@Distance", distance),
					new SqlParameter("@ScaleValue", scaleValue)));
		}

		public static void Update(
			int framePointId,
			int frameId,
			double angle,
			int pointGroup,
			int pointNumber,
			double distance,
			double scaleValue,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(
				connection,
				transaction,
				"spgen_FramePointsUpdate",
				new SqlParameter("@FramePointId", framePointId),
				new SqlParameter("@FrameId", frameId),
				new SqlParameter("@Angle", angle),
				new SqlParameter("@PointGroup", pointGroup),
				new SqlParameter("@PointNumber", pointNumber),
				new SqlParameter("@Distance", distance),
				new SqlParameter("@ScaleValue", scaleValue));
		}

		public static void Delete(
			int framePointId,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(
				connection,
				transaction,
				"spgen_FramePointsDelete",
				new SqlParameter("@FramePointId", framePointId));
		}

		/// <summary>
		/// Removes all rows for one frame in a single call, unlike Delete, which takes one frame
		/// point id; a frameId with no points is not reported, as the row count is discarded.
		/// </summary>
		public static void DeleteAllByFrameId(
			int frameId,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(
				connection,
				transaction,
				"spgen_FramePointsDeleteAllByFrameId",
				new SqlParameter("@FrameId", frameId));
		}

		public static SqlDataReader Select(
			int framePointId,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,
				"spgen_FramePointsSelect",
				new SqlParameter("@FramePointId", framePointId));
		}

		public static SqlDataReader SelectAll(
			SqlConnection connection,
			SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,
				"spgen_FramePointsSelectAll");
		}

		/// <summary>
		/// Like DeleteAllByFrameId this keys on frameId, so the reader can hold any number of rows,
		/// including none.
		/// </summary>
		public static SqlDataReader SelectByFrameId(
			int frameId,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,
				"spgen_FramePointsSelectByFrameId",
				new SqlParameter("@FrameId", frameId));
		}
	}
}
