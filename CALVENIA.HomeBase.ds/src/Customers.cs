/*
 * Provides customer reads and writes on top of the TableAccess helpers. Every database call goes
 * through Run with one delegate using CustomersSql and one using CustomersSQLite, and row data
 * becomes Customer objects through the single Read mapper. The object overloads unpack a Customer
 * into the field-list overloads, which do the work and then log. The DataRow and DataSet overloads
 * feed rows back through Read into those same methods, so logging stays in one place.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using CALVENIA.HomeBase.cs;
using NORVEDEX.Logging.Core;
using static CALVENIA.HomeBase.ds.TableAccess;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for Customer. Each write is logged to the logger given (if any).
    /// </summary>
    public class Customers : Component, ICustomers
    {
        /// <summary>
        /// May be null; every log call uses ?., so writes then go unlogged instead of failing.
        /// </summary>
        private readonly ILogger _logger;

        public Customers(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Builds a Customer from a column-name lookup; the constructor takes FirstName before
        /// LastName, the reverse of the Employee mapper.
        /// </summary>
        private static Customer Read(System.Func<string, object> f)
        {
            return new Customer(Get<int>(f("CustomerId")), Get<string>(f("CompanyName")), Get<string>(f("FirstName")), Get<string>(f("LastName")),
                Get<string>(f("ContactTitle")), Get<string>(f("Address")), Get<string>(f("City")), Get<string>(f("Region")), Get<string>(f("PostalCode")),
                Get<string>(f("Country")), Get<string>(f("Phone")), Get<string>(f("Fax")), Get<string>(f("Email")), Get<string>(f("PasswordHash")), Get<string>(f("Salt")));
        }

        public int Add(string companyName, string firstName, string lastName, string contactTitle, string address, string city, string region, string postalCode, string country, string phone, string fax, string email, string passwordHash, string salt)
        {
            int id = Run(c => CustomersSql.Insert(companyName, firstName, lastName, contactTitle, address, city, region, postalCode, country, phone, fax, email, passwordHash, salt, c, null),
                c => CustomersSQLite.Insert(companyName, firstName, lastName, contactTitle, address, city, region, postalCode, country, phone, fax, email, passwordHash, salt, c, null), -1);
            // Logged unconditionally, with whatever id Run returned.
            _logger?.Information("Customer added: " + id);
            return id;
        }

        public int Add(Customer customer)
        {
            // The chained assignment writes the new id into customer.CustomerId before returning
            // it, so the caller's object is changed as a side effect.
            return customer.CustomerId = Add(customer.CompanyName, customer.FirstName, customer.LastName, customer.ContactTitle, customer.Address, customer.City,
                customer.Region, customer.PostalCode, customer.Country, customer.Phone, customer.Fax, customer.Email, customer.PasswordHash, customer.Salt);
        }

        /// <summary>
        /// Adds the given added rows and records each row's key against the key the database gave it.
        /// </summary>
        public int Add(DataRow[] dataRows, ref Dictionary<int, int> customerIds)
        {
            foreach (DataRow row in dataRows)
                customerIds[(int)row["CustomerId"]] = Add(Read(name => row[name]));
            // This is the count of rows handed in, not of inserts that succeeded.
            return dataRows.Length;
        }

        public void Update(int customerId, string companyName, string firstName, string lastName, string contactTitle, string address, string city, string region, string postalCode, string country, string phone, string fax, string email, string passwordHash, string salt)
        {
            Run(c => CustomersSql.Update(customerId, companyName, firstName, lastName, contactTitle, address, city, region, postalCode, country, phone, fax, email, passwordHash, salt, c, null),
                c => CustomersSQLite.Update(customerId, companyName, firstName, lastName, contactTitle, address, city, region, postalCode, country, phone, fax, email, passwordHash, salt, c, null));
            _logger?.Information("Customer updated: " + customerId);
        }

        public void Update(Customer customer)
        {
            Update(customer.CustomerId, customer.CompanyName, customer.FirstName, customer.LastName, customer.ContactTitle, customer.Address, customer.City,
                customer.Region, customer.PostalCode, customer.Country, customer.Phone, customer.Fax, customer.Email, customer.PasswordHash, customer.Salt);
        }

        public int Update(DataRow[] dataRows)
        {
            // Save receives three callbacks: insert through Add, overwrite through Update, and
            // removal through Delete by key. Its count is returned.
            return Save(dataRows, f => Add(Read(f)), f => Update(Read(f)), Delete);
        }

        public void Delete(int CustomerId)
        {
            Run(c => CustomersSql.Delete(CustomerId, c, null), c => CustomersSQLite.Delete(CustomerId, c, null));
            _logger?.Information("Customer deleted: " + CustomerId);
        }

        public Customer Find(int CustomerId)
        {
            return Run(c => ReadOne(CustomersSql.Select(CustomerId, c, null), Read), c => ReadOne(CustomersSQLite.Select(CustomerId, c, null), Read), null);
        }

        public Customer[] GetAll()
        {
            return Run(c => ReadAll(CustomersSql.SelectAll(c, null), Read), c => ReadAll(CustomersSQLite.SelectAll(c, null), Read), new Customer[0]);
        }

        public int Fill(DataSet dataset)
        {
            return TableAccess.Fill(dataset, "Customers", "spgen_CustomersSelectAll", "SELECT * FROM Customers");
        }

        public int Update(DataSet dataset)
        {
            // Selects the Customers rows via Rows and reuses the DataRow[] overload, so the same
            // Save path and logging apply.
            return Update(Rows(dataset, "Customers").ToArray());
        }
    }
}
