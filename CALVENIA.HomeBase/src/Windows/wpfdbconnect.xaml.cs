using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text;
using System.Windows.Input;

using System.Data.OleDb;
using CALVENIA.HomeBase;
using CALVENIA.Utilities;
using System.Text.RegularExpressions;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Windows
{
    /// <summary>
    /// For testing the databse connection
    /// </summary>
    public partial class WPFDBConnect : Window
    {
        /// <summary>
        /// For holding the configuration service
        /// </summary>
        private IConfigurationService configurationService = ServiceManager.Services.Service<IConfigurationService>();

        /// <summary>
        /// For holding the connection data.
        /// </summary>
        ConnectionData connectionData = new ConnectionData();

		/// <summary>
		/// The default constructor.
		/// </summary>
		public WPFDBConnect()
		{
            // Bind to the language service
            DataContext = new { Language = ServiceManager.Services.Service<ILanguageService>().Translate };
            // The anonymous object exposes the translation source as Language for bindings in the
            // markup.
            InitializeComponent();
        }

        /// <summary>
        /// For updating the data with the GUI changes
        /// </summary>
        private void UpdateData()
        {
            // Copies every field from the controls so the connection test and the saved string
            // match what is on screen.
            if (connectionData != null) {
                this.connectionData.ServerName = this.Server.Text;
                this.connectionData.PassWord = this.Password.Text;
                this.connectionData.UserName = this.User.Text;
                // An indeterminate checkbox reads as false here.
                this.connectionData.UseWindowsAuth = this.IntegratedSecurity.IsChecked.GetValueOrDefault();
            }
        }

        /// <summary>
        /// For testing the connection.
        /// </summary>
        public void TestConnection()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The provider prefix is added only for the test; the string saved in Ok_Click has
                // no Provider part.
                using (OleDbConnection connection = new OleDbConnection("Provider=SQLOLEDB;" + connectionData.ToString()))
                {
                    connection.Open();
                    // Only proves the server accepts the settings; any failure surfaces as an
                    // exception to the caller.
                    connection.Close();
                }
            }
            finally { Mouse.OverrideCursor = null; }
        }

        /// <summary>
        /// On the window's load event, flush the information.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The arguments of the event.</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Save the data from the configuration
            connectionData.ParseConnectionString(configurationService.HomeBaseConfiguration.ConnectionString);

            // Save the data into the GUI
            Server.Text = connectionData.ServerName;
            // Fields keep their previous values (null on a fresh instance) when the stored string
            // does not match the pattern.
            Password.Text = connectionData.PassWord;
            User.Text = connectionData.UserName;
            // Setting IsChecked raises the Checked handler when true, which clears and disables
            // the user and password boxes.
            IntegratedSecurity.IsChecked = connectionData.UseWindowsAuth;
        }

        #region Buttons
        /// <summary>
        /// On Ok.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event</param>
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UpdateData();
                TestConnection();
                // Reached only if TestConnection did not throw, so settings that fail to connect
                // are never stored.
                configurationService.HomeBaseConfiguration.ConnectionString = connectionData.ToString();
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and nothing is saved.
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// On test.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The arguments of the event</param>
        private void Test_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UpdateData();
                TestConnection();
                MessageBox.Show(this, "The connection is OK", "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// On cancel
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        #endregion

        #region Windows Authentication

        /// <summary>
        /// On checked, set user name and password to nothing. Does this
        /// for security purposes.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The arguments of the event</param>
        private void IntegratedSecurity_Checked(object sender, RoutedEventArgs e)
        {
            // Clear the integrated security condition
            User.Text = "";
            // Clearing the boxes leaves connectionData untouched, so unchecking can restore the
            // last values.
            Password.Text = "";

            // Turn off the availability of the user name and password
            User.IsEnabled = false;
            Password.IsEnabled = false;
        }

        /// <summary>
        /// On un-checked, restore the last username and password found.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The arguments of the event</param>
        private void IntegratedSecurity_Unchecked(object sender, RoutedEventArgs e)
        {
            // Turn back on the availabiltiy of the username and password
            User.IsEnabled = true;
            Password.IsEnabled = true;

            // Set the username and password back to the standard values
            Password.Text = connectionData.PassWord;
            // Restores the values last copied into connectionData, which may be ones typed before
            // checking the box.
            User.Text = connectionData.UserName;
        }

        #endregion

        #region Helper Structure(GUI content is ready if found here)

        /// <summary>
        /// For reading the current connection string
        /// </summary>
        public class ConnectionData
        {
            /// <summary>
            /// The pattern for connection string parsing.
            /// </summary>
            private const string CONNECTION_STRING_PATTERN = "Server=(?<sqlServerName>.+);Database=(?<databaseName>\\w+);User\\sID=(?<username>\\w*);Password=(?<password>[!@#%&\\$\\w]*);Trusted_Connection=(?<trusted>\\w+)";

            /// <summary>
            /// The regular expression match pattern for connection string
            /// parsing.
            /// </summary>
            readonly static Regex ConnectionString_Regex = new Regex(CONNECTION_STRING_PATTERN, RegexOptions.IgnoreCase);

            /// <summary>
            /// The SQLserver name
            /// </summary>
            public String ServerName;

            /// <summary>
            /// The user name (if not trusted)
            /// </summary>
            public String UserName;

            /// <summary>
            /// The password (if not trusted)
            /// </summary>
            public String PassWord;

            /// <summary>
            /// Use Windows Authentication
            /// </summary>
            public Boolean UseWindowsAuth;

            /// <summary>
            /// The database name
            /// </summary>
            public string DatabaseName;

            /// <summary>
            /// To a string
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Always writes all five keys in this order, including empty User ID and Password
                // when Windows authentication is used.
                StringBuilder cstring = new StringBuilder();
                cstring.Append("Server=" + ServerName + ";");
                cstring.Append("Database=" + DatabaseName + ";");
                cstring.Append("User ID=" + UserName + ";");
                cstring.Append("Password=" + PassWord + ";");
                cstring.Append("Trusted_Connection=" + (UseWindowsAuth == true ? "true;" : "false;"));

                return cstring.ToString();
            }

            /// <summary>
            /// Parse the connection string using Regex
            /// </summary>
            /// <param name="inputString"></param>
            public void ParseConnectionString(string inputString)
            {
                // The pattern needs the keys in exactly the order ToString writes them, with word
                // characters for database and user and a limited character set for the password;
                // "Server=.;Database=Hb;User ID=sa;Password=p@ss;Trusted_Connection=false"
                // matches.
                Match regexMatch = ConnectionString_Regex.Match(inputString);
                GroupCollection groups = regexMatch.Groups;

                // On no match the current field values are left unchanged.
                if (regexMatch.Success)
                {
                    this.ServerName = groups["sqlServerName"].ToString();
                    this.DatabaseName = groups["databaseName"].ToString();

                    this.UserName = groups["username"].ToString();
                    // Convert.ToBoolean accepts only "true" or "false" in any case; any other word
                    // matched by \w+ throws FormatException.
                    this.UseWindowsAuth = Convert.ToBoolean(groups["trusted"].ToString());
                    this.PassWord = groups["password"].ToString(); // Not reliable
                }
            }
        }

        #endregion

    }
}
