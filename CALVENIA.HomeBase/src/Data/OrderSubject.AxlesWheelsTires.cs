/*
 * Implements the axle, wheel and tire parts of OrderSubject against the in-memory typed dataset
 * _dsOrders, where axles hang off a FrameId, wheels off an AxleId and tires off a WheelId. Read
 * methods look rows up in _dsOrders and copy their columns into new Axle, Wheel or Tire objects,
 * so callers never hold the rows themselves. Most write methods first check Parent.InvokeRequired
 * and, when off Parent's thread, hand the same call to Parent.Invoke. Otherwise they edit
 * _dsOrders, call SaveChanges and raise the matching change event. SaveAxle and SaveWheel instead
 * push the table's pending rows through a short-lived Axles or Wheels object and pass concurrency
 * conflicts to HandleConcurrencyException.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Data
{
    public partial class OrderSubject : IOrderSubject, IHomeBaseData, IAxles, IWheels, ITires
    {
        #region Axles
        /// <summary>
        /// Looks the axle up by primary key in the loaded Axles table and returns null when no row
        /// has that id, so it never reaches a store that is not already in _dsOrders.
        /// </summary>
        Axle IAxles.Find(int AxleId)
        {
            DatasetOrderSubject.AxlesRow _row = _dsOrders.Axles.FindByAxleId(AxleId); if (_row == null) return null;

            // Copies sixteen columns into a new Axle; SteeringWheel and Parallelism are not among
            // them, so those properties keep the Axle type's defaults here, unlike in FindAxles.
            return new Axle
            {
                AxleId = _row.AxleId,
                FrameId = _row.FrameId,
                AxleNumber = _row.AxleNumber,
                AxleType = _row.AxleType,
                TotalToe = _row.TotalToe,
                Toot20Left = _row.Toot20Left,
                Toot20Right = _row.Toot20Right,
                TootMaxLeft = _row.TootMaxLeft,
                TootMaxRight = _row.TootMaxRight,
                OutOfSquare = _row.OutOfSquare,
                ParallelGroup = _row.ParallelGroup,
                Ratio = _row.Ratio,
                TwinSteer = _row.TwinSteer,
                TwinsteerPlay = _row.TwinsteerPlay,
                AxlePlay = _row.AxlePlay,
                Driven = _row.Driven
            };
        }

        /// <summary>
        /// Returns every loaded axle of one frame as a new array of Axle objects, including
        /// SteeringWheel and Parallelism.
        /// </summary>
        public Axle[] FindAxles(int FrameId)
        {
            ArrayList alObjs = new ArrayList();
            // The filter is built from an int, e.g. FrameId 7 gives "FrameId = 7". The cast to the
            // typed row array relies on the typed table's Select returning rows of its own type.
            DatasetOrderSubject.AxlesRow[] rows = (DatasetOrderSubject.AxlesRow[])_dsOrders.Axles.Select("FrameId = " + FrameId.ToString());

            // With no match the loop is skipped and an empty array, not null, is returned, so
            // callers can iterate without a null check.
            if (rows.Length > 0)
            {
                foreach (DatasetOrderSubject.AxlesRow _row in rows)
                {
                    Axle _axle = new Axle
                    {
                        AxleId = _row.AxleId,
                        FrameId = _row.FrameId,
                        AxleNumber = _row.AxleNumber,
                        AxleType = _row.AxleType,
                        TotalToe = _row.TotalToe,
                        Toot20Left = _row.Toot20Left,
                        Toot20Right = _row.Toot20Right,
                        TootMaxLeft = _row.TootMaxLeft,
                        TootMaxRight = _row.TootMaxRight,
                        OutOfSquare = _row.OutOfSquare,
                        ParallelGroup = _row.ParallelGroup,
                        Ratio = _row.Ratio,
                        TwinSteer = _row.TwinSteer,
                        TwinsteerPlay = _row.TwinsteerPlay,
                        AxlePlay = _row.AxlePlay,
                        Driven = _row.Driven,
                        SteeringWheel = _row.SteeringWheel,
                        Parallelism = _row.Parallelism
                    };

                    alObjs.Add(_axle);
                }
            }

            // ToArray(typeof(Axle)) turns the untyped ArrayList into a strongly typed Axle[] in
            // the order Select returned the rows.
            return (Axle[])alObjs.ToArray(typeof(Axle));
        }

        /// <summary>
        /// Creates an Axles object only for this call, passes the whole DataSet to its Update and
        /// returns that call's result; the using block disposes the object even if Update throws.
        /// </summary>
        int IAxles.Update(DataSet dataSet)
        {
            using (Axles _axles = new Axles())
            {
                return _axles.Update(dataSet);
            }
        }

        /// <summary>
        /// Spreads an Axle into the sixteen-value Update; SteeringWheel and Parallelism are not
        /// passed, so through this path those columns keep whatever the row already holds.
        /// </summary>
        void IAxles.Update(Axle axle)
        {
            Axles.Update(
                axle.AxleId, axle.FrameId, axle.AxleNumber, axle.AxleType, axle.TotalToe, axle.Toot20Left, axle.Toot20Right,
                axle.TootMaxLeft, axle.TootMaxRight, axle.OutOfSquare, axle.ParallelGroup, axle.Ratio, axle.TwinSteer,
                axle.TwinsteerPlay, axle.AxlePlay, axle.Driven
                );
        }

        /// <summary>
        /// Overwrites every listed column of the axle row with the given values, then saves and
        /// raises the axle change event.
        /// </summary>
        void IAxles.Update(
            int axleId, int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right,
            double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer,
            double twinsteerPlay, double axlePlay, bool driven
            )
        {
            // Parent is a Windows Forms control, and InvokeRequired is true when the caller is on
            // another thread than the one that created it. Invoke runs the delegate on that thread
            // and blocks until it returns, so the dataset is only edited from Parent's thread.
            if (Parent.InvokeRequired)
            {
                Parent.Invoke(
                    new AxlesUpdateDelegate(Axles.Update),
                    axleId, frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right,
                    tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer,
                    twinsteerPlay, axlePlay, driven
                    );
            }
            else
            {
                // A missing axleId is not an error: the row edit is skipped but SaveChanges and
                // the change event below still run.
                DatasetOrderSubject.AxlesRow _axle = _dsOrders.Axles.FindByAxleId(axleId);

                if (_axle != null)
                {
                    // BeginEdit holds the column changes until EndEdit, so the row's change events
                    // and constraint checks run once for the whole set rather than after each
                    // assignment.
                    _axle.BeginEdit();

                    _axle.FrameId = frameId;
                    _axle.AxleNumber = axleNumber;
                    _axle.AxleType = axleType;
                    _axle.TotalToe = totalToe;
                    _axle.Toot20Left = toot20Left;
                    _axle.Toot20Right = toot20Right;
                    _axle.TootMaxLeft = tootMaxLeft;
                    _axle.TootMaxRight = tootMaxRight;
                    _axle.OutOfSquare = outOfSquare;
                    _axle.ParallelGroup = parallelGroup;
                    _axle.Ratio = ratio;
                    _axle.TwinSteer = twinSteer;
                    _axle.TwinsteerPlay = twinsteerPlay;
                    _axle.AxlePlay = axlePlay;
                    _axle.Driven = driven;

                    _axle.EndEdit();
                }

                // Saving and raising the event happen after EndEdit, so listeners see the row
                // already in its edited state.
                SaveChanges();
                FireOnAxleDataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies all eighteen Axle properties, including SteeringWheel and Parallelism, into the
        /// existing row and writes pending Axles changes out; returns silently when the id is not
        /// in the table.
        /// </summary>
        public void SaveAxle(Axle axle)
        {
            DatasetOrderSubject.AxlesRow _row = _dsOrders.Axles.FindByAxleId(axle.AxleId); if (_row == null) return;

            _row.BeginEdit();

            _row.FrameId = axle.FrameId;
            _row.AxleNumber = axle.AxleNumber;
            _row.AxleType = axle.AxleType;
            _row.TotalToe = axle.TotalToe;
            _row.Toot20Left = axle.Toot20Left;
            _row.Toot20Right = axle.Toot20Right;
            _row.TootMaxLeft = axle.TootMaxLeft;
            _row.TootMaxRight = axle.TootMaxRight;
            _row.OutOfSquare = axle.OutOfSquare;
            _row.ParallelGroup = axle.ParallelGroup;
            _row.Ratio = axle.Ratio;
            _row.TwinSteer = axle.TwinSteer;
            _row.TwinsteerPlay = axle.TwinsteerPlay;
            _row.AxlePlay = axle.AxlePlay;
            _row.Driven = axle.Driven;
            _row.SteeringWheel = axle.SteeringWheel;
            _row.Parallelism = axle.Parallelism;

            _row.EndEdit();

            using (Axles _axles = new Axles())
            {
                try
                {
                    // Selects every row of the Axles table that is new, deleted or modified, not
                    // only the row just edited, so changes left pending by other code are written
                    // in the same call.
                    DataRow[] _rows = _dsOrders.Axles.Select("", "", DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);

                    // When nothing is pending no Axles call is made and no change event is raised.
                    if (_rows.Length > 0)
                    {
                        // The event is raised only after Update returns without throwing; a
                        // DBConcurrencyException skips it and goes to the handler below.
                        _axles.Update(_rows);
                        FireOnAxleDataChanged(this, EventArgs.Empty);
                    }
                }
                catch (DBConcurrencyException vError)
                {
                    // Only concurrency conflicts are caught here; any other exception from Update
                    // leaves the method.
                    HandleConcurrencyException(vError);
                }
            }
        }

        /// <summary>
        /// Spreads an Axle into the fifteen-value Add, so its AxleId, SteeringWheel and Parallelism
        /// are not used; the new row's id comes back as the result.
        /// </summary>
        int IAxles.Add(Axle axle)
        {
            return Axles.Add(axle.FrameId, axle.AxleNumber, axle.AxleType, axle.TotalToe, axle.Toot20Left, axle.Toot20Right,
                axle.TootMaxLeft, axle.TootMaxRight, axle.OutOfSquare, axle.ParallelGroup, axle.Ratio, axle.TwinSteer,
                axle.TwinsteerPlay, axle.AxlePlay, axle.Driven);
        }

        /// <summary>
        /// Appends a new axle row, saves and raises the axle change event, returning the new row's
        /// AxleId.
        /// </summary>
        int IAxles.Add(int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right,
            double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer,
            double twinsteerPlay, double axlePlay, bool driven)
        {
            if (Parent.InvokeRequired)
            {
                // Invoke returns object, so the result of the call made on Parent's thread is
                // unboxed back to int.
                return (int)Parent.Invoke(new AxlesAddDelegate(Axles.Add), frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right,
                    tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer,
                    twinsteerPlay, axlePlay, driven);
            }
            else
            {
                // The arguments go to AddAxlesRow in the order of the generated typed-dataset
                // signature; the row is in the table as soon as this returns.
                DatasetOrderSubject.AxlesRow _axle = _dsOrders.Axles.AddAxlesRow(frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right,
                    tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer,
                    twinsteerPlay, axlePlay, driven);

                SaveChanges();
                FireOnAxleDataChanged(this, EventArgs.Empty);

                // The id is read after SaveChanges, so it is whatever the row holds once the save
                // has run.
                return _axle.AxleId;
            }
        }

        /// <summary>
        /// The same as the Add above, also storing the steering wheel angle and the parallelism.
        /// </summary>
        int IAxles.Add(int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right,
            double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer,
            double twinsteerPlay, double axlePlay, bool driven, double steeringWheel, double parallelism)
        {
            // Unlike the overloads above there is no else branch; the early return keeps the
            // dataset code below from running on the calling thread.
            if (Parent.InvokeRequired)
            {
                // A Func<int> lambda captures all seventeen arguments, so no dedicated delegate
                // type with this signature is needed for Invoke.
                return (int)Parent.Invoke(new Func<int>(() => Axles.Add(frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right,
                    tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer,
                    twinsteerPlay, axlePlay, driven, steeringWheel, parallelism)));
            }

            // The row is created with the fifteen columns AddAxlesRow accepts; the two extra
            // values are set on it afterwards.
            DatasetOrderSubject.AxlesRow _axle = _dsOrders.Axles.AddAxlesRow(frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right,
                tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer,
                twinsteerPlay, axlePlay, driven);
            // The row is already in the table, so these assignments change the added row in place
            // and are included in the following SaveChanges.
            _axle.SteeringWheel = steeringWheel;
            _axle.Parallelism = parallelism;

            SaveChanges();
            FireOnAxleDataChanged(this, EventArgs.Empty);

            return _axle.AxleId;
        }
        #endregion

        #region Wheels
        /// <summary>
        /// Deletes one wheel from the dataset, saves and raises the wheels change event.
        /// </summary>
        void IWheels.Delete(int wheelId)
        {
            if (Parent.InvokeRequired)
            {
                Parent.Invoke(new WheelsDeleteDelegate(Wheels.Delete), wheelId);
            }
            else
            {
                // Expects wheelId to be present in the loaded Wheels table; the row returned here
                // is used directly.
                DatasetOrderSubject.WheelsRow _wheel = _dsOrders.Wheels.FindByWheelId(wheelId);
                // DataRow.Delete marks a loaded row as Deleted so the save can remove it from the
                // store, while a row still in the Added state is simply removed from the table.
                _wheel.Delete();
                SaveChanges();

                FireOnWheelsDataChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates a Wheels object only for this call and returns the result of its Update over the
        /// given DataSet; the object is disposed afterwards.
        /// </summary>
        int IWheels.Update(DataSet dataSet)
        {
            using (Wheels _wheels = new Wheels())
            {
                return _wheels.Update(dataSet);
            }
        }

        /// <summary>
        /// Fills the given DataSet through a short-lived Wheels object and returns what its Fill
        /// returns.
        /// </summary>
        int IWheels.Fill(DataSet dataSet)
        {
            using (Wheels _wheels = new Wheels())
            {
                return _wheels.Fill(dataSet);
            }
        }

        /// <summary>
        /// Same as the Fill above, but passes AxleId on to the Wheels object's Fill overload.
        /// </summary>
        int IWheels.Fill(DataSet dataSet, int AxleId)
        {
            using (Wheels _wheels = new Wheels())
            {
                return _wheels.Fill(dataSet, AxleId);
            }
        }

        /// <summary>
        /// Returns a new Wheel built from the loaded row with that id, or null when there is none.
        /// </summary>
        Wheel IWheels.Find(int WheelId)
        {
            Wheel w = null;

            DatasetOrderSubject.WheelsRow _row = _dsOrders.Wheels.FindByWheelId(WheelId);

            if (_row != null)
            {
                w = new Wheel()
                {
                    WheelId = _row.WheelId,
                    AxleId = _row.AxleId,
                    RightWheel = _row.RightWheel,
                    Toe = _row.Toe,
                    Toe0Turn = _row.Toe0Turn,
                    Toe20LeftTurn = _row.Toe20LeftTurn,
                    Toe20RightTurn = _row.Toe20RightTurn,
                    ToeCentrePoint = _row.ToeCentrePoint,
                    ToeMaxTurn = _row.ToeMaxTurn,
                    Camber = _row.Camber,
                    Camber0Turn = _row.Camber0Turn,
                    Camber20LeftTurn = _row.Camber20LeftTurn,
                    Camber20RightTurn = _row.Camber20RightTurn,
                    CamberMaxTurn = _row.CamberMaxTurn,
                    KPI = _row.KPI,
                    Caster = _row.Caster,
                    FrontDistance = _row.FrontDistance,
                    BackDistance = _row.BackDistance,
                    Toe_RTZ = _row.Toe_RTZ,
                    Toe_LTZ = _row.Toe_LTZ,
                    Weight = _row.Weight,
                    LinkDistance = _row.LinkDistance,
                    LinkType = _row.LinkType,
                    FrontScale = _row.FrontScale,
                    RearScale = _row.RearScale,
                    TOOTLeft = _row.TOOTLeft,
                    TOOTRight = _row.TOOTRight,
                    MaxTurnRight = _row.MaxTurnRight,
                    MaxTurnLeft = _row.MaxTurnLeft,
                    RimDiameter = _row.RimDiameter
                };

                // ToeRunout and CamberRunout may hold DBNull; reading the typed property of a
                // DBNull column throws StrongTypingException, so the raw column is checked first
                // and the Wheel keeps its default when the value is missing.
                if (_row["ToeRunout"] != DBNull.Value) w.ToeRunout = _row.ToeRunout;
                if (_row["CamberRunout"] != DBNull.Value) w.CamberRunout = _row.CamberRunout;
            }

            return w;
        }

        /// <summary>
        /// Returns all loaded wheels of one axle as a new Wheel array, empty rather than null when
        /// the axle has none.
        /// </summary>
        Wheel[] IWheels.FindWheels(int AxleId)
        {
            ArrayList alObjs = new ArrayList();
            // The filter is built from an int, e.g. AxleId 3 gives "AxleId = 3".
            DatasetOrderSubject.WheelsRow[] rows = (DatasetOrderSubject.WheelsRow[])_dsOrders.Wheels.Select("AxleId = " + AxleId.ToString());

            if (rows.Length > 0)
            {
                foreach (DatasetOrderSubject.WheelsRow _row in rows)
                {
                    Wheel _wheel = new Wheel
                    {
                        WheelId = _row.WheelId,
                        AxleId = _row.AxleId,
                        RightWheel = _row.RightWheel,
                        Toe = _row.Toe,
                        Toe0Turn = _row.Toe0Turn,
                        Toe20LeftTurn = _row.Toe20LeftTurn,
                        Toe20RightTurn = _row.Toe20RightTurn,
                        ToeCentrePoint = _row.ToeCentrePoint,
                        ToeMaxTurn = _row.ToeMaxTurn,
                        Camber = _row.Camber,
                        Camber0Turn = _row.Camber0Turn,
                        Camber20LeftTurn = _row.Camber20LeftTurn,
                        Camber20RightTurn = _row.Camber20RightTurn,
                        CamberMaxTurn = _row.CamberMaxTurn,
                        KPI = _row.KPI,
                        Caster = _row.Caster,
                        FrontDistance = _row.FrontDistance,
                        BackDistance = _row.BackDistance,
                        Toe_RTZ = _row.Toe_RTZ,
                        Toe_LTZ = _row.Toe_LTZ,
                        Weight = _row.Weight,
                        LinkDistance = _row.LinkDistance,
                        LinkType = _row.LinkType,
                        FrontScale = _row.FrontScale,
                        RearScale = _row.RearScale,
                        TOOTLeft = _row.TOOTLeft,
                        TOOTRight = _row.TOOTRight,
                        MaxTurnRight = _row.MaxTurnRight,
                        MaxTurnLeft = _row.MaxTurnLeft,
                        RimDiameter = _row.RimDiameter
                    };

                    // The same DBNull guard as in Find keeps a missing runout value from throwing
                    // while the array is built.
                    if (_row["ToeRunout"] != DBNull.Value) _wheel.ToeRunout = _row.ToeRunout;
                    if (_row["CamberRunout"] != DBNull.Value) _wheel.CamberRunout = _row.CamberRunout;

                    alObjs.Add(_wheel);
                }
            }

            return (Wheel[])alObjs.ToArray(typeof(Wheel));
        }

        /// <summary>
        /// Spreads a Wheel into the long Update overload; the argument order follows that overload,
        /// which starts with TOOTRight, MaxTurnRight, MaxTurnLeft and RimDiameter, not the order of
        /// the Wheel's properties.
        /// </summary>
        void IWheels.Update(Wheel wheel)
        {
            Wheels.Update(wheel.WheelId, wheel.AxleId, wheel.TOOTRight, wheel.MaxTurnRight, wheel.MaxTurnLeft, wheel.RimDiameter, wheel.RightWheel, wheel.Toe,
                wheel.Toe0Turn, wheel.Toe20LeftTurn, wheel.Toe20RightTurn, wheel.ToeCentrePoint, wheel.ToeMaxTurn,
                wheel.Camber, wheel.Camber0Turn, wheel.Camber20LeftTurn, wheel.Camber20RightTurn, wheel.CamberMaxTurn,
                wheel.KPI, wheel.Caster, wheel.FrontDistance, wheel.BackDistance, wheel.Toe_RTZ, wheel.Toe_LTZ,
                wheel.Weight, wheel.LinkDistance, wheel.LinkType, wheel.FrontScale, wheel.RearScale, wheel.TOOTLeft,
                wheel.ToeRunout, wheel.CamberRunout);
        }

        /// <summary>
        /// Overwrites every listed column of the wheel row, then saves and raises the wheels change
        /// event.
        /// </summary>
        void IWheels.Update(int wheelId, int axleId, double tootRight, double maxTurnRight, double maxTurnLeft, double rimDiameter,
            bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn,
            double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn,
            double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance,
            double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale,
            double tootLeft, double toeRunout, double camberRunout)
        {

            // Marshals the call to Parent's thread when needed, as the axle methods do; Invoke
            // blocks until the update there has finished.
            if (Parent.InvokeRequired)
            {
                Parent.Invoke(new WheelsUpdateDelegate(Wheels.Update), 
                    wheelId, axleId, tootRight, maxTurnRight, maxTurnLeft, rimDiameter, rightWheel, toe, toe0Turn, toe20LeftTurn,
                    toe20RightTurn, toeCentrePoint, toeMaxTurn, camber, camber0Turn, camber20LeftTurn,
                    camber20RightTurn, camberMaxTurn, kPI, caster, frontDistance, backDistance,
                    toe_RTZ, toe_LTZ, weight, linkDistance, linkType, frontScale, rearScale,
                    tootLeft, toeRunout, camberRunout);
            }
            else
            {
                // Expects wheelId to be present in the loaded table; the row is edited without a
                // lookup check.
                DatasetOrderSubject.WheelsRow _wheel = _dsOrders.Wheels.FindByWheelId(wheelId);

                // All column writes are grouped between BeginEdit and EndEdit so the row is
                // validated and reported as changed once.
                _wheel.BeginEdit();

                _wheel.AxleId = axleId;
                _wheel.TOOTRight = tootRight;
                _wheel.MaxTurnRight = maxTurnRight;
                _wheel.MaxTurnLeft = maxTurnLeft;
                _wheel.RimDiameter = rimDiameter;
                _wheel.RightWheel = rightWheel;
                _wheel.Toe = toe;
                _wheel.Toe0Turn = toe0Turn;
                _wheel.Toe20LeftTurn = toe20LeftTurn;
                _wheel.Toe20RightTurn = toe20RightTurn;
                _wheel.ToeCentrePoint = toeCentrePoint;
                _wheel.ToeMaxTurn = toeMaxTurn;
                _wheel.Camber = camber;
                _wheel.Camber0Turn = camber0Turn;
                _wheel.Camber20LeftTurn = camber20LeftTurn;
                _wheel.Camber20RightTurn = camber20RightTurn;
                _wheel.CamberMaxTurn = camberMaxTurn;
                _wheel.KPI = kPI;
                _wheel.Caster = caster;
                _wheel.FrontDistance = frontDistance;
                _wheel.BackDistance = backDistance;
                _wheel.Toe_RTZ = toe_RTZ;
                _wheel.Toe_LTZ = toe_LTZ;
                _wheel.Weight = weight;
                _wheel.LinkDistance = linkDistance;
                _wheel.LinkType = linkType;
                _wheel.FrontScale = frontScale;
                _wheel.RearScale = rearScale;
                _wheel.TOOTLeft = tootLeft;
                _wheel.RimDiameter = rimDiameter;
                _wheel.ToeRunout = toeRunout;
                _wheel.CamberRunout = camberRunout;

                _wheel.EndEdit();

                // As in the axle update, SaveChanges and the event come after EndEdit so both see
                // the finished row.
                SaveChanges();
                FireOnWheelsDataChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Spreads a Wheel into the long Add overload; the Wheel's own WheelId is not passed, and
        /// the id of the new row is returned.
        /// </summary>
        int IWheels.Add(Wheel wheel)
        {
            return Wheels.Add(wheel.AxleId, wheel.TOOTRight, wheel.MaxTurnRight, wheel.MaxTurnLeft, wheel.RimDiameter, wheel.RightWheel, wheel.Toe,
                wheel.Toe0Turn, wheel.Toe20LeftTurn, wheel.Toe20RightTurn, wheel.ToeCentrePoint, wheel.ToeMaxTurn,
                wheel.Camber, wheel.Camber0Turn, wheel.Camber20LeftTurn, wheel.Camber20RightTurn, wheel.CamberMaxTurn,
                wheel.KPI, wheel.Caster, wheel.FrontDistance, wheel.BackDistance, wheel.Toe_RTZ, wheel.Toe_LTZ, wheel.Weight,
                wheel.LinkDistance, wheel.LinkType, wheel.FrontScale, wheel.RearScale, wheel.TOOTLeft, wheel.ToeRunout,
                wheel.CamberRunout);
        }

        /// <summary>
        /// Copies the Wheel's values into the existing row and writes pending Wheels changes out;
        /// returns silently when the id is not in the table.
        /// </summary>
        public void SaveWheel(Wheel wheel)
        {
            // Nothing is changed or written when the row is missing, and the caller gets no sign
            // of it.
            DatasetOrderSubject.WheelsRow _row = _dsOrders.Wheels.FindByWheelId(wheel.WheelId); if (_row == null) return;

            _row.BeginEdit();

            _row.AxleId = wheel.AxleId;
            _row.TOOTRight = wheel.TOOTRight;
            _row.MaxTurnRight = wheel.MaxTurnRight;
            _row.MaxTurnLeft = wheel.MaxTurnLeft;
            _row.RimDiameter = wheel.RimDiameter;
            _row.RightWheel = wheel.RightWheel;
            _row.Toe = wheel.Toe;
            _row.Toe0Turn = wheel.Toe0Turn;
            _row.Toe20LeftTurn = wheel.Toe20LeftTurn;
            _row.Toe20RightTurn = wheel.Toe20RightTurn;
            _row.ToeCentrePoint = wheel.ToeCentrePoint;
            _row.ToeMaxTurn = wheel.ToeMaxTurn;
            _row.Camber = wheel.Camber;
            _row.Camber0Turn = wheel.Camber0Turn;
            _row.Camber20LeftTurn = wheel.Camber20LeftTurn;
            _row.Camber20RightTurn = wheel.Camber20RightTurn;
            _row.CamberMaxTurn = wheel.CamberMaxTurn;
            _row.KPI = wheel.KPI;
            _row.Caster = wheel.Caster;
            _row.FrontDistance = wheel.FrontDistance;
            _row.BackDistance = wheel.BackDistance;
            _row.Toe_RTZ = wheel.Toe_RTZ;
            _row.Toe_LTZ = wheel.Toe_LTZ;
            _row.Weight = wheel.Weight;
            _row.LinkDistance = wheel.LinkDistance;
            _row.LinkType = wheel.LinkType;
            _row.FrontScale = wheel.FrontScale;
            _row.RearScale = wheel.RearScale;
            _row.TOOTLeft = wheel.TOOTLeft;
            _row.RimDiameter = wheel.RimDiameter;
            _row.ToeRunout = wheel.ToeRunout;
            _row.CamberRunout = wheel.CamberRunout;

            _row.EndEdit();

            using (Wheels _wheels = new Wheels())
            {
                try
                {
                    // Selects every new, deleted or modified row of the Wheels table, so pending
                    // changes from other code are written together with this one.
                    DataRow[] _rows = _dsOrders.Wheels.Select("", "", DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);

                    if (_rows.Length > 0)
                    {
                        // With no pending rows no Wheels object call is made; concurrency
                        // conflicts from this call go to HandleConcurrencyException, other
                        // exceptions propagate.
                        _wheels.Update(_rows);
                    }
                }
                catch (DBConcurrencyException vError)
                {
                    HandleConcurrencyException(vError);
                }
            }
        }

        /// <summary>
        /// Appends a new wheel row, saves and raises the wheels change event, returning the new
        /// WheelId.
        /// </summary>
        int IWheels.Add(int axleId, double tOOTRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe,
            double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, 
            double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn,
            double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, 
            double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tOOTLeft, double toeRunout,
            double camberRunout)
        {
            if (Parent.InvokeRequired)
            {
                // The boxed result of the call made on Parent's thread is cast back to int.
                return (int)Parent.Invoke(new WheelsAddDelegate(Wheels.Add), 
                    axleId, tOOTRight, maxTurnRight, maxTurnLeft, rimDiameter, rightWheel, toe,
                    toe0Turn, toe20LeftTurn, toe20RightTurn, toeCentrePoint, toeMaxTurn, 
                    camber, camber0Turn, camber20LeftTurn,  camber20RightTurn,  camberMaxTurn,
                    kPI, caster, frontDistance, backDistance, toe_RTZ, toe_LTZ, 
                    weight, linkDistance, linkType, frontScale, rearScale, tOOTLeft, toeRunout,
                    camberRunout);
            }
            else
            {
                // AddWheelsRow takes its arguments in the generated dataset's column order, which
                // differs from this method's parameter order, with tOOTRight through camberRunout
                // at the end, so a swap between same-typed values here would not be caught by the
                // compiler.
                DatasetOrderSubject.WheelsRow _wheel = _dsOrders.Wheels.AddWheelsRow(
                    axleId,  rightWheel,  toe,  toe0Turn,  toe20LeftTurn,  toe20RightTurn,  toeCentrePoint,  toeMaxTurn,
                    camber, camber0Turn, camber20LeftTurn, camber20RightTurn,  camberMaxTurn,
                    kPI,  caster,  frontDistance,  backDistance,  toe_RTZ,  toe_LTZ,  weight,  linkDistance, linkType,
                    frontScale, rearScale,  tOOTLeft,  tOOTRight, maxTurnRight, maxTurnLeft, rimDiameter, toeRunout, camberRunout);

                SaveChanges();
                FireOnWheelsDataChange(this, EventArgs.Empty);
                // The id is read after SaveChanges, so it reflects the row as the save leaves it.
                return _wheel.WheelId;
            }
        }

        /// <summary>
        /// Returns the first loaded wheel on the given axle and side, or null when none matches.
        /// </summary>
        Wheel IWheels.FindWheelByAxleAndSide(int AxleId, bool RightWheel)
        {
            Wheel w = null;
            // RightWheel is written into the filter as a number: true becomes 1 and false 0.
            DatasetOrderSubject.WheelsRow[] rows = (DatasetOrderSubject.WheelsRow[])_dsOrders.Wheels.Select("AxleId = " + AxleId.ToString() + "AND RightWheel=" + Convert.ToInt32(RightWheel).ToString());

            if (rows.Length > 0)
            {
                // If several rows match, only the first in Select's order is used and the rest are
                // ignored.
                DatasetOrderSubject.WheelsRow _row = rows[0];
                w = new Wheel()
                {
                    WheelId = _row.WheelId,
                    AxleId = _row.AxleId,
                    RightWheel = _row.RightWheel,
                    Toe = _row.Toe,
                    Toe0Turn = _row.Toe0Turn,
                    Toe20LeftTurn = _row.Toe20LeftTurn,
                    Toe20RightTurn = _row.Toe20RightTurn,
                    ToeCentrePoint = _row.ToeCentrePoint,
                    ToeMaxTurn = _row.ToeMaxTurn,
                    Camber = _row.Camber,
                    Camber0Turn = _row.Camber0Turn,
                    Camber20LeftTurn = _row.Camber20LeftTurn,
                    Camber20RightTurn = _row.Camber20RightTurn,
                    CamberMaxTurn = _row.CamberMaxTurn,
                    KPI = _row.KPI,
                    Caster = _row.Caster,
                    FrontDistance = _row.FrontDistance,
                    BackDistance = _row.BackDistance,
                    Toe_RTZ = _row.Toe_RTZ,
                    Toe_LTZ = _row.Toe_LTZ,
                    Weight = _row.Weight,
                    LinkDistance = _row.LinkDistance,
                    LinkType = _row.LinkType,
                    FrontScale = _row.FrontScale,
                    RearScale = _row.RearScale,
                    TOOTLeft = _row.TOOTLeft,
                    TOOTRight = _row.TOOTRight,
                    MaxTurnRight = _row.MaxTurnRight,
                    MaxTurnLeft = _row.MaxTurnLeft,
                    RimDiameter = _row.RimDiameter
                };
                
                if (_row["ToeRunout"] != DBNull.Value) w.ToeRunout = _row.ToeRunout;
                if (_row["CamberRunout"] != DBNull.Value) w.CamberRunout = _row.CamberRunout;
            }

            return w;
        }
        #endregion

        #region Tires
        /// <summary>
        /// Deletes one tire row, saves and raises the tires change event, marshaling to Parent's
        /// thread first when needed.
        /// </summary>
        void ITires.Delete(int TireId)
        {
            if (Parent.InvokeRequired)
            {
                Parent.Invoke(new TiresDeleteDelegate(Tires.Delete), TireId);
            }
            else
            {
                // Expects TireId to be present in the loaded Tires table; the row is deleted
                // without a lookup check.
                DatasetOrderSubject.TiresRow _tire = _dsOrders.Tires.FindByTireId(TireId);
                _tire.Delete();
                SaveChanges();
                FireOnTiresDataChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates a Tires object only for this call and returns the result of its Update over the
        /// given DataSet.
        /// </summary>
        int ITires.Update(DataSet dataSet)
        {
            using (Tires _tires = new Tires())
            {
                return _tires.Update(dataSet);
            }
        }

        /// <summary>
        /// Returns a new Tire built from the loaded row with that id, or null when none exists.
        /// </summary>
        Tire ITires.Find(int TireId)
        {
            DatasetOrderSubject.TiresRow _row = _dsOrders.Tires.FindByTireId(TireId); if (_row == null) return null;

            // TireType is cast to int on copy; no column here is checked for DBNull, so every
            // copied column must hold a value.
            return new Tire()
            {
                TireId = _row.TireId,
                WheelId = _row.WheelId,
                TireNumber = _row.TireNumber,
                Size = _row.Size,
                LifeTime = _row.LifeTime,
                Pressure = _row.Pressure,
                BalanceInOvality = _row.BalanceInOvality,
                RimDeviation = _row.RimDeviation,
                Manufacture = _row.Manufacture,
                Model = _row.Model,
                PatternInner = _row.PatternInner,
                PatternCenter = _row.PatternCenter,
                PatternOuter = _row.PatternOuter,
                Height = _row.Height,
                Width = _row.Width,
                AspectRatio = _row.AspectRatio,
                RadialConstructionType = _row.RadialConstructionType,
                PatternImage = _row.PatternImage,
                PatternInnerCenter = _row.PatternInnerCenter,
                TireType = (int)_row.TireType,
                DiagnosticIssue = _row.DiagnosticIssue
            };
        }

        /// <summary>
        /// Returns all loaded tires of one wheel as a new Tire array, empty rather than null when
        /// the wheel has none.
        /// </summary>
        Tire[] ITires.FindTires(int WheelId)
        {
            ArrayList alObjs = new ArrayList();
            // The filter is built from an int, e.g. WheelId 12 gives "WheelId = 12".
            DatasetOrderSubject.TiresRow[] rows = (DatasetOrderSubject.TiresRow[])_dsOrders.Tires.Select("WheelId = " + WheelId.ToString());

            if (rows.Length > 0)
            {
                foreach (DatasetOrderSubject.TiresRow _row in rows)
                {
                    Tire _tire = new Tire
                    {
                        TireId = _row.TireId,
                        WheelId = _row.WheelId,
                        TireNumber = _row.TireNumber,
                        Size = _row.Size,
                        LifeTime = _row.LifeTime,
                        Pressure = _row.Pressure,
                        BalanceInOvality = _row.BalanceInOvality,
                        RimDeviation = _row.RimDeviation,
                        Manufacture = _row.Manufacture,
                        Model = _row.Model,
                        PatternInner = _row.PatternInner,
                        PatternCenter = _row.PatternCenter,
                        PatternOuter = _row.PatternOuter,
                        Height = _row.Height,
                        Width = _row.Width,
                        AspectRatio = _row.AspectRatio,
                        RadialConstructionType = _row.RadialConstructionType,
                        PatternImage = _row.PatternImage,
                        PatternInnerCenter= _row.PatternInnerCenter,
                        TireType = (int)_row.TireType,
                        DiagnosticIssue = _row.DiagnosticIssue
                    };

                    alObjs.Add(_tire);
                }
            }

            // The ArrayList is turned into a typed Tire[] in the order Select returned the rows.
            return (Tire[])alObjs.ToArray(typeof(Tire));
        }
        #endregion
    }
}
