/*
 * Displays the minimum and maximum alignment tolerances stored in an AxleType, with one row each
 * for caster, KPI, max turn and TOOT on the left and right wheels, plus either a toe center point
 * row or a twin steer row. The caller constructs the form and then calls LoadAxleType, which picks
 * the shared top row from axleType.Type, applies per-measure display units from the configuration
 * service, and then converts and assigns every stored value. InitializeComponent sets every angle
 * box to Enabled = false, so the form only displays values and writes nothing back. The
 * LanguageChanged handler refreshes the captions, and the Close button closes the form.
 */
using System;
using System.Windows.Forms;
using CALVENIA.Math;
using CALVENIA.HomeBase.Data;

namespace CALVENIA.HomeBase
{
    public partial class FormAxelAngleDisabled : FormBaseCriteria, CALVENIA.HomeBase.Interfaces.IObserver
    {
        /// <summary>
        /// Holds the AxleType from the latest LoadAxleType call; nothing outside that method reads
        /// it.
        /// </summary>
        private AxleType axleType;
        /// <summary>
        /// Replaced by a fresh lookup on every SetDisplayUnit call, so it is only valid after
        /// LoadAxleType has run once.
        /// </summary>
        private CALVENIA.HomeBase.Interfaces.IConfigurationService iconfigurationService;
        /// <summary>
        /// Only builds the controls; the angle boxes show no axle data until LoadAxleType is
        /// called.
        /// </summary>
        public FormAxelAngleDisabled()
        {      
            InitializeComponent();
        }
        public void LoadAxleType(AxleType axleType)
        {            
            this.axleType = axleType;

            // The toe center and twin steer boxes sit at the same locations (235,64) and (386,64),
            // so each branch shows one pair and hides the other. A Type other than 0 or 1 matches
            // neither branch and leaves visibility as InitializeComponent set it.
            if (this.axleType.Type == 0)
            {
                this.angleBoxTwinsteerMin.Visible = false;
                this.angleBoxTwinSteerMax.Visible = false;
                // The hidden pair gets TabIndex 0 and the visible pair gets 1 and 2, so the
                // visible Min box comes before its Max box in tab order.
                this.angleBoxTwinsteerMin.TabIndex = 0;
                this.angleBoxTwinSteerMax.TabIndex = 0;

                this.angleBoxToeCenterPointMin.Visible = true;
                this.angleBoxToeCenterPointMax.Visible = true;
                this.angleBoxToeCenterPointMin.TabIndex = 1;
                this.angleBoxToeCenterPointMax.TabIndex = 2;

                // labelMixedToeTwin is set only here, so the LanguageChanged handler never changes
                // its text.
                this.labelMixedToeTwin.Text = CALVENIA.HomeBase.Resources.Strings.ToeCenterPoint;
                this.pbToeCenter.Visible = true;
                this.pbTwinSteer.Visible = false;
            }
            if (this.axleType.Type == 1)
            {
                this.angleBoxToeCenterPointMin.Visible = false;
                this.angleBoxToeCenterPointMax.Visible = false;
                this.angleBoxToeCenterPointMin.TabIndex = 0;
                this.angleBoxToeCenterPointMax.TabIndex = 0;

                this.angleBoxTwinsteerMin.Visible = true;
                this.angleBoxTwinSteerMax.Visible = true;
                this.angleBoxTwinsteerMin.TabIndex = 1;
                this.angleBoxTwinSteerMax.TabIndex = 2;

                this.labelMixedToeTwin.Text = CALVENIA.HomeBase.Resources.Strings.Twinsteer;
                this.pbTwinSteer.Visible = true;
                this.pbToeCenter.Visible = false;
            }
            // Display units are applied before any AngleValue is assigned.
            SetDisplayUnit();
            // Every field is read as millimetres per metre through Angle.FromMillimetersPerMeter,
            // whatever unit its box displays. Both the toe center and twin steer pairs are filled
            // regardless of Type, so switching visibility alone would show current data.
            this.angleBoxToeCenterPointMin.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.ToeCenterPointMin);
            this.angleBoxToeCenterPointMax.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.ToeCenterPointMax);
            this.angleBoxTwinsteerMin.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.TwinSteerMin);
            this.angleBoxTwinSteerMax.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.TwinSteerMax);
            this.angleBoxCasterLeftMin.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.CasterLeftMin);
            this.angleBoxCasterLeftMax.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.CasterLeftMax);
            this.angleBoxCasterRightMin.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.CasterRightMin);
            this.angleBoxCasterRightMax.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.CasterRightMax);
            this.angleBoxKPILeftMin.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.KPILeftMin);
            this.angleBoxKPILeftMax.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.KPILeftMax);
            this.angleBoxKPIRightMin.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.KPIRightMin);
            this.angleBoxKPIRightMax.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.KPIRightMax);
            this.angleBoxMaxTurnLeftMin.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.MaxTurnLeftMin);
            this.angleBoxMaxTurnLeftMax.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.MaxTurnLeftMax);
            this.angleBoxMaxTurnRightMin.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.MaxTurnRightMin);
            this.angleBoxMaxTurnRightMax.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.MaxTurnRightMax);
            this.angleBoxTOOTLeft20Min.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.TOOTLeft20Min);
            this.angleBoxTOOTLeft20Max.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.TOOTLeft20Max);
            this.angleBoxTOOTRight20Min.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.TOOTRight20Min);
            this.angleBoxTOOTRight20Max.AngleValue = CALVENIA.Math.Angle.FromMillimetersPerMeter(axleType.TOOTRight20Max);           
        }
        /// <summary>
        /// Fetches IConfigurationService from ServiceManager and copies one configured unit onto
        /// each group of boxes. Toe center and twin steer share UnitTOE, and the TOOT boxes use
        /// UnitTOEOutOnTurn. A later configuration change does not reach the boxes until
        /// LoadAxleType runs again.
        /// </summary>
        private void SetDisplayUnit()
        {
            iconfigurationService =
                CALVENIA.HomeBase.Services.ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.IConfigurationService>();
            
            this.angleBoxToeCenterPointMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOE;
            this.angleBoxToeCenterPointMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOE;
            this.angleBoxTwinsteerMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOE;
            this.angleBoxTwinSteerMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOE;
            this.angleBoxCasterLeftMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;
            this.angleBoxCasterLeftMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;
            this.angleBoxCasterRightMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;
            this.angleBoxCasterRightMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;
            this.angleBoxKPILeftMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;
            this.angleBoxKPILeftMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;
            this.angleBoxKPIRightMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;
            this.angleBoxKPIRightMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;
            this.angleBoxMaxTurnLeftMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;
            this.angleBoxMaxTurnLeftMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;
            this.angleBoxMaxTurnRightMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;
            this.angleBoxMaxTurnRightMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;
            this.angleBoxTOOTLeft20Min.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            this.angleBoxTOOTLeft20Max.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            this.angleBoxTOOTRight20Min.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            this.angleBoxTOOTRight20Max.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            
        }
        /// <summary>
        /// Wired to btnClose.Click in InitializeComponent.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reloads the title and caption texts from the resource strings for the current language.
        /// </summary>
        private void FormAxelAngleDisabled_LanguageChanged(object sender, EventArgs e)
        {

            this.visualExtender1.GetTitle(this).TitleText = CALVENIA.HomeBase.Resources.Strings.Dialog_AxelCriteriaSteeringTitle;            
            this.labelCaster.Text = CALVENIA.HomeBase.Resources.Strings.Caster;
            this.labelKPI.Text = CALVENIA.HomeBase.Resources.Strings.KPI;
            this.labelMaxTurn.Text = CALVENIA.HomeBase.Resources.Strings.MaxTurn;
            this.labelTOOT.Text = CALVENIA.HomeBase.Resources.Strings.Toot20;
            this.labelMin1.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_AxelCriteriaLabelMin;
            // The second and third Min labels copy labelMin1, so labelMin1 must be assigned first;
            // the Max labels follow the same chain from labelMax1.
            this.labelMin2.Text = this.labelMin1.Text;
            this.labelMin3.Text = this.labelMin2.Text;
            this.labelMax1.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_AxelCriteriaLabelMax;
            this.labelMax2.Text = this.labelMax1.Text;
            this.labelMax3.Text = this.labelMax2.Text;
            this.btnClose.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_ErrorClose;
            // Joins the side word and the lowercased wheel word with a space. For example, "Left"
            // and "Wheel" give "Left wheel". ToLower uses the current culture.
            this.labelLeftWheel.Text = CALVENIA.HomeBase.Resources.Strings.Left +" "+ CALVENIA.HomeBase.Resources.Strings.Wheel.ToLower();
            this.labelRightWheel.Text = CALVENIA.HomeBase.Resources.Strings.Right +" "+ CALVENIA.HomeBase.Resources.Strings.Wheel.ToLower();

        }
    }
}
