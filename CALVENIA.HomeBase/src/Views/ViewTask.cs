/*
 * Shows one task, a row of order details held by the order subject, as a read-only form: its id,
 * work type, priority, comment, assignee, start and end dates, and its status as one of four radio
 * buttons. On Load the view subscribes to the subject's data-changed and position-changed events
 * and binds the New, Edit and Delete buttons to the subject's commands. Both events lead to
 * LoadData, which rereads the current row and turns its type, priority and employee ids into names
 * through lookup tables in the subject's dataset. Dispose removes the same two handlers.
 * InitializeComponent builds the nested panels and applies the VisualExtender styling that
 * LoadData never changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Interfaces;
using VE = PureComponents.EntrySet.Extenders.VisualExtender;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Description:
    ///		Used to view tasks for a specified
    /// in the order subsystem.
    /// </summary>
    public class ViewTask : ViewBase
    {
#region Fields
        private System.Windows.Forms.ComboBox comboBoxAssignedTo;
        /// <summary>
        /// panel1 holds panel7, which has the three buttons, and panel2. panel2 holds panel5 with
        /// the comment, panel3 with the status radios inside panel6, and panel4 with the six value
        /// labels.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Attaches captions, titles, shadows and backgrounds to the controls through its Set*
        /// calls. It is created with the components container, so disposing that container disposes
        /// it too.
        /// </summary>
        private VE.VisualExtender visualExtender1;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.Label labelPriority;
        private System.Windows.Forms.Label labelTaskType;
        private System.Windows.Forms.Label labelTaskId;
        private System.Windows.Forms.Label labelAssignedTo;
        private System.Windows.Forms.Label labelStartDate;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// All four status radios share panel6 as their parent, so setting one to Checked clears
        /// the other three.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonCompleted;
        private System.Windows.Forms.RadioButton radioButtonClosed;
        private System.Windows.Forms.RadioButton radioButtonInProgress;
        private System.Windows.Forms.RadioButton radioButtonOpen;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Label labelEndDate;
        /// <summary>
        /// Created first in InitializeComponent and disposed in Dispose. Because visualExtender1 is
        /// constructed with this container, both are released together.
        /// </summary>
        private System.ComponentModel.IContainer components;
#endregion

#region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ViewTask()
        {
            // Creates every control and attaches ViewTask_Load, so the later Load subscriptions
            // depend on this call.
            InitializeComponent();
            // The name must match the embedded resource path exactly. GetManifestResourceStream
            // returns null for an unknown name, and the Bitmap constructor then throws.
            this.BackImage = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.icons._255x255.worker.png"));
        }
#endregion

#region Properties
        /// <summary>
        /// Always false, so this read-only view never reports unsaved changes. SaveData,
        /// CancelCurrentEdit and EndCurrentEdit are empty to match.
        /// </summary>
        public override bool Changed
        {
            get { return false; }
        }
#endregion

#region Event Handling Methods
        /// <summary>
        /// Runs on the form's Load event, which InitializeComponent attaches. The view only starts
        /// reacting to the subject from this point on.
        /// </summary>
        private void ViewTask_Load(object sender, EventArgs e)
        {
            // Handlers are attached here rather than in the constructor and are removed again in
            // Dispose. Without that removal the subject would keep this view alive and keep
            // calling LoadData on it.
            _orderSubject.OnOrderDetailsDataChanged += new OrderDetailsDataChangedEventHandler(_orderSubject_OnOrderDetailsDataChanged);
            _orderSubject.OnOrderDetailsPositionChanged += new OrderDetailsPositionChangedEventHandler(_orderSubject_OnOrderDetailsPositionChanged);

            // Commands
            ButtonCommander.Connect(this.buttonNew, _orderSubject.CmdMgr.CommandOrderDetailNew);
            // Each button is tied to its command from the subject's command manager, so the click
            // behaviour lives in the command, not in this view.
            ButtonCommander.Connect(this.buttonEdit, _orderSubject.CmdMgr.CommandOrderDetailEdit);
            ButtonCommander.Connect(this.buttonDelete, _orderSubject.CmdMgr.CommandOrderDetailDelete);
        }

        /// <summary>
        /// General Method to handle when the data
        /// that is being viewed is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _orderSubject_OnOrderDetailsDataChanged(object sender, EventArgs e)
        {
            // Any data change redraws every field from the current task.
            this.LoadData();
        }
        /// <summary>
        /// General Method to handle when the
        /// cursor inside the opened data is
        /// moved to a different position.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _orderSubject_OnOrderDetailsPositionChanged(object sender, EventArgs e)
        {
            // Moving to another task reloads the whole view, including the empty-selection check.
            this.LoadData();
        }

        /// <summary>
        /// Cleans out the resources for
        /// after the form closes.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the disposing path touches the subject, a managed object. For an ordinary
            // event, a new delegate with the same target and method compares equal to the one
            // added in ViewTask_Load, so these lines remove it.
            if (disposing)
            {
                // Clean out listeners
                _orderSubject.OnOrderDetailsDataChanged -= new OrderDetailsDataChangedEventHandler(_orderSubject_OnOrderDetailsDataChanged);
                _orderSubject.OnOrderDetailsPositionChanged -= new OrderDetailsPositionChangedEventHandler(_orderSubject_OnOrderDetailsPositionChanged);

                // Also disposes visualExtender1, which was registered with this container.
                if (components != null) components.Dispose();
            }
            // The base class is disposed on both the disposing and the finalizer path.
            base.Dispose(disposing);
        }
#endregion

#region Methods
        /// <summary>
        /// Steps run in order: id, work type, priority, comment, assignee, dates, then status. If a
        /// lookup throws partway, the labels already set show the new task while the later labels
        /// and the radios still show the previous one.
        /// </summary>
        protected override void LoadData()
        {
            // With no task selected, the centre panel view is closed and the method returns before
            // any label is touched, because every later line reads fields of the current task.
            if (_orderSubject.CurrentOrderDetailItem == null)
            {
                // The labels are not cleared here, so they keep the text of the last task shown.
                this._orderSubject.ViewManagerCenterPanel.DeactivateCurrentView();
                return;
            }
            
            // For a null field, ToString on DBNull gives an empty string, so the label shows blank
            // text. The same holds for the comment and both dates.
            this.labelTaskId.Text = _orderSubject.CurrentOrderDetailItem["OrderDetailId"].ToString();


            // Get the Task Type from the DB
            DatasetOrderSubject.WorkTypesRow workType =
                _orderSubject.dsOrders.WorkTypes.FindByWorkTypeId(Convert.ToInt32(_orderSubject.CurrentOrderDetailItem["WorkType"]));
            // WorkType must be non-null, because Convert.ToInt32 throws on DBNull. The id must
            // also exist in the WorkTypes table of the loaded dataset.
            this.labelTaskType.Text = workType.Name;


            // Get the priority from the DB
            DatasetOrderSubject.PrioritysRow priority =
                _orderSubject.dsOrders.Prioritys.FindByPriorityId(Convert.ToInt32(_orderSubject.CurrentOrderDetailItem["PriorityId"]));
            // PriorityId follows the same rule and must exist in Prioritys.
            this.labelPriority.Text = priority.Name.ToString();


            // Get the Comment
            this.labelComment.Text = _orderSubject.CurrentOrderDetailItem["Comment"].ToString();


            // Get the employee the task is assigned to
            DatasetOrderSubject.EmployeesRow employee =
                _orderSubject.dsOrders.Employees.FindByEmployeeId(Convert.ToInt32(_orderSubject.CurrentOrderDetailItem["EmployeeId"]));
            // Only the first name is shown. EmployeeId must exist in Employees.
            this.labelAssignedTo.Text = employee.FirstName;


            // Get the Start Date
            this.labelStartDate.Text = _orderSubject.CurrentOrderDetailItem["StartDate"].ToString();


            // Get the End Date
            this.labelEndDate.Text = _orderSubject.CurrentOrderDetailItem["EndDate"].ToString();

            // Get the status of this task
            if (_orderSubject.CurrentOrderDetailItem != null)
            {
                // Status is stored as an integer and cast to the enum. A value that matches none
                // of the four cases leaves the radio buttons as they were for the previously shown
                // task.
                switch ((OrderDetailStatusType)Convert.ToInt32(_orderSubject.CurrentOrderDetailItem["Status"]))
                {
                    // Example: a Status value that casts to InProgress checks
                    // radioButtonInProgress, and grouping in panel6 clears the other three radios.
                    // The label text is already set by this point.
                    case OrderDetailStatusType.Complete:
                        radioButtonCompleted.Checked = true;
                        break;

                    case OrderDetailStatusType.Closed:
                        radioButtonClosed.Checked = true;
                        break;

                    case OrderDetailStatusType.InProgress:
                        radioButtonInProgress.Checked = true;
                        break;

                    case OrderDetailStatusType.Open:
                        radioButtonOpen.Checked = true;
                        break;
                }
            }
        }

        public override void SaveData()
        {
            
        }
        public override void CancelCurrentEdit()
        {
            
        }
        public override void EndCurrentEdit()
        {
        }
#endregion

#region Event Handler Methods

        private void labelStartDate_Click( object sender, EventArgs e )
        {

        }

#endregion // Event Handler Methods

#region Windows Form Designer generated code
        /// <summary>
        /// Suspends layout on the view and every panel while it applies styling, then resumes
        /// layout at the end. Sizes, positions and texts come from the resource file under each
        /// control's Name key, so renaming a control without renaming its resources loses its
        /// layout. The extender settings sit between BeginInit and EndInit. SetChildIndex places
        /// panel1 at the front of the view's z-order, above the controls the base view adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewTask));
            VE.Background panel1Background = new VE.Background();
            VE.BackgroundStyle panel1BackgroundStyle = new VE.BackgroundStyle();
            VE.ImageStyle panel1ImageStyle = new VE.ImageStyle();
            VE.WatermarkStyle panel1WatermarkStyle = new VE.WatermarkStyle();
            VE.Caption panel1Caption = new VE.Caption();
            VE.CaptionStyle panel1CaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle panel1CaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle panel1CaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle panel1CaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle panel1CaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink panel1Hyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle panel1HyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign panel1RequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle panel1RequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow panel1Shadow = new VE.Shadow();
            VE.Title panel1Title = new VE.Title();
            VE.TitleStyle panel1TitleStyle = new VE.TitleStyle();
            VE.TitleStrip panel1TitleStrip = new VE.TitleStrip();
            VE.Caption buttonDeleteCaption = new VE.Caption();
            VE.CaptionStyle buttonDeleteCaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle buttonDeleteCaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle buttonDeleteCaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle buttonDeleteCaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle buttonDeleteCaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink buttonDeleteHyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle buttonDeleteHyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign buttonDeleteRequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle buttonDeleteRequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow buttonDeleteShadow = new VE.Shadow();
            VE.Caption buttonNewCaption = new VE.Caption();
            VE.CaptionStyle buttonNewCaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle buttonNewCaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle buttonNewCaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle buttonNewCaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle buttonNewCaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink buttonNewHyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle buttonNewHyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign buttonNewRequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle buttonNewRequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow buttonNewShadow = new VE.Shadow();
            VE.Shadow buttonEditShadow = new VE.Shadow();
            VE.Background panel2Background = new VE.Background();
            VE.BackgroundStyle panel2BackgroundStyle = new VE.BackgroundStyle();
            VE.ImageStyle panel2ImageStyle = new VE.ImageStyle();
            VE.WatermarkStyle panel2WatermarkStyle = new VE.WatermarkStyle();
            VE.Caption panel2Caption = new VE.Caption();
            VE.CaptionStyle panel2CaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle panel2CaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle panel2CaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle panel2CaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle panel2CaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink panel2Hyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle panel2HyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign panel2RequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle panel2RequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow panel2Shadow = new VE.Shadow();
            VE.Title panel2Title = new VE.Title();
            VE.TitleStyle panel2TitleStyle = new VE.TitleStyle();
            VE.TitleStrip panel2TitleStrip = new VE.TitleStrip();
            VE.Caption labelCommentCaption = new VE.Caption();
            VE.CaptionStyle labelCommentCaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle labelCommentCaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelCommentCaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelCommentCaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelCommentCaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink labelCommentHyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle labelCommentHyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign labelCommentRequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle labelCommentRequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow labelCommentShadow = new VE.Shadow();
            VE.Caption labelEndDateCaption = new VE.Caption();
            VE.CaptionStyle labelEndDateCaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle labelEndDateCaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelEndDateCaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelEndDateCaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelEndDateCaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink labelEndDateHyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle labelEndDateHyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign labelEndDateRequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle labelEndDateRequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow labelEndDateShadow = new VE.Shadow();
            VE.Caption labelStartDateCaption = new VE.Caption();
            VE.CaptionStyle labelStartDateCaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle labelStartDateCaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelStartDateCaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelStartDateCaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelStartDateCaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink labelStartDateHyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle labelStartDateHyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign labelStartDateRequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle labelStartDateRequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow labelStartDateShadow = new VE.Shadow();
            VE.Caption labelAssignedToCaption = new VE.Caption();
            VE.CaptionStyle labelAssignedToCaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle labelAssignedToCaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelAssignedToCaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelAssignedToCaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelAssignedToCaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink labelAssignedToHyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle labelAssignedToHyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign labelAssignedToRequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle labelAssignedToRequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow labelAssignedToShadow = new VE.Shadow();
            VE.Caption labelPriorityCaption = new VE.Caption();
            VE.CaptionStyle labelPriorityCaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle labelPriorityCaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelPriorityCaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelPriorityCaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelPriorityCaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink labelPriorityHyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle labelPriorityHyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign labelPriorityRequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle labelPriorityRequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow labelPriorityShadow = new VE.Shadow();
            VE.Caption labelTaskTypeCaption = new VE.Caption();
            VE.CaptionStyle labelTaskTypeCaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle labelTaskTypeCaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelTaskTypeCaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelTaskTypeCaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelTaskTypeCaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink labelTaskTypeHyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle labelTaskTypeHyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign labelTaskTypeRequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle labelTaskTypeRequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow labelTaskTypeShadow = new VE.Shadow();
            VE.Caption labelTaskIdCaption = new VE.Caption();
            VE.CaptionStyle labelTaskIdCaptionStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle labelTaskIdCaptionDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelTaskIdCaptionDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelTaskIdCaptionFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle labelTaskIdCaptionHover = new VE.CaptionControlStyle();
            VE.Hyperlink labelTaskIdHyperlink = new VE.Hyperlink();
            VE.HyperlinkStyle labelTaskIdHyperlinkStyle = new VE.HyperlinkStyle();
            VE.RequiredSign labelTaskIdRequiredSign = new VE.RequiredSign();
            VE.RequiredSignStyle labelTaskIdRequiredSignStyle = new VE.RequiredSignStyle();
            VE.Shadow labelTaskIdShadow = new VE.Shadow();
            VE.Backgrounds backgrounds = new VE.Backgrounds();
            VE.BackgroundStyle backgroundsStyle = new VE.BackgroundStyle();
            VE.ImageStyle backgroundsImageStyle = new VE.ImageStyle();
            VE.WatermarkStyle backgroundsWatermarkStyle = new VE.WatermarkStyle();
            VE.Captions captions = new VE.Captions();
            VE.CaptionStyle captionsStyle = new VE.CaptionStyle();
            VE.CaptionControlStyle captionsDefault = new VE.CaptionControlStyle();
            VE.CaptionControlStyle captionsDisabled = new VE.CaptionControlStyle();
            VE.CaptionControlStyle captionsFocus = new VE.CaptionControlStyle();
            VE.CaptionControlStyle captionsHover = new VE.CaptionControlStyle();
            VE.Hyperlinks hyperlinks = new VE.Hyperlinks();
            VE.HyperlinkStyle hyperlinksStyle = new VE.HyperlinkStyle();
            VE.RequiredSigns requiredSigns = new VE.RequiredSigns();
            VE.RequiredSignStyle requiredSignsStyle = new VE.RequiredSignStyle();
            VE.Shadow shadows = new VE.Shadow();
            VE.Theme theme = new VE.Theme();
            VE.Titles titles = new VE.Titles();
            VE.TitleStyle titlesStyle = new VE.TitleStyle();
            VE.TitleStrip titlesStrip = new VE.TitleStrip();
            VE.Background viewBackground = new VE.Background();
            this.comboBoxAssignedTo = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.labelComment = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.radioButtonCompleted = new System.Windows.Forms.RadioButton();
            this.radioButtonClosed = new System.Windows.Forms.RadioButton();
            this.radioButtonInProgress = new System.Windows.Forms.RadioButton();
            this.radioButtonOpen = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelEndDate = new System.Windows.Forms.Label();
            this.labelStartDate = new System.Windows.Forms.Label();
            this.labelAssignedTo = new System.Windows.Forms.Label();
            this.labelPriority = new System.Windows.Forms.Label();
            this.labelTaskType = new System.Windows.Forms.Label();
            this.labelTaskId = new System.Windows.Forms.Label();
            this.visualExtender1 = new VE.VisualExtender(this.components);
            this.panel1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxAssignedTo
            // 
            resources.ApplyResources(this.comboBoxAssignedTo, "comboBoxAssignedTo");
            this.comboBoxAssignedTo.Name = "comboBoxAssignedTo";
            this.visualExtender1.SetStyleSource(this.comboBoxAssignedTo, ((VE.StyleSource)(2)));
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            panel1BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            panel1BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            panel1BackgroundStyle.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            panel1BackgroundStyle.ImageStyle = panel1ImageStyle;
            panel1WatermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
            panel1BackgroundStyle.WatermarkStyle = panel1WatermarkStyle;
            panel1Background.Style = panel1BackgroundStyle;
            panel1Background.Visible = false;
            this.visualExtender1.SetBackground(this.panel1, panel1Background);
            panel1Caption.Description = "";
            panel1CaptionStyle.DefaultStyle = panel1CaptionDefault;
            panel1CaptionStyle.DisabledStyle = panel1CaptionDisabled;
            panel1CaptionStyle.FocusStyle = panel1CaptionFocus;
            panel1CaptionStyle.HoverStyle = panel1CaptionHover;
            panel1Caption.Style = panel1CaptionStyle;
            panel1Caption.Text = "Caption";
            panel1Caption.Underline = false;
            panel1Caption.VisibleCaption = false;
            panel1Caption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel1, panel1Caption);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            panel1Hyperlink.Style = panel1HyperlinkStyle;
            panel1Hyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel1, panel1Hyperlink);
            this.panel1.Name = "panel1";
            panel1RequiredSign.Style = panel1RequiredSignStyle;
            panel1RequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel1, panel1RequiredSign);
            panel1Shadow.Visible = false;
            this.visualExtender1.SetShadow(this.panel1, panel1Shadow);
            this.visualExtender1.SetStyleSource(this.panel1, ((VE.StyleSource)(1)));
            panel1TitleStyle.Alignment = System.Drawing.ContentAlignment.TopLeft;
            panel1TitleStyle.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            panel1TitleStyle.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            panel1TitleStyle.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            panel1TitleStyle.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            panel1TitleStyle.TitleColor = System.Drawing.Color.White;
            panel1TitleStrip.Alignment = ((VE.TitleStripAlignment)(0));
            panel1TitleStrip.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            panel1TitleStrip.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            panel1TitleStrip.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            panel1TitleStrip.Size = 5;
            panel1TitleStyle.TitleStrip = panel1TitleStrip;
            panel1Title.Style = panel1TitleStyle;
            panel1Title.SubtitleText = "Subtitle text / description";
            panel1Title.TitleText = "Title";
            panel1Title.VisibleTitleStrip = false;
            this.visualExtender1.SetTitle(this.panel1, panel1Title);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.buttonDelete);
            this.panel7.Controls.Add(this.buttonNew);
            this.panel7.Controls.Add(this.buttonEdit);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.visualExtender1.SetStyleSource(this.panel7, ((VE.StyleSource)(2)));
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.SystemColors.ControlLight;
            buttonDeleteCaption.Description = "";
            buttonDeleteCaptionStyle.DefaultStyle = buttonDeleteCaptionDefault;
            buttonDeleteCaptionStyle.DisabledStyle = buttonDeleteCaptionDisabled;
            buttonDeleteCaptionStyle.FocusStyle = buttonDeleteCaptionFocus;
            buttonDeleteCaptionStyle.HoverStyle = buttonDeleteCaptionHover;
            buttonDeleteCaption.Style = buttonDeleteCaptionStyle;
            buttonDeleteCaption.Text = "Caption";
            buttonDeleteCaption.Underline = false;
            buttonDeleteCaption.VisibleCaption = false;
            buttonDeleteCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonDelete, buttonDeleteCaption);
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            buttonDeleteHyperlink.Style = buttonDeleteHyperlinkStyle;
            buttonDeleteHyperlink.Value = "fgrgr";
            buttonDeleteHyperlink.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonDelete, buttonDeleteHyperlink);
            this.buttonDelete.Name = "buttonDelete";
            buttonDeleteRequiredSign.Style = buttonDeleteRequiredSignStyle;
            buttonDeleteRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonDelete, buttonDeleteRequiredSign);
            buttonDeleteShadow.Visible = true;
            this.visualExtender1.SetShadow(this.buttonDelete, buttonDeleteShadow);
            this.visualExtender1.SetStyleSource(this.buttonDelete, ((VE.StyleSource)(1)));
            this.buttonDelete.UseVisualStyleBackColor = false;
            // 
            // buttonNew
            // 
            this.buttonNew.BackColor = System.Drawing.SystemColors.ControlLight;
            buttonNewCaption.Description = "";
            buttonNewCaptionStyle.DefaultStyle = buttonNewCaptionDefault;
            buttonNewCaptionStyle.DisabledStyle = buttonNewCaptionDisabled;
            buttonNewCaptionStyle.FocusStyle = buttonNewCaptionFocus;
            buttonNewCaptionStyle.HoverStyle = buttonNewCaptionHover;
            buttonNewCaption.Style = buttonNewCaptionStyle;
            buttonNewCaption.Text = "Caption";
            buttonNewCaption.Underline = false;
            buttonNewCaption.VisibleCaption = false;
            buttonNewCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonNew, buttonNewCaption);
            resources.ApplyResources(this.buttonNew, "buttonNew");
            buttonNewHyperlink.Style = buttonNewHyperlinkStyle;
            buttonNewHyperlink.Value = "fgrgr";
            buttonNewHyperlink.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonNew, buttonNewHyperlink);
            this.buttonNew.Name = "buttonNew";
            buttonNewRequiredSign.Style = buttonNewRequiredSignStyle;
            buttonNewRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonNew, buttonNewRequiredSign);
            buttonNewShadow.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNew, buttonNewShadow);
            this.visualExtender1.SetStyleSource(this.buttonNew, ((VE.StyleSource)(1)));
            this.buttonNew.UseVisualStyleBackColor = false;
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            buttonEditShadow.Visible = true;
            this.visualExtender1.SetShadow(this.buttonEdit, buttonEditShadow);
            this.visualExtender1.SetStyleSource(this.buttonEdit, ((VE.StyleSource)(2)));
            this.buttonEdit.UseVisualStyleBackColor = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            panel2BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            panel2BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            panel2BackgroundStyle.BorderStyle = ((VE.BorderStyle)(1));
            panel2BackgroundStyle.FadeColor = System.Drawing.Color.FromArgb(213, 213, 213);
            panel2BackgroundStyle.FillStyle = ((PureComponents.EntrySet.FillStyle)(2));
            panel2BackgroundStyle.ImageStyle = panel2ImageStyle;
            panel2WatermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
            panel2BackgroundStyle.WatermarkStyle = panel2WatermarkStyle;
            panel2Background.Style = panel2BackgroundStyle;
            panel2Background.Visible = true;
            this.visualExtender1.SetBackground(this.panel2, panel2Background);
            panel2Caption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            panel2Caption.Description = "";
            panel2CaptionDefault.FillStyle = ((PureComponents.EntrySet.FillStyle)(3));
            panel2CaptionDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            panel2CaptionDefault.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            panel2CaptionStyle.DefaultStyle = panel2CaptionDefault;
            panel2CaptionDisabled.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            panel2CaptionDisabled.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            panel2CaptionStyle.DisabledStyle = panel2CaptionDisabled;
            panel2CaptionFocus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            panel2CaptionFocus.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            panel2CaptionStyle.FocusStyle = panel2CaptionFocus;
            panel2CaptionHover.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            panel2CaptionHover.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            panel2CaptionStyle.HoverStyle = panel2CaptionHover;
            panel2Caption.Style = panel2CaptionStyle;
            panel2Caption.Text = "Caption";
            panel2Caption.Underline = false;
            panel2Caption.VisibleCaption = false;
            panel2Caption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel2, panel2Caption);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel4);
            panel2HyperlinkStyle.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            panel2HyperlinkStyle.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            panel2Hyperlink.Style = panel2HyperlinkStyle;
            panel2Hyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel2, panel2Hyperlink);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            panel2RequiredSignStyle.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            panel2RequiredSign.Style = panel2RequiredSignStyle;
            panel2RequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel2, panel2RequiredSign);
            panel2Shadow.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            panel2Shadow.Visible = true;
            this.visualExtender1.SetShadow(this.panel2, panel2Shadow);
            this.visualExtender1.SetStyleSource(this.panel2, ((VE.StyleSource)(1)));
            panel2TitleStyle.Alignment = System.Drawing.ContentAlignment.TopLeft;
            panel2TitleStyle.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            panel2TitleStyle.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            panel2TitleStyle.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            panel2TitleStyle.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            panel2TitleStyle.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
            panel2TitleStrip.Alignment = ((VE.TitleStripAlignment)(3));
            panel2TitleStrip.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
            panel2TitleStrip.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            panel2TitleStrip.FillStyle = ((PureComponents.EntrySet.FillStyle)(2));
            panel2TitleStrip.Size = 4;
            panel2TitleStyle.TitleStrip = panel2TitleStrip;
            panel2Title.Style = panel2TitleStyle;
            panel2Title.SubtitleText = "Subtitle text / description";
            panel2Title.TitleText = "Task information";
            panel2Title.VisibleTitle = true;
            panel2Title.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panel2, panel2Title);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.labelComment);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.visualExtender1.SetStyleSource(this.panel5, ((VE.StyleSource)(2)));
            // 
            // labelComment
            // 
            this.labelComment.BackColor = System.Drawing.SystemColors.Window;
            labelCommentCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            labelCommentCaption.Description = "";
            labelCommentCaptionDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelCommentCaptionStyle.DefaultStyle = labelCommentCaptionDefault;
            labelCommentCaptionStyle.DisabledStyle = labelCommentCaptionDisabled;
            labelCommentCaptionStyle.FocusStyle = labelCommentCaptionFocus;
            labelCommentCaptionHover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelCommentCaptionStyle.HoverStyle = labelCommentCaptionHover;
            labelCommentCaption.Style = labelCommentCaptionStyle;
            labelCommentCaption.Text = "Comment:";
            labelCommentCaption.Underline = false;
            labelCommentCaption.VisibleCaption = true;
            labelCommentCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelComment, labelCommentCaption);
            resources.ApplyResources(this.labelComment, "labelComment");
            labelCommentHyperlink.Style = labelCommentHyperlinkStyle;
            labelCommentHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelComment, labelCommentHyperlink);
            this.labelComment.Name = "labelComment";
            labelCommentRequiredSign.Style = labelCommentRequiredSignStyle;
            labelCommentRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelComment, labelCommentRequiredSign);
            labelCommentShadow.Visible = true;
            this.visualExtender1.SetShadow(this.labelComment, labelCommentShadow);
            this.visualExtender1.SetStyleSource(this.labelComment, ((VE.StyleSource)(1)));
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.panel6);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.visualExtender1.SetStyleSource(this.panel3, ((VE.StyleSource)(2)));
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.radioButtonCompleted);
            this.panel6.Controls.Add(this.radioButtonClosed);
            this.panel6.Controls.Add(this.radioButtonInProgress);
            this.panel6.Controls.Add(this.radioButtonOpen);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.visualExtender1.SetStyleSource(this.panel6, ((VE.StyleSource)(2)));
            // 
            // radioButtonCompleted
            // 
            resources.ApplyResources(this.radioButtonCompleted, "radioButtonCompleted");
            this.radioButtonCompleted.Name = "radioButtonCompleted";
            this.visualExtender1.SetStyleSource(this.radioButtonCompleted, ((VE.StyleSource)(2)));
            // 
            // radioButtonClosed
            // 
            this.radioButtonClosed.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioButtonClosed, "radioButtonClosed");
            this.radioButtonClosed.Name = "radioButtonClosed";
            this.visualExtender1.SetStyleSource(this.radioButtonClosed, ((VE.StyleSource)(2)));
            this.radioButtonClosed.UseVisualStyleBackColor = false;
            // 
            // radioButtonInProgress
            // 
            this.radioButtonInProgress.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioButtonInProgress, "radioButtonInProgress");
            this.radioButtonInProgress.Name = "radioButtonInProgress";
            this.visualExtender1.SetStyleSource(this.radioButtonInProgress, ((VE.StyleSource)(2)));
            this.radioButtonInProgress.UseVisualStyleBackColor = false;
            // 
            // radioButtonOpen
            // 
            this.radioButtonOpen.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioButtonOpen, "radioButtonOpen");
            this.radioButtonOpen.Name = "radioButtonOpen";
            this.visualExtender1.SetStyleSource(this.radioButtonOpen, ((VE.StyleSource)(2)));
            this.radioButtonOpen.UseVisualStyleBackColor = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.labelEndDate);
            this.panel4.Controls.Add(this.labelStartDate);
            this.panel4.Controls.Add(this.labelAssignedTo);
            this.panel4.Controls.Add(this.labelPriority);
            this.panel4.Controls.Add(this.labelTaskType);
            this.panel4.Controls.Add(this.labelTaskId);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.visualExtender1.SetStyleSource(this.panel4, ((VE.StyleSource)(2)));
            // 
            // labelEndDate
            // 
            this.labelEndDate.BackColor = System.Drawing.SystemColors.Window;
            labelEndDateCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            labelEndDateCaption.Description = "";
            labelEndDateCaptionDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelEndDateCaptionStyle.DefaultStyle = labelEndDateCaptionDefault;
            labelEndDateCaptionStyle.DisabledStyle = labelEndDateCaptionDisabled;
            labelEndDateCaptionStyle.FocusStyle = labelEndDateCaptionFocus;
            labelEndDateCaptionHover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelEndDateCaptionStyle.HoverStyle = labelEndDateCaptionHover;
            labelEndDateCaption.Style = labelEndDateCaptionStyle;
            labelEndDateCaption.Text = "Date Stoped:";
            labelEndDateCaption.Underline = false;
            labelEndDateCaption.VisibleCaption = true;
            labelEndDateCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelEndDate, labelEndDateCaption);
            resources.ApplyResources(this.labelEndDate, "labelEndDate");
            labelEndDateHyperlink.Style = labelEndDateHyperlinkStyle;
            labelEndDateHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelEndDate, labelEndDateHyperlink);
            this.labelEndDate.Name = "labelEndDate";
            labelEndDateRequiredSign.Style = labelEndDateRequiredSignStyle;
            labelEndDateRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelEndDate, labelEndDateRequiredSign);
            labelEndDateShadow.Visible = true;
            this.visualExtender1.SetShadow(this.labelEndDate, labelEndDateShadow);
            this.visualExtender1.SetStyleSource(this.labelEndDate, ((VE.StyleSource)(1)));
            // 
            // labelStartDate
            // 
            this.labelStartDate.BackColor = System.Drawing.SystemColors.Window;
            labelStartDateCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            labelStartDateCaption.Description = "";
            labelStartDateCaptionDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelStartDateCaptionStyle.DefaultStyle = labelStartDateCaptionDefault;
            labelStartDateCaptionStyle.DisabledStyle = labelStartDateCaptionDisabled;
            labelStartDateCaptionStyle.FocusStyle = labelStartDateCaptionFocus;
            labelStartDateCaptionHover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelStartDateCaptionStyle.HoverStyle = labelStartDateCaptionHover;
            labelStartDateCaption.Style = labelStartDateCaptionStyle;
            labelStartDateCaption.Text = "Date Started:";
            labelStartDateCaption.Underline = false;
            labelStartDateCaption.VisibleCaption = true;
            labelStartDateCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelStartDate, labelStartDateCaption);
            resources.ApplyResources(this.labelStartDate, "labelStartDate");
            labelStartDateHyperlink.Style = labelStartDateHyperlinkStyle;
            labelStartDateHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelStartDate, labelStartDateHyperlink);
            this.labelStartDate.Name = "labelStartDate";
            labelStartDateRequiredSign.Style = labelStartDateRequiredSignStyle;
            labelStartDateRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelStartDate, labelStartDateRequiredSign);
            labelStartDateShadow.Visible = true;
            this.visualExtender1.SetShadow(this.labelStartDate, labelStartDateShadow);
            this.visualExtender1.SetStyleSource(this.labelStartDate, ((VE.StyleSource)(1)));
            this.labelStartDate.Click += new System.EventHandler(this.labelStartDate_Click);
            // 
            // labelAssignedTo
            // 
            this.labelAssignedTo.BackColor = System.Drawing.SystemColors.Window;
            labelAssignedToCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            labelAssignedToCaption.Description = "";
            labelAssignedToCaptionDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelAssignedToCaptionStyle.DefaultStyle = labelAssignedToCaptionDefault;
            labelAssignedToCaptionStyle.DisabledStyle = labelAssignedToCaptionDisabled;
            labelAssignedToCaptionStyle.FocusStyle = labelAssignedToCaptionFocus;
            labelAssignedToCaptionHover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelAssignedToCaptionStyle.HoverStyle = labelAssignedToCaptionHover;
            labelAssignedToCaption.Style = labelAssignedToCaptionStyle;
            labelAssignedToCaption.Text = "Assigned To:";
            labelAssignedToCaption.Underline = false;
            labelAssignedToCaption.VisibleCaption = true;
            labelAssignedToCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelAssignedTo, labelAssignedToCaption);
            resources.ApplyResources(this.labelAssignedTo, "labelAssignedTo");
            labelAssignedToHyperlink.Style = labelAssignedToHyperlinkStyle;
            labelAssignedToHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelAssignedTo, labelAssignedToHyperlink);
            this.labelAssignedTo.Name = "labelAssignedTo";
            labelAssignedToRequiredSign.Style = labelAssignedToRequiredSignStyle;
            labelAssignedToRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelAssignedTo, labelAssignedToRequiredSign);
            labelAssignedToShadow.Visible = true;
            this.visualExtender1.SetShadow(this.labelAssignedTo, labelAssignedToShadow);
            this.visualExtender1.SetStyleSource(this.labelAssignedTo, ((VE.StyleSource)(1)));
            // 
            // labelPriority
            // 
            this.labelPriority.BackColor = System.Drawing.SystemColors.Window;
            labelPriorityCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            labelPriorityCaption.Description = "";
            labelPriorityCaptionDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelPriorityCaptionStyle.DefaultStyle = labelPriorityCaptionDefault;
            labelPriorityCaptionStyle.DisabledStyle = labelPriorityCaptionDisabled;
            labelPriorityCaptionStyle.FocusStyle = labelPriorityCaptionFocus;
            labelPriorityCaptionHover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelPriorityCaptionStyle.HoverStyle = labelPriorityCaptionHover;
            labelPriorityCaption.Style = labelPriorityCaptionStyle;
            labelPriorityCaption.Text = "Priority:";
            labelPriorityCaption.Underline = false;
            labelPriorityCaption.VisibleCaption = true;
            labelPriorityCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelPriority, labelPriorityCaption);
            resources.ApplyResources(this.labelPriority, "labelPriority");
            labelPriorityHyperlink.Style = labelPriorityHyperlinkStyle;
            labelPriorityHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelPriority, labelPriorityHyperlink);
            this.labelPriority.Name = "labelPriority";
            labelPriorityRequiredSign.Style = labelPriorityRequiredSignStyle;
            labelPriorityRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelPriority, labelPriorityRequiredSign);
            labelPriorityShadow.Visible = true;
            this.visualExtender1.SetShadow(this.labelPriority, labelPriorityShadow);
            this.visualExtender1.SetStyleSource(this.labelPriority, ((VE.StyleSource)(1)));
            // 
            // labelTaskType
            // 
            this.labelTaskType.BackColor = System.Drawing.SystemColors.Window;
            labelTaskTypeCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            labelTaskTypeCaption.Description = "";
            labelTaskTypeCaptionDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelTaskTypeCaptionStyle.DefaultStyle = labelTaskTypeCaptionDefault;
            labelTaskTypeCaptionStyle.DisabledStyle = labelTaskTypeCaptionDisabled;
            labelTaskTypeCaptionStyle.FocusStyle = labelTaskTypeCaptionFocus;
            labelTaskTypeCaptionHover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelTaskTypeCaptionStyle.HoverStyle = labelTaskTypeCaptionHover;
            labelTaskTypeCaption.Style = labelTaskTypeCaptionStyle;
            labelTaskTypeCaption.Text = "Work Type:";
            labelTaskTypeCaption.Underline = false;
            labelTaskTypeCaption.VisibleCaption = true;
            labelTaskTypeCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelTaskType, labelTaskTypeCaption);
            resources.ApplyResources(this.labelTaskType, "labelTaskType");
            labelTaskTypeHyperlink.Style = labelTaskTypeHyperlinkStyle;
            labelTaskTypeHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelTaskType, labelTaskTypeHyperlink);
            this.labelTaskType.Name = "labelTaskType";
            labelTaskTypeRequiredSign.Style = labelTaskTypeRequiredSignStyle;
            labelTaskTypeRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelTaskType, labelTaskTypeRequiredSign);
            labelTaskTypeShadow.Visible = true;
            this.visualExtender1.SetShadow(this.labelTaskType, labelTaskTypeShadow);
            this.visualExtender1.SetStyleSource(this.labelTaskType, ((VE.StyleSource)(1)));
            // 
            // labelTaskId
            // 
            this.labelTaskId.BackColor = System.Drawing.SystemColors.Window;
            labelTaskIdCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            labelTaskIdCaption.Description = "";
            labelTaskIdCaptionDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelTaskIdCaptionStyle.DefaultStyle = labelTaskIdCaptionDefault;
            labelTaskIdCaptionStyle.DisabledStyle = labelTaskIdCaptionDisabled;
            labelTaskIdCaptionStyle.FocusStyle = labelTaskIdCaptionFocus;
            labelTaskIdCaptionHover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelTaskIdCaptionStyle.HoverStyle = labelTaskIdCaptionHover;
            labelTaskIdCaption.Style = labelTaskIdCaptionStyle;
            labelTaskIdCaption.Text = "Task ID:";
            labelTaskIdCaption.Underline = false;
            labelTaskIdCaption.VisibleCaption = true;
            labelTaskIdCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelTaskId, labelTaskIdCaption);
            resources.ApplyResources(this.labelTaskId, "labelTaskId");
            labelTaskIdHyperlink.Style = labelTaskIdHyperlinkStyle;
            labelTaskIdHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelTaskId, labelTaskIdHyperlink);
            this.labelTaskId.Name = "labelTaskId";
            labelTaskIdRequiredSign.Style = labelTaskIdRequiredSignStyle;
            labelTaskIdRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelTaskId, labelTaskIdRequiredSign);
            labelTaskIdShadow.Visible = true;
            this.visualExtender1.SetShadow(this.labelTaskId, labelTaskIdShadow);
            this.visualExtender1.SetStyleSource(this.labelTaskId, ((VE.StyleSource)(1)));
            // 
            // visualExtender1
            // 
            backgroundsStyle.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            backgroundsStyle.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundsStyle.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            backgroundsStyle.ImageStyle = backgroundsImageStyle;
            backgroundsWatermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundsStyle.WatermarkStyle = backgroundsWatermarkStyle;
            backgrounds.Style = backgroundsStyle;
            backgrounds.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds;
            captionsStyle.DefaultStyle = captionsDefault;
            captionsStyle.DisabledStyle = captionsDisabled;
            captionsStyle.FocusStyle = captionsFocus;
            captionsStyle.HoverStyle = captionsHover;
            captions.Style = captionsStyle;
            captions.VisibleCaption = true;
            captions.VisibleShape = true;
            this.visualExtender1.Captions = captions;
            this.visualExtender1.HostingForm = this;
            hyperlinks.Style = hyperlinksStyle;
            hyperlinks.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks;
            requiredSigns.Style = requiredSignsStyle;
            requiredSigns.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns;
            shadows.Visible = true;
            this.visualExtender1.Shadows = shadows;
            theme.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
            theme.Brightness = 0;
            theme.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            theme.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
            this.visualExtender1.Theme = theme;
            titlesStyle.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titlesStyle.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titlesStyle.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titlesStyle.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            titlesStyle.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titlesStyle.TitleColor = System.Drawing.Color.White;
            titlesStrip.Alignment = ((VE.TitleStripAlignment)(0));
            titlesStrip.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titlesStrip.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titlesStrip.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            titlesStrip.Size = 5;
            titlesStyle.TitleStrip = titlesStrip;
            titles.Style = titlesStyle;
            titles.Visible = true;
            this.visualExtender1.Titles = titles;
            // 
            // ViewTask
            // 
            viewBackground.Visible = true;
            this.visualExtender1.SetBackground(this, viewBackground);
            this.CaptionText = "Task";
            this.Controls.Add(this.panel1);
            this.Name = "ViewTask";
            resources.ApplyResources(this, "$this");
            this.visualExtender1.SetStyleSource(this, ((VE.StyleSource)(2)));
            this.Load += new System.EventHandler(this.ViewTask_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);
        }
#endregion

    }
}
