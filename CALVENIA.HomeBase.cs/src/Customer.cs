/*
 * Plain data row for a customer: company and contact names, postal and contact details, and a
 * password hash with its salt, all held as strings apart from the integer CustomerId.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    ///     A Customer is a transfer object that represents a row in the Customer table
    /// </summary>
    public class Customer
    {
        public Customer()
        {
        }

        /// <summary>
        /// Returns CompanyName alone, so string conversions show the company and give null when
        /// CompanyName is unset.
        /// </summary>
        public override string ToString()
        {
            return CompanyName;
        }

        /// <summary>
        /// Parameters map one to one, in order, onto the same-named properties; Country here is a
        /// plain string, not the Country class, so no country id is stored.
        /// </summary>
        public Customer(int CustomerId, string CompanyName, string FirstName, string LastName, string ContactTitle,
            string Address, string City, string Region, string PostalCode, string Country, string Phone, string Fax,
            string Email, string PasswordHash, string Salt) : this()
        {
            this.CustomerId = CustomerId;
            this.CompanyName = CompanyName;
            this.FirstName = FirstName;
            this.LastName = LastName;
            this.ContactTitle = ContactTitle;
            this.Address = Address;
            this.City = City;
            this.Region = Region;
            this.PostalCode = PostalCode;
            this.Country = Country;
            this.Phone = Phone;
            this.Fax = Fax;
            this.Email = Email;
            this.PasswordHash = PasswordHash;
            this.Salt = Salt;
        }

        public int CustomerId { get; set; }

        public string CompanyName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string ContactTitle { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string Region { get; set; }

        public string PostalCode { get; set; }

        public string Country { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        public string PasswordHash { get; set; }

        public string Salt { get; set; }
    }
}
