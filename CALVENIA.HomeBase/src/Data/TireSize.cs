/*
 * Keeps a list of tire sizes in a one-table DataSet, cached in a static field and stored as
 * TireSize.xml relative to the current working directory. Every accessor first calls Load(false),
 * which on first use builds the table with columns tiresize, overalldiameter, loadedradius and
 * LastUsed and fills it from the file if the file exists; later calls reuse the cached rows.
 * Lookups make the first column the primary key so that Rows.Find works by size name. UseTire and
 * Remove write the file at once, while AddTire and Update change only memory until Save is called.
 */
using System;
using System.Data;
using System.IO;
using System.Windows;

namespace CALVENIA.HomeBase.Data
{
	internal static class TireSize
    {
        private static readonly string MyXmLfile = "TireSize.xml";
        private static DataSet _dsTires;

        public static DataTable Table {
            get
            {
                Load(false);
                // If TireSize.xml did not exist at first load, the table is present but empty.
                return _dsTires.Tables[0];
            }
        }

        public static bool AddTire(string name, int overallDiameter, int loadedRadius)
        {
            Load(false);
            var dtTires = _dsTires.Tables[0];
            // Setting the first column as key makes names unique, so adding a name that already
            // exists throws and AddTire returns false.
            dtTires.PrimaryKey = new[] { dtTires.Columns[0] };
            try
            {
                // The values follow the column order, and null leaves LastUsed unset.
                dtTires.Rows.Add(name, overallDiameter, loadedRadius, null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no row has that name, false when setting a field throws (for example a
        /// newName already used by another row), and true otherwise. Fields set before a failure
        /// keep their new values.
        /// </summary>
        public static bool? Update(string name, string newName, int overallDiameter, int loadedRadius)
        {
            Load(false);
            var dtTires = _dsTires.Tables[0];
            dtTires.PrimaryKey = new[] { dtTires.Columns[0] };
            var row = dtTires.Rows.Find(name);
            if (row == null) return null;
            try
            {
                row.SetField("tiresize", newName);
                row.SetField("overalldiameter", overallDiameter);
                row.SetField("loadedradius", loadedRadius);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void UseTire(string name)
        {
            Load(false);
            var dtTires = _dsTires.Tables[0];
            dtTires.PrimaryKey = new[] { dtTires.Columns[0] };
            var row = dtTires.Rows.Find(name);
            if (row == null) return;
            // Stamps the local time and saves at once, so the file records the last use.
            row.SetField("LastUsed", DateTime.Now);
            Save();
        }

        public static void Remove(string name)
        {
            Load(false);
            var dtTires = _dsTires.Tables[0];
            dtTires.PrimaryKey = new[] { dtTires.Columns[0] };
            var row = dtTires.Rows.Find(name);
            if (row == null) return;
            dtTires.Rows.Remove(row);
            Save();
        }

        public static void Save()
        {
            try
            {
                _dsTires.WriteXml(MyXmLfile);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }
        
        /// <summary>
        /// reload defaults to true, so a bare Load() rereads the file, while Load(false) only acts
        /// when nothing is cached yet.
        /// </summary>
        public static void Load(bool reload = true)
        {
            if (_dsTires == null)
            {
                _dsTires = new DataSet();
                reload = true;
            }
            if(!reload) return;
            // The schema is built only once. Clear below empties the rows but keeps the columns,
            // so the file is read into the same table.
            if (_dsTires.Tables.Count == 0)
            {
                var dtTires = _dsTires.Tables.Add("tire");
                dtTires.Columns.Add("tiresize", typeof(string));
                dtTires.Columns.Add("overalldiameter", typeof(int));
                dtTires.Columns.Add("loadedradius", typeof(int));
                dtTires.Columns.Add("LastUsed", typeof(DateTime));
            }
            _dsTires.Clear();
            // A missing file leaves the table empty instead of failing.
            if (!File.Exists(MyXmLfile)) return;
            var fileStream = new FileStream(MyXmLfile, FileMode.Open, FileAccess.Read);
            try
            {
                // Read errors are shown in a message box rather than thrown, and callers carry on
                // with the table as it stands.
                _dsTires.ReadXml(fileStream);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
            finally
            {
                fileStream.Close();
                fileStream.Dispose();
            }
        }
	}
}
