using System.Windows.Forms;
using CALVENIA.HomeBase;



namespace CALVENIA.HomeBase
{
    public partial class FormLinkToSW : Form
    {
        public FormLinkToSW()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any failure to start the default browser is reported in a message box instead of
        /// escaping the click handler.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Navigate to a URL.
            try
            {
                VisitLink();
            }
            catch
            {
                MessageBox.Show("Unable to open link that was clicked.");
            }
        }

        private void VisitLink()
        {
            //Call the Process.Start method to open the default browser 
            //with a URL:
            System.Diagnostics.Process.Start("http://www.product-downloads.example/Package.zip");
        }
    }
}
