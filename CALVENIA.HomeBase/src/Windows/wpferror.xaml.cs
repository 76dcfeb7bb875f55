using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase;
using CALVENIA.Utilities;

using System.Collections;
using System.Reflection;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Windows
{
    /// <summary>
    /// For handling errors in WPF
    /// </summary>
    public partial class WPFError : Window
    {
        /// <summary>
        /// For holding the message to be displayed
        /// </summary>
        public string Message = "";

        /// <summary>
        /// For holding the stack to be displayed.
        /// </summary>
        public string Stack = "";

        /// <summary>
        /// For holding the source
        /// </summary>
        public string Source = "";

        /// <summary>
        /// For holding the mail adderss
        /// </summary>
        private string _serviceMailAddress;
        
        /// <summary>
        /// The default constructor for WPFError.
        /// </summary>
        public WPFError()
        {
            // The service mail address is read once at construction, so later configuration
            // changes are not seen by this window.
            IConfigurationService configService = HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>();
            _serviceMailAddress = configService.HomeBaseConfiguration.ServiceMail;

            InitializeComponent();
        }
        
        /// <summary>
        /// Show the message.
        /// </summary>
        public new void ShowDialog()
        {
            // The report text is built on each ShowDialog call, so Message, Stack and Source must
            // be set before calling it.
            string libraryVersion = "";

            #region Make Library Version String
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName[] references = assembly.GetReferencedAssemblies();
            foreach (var reference in references)
            {
                // Lists referenced assembly versions as recorded at build time, not necessarily
                // the versions actually loaded.
                libraryVersion += reference.Name + " = " + reference.Version.ToString() + ";" + Environment.NewLine;
            }
            #endregion

            CALVENIA.Utilities.AssemblyInfo info = new AssemblyInfo(Assembly.GetExecutingAssembly());

            string text = "CALVENIA.HomeBase = " + info.FileVersion 
                + ";" + Environment.NewLine + Environment.NewLine 
                + "Message = " + Message
                + ";" + Environment.NewLine + Environment.NewLine
                + "Stack = " + Stack
                + ";" + Environment.NewLine + Environment.NewLine
                + "Source = " + Source
                + ";" + Environment.NewLine + Environment.NewLine
                + ".NET = " + Environment.Version.ToString()
                + ";" + Environment.NewLine + Environment.NewLine 
                + "OS Version = " + Environment.OSVersion.ToString()
                + ";" + Environment.NewLine + Environment.NewLine
                + "Working Set Memory = " + (Environment.WorkingSet / 1024).ToString() + "kb"
                + ";" + Environment.NewLine + Environment.NewLine 
                + libraryVersion;

            // Fills the read-only box so the user can select or copy the full report.
            MessageBox.Text = text;

            base.ShowDialog();
        }


        /// <summary>
        /// On the report button.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The arguments of the event</param>
        private void ReportButton_Click(object sender, RoutedEventArgs e)
        {
            // Sets the same result as Close, so a caller cannot tell the two apart by
            // DialogResult.
            this.DialogResult = false;
            
        }

        /// <summary>
        /// For copying the text
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The arguments of the event.</param>
        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            // The true flag keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(new DataObject(DataFormats.Text, MessageBox.Text, true));
        }


        /// <summary>
        /// On close button.
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The arguments of the event</param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Translate.
        /// </summary>
        private void Translate()
        {

        }

        /// <summary>
        /// For translating the components
        /// </summary>
        /// <param name="sender">The sender of the components</param>
        /// <param name="e">The arguments of hte event </param>
        private void WPFError_Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            Translate();
        }
    }
}
