/*
 * Gives the SystemTypes table to the program as SystemType entities and as a DataSet table. Each
 * call goes through TableAccess.Run, which picks the SQL Server or the SQLite statement for the
 * same operation. Read turns one row into an entity, both for Find and for the rows that
 * Update(DataSet) writes back through Add, Update and Delete.
 */
using System.ComponentModel;
using System.Data;
using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.ds.TableAccess;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for SystemType
    /// </summary>
    public class SystemTypes : Component, ISystemTypes
    {
        /// <summary>
        /// f gives a column's value by name, and Get turns a DBNull column into 0 or null.
        /// </summary>
        private static SystemType Read(System.Func<string, object> f)
        {
            return new SystemType { SystemTypeId = Get<int>(f("SystemTypeId")), Name = Get<string>(f("Name")), Description = Get<string>(f("Description")), SystemValue = Get<int>(f("SystemValue")) };
        }

        public int Add(SystemType systemType)
        {
            // The new key is stored in the entity and also returned, and when the database call
            // fails both become -1.
            return systemType.SystemTypeId = Run(c => SystemTypesSql.Insert(systemType.Name, systemType.Description, systemType.SystemValue, c, null),
                c => SystemTypesSQLite.Insert(systemType.Name, systemType.Description, systemType.SystemValue, c, null), -1);
        }

        public void Update(SystemType systemType)
        {
            Run(c => SystemTypesSql.Update(systemType.SystemTypeId, systemType.Name, systemType.Description, systemType.SystemValue, c, null),
                c => SystemTypesSQLite.Update(systemType.SystemTypeId, systemType.Name, systemType.Description, systemType.SystemValue, c, null));
        }

        public void Delete(int systemTypeId)
        {
            Run(c => SystemTypesSql.Delete(systemTypeId, c, null), c => SystemTypesSQLite.Delete(systemTypeId, c, null));
        }

        public SystemType Find(int systemTypeId)
        {
            // Returns null when no row has this id or when the call fails.
            return Run(c => ReadOne(SystemTypesSql.Select(systemTypeId, c, null), Read), c => ReadOne(SystemTypesSQLite.Select(systemTypeId, c, null), Read), null);
        }

        public int Fill(DataSet dataset)
        {
            return TableAccess.Fill(dataset, "SystemTypes", "spgen_SystemTypesSelectAll", "SELECT * FROM SystemTypes");
        }

        public int Update(DataSet dataset)
        {
            // Save skips unchanged rows, so passing every row writes only the added, modified and
            // deleted ones, and it returns how many it wrote.
            return Save(Rows(dataset, "SystemTypes"), f => Add(Read(f)), f => Update(Read(f)), Delete);
        }
    }
}
