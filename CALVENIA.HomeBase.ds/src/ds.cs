namespace CALVENIA.HomeBase.ds
{
        /// <summary>
        /// Sql methods for interacting with dbo.Wheels
        /// </summary>
    public sealed class WheelsSql
    {
                /// <summary>
                ///  WheelId: 
                /// </summary>
        public const int WheelId = 0;
                /// <summary>
                ///  AxleId: 
                /// </summary>
        public const int AxleId = 1;
                /// <summary>
                ///  TOOT Right: 
                /// </summary>
        public const int TOOTRight = 2;
                /// <summary>
                ///  Max Turn Right: 
                /// </summary>
        public const int MaxTurnRight = 3;
                /// <summary>
                ///  Max Turn Left: 
                /// </summary>
        public const int MaxTurnLeft = 4;
                /// <summary>
                ///  Rim Diameter: 
                /// </summary>
        public const int RimDiameter = 5;
                /// <summary>
                ///  Right Wheel: 
                /// </summary>
        public const int RightWheel = 6;
                /// <summary>
                ///  Toe: 
                /// </summary>
        public const int Toe = 7;
                /// <summary>
                ///  0 Turn: 
                /// </summary>
        public const int Toe0Turn = 8;
                /// <summary>
                ///  20 Left Turn: 
                /// </summary>
        public const int Toe20LeftTurn = 9;
                /// <summary>
                ///  20 Right Turn: 
                /// </summary>
        public const int Toe20RightTurn = 10;
                /// <summary>
                ///  Centre Point: 
                /// </summary>
        public const int ToeCentrePoint = 11;
                /// <summary>
                ///  Max Turn: 
                /// </summary>
        public const int ToeMaxTurn = 12;
                /// <summary>
                ///  Camber: 
                /// </summary>
        public const int Camber = 13;
                /// <summary>
                ///  0 Turn: 
                /// </summary>
        public const int Camber0Turn = 14;
                /// <summary>
                ///  20 Left Turn: 
                /// </summary>
        public const int Camber20LeftTurn = 15;
                /// <summary>
                ///  20 Right Turn: 
                /// </summary>
        public const int Camber20RightTurn = 16;
                /// <summary>
                ///  Max Turn: 
                /// </summary>
        public const int CamberMaxTurn = 17;
                /// <summary>
                ///  KPI: 
                /// </summary>
        public const int KPI = 18;
                /// <summary>
                ///  Caster: 
                /// </summary>
        public const int Caster = 19;
                /// <summary>
                ///  Front Distance: 
                /// </summary>
        public const int FrontDistance = 20;
                /// <summary>
                ///  Back Distance: 
                /// </summary>
        public const int BackDistance = 21;
                /// <summary>
                ///  Toe RTZ: 
                /// </summary>
        public const int Toe_RTZ = 22;
                /// <summary>
                ///  Toe LTZ: 
                /// </summary>
        public const int Toe_LTZ = 23;
                /// <summary>
                ///  Weight: 
                /// </summary>
        public const int Weight = 24;
                /// <summary>
                ///  LinkDistance: 
                /// </summary>
        public const int LinkDistance = 25;
                /// <summary>
                ///  LinkType: 
                /// </summary>
        public const int LinkType = 26;
                /// <summary>
                ///  FrontScale: 
                /// </summary>
        public const int FrontScale = 27;
                /// <summary>
                ///  RearScale: 
                /// </summary>
        public const int RearScale = 28;
                /// <summary>
                ///  TOOT Left: 
                /// </summary>
        public const int TOOTLeft = 29;
                /// <summary>
                ///  Toe Runout: 
                /// </summary>
        public const int ToeRunout = 30;
                /// <summary>
                ///  Camber Runout: 
                /// </summary>
        public const int CamberRunout = 31;
        
        /// <summary>
        /// The private constructor keeps the type from being instantiated, so every member is
        /// reached statically. The constants above number the columns 0 to 31 in the same order as
        /// the Update parameters: WheelId first, AxleId second, then the measurements. Any change
        /// to the procedures' column list has to keep these numbers in step. Code that reads a row
        /// by these indexes would otherwise pick up the wrong value without any error.
        /// </summary>
        private WheelsSql()
        {
        }

                /// <summary>
                /// Inserts a given row in the database.
                /// </summary>
                /// <param name="axleId">AxleId: </param>
                /// <param name="tOOTRight">TOOT Right: </param>
                /// <param name="maxTurnRight">Max Turn Right: </param>
                /// <param name="maxTurnLeft">Max Turn Left: </param>
                /// <param name="rimDiameter">Rim Diameter: </param>
                /// <param name="rightWheel">Right Wheel: </param>
                /// <param name="toe">Toe: </param>
                /// <param name="toe0Turn">0 Turn: </param>
                /// <param name="toe20LeftTurn">20 Left Turn: </param>
                /// <param name="toe20RightTurn">20 Right Turn: </param>
                /// <param name="toeCentrePoint">Centre Point: </param>
                /// <param name="toeMaxTurn">Max Turn: </param>
                /// <param name="camber">Camber: </param>
                /// <param name="camber0Turn">0 Turn: </param>
                /// <param name="camber20LeftTurn">20 Left Turn: </param>
                /// <param name="camber20RightTurn">20 Right Turn: </param>
                /// <param name="camberMaxTurn">Max Turn: </param>
                /// <param name="kPI">KPI: </param>
                /// <param name="caster">Caster: </param>
                /// <param name="frontDistance">Front Distance: </param>
                /// <param name="backDistance">Back Distance: </param>
                /// <param name="toe_RTZ">Toe RTZ: </param>
                /// <param name="toe_LTZ">Toe LTZ: </param>
                /// <param name="weight">Weight: </param>
                /// <param name="linkDistance">LinkDistance: </param>
                /// <param name="linkType">LinkType: </param>
                /// <param name="frontScale">FrontScale: </param>
                /// <param name="rearScale">RearScale: </param>
                /// <param name="tOOTLeft">TOOT Left: </param>
                /// <param name="toeRunout">Toe Runout: </param>
                /// <param name="camberRunout">Camber Runout: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static int Insert(int axleId, double tOOTRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tOOTLeft, double toeRunout, double camberRunout, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The new key is read from the first column of the first row the procedure returns.
            // Convert.ToInt32 gives 0 when that scalar is null, and throws InvalidCastException
            // when it is DBNull. A caller therefore cannot use a result of 0 as a valid WheelId
            // without first checking how the procedure reports the key.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_WheelsInsert"
                        , new System.Data.SqlClient.SqlParameter("@AxleId", (object)axleId)
                        , new System.Data.SqlClient.SqlParameter("@TOOTRight", (object)tOOTRight)
                        , new System.Data.SqlClient.SqlParameter("@MaxTurnRight", (object)maxTurnRight)
                        , new System.Data.SqlClient.SqlParameter("@MaxTurnLeft", (object)maxTurnLeft)
                        , new System.Data.SqlClient.SqlParameter("@RimDiameter", (object)rimDiameter)
                        , new System.Data.SqlClient.SqlParameter("@RightWheel", (object)rightWheel)
                        , new System.Data.SqlClient.SqlParameter("@Toe", (object)toe)
                        , new System.Data.SqlClient.SqlParameter("@Toe0Turn", (object)toe0Turn)
                        , new System.Data.SqlClient.SqlParameter("@Toe20LeftTurn", (object)toe20LeftTurn)
                        , new System.Data.SqlClient.SqlParameter("@Toe20RightTurn", (object)toe20RightTurn)
                        , new System.Data.SqlClient.SqlParameter("@ToeCentrePoint", (object)toeCentrePoint)
                        , new System.Data.SqlClient.SqlParameter("@ToeMaxTurn", (object)toeMaxTurn)
                        , new System.Data.SqlClient.SqlParameter("@Camber", (object)camber)
                        , new System.Data.SqlClient.SqlParameter("@Camber0Turn", (object)camber0Turn)
                        , new System.Data.SqlClient.SqlParameter("@Camber20LeftTurn", (object)camber20LeftTurn)
                        , new System.Data.SqlClient.SqlParameter("@Camber20RightTurn", (object)camber20RightTurn)
                        , new System.Data.SqlClient.SqlParameter("@CamberMaxTurn", (object)camberMaxTurn)
                        , new System.Data.SqlClient.SqlParameter("@KPI", (object)kPI)
                        , new System.Data.SqlClient.SqlParameter("@Caster", (object)caster)
                        , new System.Data.SqlClient.SqlParameter("@FrontDistance", (object)frontDistance)
                        , new System.Data.SqlClient.SqlParameter("@BackDistance", (object)backDistance)
                        , new System.Data.SqlClient.SqlParameter("@Toe_RTZ", (object)toe_RTZ)
                        , new System.Data.SqlClient.SqlParameter("@Toe_LTZ", (object)toe_LTZ)
                        , new System.Data.SqlClient.SqlParameter("@Weight", (object)weight)
                        , new System.Data.SqlClient.SqlParameter("@LinkDistance", (object)linkDistance)
                        , new System.Data.SqlClient.SqlParameter("@LinkType", (object)linkType)
                        , new System.Data.SqlClient.SqlParameter("@FrontScale", (object)frontScale)
                        , new System.Data.SqlClient.SqlParameter("@RearScale", (object)rearScale)
                        , new System.Data.SqlClient.SqlParameter("@TOOTLeft", (object)tOOTLeft)
                        , new System.Data.SqlClient.SqlParameter("@ToeRunout", (object)toeRunout)
                        , new System.Data.SqlClient.SqlParameter("@CamberRunout", (object)camberRunout)
                ));
        }

                /// <summary>
                /// Updates a given row in the database.
                /// </summary>
                /// <param name="wheelId">WheelId: </param>
                /// <param name="axleId">AxleId: </param>
                /// <param name="tOOTRight">TOOT Right: </param>
                /// <param name="maxTurnRight">Max Turn Right: </param>
                /// <param name="maxTurnLeft">Max Turn Left: </param>
                /// <param name="rimDiameter">Rim Diameter: </param>
                /// <param name="rightWheel">Right Wheel: </param>
                /// <param name="toe">Toe: </param>
                /// <param name="toe0Turn">0 Turn: </param>
                /// <param name="toe20LeftTurn">20 Left Turn: </param>
                /// <param name="toe20RightTurn">20 Right Turn: </param>
                /// <param name="toeCentrePoint">Centre Point: </param>
                /// <param name="toeMaxTurn">Max Turn: </param>
                /// <param name="camber">Camber: </param>
                /// <param name="camber0Turn">0 Turn: </param>
                /// <param name="camber20LeftTurn">20 Left Turn: </param>
                /// <param name="camber20RightTurn">20 Right Turn: </param>
                /// <param name="camberMaxTurn">Max Turn: </param>
                /// <param name="kPI">KPI: </param>
                /// <param name="caster">Caster: </param>
                /// <param name="frontDistance">Front Distance: </param>
                /// <param name="backDistance">Back Distance: </param>
                /// <param name="toe_RTZ">Toe RTZ: </param>
                /// <param name="toe_LTZ">Toe LTZ: </param>
                /// <param name="weight">Weight: </param>
                /// <param name="linkDistance">LinkDistance: </param>
                /// <param name="linkType">LinkType: </param>
                /// <param name="frontScale">FrontScale: </param>
                /// <param name="rearScale">RearScale: </param>
                /// <param name="tOOTLeft">TOOT Left: </param>
                /// <param name="toeRunout">Toe Runout: </param>
                /// <param name="camberRunout">Camber Runout: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static void Update(int wheelId, int axleId, double tOOTRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tOOTLeft, double toeRunout, double camberRunout, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Every column is sent on each call, so this is a full overwrite of the row, not a
            // partial change. Reading a row, changing one value and writing it back means passing
            // all thirty-two values, in the same types as Insert. The doubles go through
            // unchecked, so NaN or infinity reaches the procedure as is. Which row changes is left
            // to the procedure and the wheelId passed in. This method returns nothing, so a
            // wheelId that matches no row gives no sign here.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_WheelsUpdate"
                        , new System.Data.SqlClient.SqlParameter("@WheelId", (object)wheelId)
                        , new System.Data.SqlClient.SqlParameter("@AxleId", (object)axleId)
                        , new System.Data.SqlClient.SqlParameter("@TOOTRight", (object)tOOTRight)
                        , new System.Data.SqlClient.SqlParameter("@MaxTurnRight", (object)maxTurnRight)
                        , new System.Data.SqlClient.SqlParameter("@MaxTurnLeft", (object)maxTurnLeft)
                        , new System.Data.SqlClient.SqlParameter("@RimDiameter", (object)rimDiameter)
                        , new System.Data.SqlClient.SqlParameter("@RightWheel", (object)rightWheel)
                        , new System.Data.SqlClient.SqlParameter("@Toe", (object)toe)
                        , new System.Data.SqlClient.SqlParameter("@Toe0Turn", (object)toe0Turn)
                        , new System.Data.SqlClient.SqlParameter("@Toe20LeftTurn", (object)toe20LeftTurn)
                        , new System.Data.SqlClient.SqlParameter("@Toe20RightTurn", (object)toe20RightTurn)
                        , new System.Data.SqlClient.SqlParameter("@ToeCentrePoint", (object)toeCentrePoint)
                        , new System.Data.SqlClient.SqlParameter("@ToeMaxTurn", (object)toeMaxTurn)
                        , new System.Data.SqlClient.SqlParameter("@Camber", (object)camber)
                        , new System.Data.SqlClient.SqlParameter("@Camber0Turn", (object)camber0Turn)
                        , new System.Data.SqlClient.SqlParameter("@Camber20LeftTurn", (object)camber20LeftTurn)
                        , new System.Data.SqlClient.SqlParameter("@Camber20RightTurn", (object)camber20RightTurn)
                        , new System.Data.SqlClient.SqlParameter("@CamberMaxTurn", (object)camberMaxTurn)
                        , new System.Data.SqlClient.SqlParameter("@KPI", (object)kPI)
                        , new System.Data.SqlClient.SqlParameter("@Caster", (object)caster)
                        , new System.Data.SqlClient.SqlParameter("@FrontDistance", (object)frontDistance)
                        , new System.Data.SqlClient.SqlParameter("@BackDistance", (object)backDistance)
                        , new System.Data.SqlClient.SqlParameter("@Toe_RTZ", (object)toe_RTZ)
                        , new System.Data.SqlClient.SqlParameter("@Toe_LTZ", (object)toe_LTZ)
                        , new System.Data.SqlClient.SqlParameter("@Weight", (object)weight)
                        , new System.Data.SqlClient.SqlParameter("@LinkDistance", (object)linkDistance)
                        , new System.Data.SqlClient.SqlParameter("@LinkType", (object)linkType)
                        , new System.Data.SqlClient.SqlParameter("@FrontScale", (object)frontScale)
                        , new System.Data.SqlClient.SqlParameter("@RearScale", (object)rearScale)
                        , new System.Data.SqlClient.SqlParameter("@TOOTLeft", (object)tOOTLeft)
                        , new System.Data.SqlClient.SqlParameter("@ToeRunout", (object)toeRunout)
                        , new System.Data.SqlClient.SqlParameter("@CamberRunout", (object)camberRunout)
                );
        }

                /// <summary>
                /// Deletes a given row from the database
                /// </summary>
                /// <param name="wheelId">WheelId: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static void Delete(int wheelId, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // One row is removed by its key. An id that matches nothing is not reported back,
            // because ExecuteNonQuery's result is dropped.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_WheelsDelete"
                        , new System.Data.SqlClient.SqlParameter("@WheelId", (object)wheelId)
                );
        }
        
                /// <summary>
                /// Deletes all rows referencing a foreign key from the database
                /// </summary>
                /// <param name="axleId">AxleId: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static void DeleteAllByAxleId(int axleId, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // All wheels for the axle are removed in a single call. Run it in the same transaction
            // as any axle delete so a failure leaves both tables as they were. Zero matching rows
            // is not reported.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_WheelsDeleteAllByAxleId"
                        , new System.Data.SqlClient.SqlParameter("@AxleId", (object)axleId)
                );
        }

                /// <summary>
                /// Selects the row based on the primary key value
                /// </summary>
                /// <param name="wheelId">WheelId: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static System.Data.SqlClient.SqlDataReader Select(int wheelId, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The open reader is handed to the caller, who owns it and must dispose it. While it
            // stays open, the connection cannot run another command unless multiple active result
            // sets are enabled. This applies to every Select method here. An id with no row gives
            // a reader with no rows, not null from this code.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_WheelsSelect"
                        , new System.Data.SqlClient.SqlParameter("@WheelId", (object)wheelId)
                );
        }

                /// <summary>
                /// Selects all rows
                /// </summary>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static System.Data.SqlClient.SqlDataReader SelectAll(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Every row of the table comes back through one reader, with no paging or filter. The
            // cost grows with the table.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_WheelsSelectAll"
                );
        }
        
                /// <summary>
                /// Selects all rows for a given foreign key
                /// </summary>
                /// <param name="axleId">AxleId: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static System.Data.SqlClient.SqlDataReader SelectByAxleId(int axleId, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // An axle with no wheels gives an empty reader, not an error from this code.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_WheelsSelectByAxleId"
                        , new System.Data.SqlClient.SqlParameter("@AxleId", (object)axleId)
                );
        }
    }
    
        /// <summary>
        /// Sql methods for interacting with dbo.WorkTypes
        /// </summary>
    public sealed class WorkTypesSql
    {
                /// <summary>
                ///  WorkTypeId: 
                /// </summary>
        public const int WorkTypeId = 0;
                /// <summary>
                ///  SystemTypeId: 
                /// </summary>
        public const int SystemTypeId = 1;
                /// <summary>
                ///  Name: 
                /// </summary>
        public const int Name = 2;
                /// <summary>
                ///  Description: 
                /// </summary>
        public const int Description = 3;
        
        /// <summary>
        /// The private constructor keeps the type from being instantiated, so all members are
        /// static. The column constants run 0 to 3 in the order WorkTypeId, SystemTypeId, Name,
        /// Description. They have to stay in step with the order in which the procedures return
        /// those columns.
        /// </summary>
        private WorkTypesSql()
        {
        }

                /// <summary>
                /// Inserts a given row in the database.
                /// </summary>
                /// <param name="systemTypeId">SystemTypeId: </param>
                /// <param name="name">Name: </param>
                /// <param name="description">Description: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static int Insert(int systemTypeId, string name, string description, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The strings are wrapped as they are. A null name or description is not turned into
            // DBNull.Value here, so how it is stored depends on the parameter handling and the
            // procedure. The key comes back through Convert.ToInt32, which gives 0 for a null
            // scalar and throws for DBNull.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_WorkTypesInsert"
                        , new System.Data.SqlClient.SqlParameter("@SystemTypeId", (object)systemTypeId)
                        , new System.Data.SqlClient.SqlParameter("@Name", (object)name)
                        , new System.Data.SqlClient.SqlParameter("@Description", (object)description)
                ));
        }

                /// <summary>
                /// Updates a given row in the database.
                /// </summary>
                /// <param name="workTypeId">WorkTypeId: </param>
                /// <param name="systemTypeId">SystemTypeId: </param>
                /// <param name="name">Name: </param>
                /// <param name="description">Description: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static void Update(int workTypeId, int systemTypeId, string name, string description, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // All three columns are overwritten together. Send the current name and description
            // even when only one of them changes. As in Insert, null strings pass through
            // unchanged.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_WorkTypesUpdate"
                        , new System.Data.SqlClient.SqlParameter("@WorkTypeId", (object)workTypeId)
                        , new System.Data.SqlClient.SqlParameter("@SystemTypeId", (object)systemTypeId)
                        , new System.Data.SqlClient.SqlParameter("@Name", (object)name)
                        , new System.Data.SqlClient.SqlParameter("@Description", (object)description)
                );
        }

                /// <summary>
                /// Deletes a given row from the database
                /// </summary>
                /// <param name="workTypeId">WorkTypeId: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static void Delete(int workTypeId, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Nothing reports whether a row was found. Rows in other tables that refer to this
            // work type are not touched by this call.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_WorkTypesDelete"
                        , new System.Data.SqlClient.SqlParameter("@WorkTypeId", (object)workTypeId)
                );
        }
        
                /// <summary>
                /// Deletes all rows referencing a foreign key from the database
                /// </summary>
                /// <param name="systemTypeId">SystemTypeId: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static void DeleteAllBySystemTypeId(int systemTypeId, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Removes every work type of one system type in a single command. An id with no work
            // types is not reported.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_WorkTypesDeleteAllBySystemTypeId"
                        , new System.Data.SqlClient.SqlParameter("@SystemTypeId", (object)systemTypeId)
                );
        }

                /// <summary>
                /// Selects the row based on the primary key value
                /// </summary>
                /// <param name="workTypeId">WorkTypeId: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static System.Data.SqlClient.SqlDataReader Select(int workTypeId, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The caller owns and must dispose the returned reader. It holds the connection until
            // it is closed.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_WorkTypesSelect"
                        , new System.Data.SqlClient.SqlParameter("@WorkTypeId", (object)workTypeId)
                );
        }

                /// <summary>
                /// Selects all rows
                /// </summary>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static System.Data.SqlClient.SqlDataReader SelectAll(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Returns the whole table in one reader, with no filter.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_WorkTypesSelectAll"
                );
        }
        
                /// <summary>
                /// Selects all rows for a given foreign key
                /// </summary>
                /// <param name="systemTypeId">SystemTypeId: </param>
                /// <param name="connection">Connection to use for the command</param>
                /// <param name="transaction">Transaction to use for the command</param>
        public static System.Data.SqlClient.SqlDataReader SelectBySystemTypeId(int systemTypeId, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // A system type with no work types gives an empty reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_WorkTypesSelectBySystemTypeId"
                        , new System.Data.SqlClient.SqlParameter("@SystemTypeId", (object)systemTypeId)
                );
        }
    }
}
