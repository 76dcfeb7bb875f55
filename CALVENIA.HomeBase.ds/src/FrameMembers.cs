/*
 * Reads and writes FrameMember records on either SQL Server or SQLite: each public method builds
 * one delegate per backend and hands both to TableAccess.Run, which supplies the connection. Rows
 * become FrameMember objects through Read. Read takes a column-name lookup, so one mapping serves
 * data readers (through ReadOne and ReadAll) and DataSet rows (through Save). DataSets are loaded
 * with TableAccess.Fill and written back with Save, which sends each row to Add, Update or the
 * delete delegate.
 */
using System.ComponentModel;
using System.Data;
using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.ds.TableAccess;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for FrameMember
    /// </summary>
    public class FrameMembers : Component, IFrameMembers
    {
        /// <summary>
        /// Builds a FrameMember from a lookup f that returns the raw value of a named column. Get
        /// converts each value to the field's type, so these three column names must match the
        /// table.
        /// </summary>
        private static FrameMember Read(System.Func<string, object> f)
        {
            return new FrameMember(Get<int>(f("FrameMemberId")), Get<int>(f("VehicleCriteriaId")), Get<double>(f("Distance")));
        }

        public int Add(int vehicleCriteriaId, double distance)
        {
            // Both delegates pass a null transaction, so the insert is not part of any transaction
            // opened here. Run also gets -1, an int like the id the insert returns.
            return Run(c => FrameMembersSql.Insert(vehicleCriteriaId, distance, c, null), c => FrameMembersSQLite.Insert(vehicleCriteriaId, distance, c, null), -1);
        }

        public int Add(FrameMember frameMember)
        {
            // Stores the new id on the object before returning it, so the caller's instance and
            // any later Update on it carry the database id.
            return frameMember.FrameMemberId = Add(frameMember.VehicleCriteriaId, frameMember.Distance);
        }

        public void Update(int frameMemberId, int vehicleCriteriaId, double distance)
        {
            Run(c => FrameMembersSql.Update(frameMemberId, vehicleCriteriaId, distance, c, null), c => FrameMembersSQLite.Update(frameMemberId, vehicleCriteriaId, distance, c, null));
        }

        public void Update(FrameMember frameMember)
        {
            Update(frameMember.FrameMemberId, frameMember.VehicleCriteriaId, frameMember.Distance);
        }

        public FrameMember Find(int frameMemberId)
        {
            return Run(c => ReadOne(FrameMembersSql.Select(frameMemberId, c, null), Read), c => ReadOne(FrameMembersSQLite.Select(frameMemberId, c, null), Read), null);
        }

        public FrameMember[] FindByVehicleCriteria(int vehicleCriteriaId)
        {
            return Run(c => ReadAll(FrameMembersSql.SelectByVehicleCriteriaId(vehicleCriteriaId, c, null), Read),
                c => ReadAll(FrameMembersSQLite.SelectByVehicleCriteriaId(vehicleCriteriaId, c, null), Read), new FrameMember[0]);
        }

        public int Fill(DataSet dataset)
        {
            return TableAccess.Fill(dataset, "FrameMembers", "spgen_FrameMembersSelectAll", "SELECT * FROM FrameMembers");
        }

        public int Fill(DataSet dataset, int vehicleCriteriaId)
        {
            return TableAccess.Fill(dataset, "FrameMembers", "spgen_FrameMembersSelectByVehicleCriteriaId", "SELECT * FROM FrameMembers WHERE VehicleCriteriaId = @VehicleCriteriaId", "@VehicleCriteriaId", vehicleCriteriaId);
        }

        public int Update(DataSet dataset)
        {
            // The delete delegate receives only an id, not a FrameMember, because the key alone is
            // enough to remove the row.
            return Save(Rows(dataset, "FrameMembers"), f => Add(Read(f)), f => Update(Read(f)),
                id => Run(c => FrameMembersSql.Delete(id, c, null), c => FrameMembersSQLite.Delete(id, c, null)));
        }

        public int Update(DataRow[] dataRows)
        {
            return Save(dataRows, f => Add(Read(f)), f => Update(Read(f)),
                id => Run(c => FrameMembersSql.Delete(id, c, null), c => FrameMembersSQLite.Delete(id, c, null)));
        }
    }
}
