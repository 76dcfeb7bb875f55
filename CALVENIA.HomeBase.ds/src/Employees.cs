/*
 * Provides employee reads and writes: each call goes through Run with an EmployeesSql and an
 * EmployeesSQLite delegate, and the Read mapper turns row data into Employee objects. The writing
 * methods log through the optional logger. Authenticate adds a login check that finds candidates
 * by last name and compares salted password hashes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CALVENIA.HomeBase.cs;
using CALVENIA.Utilities;
using NORVEDEX.Logging.Core;
using static CALVENIA.HomeBase.ds.TableAccess;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for Employee. Each write is logged to the logger given (if any).
    /// </summary>
    public class Employees : Component, IEmployees
    {
        private readonly ILogger _logger;

        public Employees(ILogger logger)
        {
            _logger = logger;
        }

        private static Employee Read(System.Func<string, object> f)
        {
            // The Employee constructor takes LastName before FirstName, so the columns are read in
            // that order.
            return new Employee(Get<int>(f("EmployeeId")), Get<string>(f("LastName")), Get<string>(f("FirstName")), Get<int>(f("EmployeeNumber")),
                Get<string>(f("Password")), Get<string>(f("Salt")), Get<bool>(f("IsAdmin")));
        }

        public int Add(string LastName, string FirstName, int EmployeeNumber, string Password, string Salt, bool IsAdmin)
        {
            int id = Run(c => EmployeesSql.Insert(LastName, FirstName, EmployeeNumber, Password, Salt, IsAdmin, c, null),
                c => EmployeesSQLite.Insert(LastName, FirstName, EmployeeNumber, Password, Salt, IsAdmin, c, null), -1);
            _logger?.Information("Employee added: " + id);
            return id;
        }

        public int Add(Employee employee)
        {
            // Stores the new id back into employee.EmployeeId as well as returning it.
            return employee.EmployeeId = Add(employee.LastName, employee.FirstName, employee.EmployeeNumber, employee.Password, employee.Salt, employee.IsAdmin);
        }

        /// <summary>
        /// Adds the given added rows and records each row's key against the key the database gave it.
        /// </summary>
        public int Add(DataRow[] dataRows, ref Dictionary<int, int> employeeIds)
        {
            foreach (DataRow row in dataRows)
                employeeIds[(int)row["EmployeeId"]] = Add(Read(name => row[name]));
            return dataRows.Length;
        }

        public void Update(int EmployeeId, string LastName, string FirstName, int EmployeeNumber, string Password, string Salt, bool IsAdmin)
        {
            Run(c => EmployeesSql.Update(EmployeeId, LastName, FirstName, EmployeeNumber, Password, Salt, IsAdmin, c, null),
                c => EmployeesSQLite.Update(EmployeeId, LastName, FirstName, EmployeeNumber, Password, Salt, IsAdmin, c, null));
            _logger?.Information("Employee updated: " + EmployeeId);
        }

        public void Update(Employee employee)
        {
            // Password is written exactly as held, with no hashing, so it must already be the
            // salted hash that Authenticate compares against.
            Update(employee.EmployeeId, employee.LastName, employee.FirstName, employee.EmployeeNumber, employee.Password, employee.Salt, employee.IsAdmin);
        }

        public int Update(DataRow[] dataRows)
        {
            return Save(dataRows, f => Add(Read(f)), f => Update(Read(f)), Delete);
        }

        public void Delete(int EmployeeId)
        {
            Run(c => EmployeesSql.Delete(EmployeeId, c, null), c => EmployeesSQLite.Delete(EmployeeId, c, null));
            _logger?.Information("Employee deleted: " + EmployeeId);
        }

        public Employee Find(int EmployeeId)
        {
            return Run(c => ReadOne(EmployeesSql.Select(EmployeeId, c, null), Read), c => ReadOne(EmployeesSQLite.Select(EmployeeId, c, null), Read), null);
        }

        public Employee[] GetAll()
        {
            return Run(c => ReadAll(EmployeesSql.SelectAll(c, null), Read), c => ReadAll(EmployeesSQLite.SelectAll(c, null), Read), new Employee[0]);
        }

        /// <summary>
        /// The employee whose last name is the user name and whose stored password is the hash of
        /// its salt followed by the password given; null when there is none.
        /// </summary>
        public Employee Authenticate(string UserName, string Password)
        {
            // On MSSQL every employee is loaded and filtered in memory with ordinal,
            // case-sensitive ==. Otherwise the SQLite Select(UserName) query picks the candidates,
            // with c => null as the Sql-side delegate, so name matching there follows that query's
            // rules.
            Employee[] candidates = DatabaseSettings.MSSQL
                ? GetAll().Where(e => e.LastName == UserName).ToArray()
                : Run(c => null, c => ReadAll(EmployeesSQLite.Select(UserName, c, null), Read), new Employee[0]);
            // Salt is prefixed to the typed password before hashing, e.g. salt "ab" and password
            // "pw" hash "abpw". The first candidate whose stored hash matches wins, and null comes
            // back when none does, even if several employees share the last name.
            return candidates.FirstOrDefault(e => e.Password == PasswordProtection.HashString(e.Salt + Password));
        }

        public int Fill(DataSet dataset)
        {
            return TableAccess.Fill(dataset, "Employees", "spgen_EmployeesSelectAll", "SELECT * FROM Employees");
        }

        public int Update(DataSet dataset)
        {
            return Update(Rows(dataset, "Employees").ToArray());
        }
    }
}
