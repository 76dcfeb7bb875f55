using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using CALVENIA.HomeBase.cs;
using CreateSQLiteDB;
using Xunit;

namespace CALVENIA.Tests.CreateSQLiteDB
{
    // Both tests use the one database file whose path the code fixes (on Linux a file of that literal
    // name in the working folder), so they run one after the other.
    public class SQLiteDBTests : System.IDisposable
    {
        // Mono's MONO_IOMAP=all turns the backslashes into folders for FileStream (SQLiteConnection.CreateFile)
        // only; File, Directory and native SQLite keep the literal name. That mapped folder must exist.
        const string Mapped = "C:/CalveniaSQLlite";

        public SQLiteDBTests()
        {
            Dispose();
            if (System.Environment.GetEnvironmentVariable("MONO_IOMAP") != null) Directory.CreateDirectory(Mapped);
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            ConnectionManager.GetSqLiteConnection().Close();
            File.Delete(SQLiteDB.GetSqlFileLocation());
            if (Directory.Exists("C:")) Directory.Delete("C:", true);
            // Under MONO_IOMAP the delete is mapped too and misses the folder, which then stays (empty).
            try { Directory.Delete(@"C:\CalveniaSQLlite"); } catch (IOException) { }
        }

        static List<string> Read(SQLiteConnection cn, string sql)
        {
            var rows = new List<string>();
            using (var cmd = new SQLiteCommand(sql, cn))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) rows.Add(string.Join("|", r[0], r.FieldCount > 1 ? r[1] : "", r.FieldCount > 2 ? r[2] : ""));
            return rows;
        }

        [Fact]
        public void Create_MakesTheDatabaseOnceWithEveryTable()
        {
            Assert.True(SQLiteDB.Create());
            Assert.False(SQLiteDB.Create());

            using (var cn = new SQLiteConnection("Data Source=" + SQLiteDB.GetSqlFileLocation()).OpenAndReturn())
            {
                var tables = Read(cn, "SELECT name FROM sqlite_master WHERE type = 'table'");
                foreach (System.Data.DataTable t in new HomeBase.cs.DataSets.DatasetOrderSubject().Tables)
                    if (t.TableName != "SmalOrder") Assert.Contains(t.TableName + "||", tables);
            }
        }

        [Fact]
        public void ConnectionManager_OpensTheCreatedFileAndBuildsServerStrings()
        {
            SQLiteDB.Create();
            var cn = ConnectionManager.GetSqLiteConnection();
            Assert.Same(cn, ConnectionManager.GetSqLiteConnection());
            Assert.Equal(new[] { "HOMEBASEDB|7|6" }, Read(cn, "SELECT ModuleName, Major, Minor FROM Updates"));

            Assert.Equal("Data Source=srv;Initial Catalog=db;User ID=u;Password=p;Pooling=False;Connect Timeout=15;",
                ConnectionManager.BuildConnectionString("srv", "db", "u", "p"));
            Assert.Equal("Data Source=srv;Initial Catalog=db;Integrated Security=SSPI;Pooling=True;Connect Timeout=30;",
                ConnectionManager.BuildConnectionString("srv", "db", (short)30, true));
        }
    }
}
