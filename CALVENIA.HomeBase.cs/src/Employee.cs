/*
 * Plain data row for an employee, holding login fields (Password, Salt, IsAdmin) and giving two
 * display forms built from first name, last name and employee number.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    ///     A Employee is a transfer object that represents a row in the Employee table
    /// </summary>
    public class Employee
    {
        public Employee()
        {
        }

        public Employee(int EmployeeId, string LastName, string FirstName, int EmployeeNumber, string Password,
            string Salt, bool IsAdmin) : this()
        {
            this.EmployeeId = EmployeeId;
            this.LastName = LastName;
            this.FirstName = FirstName;
            this.EmployeeNumber = EmployeeNumber;
            this.Password = Password;
            this.Salt = Salt;
            this.IsAdmin = IsAdmin;
        }

        /// <summary>
        /// Employee numbers of the built-in accounts (033 LoginViewModel resets the ADMIN account).
        /// </summary>
        public static class EmployeeType
        {
            public const int ADMIN = 0;
        }

        public int EmployeeId { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public int EmployeeNumber { get; set; }

        public string Password { get; set; }

        public string Salt { get; set; }

        public bool IsAdmin { get; set; }

        public string LongName
        {
            get
            {
                // The "?" placeholder applies only when both names are "?"; otherwise FirstName
                // "A", LastName "B" and number 12 give "A B (12)".
                if (FirstName == "?" && LastName == "?")
                    return "?";
                return FirstName + " " + LastName + " (" + EmployeeNumber + ")";
            }
        }

        public override string ToString()
        {
            // Unlike LongName this tests only FirstName and leaves out LastName, with two spaces
            // before the bracket: "A  (12)".
            if (FirstName == "?")
                return "?";
            return FirstName + "  (" + EmployeeNumber + ")";
        }
    }
}
