/*
 * Reads and writes Priority records on SQL Server or SQLite by handing TableAccess.Run one
 * delegate per backend with a null transaction. Read maps a column-name lookup to a Priority for
 * the finders and for DataSet saving.
 */
using System.ComponentModel;
using System.Data;
using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.ds.TableAccess;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for Priority
    /// </summary>
    public class Prioritys : Component, IPrioritys
    {
        private static Priority Read(System.Func<string, object> f)
        {
            // PriorityId, Name and Description must exist under these names in both readers and
            // DataSet rows.
            return new Priority { PriorityId = Get<int>(f("PriorityId")), Name = Get<string>(f("Name")), Description = Get<string>(f("Description")) };
        }

        public int Add(Priority priority)
        {
            // Writes the new id to priority before returning it, so a later Update on the same
            // object targets the inserted row.
            return priority.PriorityId = Run(c => PrioritysSql.Insert(priority.Name, priority.Description, c, null),
                c => PrioritysSQLite.Insert(priority.Name, priority.Description, c, null), -1);
        }

        public void Update(Priority priority)
        {
            Run(c => PrioritysSql.Update(priority.PriorityId, priority.Name, priority.Description, c, null),
                c => PrioritysSQLite.Update(priority.PriorityId, priority.Name, priority.Description, c, null));
        }

        public void Delete(int priorityId)
        {
            Run(c => PrioritysSql.Delete(priorityId, c, null), c => PrioritysSQLite.Delete(priorityId, c, null));
        }

        public Priority Find(int priorityId)
        {
            return Run(c => ReadOne(PrioritysSql.Select(priorityId, c, null), Read), c => ReadOne(PrioritysSQLite.Select(priorityId, c, null), Read), null);
        }

        public Priority[] GetAll()
        {
            return Run(c => ReadAll(PrioritysSql.SelectAll(c, null), Read), c => ReadAll(PrioritysSQLite.SelectAll(c, null), Read), new Priority[0]);
        }

        public int Fill(DataSet dataset)
        {
            return TableAccess.Fill(dataset, "Prioritys", "spgen_PrioritysSelectAll", "SELECT * FROM Prioritys");
        }

        public int Update(DataSet changeDataset)
        {
            // Save takes the table's rows and calls Add, Update or Delete for each. Add and Update
            // get a Priority that Read builds from the row.
            return Save(Rows(changeDataset, "Prioritys"), f => Add(Read(f)), f => Update(Read(f)), Delete);
        }
    }
}
