/*
 * Base user control for the application's views. It draws a caption label in a top-docked panel,
 * resolves the command service on load, and defines the lifecycle hooks that derived views
 * override. A host calls Activate to load data and Deactivate to end edits and save only when
 * Changed is true. In this class the load and save hooks are empty and Changed is false, so
 * nothing is saved unless a subclass overrides them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Views
{
    public class ViewBase : UserControl, IView, IObserver
    {
        #region Delegates and Events

        public delegate void ViewActiveEventHandler(object sender, EventArgs e);
        public event ViewActiveEventHandler ViewActiveEvent;

        #endregion

        #region Fields
        protected ICommandService commandService;

        private Label _caption;
        private Panel _panel1;
        protected ICommandService _icmdsrv;
        protected OrderSubject _orderSubject;

        public virtual string ViewCaption { get; set; } = string.Empty;
        public virtual string ViewDescription { get; set; } = string.Empty;
        #endregion

        #region Properties

        public Color BackgroundColor
        {
            set => base.BackColor = value;
        }
        #endregion

        #region Constructors

        public ViewBase()
        {
            // Double buffering, with all painting done in WM_PAINT, avoids flicker, and
            // ResizeRedraw repaints the whole control on every resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Both fields hold the same service. OnTranslate runs before base.OnLoad, so captions
            // are translated before any Load event handlers run.
            commandService = ServiceManager.Services.Service<ICommandService>();
            _icmdsrv = ServiceManager.Services.Service<ICommandService>();
            OnTranslate();
            base.OnLoad(e);
        }
        #endregion

        #region Public Methods
        public virtual void UpdateView()
        {
        }

        protected virtual void OnTranslate()
        {

        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._caption = new System.Windows.Forms.Label();
            this._panel1 = new System.Windows.Forms.Panel();
            this._panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _caption
            // 
            this._caption.AutoSize = true;
            this._caption.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._caption.ForeColor = System.Drawing.Color.White;
            this._caption.Location = new System.Drawing.Point(2, 1);
            this._caption.Name = "caption";
            this._caption.Size = new System.Drawing.Size(131, 45);
            this._caption.TabIndex = 0;
            this._caption.Text = "Caption";
            // 
            // _panel1
            // 
            this._panel1.AutoSize = true;
            this._panel1.BackColor = System.Drawing.Color.Transparent;
            this._panel1.Controls.Add(this._caption);
            this._panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this._panel1.ForeColor = System.Drawing.Color.DimGray;
            this._panel1.Location = new System.Drawing.Point(0, 0);
            this._panel1.Name = "panel1";
            this._panel1.Size = new System.Drawing.Size(262, 46);
            this._panel1.TabIndex = 1;
            // 
            // ViewBase
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Silver;
            this.Name = "ViewBase";
            this.Size = new System.Drawing.Size(262, 185);
            this._panel1.ResumeLayout(false);
            this._panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region
        public Image BackImage { get; set; }

        public void SetBackImage(Image backImage, int viewWidth, int viewHeight)
        {
            this.BackImage = backImage;
        }

        public bool PanelCaptionVisible
        {
            get => _panel1.Visible;
            set => _panel1.Visible = value;
        }

        public Color PanelCaptionColor
        {
            get => _panel1.BackColor;
            set => _panel1.BackColor = value;
        }

        #endregion

        #region IView Members

        /// <summary>
        /// A call with no arguments binds to this overload rather than the one with a defaulted
        /// ViewMode. It then calls the protected parameterless LoadData, not
        /// LoadData(ViewMode.View).
        /// </summary>
        public virtual void Activate()
        {
            LoadData();
        }

        public virtual void Activate(ViewMode viewMode = ViewMode.View)
        {
            LoadData(viewMode);
        }

        /// <summary>
        /// Pending edits are ended first so that Changed can see them. Because the base Changed is
        /// always false, this saves only in views that override Changed.
        /// </summary>
        public virtual void Deactivate()
        {
            EndCurrentEdit();
            if (Changed)
            {
                SaveData();
            }
        }

        protected virtual void LoadData()
        {
        }

        public virtual void LoadData(ViewMode viewMode = ViewMode.View)
        {
        }

        public virtual void SaveData()
        {
        }

        public virtual void CancelCurrentEdit()
        {
        }

        public virtual void EndCurrentEdit()
        {
        }

        public virtual bool Changed => false;

        public bool DrawRectangle { get; set; } = false;

        [Description("The pane caption."), Category("Appearance")]
        public string CaptionText 
        {
            get => this._caption.Text;
            set => this._caption.Text = value;
        }

        public bool CaptionVisible 
        {
            get => this._caption.Visible;
            // The setter hides or shows the caption panel along with the label, while the getter
            // reports only the label's state.
            set
            {
                this._caption.Visible = value;
                this._panel1.Visible = value;
            }
        }

        /// <summary>
        /// Invalid data leaves the view open without saving. Navigation uses _icmdsrv, so this
        /// depends on OnLoad having assigned it.
        /// </summary>
        protected virtual void Save_Click(object sender, EventArgs e)
        {
            if (IsDataValid())
            {
                this.SaveData();
                _icmdsrv.Execute("View.Navigator");
            }
        }

        protected virtual void Back_Click(object sender, EventArgs e)
        {
            _icmdsrv.Execute("View.Navigator");
        }

        protected virtual bool IsDataValid()
        {
            return true;
        }

        /// <summary>
        /// The cast accepts only the concrete OrderSubject. Any other IOrderSubject implementation
        /// throws InvalidCastException, and null is stored as null.
        /// </summary>
        public IOrderSubject OrderSubject
        {
            set => _orderSubject = (OrderSubject)value;
        }
#endregion
    }
}
