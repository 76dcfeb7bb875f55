/*
 * Stores tire records on SQL Server through stored procedures. Insert and Update pass every
 * measurement, the text fields and an image blob, while delete and select work either by tire id
 * or by the owning WheelId. Each method builds named SqlParameters and delegates execution to
 * DatabaseUtility with the caller's connection and transaction, returning an int, nothing, or an
 * open reader. The constants number the columns from zero, in an order unrelated to the argument
 * order of Insert and Update.
 */
using System.Data.SqlClient;
using System;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure sql class for Tires
	/// </summary>
	public sealed class TiresSql
	{
		/// <summary>
		/// TireId = 0
		/// </summary>
		public const int TireId = 0;
		/// <summary>
		/// WheelId = 1
		/// </summary>
		public const int WheelId = 1;
		/// <summary>
		/// TireNumber = 2
		/// </summary>
		public const int TireNumber = 2;
		/// <summary>
		/// Size = 3
		/// </summary>
		public const int Size = 3;
		/// <summary>
		/// LifeTime = 4
		/// </summary>
		public const int LifeTime = 4;
		/// <summary>
		/// Pressure = 5
		/// </summary>
		public const int Pressure = 5;
		/// <summary>
		/// BalanceInOvality = 6
		/// </summary>
		public const int BalanceInOvality = 6;
		/// <summary>
		/// RimDeviation = 7
		/// </summary>
		public const int RimDeviation = 7;
		/// <summary>
		/// Manufacture = 8
		/// </summary>
		public const int Manufacture = 8;
		/// <summary>
		/// Model = 9
		/// </summary>
		public const int Model = 9;
		/// <summary>
		/// PatternInner = 10
		/// </summary>
		public const int PatternInner = 10;
		/// <summary>
		/// PatternCenter = 11
		/// </summary>
		public const int PatternCenter = 11;
		/// <summary>
		/// PatternOuter = 12
		/// </summary>
		public const int PatternOuter = 12;
		/// <summary>
		/// Height = 13
		/// </summary>
		public const int Height = 13;
		/// <summary>
		/// Width = 14
		/// </summary>
		public const int Width = 14;
		/// <summary>
		/// AspectRatio = 15
		/// </summary>
		public const int AspectRatio = 15;
		/// <summary>
		/// RadialConstructionType = 16
		/// </summary>
		public const int RadialConstructionType = 16;
		/// <summary>
		/// PatternImage = 17
		/// </summary>
		public const int PatternImage = 17;
		/// <summary>
		/// PatternInnerCenter = 18
		/// </summary>
		public const int PatternInnerCenter = 18;
		/// <summary>
		/// TireType = 19
		/// </summary>
		public const int TireType = 19;
		/// <summary>
		/// DiagnosticIssue = 20
		/// </summary>
		public const int DiagnosticIssue = 20;
		/// <summary>
		/// PatternInnerMost = 21
		/// </summary>
		public const int PatternInnerMost = 21;
		/// <summary>
		/// PatternOuterMost = 22
		/// </summary>
		public const int PatternOuterMost = 22;
		
		 /// <summary>
		 /// The private constructor and the sealed modifier prevent instances and subclasses; only
		 /// the static members are used.
		 /// </summary>
		 private TiresSql()
		{
		}
		
		/// <summary>
		/// Nine double parameters run back to back from patternInnerMost to aspectRatio, and five
		/// more from size to rimDeviation. The compiler accepts any swap among them, and named
		/// arguments at call sites keep them apart.
		/// </summary>
		public static int Insert(int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInnerMost, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double patternOuterMost, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue, SqlConnection connection, SqlTransaction transaction)
        {
			// Each SqlParameter carries its own name, so the list order here, with
			// PatternInnerCenter before PatternCenter, need not follow the signature. A byte[] is
			// inferred as VarBinary. A null patternImage, manufacture or model is sent as not
			// supplied rather than as SQL NULL. The scalar result comes back converted to int.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_TiresInsert", new SqlParameter("@WheelId", wheelId), new SqlParameter("@TireNumber", tireNumber), new SqlParameter("@Size", size), new SqlParameter("@LifeTime", lifeTime), new SqlParameter("@Pressure", pressure), new SqlParameter("@BalanceInOvality", balanceInOvality), new SqlParameter("@RimDeviation", rimDeviation), new SqlParameter("@Manufacture", manufacture), new SqlParameter("@Model", model), new SqlParameter("@PatternInnerMost", patternInnerMost), new SqlParameter("@PatternInner", patternInner), new SqlParameter("@PatternInnerCenter", patternInnerCenter), new SqlParameter("@PatternCenter", patternCenter), new SqlParameter("@PatternOuter", patternOuter), new SqlParameter("@PatternOuterMost", patternOuterMost), new SqlParameter("@Height", height), new SqlParameter("@Width", width), new SqlParameter("@AspectRatio", aspectRatio), new SqlParameter("@RadialConstructionType", radialConstructionType), new SqlParameter("@PatternImage", patternImage), new SqlParameter("@TireType", tireType), new SqlParameter("@DiagnosticIssue", diagnosticIssue)));
		}

		/// <summary>
		/// Sends all fields, the image included, for the tire identified by tireId, using the same
		/// by-name binding as Insert, so argument order again does not matter.
		/// </summary>
		public static void Update(int tireId, int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInnerMost, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double patternOuterMost, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue, SqlConnection connection, SqlTransaction transaction)
        {
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_TiresUpdate", new SqlParameter("@TireId", tireId), new SqlParameter("@WheelId", wheelId), new SqlParameter("@TireNumber", tireNumber), new SqlParameter("@Size", size), new SqlParameter("@LifeTime", lifeTime), new SqlParameter("@Pressure", pressure), new SqlParameter("@BalanceInOvality", balanceInOvality), new SqlParameter("@RimDeviation", rimDeviation), new SqlParameter("@Manufacture", manufacture), new SqlParameter("@Model", model), new SqlParameter("@PatternInnerMost", patternInnerMost), new SqlParameter("@PatternInner", patternInner), new SqlParameter("@PatternInnerCenter", patternInnerCenter), new SqlParameter("@PatternCenter", patternCenter), new SqlParameter("@PatternOuter", patternOuter), new SqlParameter("@PatternOuterMost", patternOuterMost), new SqlParameter("@Height", height), new SqlParameter("@Width", width), new SqlParameter("@AspectRatio", aspectRatio), new SqlParameter("@RadialConstructionType", radialConstructionType), new SqlParameter("@PatternImage", patternImage), new SqlParameter("@TireType", tireType), new SqlParameter("@DiagnosticIssue", diagnosticIssue));
		}

		public static void Delete(int tireId, SqlConnection connection, SqlTransaction transaction)
        {
			// No row count comes back, so a tireId that matches nothing cannot be told apart here.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_TiresDelete", new SqlParameter("@TireId", tireId));
		}
		
		/// <summary>
		/// Removes all tires with the given WheelId in one call. Run under the caller's
		/// transaction, it commits or rolls back with the other work in it.
		/// </summary>
		public static void DeleteAllByWheelId(int wheelId, SqlConnection connection, SqlTransaction transaction)
        {
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_TiresDeleteAllByWheelId", new SqlParameter("@WheelId", wheelId));
		}

		public static SqlDataReader Select(int tireId, SqlConnection connection, SqlTransaction transaction)
        {
			// The returned reader holds the connection until the caller disposes it.
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_TiresSelect", new SqlParameter("@TireId", tireId));
		}

		public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_TiresSelectAll");
		}
		
		/// <summary>
		/// The caller owns the returned reader and must dispose it; the same connection rules apply
		/// as for Select.
		/// </summary>
		public static SqlDataReader SelectByWheelId(int wheelId, SqlConnection connection, SqlTransaction transaction)
        {
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_TiresSelectByWheelId", new SqlParameter("@WheelId", wheelId));
		}
		
	}
}
