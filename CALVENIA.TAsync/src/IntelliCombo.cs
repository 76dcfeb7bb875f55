using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CALVENIA.TAsync
{
    /// <summary>
    /// Summary description for IntelliCombo.
    /// </summary>
    public class IntelliCombo : System.Windows.Forms.ComboBox
    {
        #region Parameters
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        public delegate void NewItemEventHandler(object sender, System.EventArgs e);
        public event NewItemEventHandler NewItem;
        
        /// <summary>
        /// Boolean value used to determin if intellisense is activated.
        /// </summary>
        /// <remarks>User defined value</remarks>
        private bool _IntelliActivated = true;
        
        /// <summary>
        /// String value of what the user has typed
        /// </summary>
        private string userkeys = string.Empty;
        #endregion
        #region Constructor
        public IntelliCombo()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            this.KeyUp += new KeyEventHandler(this.IntelliCombo_KeyUp);
        }
        #endregion
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                this.KeyUp -= new KeyEventHandler(this.IntelliCombo_KeyUp);
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        public bool IntelliActivated
        {
            get
            {
                return _IntelliActivated;
            }
            set
            {
                _IntelliActivated = value;
            }
        }
        #endregion

        #region IntelliCombo_KeyUp
        private void IntelliCombo_KeyUp(object sender, KeyEventArgs e)
        {
            if (_IntelliActivated)
            {
                // Navigation and editing keys are skipped so deleting or moving the caret doesn't
                // select and fill a match again.
                if (e.KeyCode == Keys.Back
                    | e.KeyCode == Keys.Left
                    | e.KeyCode == Keys.Right
                    | e.KeyCode == Keys.Up
                    | e.KeyCode == Keys.Delete
                    | e.KeyCode == Keys.Down
                    | e.KeyCode == Keys.PageUp
                    | e.KeyCode == Keys.PageDown
                    | e.KeyCode == Keys.Home
                    | e.KeyCode == Keys.ShiftKey
                    | e.KeyCode == Keys.End)
                    return;

                else
                {
                    string SearchString = this.Text;
                    // Finds the first item that begins with the typed text; -1 means no item
                    // matches.
                    int index = FindString(SearchString);
                    if (index > -1)
                    {
                        userkeys = SearchString;

                        // Get String to fill 
                        string NewItem = this.Items[index].ToString();
                        
                        // Notify ComboBox of new index
                        this.SelectedIndex = index;
                        
                        // Set the index that the mask should start at
                        this.SelectionStart = userkeys.Length;
                        
                        // Set the length of the mask
                        this.SelectionLength = NewItem.Length;
                    }
                    else
                    {
                        try
                        {
                            // Raises NewItem through the parent so handlers run on the parent's
                            // thread; when nothing is subscribed or there is no parent the call
                            // fails and the catch hides it.
                            this.Parent.Invoke(NewItem, new object[] {this, 
			                    System.EventArgs.Empty});
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        #endregion

        protected override void OnLostFocus(EventArgs e)
        {
            // Drops the typed prefix so it doesn't carry over to the next edit.
            userkeys = string.Empty;
            base.OnLostFocus (e);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IntelliCombo
            // 
            this.Size = new System.Drawing.Size(176, 21);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
