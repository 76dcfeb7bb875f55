/*
 * Lets the user edit ten min/max tolerance pairs of one axle type, shown as twenty angle boxes
 * that hold values in millimetres per metre and display them in configured units. Construction
 * creates the controls and hooks every box to one form-level change event. The caller then passes
 * an AxleType to LoadAxleType, which picks the toe or twin-steer view, applies display units from
 * the configuration service and fills the boxes. Pressing OK runs IsValid over every pair, then
 * SaveData writes all boxes back into the held AxleType, which ReturnAxleType hands out. Cancel
 * closes without writing, and a language change refreshes the fixed texts from resources.
 */
using CALVENIA.HomeBase.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;

namespace CALVENIA.HomeBase
{
    public partial class FormAxleAngles : FormBaseCriteria, IObserver
    {
        /// <summary>
        /// Raised on every text change in any of the twenty angle boxes, including the hidden toe
        /// or twin-steer pair, so listeners see edits before OK is pressed.
        /// </summary>
        public event EventHandler FormAxleAngleBoxValueChangedEventHandler;
        /// <summary>
        /// Set only in LoadAxleType and read by SaveData and ReturnAxleType. It stays null until
        /// LoadAxleType runs, so the caller must load an axle before showing the dialog. Otherwise
        /// a valid OK reaches SaveData with nothing to write into, and ReturnAxleType returns null.
        /// </summary>
        AxleType axleType;
        /// <summary>
        /// Fetched again from ServiceManager on every SetDisplayUnit call and read nowhere else, so
        /// it reflects the service registered when the latest axle was loaded rather than when the
        /// form was built.
        /// </summary>
        IConfigurationService iconfigurationService;
        /// <summary>
        /// Sentinel in millimetres per metre for "no value". Where either box of a pair holds it,
        /// the min/max ordering check is skipped, and it is exempt from the lower range limit.
        /// Comparisons are exact double equality, so only this exact value counts.
        /// </summary>
        double NoValue = -100000;
        /// <summary>
        /// Only a sink for the read in each validation try block. The read forces any exception
        /// from AngleValue to surface there, where it becomes a "Not a valid number" error.
        /// </summary>
        private double testVar;
        #region Constructors
        /// <summary>
        /// Builds the controls and hooks their change forwarding. The owner constructor chains
        /// here, so both ways of creating the form end up with the same wiring, done once per
        /// instance.
        /// </summary>
        public FormAxleAngles()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the twenty AngleBox fields are only
            // assigned inside the designer code. Subscribing earlier would dereference null
            // fields.
            SubscribeAngleBoxTextChanged();
        }

        /// <summary>
        /// Attaches the one shared handler to the textChanged event of each of the twenty boxes,
        /// visible or hidden. It is meant to run once per instance. A second call would attach
        /// every handler again, and each text change would then raise the form event twice.
        /// </summary>
        private void SubscribeAngleBoxTextChanged()
        {
            // Caster boxes come first, but the order of subscription has no effect, since every
            // box calls the same handler with no per-box state.
            this.angleBoxCasterLeftMax.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxCasterLeftMin.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxCasterRightMax.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxCasterRightMin.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxKPILeftMax.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxKPILeftMin.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxKPIRightMax.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxKPIRightMin.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxMaxTurnLeftMax.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxMaxTurnLeftMin.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxMaxTurnRightMax.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxMaxTurnRightMin.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxToeCenterPointMax.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxToeCenterPointMin.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxTOOTLeft20Max.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxTOOTLeft20Min.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxTOOTRight20Max.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxTOOTRight20Min.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxTwinSteerMax.textChanged += new EventHandler(AngleBoxTextChanged);
            this.angleBoxTwinsteerMin.textChanged += new EventHandler(AngleBoxTextChanged);
        }

        /// <summary>
        /// Forwards every box edit as one form-level event. Listeners get the form as sender and
        /// cannot tell which box changed.
        /// </summary>
        private void AngleBoxTextChanged(object sender, EventArgs e)
        {
            // No event is raised when nobody has subscribed, so typing in the boxes has no effect
            // beyond the box itself until a listener is attached.
            if (FormAxleAngleBoxValueChangedEventHandler != null)
            {
                // A listener learns only that something changed. The AxleType handed out by
                // ReturnAxleType still holds the loaded values until OK passes validation and
                // SaveData runs.
                FormAxleAngleBoxValueChangedEventHandler(this, new EventArgs());        // Notify observers
            }
        }
        #endregion Constructors

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls exist and the change
        /// forwarding is attached before the owner is assigned.
        /// </summary>
        public FormAxleAngles(System.Windows.Forms.Form owner)
            : this()
        {
            // An owned form stays in front of its owner and is minimised and closed together with
            // it.
            this.Owner = owner;
        }

        /// <summary>
        /// Keeps a reference to the caller's AxleType. SaveData later writes into this same object,
        /// so the caller's instance changes only when OK passes validation.
        /// </summary>
        public void LoadAxleType(AxleType axleType)
        {
            // The axle number is appended to the label's current text and never reset, so the form
            // suits one LoadAxleType call. Example: the designer text "Axle no" with AxleNo 3
            // becomes "Axle no 3", and a second call would give "Axle no 3 3".
            this.axleType = axleType;

            // Type 0 shows the toe pair and type 1 the twin-steer pair. Any other value leaves the
            // designer state: toe boxes visible, twin-steer boxes and picture hidden, and the
            // label reading "Twinsteer".
            if (this.axleType.Type == 0) // Toe
            {
                //Set twinsteer values in hidden state and tabstop = 0
                this.angleBoxTwinsteerMin.Visible = false;
                this.angleBoxTwinSteerMax.Visible = false;
                // The hidden pair's TabIndex is set to 0 and the visible pair gets 1 and 2, so the
                // visible range is entered first. Both pairs share a screen position, and the
                // hidden pair is still loaded, validated and saved.
                this.angleBoxTwinsteerMin.TabIndex = 0;
                this.angleBoxTwinSteerMax.TabIndex = 0;

                //Set visible and set TestOrder
                this.angleBoxToeCenterPointMin.Visible = true;
                this.angleBoxToeCenterPointMax.Visible = true;
                // TabIndex 1 and 2 put the toe Min box first among the tab stops. The designer
                // starts the caster boxes at 3, so Tab continues from the toe Max box into the
                // caster row.
                this.angleBoxToeCenterPointMin.TabIndex = 1;
                this.angleBoxToeCenterPointMax.TabIndex = 2;

                //Label
                this.labelMixedToeTwin.Text = CALVENIA.HomeBase.Resources.Strings.ToeCenterPoint;
                // The two pictures sit almost on top of each other (designer locations 34,79 and
                // 35,79), so exactly one is made visible to match the pair being edited.
                this.pbToeCenter.Visible = true;
                this.pbTwinSteer.Visible = false;

            }
            // This is a separate if rather than else-if. Type cannot equal both 0 and 1, so at
            // most one of the two blocks runs for any axle.
            if (this.axleType.Type == 1) // Twinsteer
            {
                //Set toecentepoint values in hidden state and tabstop = 0
                this.angleBoxToeCenterPointMin.Visible = false;
                // Mirror of the toe block. The twin-steer pair occupies the same screen positions
                // as the toe pair (235,79 and 389,79), so hiding the toe pair keeps the two pairs
                // from overlapping.
                this.angleBoxToeCenterPointMax.Visible = false;
                this.angleBoxToeCenterPointMin.TabIndex = 0;
                this.angleBoxToeCenterPointMax.TabIndex = 0;

                //Set visible and set TestOrder
                this.angleBoxTwinsteerMin.Visible = true;
                this.angleBoxTwinSteerMax.Visible = true;
                // The twin-steer boxes take over TabIndex 1 and 2 from their designer values 38
                // and 39. This places them first in the tab order, ahead of the caster boxes at 3.
                this.angleBoxTwinsteerMin.TabIndex = 1;
                this.angleBoxTwinSteerMax.TabIndex = 2;
                this.labelMixedToeTwin.Text = CALVENIA.HomeBase.Resources.Strings.Twinsteer;

                //Picture
                this.pbTwinSteer.Visible = true;
                this.pbToeCenter.Visible = false;
            }
            //Load values
            this.lblAxleNo.Text = lblAxleNo.Text + " " + axleType.AxleNo;

            // Display units are applied before the values are assigned. Values are always held in
            // millimetres per metre and only shown in the configured unit.
            SetDisplayUnit();

            // Stored axle values are in millimetres per metre. They are wrapped as Angle here and
            // converted back in SaveData, so no unit conversion ever reaches AxleType.
            angleBoxToeCenterPointMin.AngleValue = (Angle.FromMillimetersPerMeter(axleType.ToeCenterPointMin));
            // Both the active and the inactive pair are filled from the axle. The hidden pair
            // therefore holds its stored values, and SaveData writes those back unless its text
            // was changed.
            angleBoxToeCenterPointMax.AngleValue = (Angle.FromMillimetersPerMeter(axleType.ToeCenterPointMax));
            angleBoxTwinsteerMin.AngleValue = (Angle.FromMillimetersPerMeter(axleType.TwinSteerMin));
            angleBoxTwinSteerMax.AngleValue = (Angle.FromMillimetersPerMeter(axleType.TwinSteerMax));

            // Caster, KPI, max turn and TOOT follow, each in the order left Min, left Max, right
            // Min, right Max. Every box is paired with the AxleType property of the same name, and
            // SaveData reads the same pairs back.
            angleBoxCasterLeftMin.AngleValue = (Angle.FromMillimetersPerMeter(axleType.CasterLeftMin));
            angleBoxCasterLeftMax.AngleValue = (Angle.FromMillimetersPerMeter(axleType.CasterLeftMax));
            angleBoxCasterRightMin.AngleValue = (Angle.FromMillimetersPerMeter(axleType.CasterRightMin));
            angleBoxCasterRightMax.AngleValue = (Angle.FromMillimetersPerMeter(axleType.CasterRightMax));

            // KPI values are loaded with the same conversion as caster. None of the stored values
            // is checked or adjusted here, so an out-of-range value appears as loaded and is only
            // caught when OK is pressed.
            angleBoxKPILeftMin.AngleValue = (Angle.FromMillimetersPerMeter(axleType.KPILeftMin));
            angleBoxKPILeftMax.AngleValue = (Angle.FromMillimetersPerMeter(axleType.KPILeftMax));
            angleBoxKPIRightMin.AngleValue = (Angle.FromMillimetersPerMeter(axleType.KPIRightMin));
            angleBoxKPIRightMax.AngleValue = (Angle.FromMillimetersPerMeter(axleType.KPIRightMax));

            // Max turn values are also loaded unchecked. Whether a stored value equals NoValue is
            // only looked at later, in IsValid and AngleInRange.
            angleBoxMaxTurnLeftMin.AngleValue = (Angle.FromMillimetersPerMeter(axleType.MaxTurnLeftMin));
            angleBoxMaxTurnLeftMax.AngleValue = (Angle.FromMillimetersPerMeter(axleType.MaxTurnLeftMax));
            angleBoxMaxTurnRightMin.AngleValue = (Angle.FromMillimetersPerMeter(axleType.MaxTurnRightMin));
            angleBoxMaxTurnRightMax.AngleValue = (Angle.FromMillimetersPerMeter(axleType.MaxTurnRightMax));

            // TOOT left and right close the load. They match the TOOT boxes at the bottom of each
            // wheel column in the designer layout, at height 427.
            angleBoxTOOTLeft20Min.AngleValue = (Angle.FromMillimetersPerMeter(axleType.TOOTLeft20Min));
            angleBoxTOOTLeft20Max.AngleValue = (Angle.FromMillimetersPerMeter(axleType.TOOTLeft20Max));
            angleBoxTOOTRight20Min.AngleValue = (Angle.FromMillimetersPerMeter(axleType.TOOTRight20Min));
            angleBoxTOOTRight20Max.AngleValue = (Angle.FromMillimetersPerMeter(axleType.TOOTRight20Max));
        }

        /// <summary>
        /// Reads the configuration service on each call and gives each group of four boxes its
        /// configured unit. The designer units, such as DegreesMinutes on the caster max boxes, are
        /// always overwritten here.
        /// </summary>
        private void SetDisplayUnit()
        {
            // Resolved here, at load time, rather than in the constructor, so the units follow the
            // configuration as it stands when an axle is loaded.
            iconfigurationService = ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.IConfigurationService>();
            // UnitTOE serves both the toe pair and the twin-steer pair, so the shared positions
            // show the same unit whichever pair is visible.
            angleBoxToeCenterPointMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOE;
            angleBoxToeCenterPointMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOE;
            angleBoxTwinsteerMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOE;
            angleBoxTwinSteerMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOE;

            // All four caster boxes take UnitCaster, so Min and Max always show in one unit. In
            // the designer, the Max boxes have a different unit and a wider 147-pixel size than
            // the 98-pixel Min boxes.
            angleBoxCasterLeftMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;
            angleBoxCasterLeftMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;
            angleBoxCasterRightMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;
            angleBoxCasterRightMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;

            angleBoxKPILeftMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;
            angleBoxKPILeftMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;
            angleBoxKPIRightMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;
            angleBoxKPIRightMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;

            angleBoxMaxTurnLeftMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;
            angleBoxMaxTurnLeftMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;
            angleBoxMaxTurnRightMin.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;
            angleBoxMaxTurnRightMax.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;

            // Each quantity reads its own configuration entry. The five groups (toe with twin
            // steer, caster, KPI, max turn and TOOT) can therefore each show a different unit on
            // the same form.
            angleBoxTOOTLeft20Min.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            angleBoxTOOTLeft20Max.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            angleBoxTOOTRight20Min.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            angleBoxTOOTRight20Max.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
        }

        /// <summary>
        /// Returns the same instance given to LoadAxleType. After a successful OK it holds the
        /// edited values; after Cancel it holds the loaded ones.
        /// </summary>
        public AxleType ReturnAxleType()
        {
            // The caller has to check DialogResult to know whether SaveData ran, because the
            // object alone does not show whether it was edited.
            return this.axleType;
        }

        /// <summary>
        /// The dialog closes with OK only when every pair validates. Otherwise it stays open with
        /// error icons set, and nothing is written to the axle.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // IsValid also clears or sets every error icon. Pressing OK after corrections removes
            // the icons on fixed boxes and adds new ones where needed.
            if (IsValid())
            {
                // Reached only when every box could be read and lies within ±1570 millimetres per
                // metre or equals NoValue, and every pair with two real values has Max strictly
                // above Min.
                SaveData();

                // Setting DialogResult ends a modal ShowDialog call with OK. Close is also called,
                // which is what closes the form when it was shown without ShowDialog.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Copies all twenty boxes back, including the hidden toe or twin-steer pair, so values
        /// loaded for the inactive pair are written back as well.
        /// </summary>
        private void SaveData()
        {
            // Every property is overwritten, even when its box was never edited. A value that only
            // passed through the box is written back as the box reports it.
            axleType.ToeCenterPointMin = angleBoxToeCenterPointMin.AngleValue.MillimetersPerMeter;
            axleType.ToeCenterPointMax = angleBoxToeCenterPointMax.AngleValue.MillimetersPerMeter;
            axleType.TwinSteerMin = angleBoxTwinsteerMin.AngleValue.MillimetersPerMeter;
            axleType.TwinSteerMax = angleBoxTwinSteerMax.AngleValue.MillimetersPerMeter;

            // Caster, KPI, TOOT and max turn are written as left Min, left Max, right Min, right
            // Max. These are the same pairs that IsValid checked, Max first and then Min.
            axleType.CasterLeftMin = angleBoxCasterLeftMin.AngleValue.MillimetersPerMeter;
            axleType.CasterLeftMax = angleBoxCasterLeftMax.AngleValue.MillimetersPerMeter;
            axleType.CasterRightMin = angleBoxCasterRightMin.AngleValue.MillimetersPerMeter;
            axleType.CasterRightMax = angleBoxCasterRightMax.AngleValue.MillimetersPerMeter;

            axleType.KPILeftMin = angleBoxKPILeftMin.AngleValue.MillimetersPerMeter;
            axleType.KPILeftMax = angleBoxKPILeftMax.AngleValue.MillimetersPerMeter;
            axleType.KPIRightMin = angleBoxKPIRightMin.AngleValue.MillimetersPerMeter;
            axleType.KPIRightMax = angleBoxKPIRightMax.AngleValue.MillimetersPerMeter;

            // TOOT is saved before max turn here, while LoadAxleType loads max turn first. The
            // order has no effect because each line writes a different property.
            axleType.TOOTLeft20Min = angleBoxTOOTLeft20Min.AngleValue.MillimetersPerMeter;
            axleType.TOOTLeft20Max = angleBoxTOOTLeft20Max.AngleValue.MillimetersPerMeter;
            axleType.TOOTRight20Min = angleBoxTOOTRight20Min.AngleValue.MillimetersPerMeter;
            axleType.TOOTRight20Max = angleBoxTOOTRight20Max.AngleValue.MillimetersPerMeter;

            axleType.MaxTurnLeftMin = angleBoxMaxTurnLeftMin.AngleValue.MillimetersPerMeter;
            axleType.MaxTurnLeftMax = angleBoxMaxTurnLeftMax.AngleValue.MillimetersPerMeter;
            axleType.MaxTurnRightMin = angleBoxMaxTurnRightMin.AngleValue.MillimetersPerMeter;
            axleType.MaxTurnRightMax = angleBoxMaxTurnRightMax.AngleValue.MillimetersPerMeter;
        }

        /// <summary>
        /// Checks the pairs in a fixed order: toe, twin-steer, caster left/right, KPI left/right,
        /// toe-out on turn left/right, max turn left/right. All checks run even after a failure, so
        /// every bad box gets its own error icon in one pass.
        /// </summary>
        private bool IsValid()
        {
            // Starts true and is only ever set to false. Nothing sets it back, so one failure
            // anywhere makes the final result false.
            bool returnValue = true;
            // Each box's error is cleared before its check, so an icon left from an earlier OK
            // attempt does not persist after the value is corrected.
            errorProvider1.SetError(angleBoxToeCenterPointMax, "");
            // The read and the range check share one try block. When reading AngleValue throws,
            // only "Not a valid number" is set, and AngleInRange is never reached for that box.
            try
            {
                testVar = angleBoxToeCenterPointMax.AngleValue.MillimetersPerMeter;
                // An out-of-range value sets its own error inside AngleInRange. Here it only makes
                // the overall result false.
                if (!AngleInRange(angleBoxToeCenterPointMax)) returnValue = false;
            }
            catch
            {
                // The icon is placed to the right of the box, and the padding of -5 pulls it 5
                // pixels in toward the control. Every error in this method uses that same
                // placement.
                errorProvider1.SetIconAlignment(angleBoxToeCenterPointMax, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxToeCenterPointMax, -5);
                // The message is stored per control, so it replaces any earlier text on this box,
                // such as an old "Angle too large".
                errorProvider1.SetError(angleBoxToeCenterPointMax, "Not a valid number");
                returnValue = false;
            }

            // The Min box goes through the same clear, read and range steps as the Max box. Its
            // errors are set independently, so both boxes of a pair can show icons at once.
            errorProvider1.SetError(angleBoxToeCenterPointMin, "");
            try
            {
                // The catch below has no exception type, so any exception from reading AngleValue,
                // whatever its kind, counts as invalid input for this box.
                testVar = angleBoxToeCenterPointMin.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxToeCenterPointMin)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxToeCenterPointMin, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxToeCenterPointMin, -5);
                errorProvider1.SetError(angleBoxToeCenterPointMin, "Not a valid number");
                returnValue = false;
            }

            // The ordering check runs only while every check so far has passed. A failure in any
            // earlier pair also skips the min/max comparison of all later pairs until that failure
            // is corrected.
            if (returnValue)
            {
                // A pair is compared only when both sides hold real values. A pair with one side
                // at NoValue passes ordering.
                if (angleBoxToeCenterPointMax.AngleValue.MillimetersPerMeter != NoValue)
                {
                    // When either side holds NoValue, the comparison is skipped. The Max box then
                    // stays free of errors, since its range check already passed and cleared it.
                    if (angleBoxToeCenterPointMin.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        // The error is placed on the Max box in both cases. Example: min 2.0 and
                        // max 1.5 gives "Maximum lower than minimum", and min 2.0 with max 2.0
                        // gives "Maximum is the same as Minimum", so a range must have positive
                        // width.
                        if (this.angleBoxToeCenterPointMax.AngleValue.MillimetersPerMeter < this.angleBoxToeCenterPointMin.AngleValue.MillimetersPerMeter)
                        {
                            // The pair's ordering error always lands on the Max box. The Min box
                            // shows nothing, even when the Min value is the one to correct.
                            errorProvider1.SetIconAlignment(angleBoxToeCenterPointMax, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxToeCenterPointMax, -5);
                            // Example: Min 3.0 and Max 2.5 gives this message. Swapping the two
                            // values clears it on the next OK.
                            errorProvider1.SetError(angleBoxToeCenterPointMax, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (angleBoxToeCenterPointMax.AngleValue.MillimetersPerMeter == angleBoxToeCenterPointMin.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxToeCenterPointMax, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxToeCenterPointMax, -5);
                                // The test is exact double equality, so two values that differ
                                // only slightly are not equal here and pass as a valid range.
                                errorProvider1.SetError(angleBoxToeCenterPointMax, "Maximum is the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                // Clears only the Max box. The Min box was already cleared by its
                                // own range check above.
                                errorProvider1.SetError(angleBoxToeCenterPointMax, "");
                            }
                    }
                }
            }

            // The twin-steer pair is checked the same way whether or not it is visible. Its stored
            // values take part in the result on a toe axle too, and the toe pair does on a
            // twin-steer axle.
            errorProvider1.SetError(angleBoxTwinSteerMax, "");
            try
            {
                testVar = angleBoxTwinSteerMax.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxTwinSteerMax)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxTwinSteerMax, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxTwinSteerMax, -5);
                errorProvider1.SetError(angleBoxTwinSteerMax, "Not a valid number");
                returnValue = false;
            }
            errorProvider1.SetError(angleBoxTwinsteerMin, "");
            try
            {
                testVar = angleBoxTwinsteerMin.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxTwinsteerMin)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxTwinsteerMin, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxTwinsteerMin, -5);
                errorProvider1.SetError(angleBoxTwinsteerMin, "Not a valid number");
                returnValue = false;
            }
            // This gate also reflects the toe results. If the toe pair failed, the twin-steer
            // ordering is not compared on this pass, even when its own boxes are fine.
            if (returnValue)
            {
                if (angleBoxTwinSteerMax.AngleValue.MillimetersPerMeter != NoValue)
                {
                    if (angleBoxTwinsteerMin.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        // Max must be strictly greater than Min. Example: Min -0.5 and Max 0.5
                        // passes and clears the Max error, while Min 1.0 and Max 0.5 sets "Maximum
                        // lower than minimum".
                        if (this.angleBoxTwinSteerMax.AngleValue.MillimetersPerMeter < this.angleBoxTwinsteerMin.AngleValue.MillimetersPerMeter)
                        {
                            errorProvider1.SetIconAlignment(angleBoxTwinSteerMax, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxTwinSteerMax, -5);
                            errorProvider1.SetError(angleBoxTwinSteerMax, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (angleBoxTwinSteerMax.AngleValue.MillimetersPerMeter == angleBoxTwinsteerMin.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxTwinSteerMax, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxTwinSteerMax, -5);
                                errorProvider1.SetError(angleBoxTwinSteerMax, "Maximum is the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                errorProvider1.SetError(angleBoxTwinSteerMax, "");
                            }
                    }
                }
            }

            // Caster left and right are separate pairs, each with its own range and ordering
            // checks. The left pair is checked completely before the right pair starts.
            errorProvider1.SetError(angleBoxCasterLeftMax, "");
            try
            {
                testVar = angleBoxCasterLeftMax.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxCasterLeftMax)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxCasterLeftMax, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxCasterLeftMax, -5);
                errorProvider1.SetError(angleBoxCasterLeftMax, "Not a valid number");
                returnValue = false;
            }
            errorProvider1.SetError(angleBoxCasterLeftMin, "");
            try
            {
                testVar = angleBoxCasterLeftMin.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxCasterLeftMin)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxCasterLeftMin, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxCasterLeftMin, -5);
                errorProvider1.SetError(angleBoxCasterLeftMin, "Not a valid number");
                returnValue = false;
            }
            if (returnValue)
            {
                // Both sides are read again here rather than taken from testVar, which only ever
                // holds the last value read.
                if (angleBoxCasterLeftMax.AngleValue.MillimetersPerMeter != NoValue)
                {
                    if (angleBoxCasterLeftMin.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        if (this.angleBoxCasterLeftMax.AngleValue.MillimetersPerMeter < this.angleBoxCasterLeftMin.AngleValue.MillimetersPerMeter)
                        {
                            errorProvider1.SetIconAlignment(angleBoxCasterLeftMax, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxCasterLeftMax, -5);
                            errorProvider1.SetError(angleBoxCasterLeftMax, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (angleBoxCasterLeftMax.AngleValue.MillimetersPerMeter == angleBoxCasterLeftMin.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxCasterLeftMax, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxCasterLeftMax, -5);
                                errorProvider1.SetError(angleBoxCasterLeftMax, "Maximum is the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                errorProvider1.SetError(angleBoxCasterLeftMax, "");
                            }
                    }
                }
            }
            // Caster right repeats the left-side steps on its own boxes. A problem on the left
            // stops only the ordering comparison here, not the range checks.
            errorProvider1.SetError(angleBoxCasterRightMax, "");
            try
            {
                testVar = angleBoxCasterRightMax.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxCasterRightMax)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxCasterRightMax, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxCasterRightMax, -5);
                errorProvider1.SetError(angleBoxCasterRightMax, "Not a valid number");
                returnValue = false;
            }
            errorProvider1.SetError(angleBoxCasterRightMin, "");
            try
            {
                testVar = angleBoxCasterRightMin.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxCasterRightMin)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxCasterRightMin, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxCasterRightMin, -5);
                errorProvider1.SetError(angleBoxCasterRightMin, "Not a valid number");
                returnValue = false;
            }
            if (returnValue)
            {
                if (angleBoxCasterRightMax.AngleValue.MillimetersPerMeter != NoValue)
                {
                    if (angleBoxCasterRightMin.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        if (this.angleBoxCasterRightMax.AngleValue.MillimetersPerMeter < this.angleBoxCasterRightMin.AngleValue.MillimetersPerMeter)
                        {
                            errorProvider1.SetIconAlignment(angleBoxCasterRightMax, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxCasterRightMax, -5);
                            errorProvider1.SetError(angleBoxCasterRightMax, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (angleBoxCasterRightMax.AngleValue.MillimetersPerMeter == angleBoxCasterRightMin.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxCasterRightMax, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxCasterRightMax, -5);
                                errorProvider1.SetError(angleBoxCasterRightMax, "Maximum is the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                errorProvider1.SetError(angleBoxCasterRightMax, "");
                            }
                    }
                }
            }

            // KPI pairs follow the caster pattern: range checks for Max and then Min, then an
            // ordering comparison gated on every earlier result.
            errorProvider1.SetError(angleBoxKPILeftMax, "");
            try
            {
                testVar = angleBoxKPILeftMax.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxKPILeftMax)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxKPILeftMax, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxKPILeftMax, -5);
                errorProvider1.SetError(angleBoxKPILeftMax, "Not a valid number");
                returnValue = false;
            }
            errorProvider1.SetError(angleBoxKPILeftMin, "");
            try
            {
                testVar = angleBoxKPILeftMin.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxKPILeftMin)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxKPILeftMin, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxKPILeftMin, -5);
                errorProvider1.SetError(angleBoxKPILeftMin, "Not a valid number");
                returnValue = false;
            }
            if (returnValue)
            {
                if (angleBoxKPILeftMax.AngleValue.MillimetersPerMeter != NoValue)
                {
                    if (angleBoxKPILeftMin.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        if (this.angleBoxKPILeftMax.AngleValue.MillimetersPerMeter < this.angleBoxKPILeftMin.AngleValue.MillimetersPerMeter)
                        {
                            errorProvider1.SetIconAlignment(angleBoxKPILeftMax, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxKPILeftMax, -5);
                            errorProvider1.SetError(angleBoxKPILeftMax, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (angleBoxKPILeftMax.AngleValue.MillimetersPerMeter == angleBoxKPILeftMin.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxKPILeftMax, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxKPILeftMax, -5);
                                errorProvider1.SetError(angleBoxKPILeftMax, "Maximum is the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                errorProvider1.SetError(angleBoxKPILeftMax, "");
                            }
                    }
                }
            }

            // KPI right runs its range checks even when KPI left or any earlier pair failed. Its
            // own "Angle too large" or "Not a valid number" icons still appear.
            errorProvider1.SetError(angleBoxKPIRightMax, "");
            try
            {
                testVar = angleBoxKPIRightMax.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxKPIRightMax)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxKPIRightMax, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxKPIRightMax, -5);
                errorProvider1.SetError(angleBoxKPIRightMax, "Not a valid number");
                returnValue = false;
            }
            errorProvider1.SetError(angleBoxKPIRightMin, "");
            try
            {
                testVar = angleBoxKPIRightMin.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxKPIRightMin)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxKPIRightMin, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxKPIRightMin, -5);
                errorProvider1.SetError(angleBoxKPIRightMin, "Not a valid number");
                returnValue = false;
            }
            if (returnValue)
            {
                if (angleBoxKPIRightMax.AngleValue.MillimetersPerMeter != NoValue)
                {
                    if (angleBoxKPIRightMin.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        if (this.angleBoxKPIRightMax.AngleValue.MillimetersPerMeter < this.angleBoxKPIRightMin.AngleValue.MillimetersPerMeter)
                        {
                            errorProvider1.SetIconAlignment(angleBoxKPIRightMax, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxKPIRightMax, -5);
                            errorProvider1.SetError(angleBoxKPIRightMax, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (angleBoxKPIRightMax.AngleValue.MillimetersPerMeter == angleBoxKPIRightMin.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxKPIRightMax, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxKPIRightMax, -5);
                                errorProvider1.SetError(angleBoxKPIRightMax, "Maximum is the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                errorProvider1.SetError(angleBoxKPIRightMax, "");
                            }
                    }
                }
            }

            // TOOT pairs are checked before the max turn pairs here, while the designer tab order
            // puts max turn first. The order of checks only matters for which later ordering
            // comparisons a failure suppresses.
            errorProvider1.SetError(angleBoxTOOTLeft20Max, "");
            try
            {
                testVar = angleBoxTOOTLeft20Max.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxTOOTLeft20Max)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxTOOTLeft20Max, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxTOOTLeft20Max, -5);
                errorProvider1.SetError(angleBoxTOOTLeft20Max, "Not a valid number");
                returnValue = false;
            }
            errorProvider1.SetError(angleBoxTOOTLeft20Min, "");
            try
            {
                testVar = angleBoxTOOTLeft20Min.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxTOOTLeft20Min)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxTOOTLeft20Min, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxTOOTLeft20Min, -5);
                errorProvider1.SetError(angleBoxTOOTLeft20Min, "Not a valid number");
                returnValue = false;
            }
            if (returnValue)
            {
                if (angleBoxTOOTLeft20Max.AngleValue.MillimetersPerMeter != NoValue)
                {
                    if (angleBoxTOOTLeft20Min.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        if (this.angleBoxTOOTLeft20Max.AngleValue.MillimetersPerMeter < this.angleBoxTOOTLeft20Min.AngleValue.MillimetersPerMeter)
                        {
                            errorProvider1.SetIconAlignment(angleBoxTOOTLeft20Max, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxTOOTLeft20Max, -5);
                            errorProvider1.SetError(angleBoxTOOTLeft20Max, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (this.angleBoxTOOTLeft20Max.AngleValue.MillimetersPerMeter == this.angleBoxTOOTLeft20Min.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxTOOTLeft20Max, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxTOOTLeft20Max, -5);
                                // This message text differs from the other "Maximum is the same as
                                // Minimum" messages.
                                errorProvider1.SetError(angleBoxTOOTLeft20Max, "Maximum the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                errorProvider1.SetError(angleBoxTOOTLeft20Max, "");
                            }
                    }
                }
            }
            errorProvider1.SetError(angleBoxTOOTRight20Max, "");
            try
            {
                testVar = angleBoxTOOTRight20Max.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxTOOTRight20Max)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxTOOTRight20Max, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxTOOTRight20Max, -5);
                errorProvider1.SetError(angleBoxTOOTRight20Max, "Not a valid number");
                returnValue = false;
            }
            errorProvider1.SetError(angleBoxTOOTRight20Min, "");
            try
            {
                testVar = angleBoxTOOTRight20Min.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxTOOTRight20Min)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxTOOTRight20Min, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxTOOTRight20Min, -5);
                errorProvider1.SetError(angleBoxTOOTRight20Min, "Not a valid number");
                returnValue = false;
            }
            if (returnValue)
            {
                if (angleBoxTOOTRight20Max.AngleValue.MillimetersPerMeter != NoValue)
                {
                    if (angleBoxTOOTRight20Min.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        if (this.angleBoxTOOTRight20Max.AngleValue.MillimetersPerMeter < this.angleBoxTOOTRight20Min.AngleValue.MillimetersPerMeter)
                        {
                            errorProvider1.SetIconAlignment(angleBoxTOOTRight20Max, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxTOOTRight20Max, -5);
                            errorProvider1.SetError(angleBoxTOOTRight20Max, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (angleBoxTOOTRight20Max.AngleValue.MillimetersPerMeter == angleBoxTOOTRight20Min.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxTOOTRight20Max, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxTOOTRight20Max, -5);
                                errorProvider1.SetError(angleBoxTOOTRight20Max, "Maximum is the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                errorProvider1.SetError(angleBoxTOOTRight20Max, "");
                            }
                    }
                }
            }

            // Max turn pairs come last. Because the ordering gates depend on all earlier results,
            // their min/max comparisons run only once every earlier pair is fully valid.
            errorProvider1.SetError(angleBoxMaxTurnLeftMax, "");
            try
            {
                testVar = angleBoxMaxTurnLeftMax.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxMaxTurnLeftMax)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxMaxTurnLeftMax, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxMaxTurnLeftMax, -5);
                errorProvider1.SetError(angleBoxMaxTurnLeftMax, "Not a valid number");
                returnValue = false;
            }
            errorProvider1.SetError(angleBoxMaxTurnLeftMin, "");
            try
            {
                testVar = angleBoxMaxTurnLeftMin.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxMaxTurnLeftMin)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxMaxTurnLeftMin, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxMaxTurnLeftMin, -5);
                errorProvider1.SetError(angleBoxMaxTurnLeftMin, "Not a valid number");
                returnValue = false;
            }
            if (returnValue)
            {
                if (angleBoxMaxTurnLeftMax.AngleValue.MillimetersPerMeter != NoValue)
                {
                    if (angleBoxMaxTurnLeftMin.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        if (this.angleBoxMaxTurnLeftMax.AngleValue.MillimetersPerMeter < this.angleBoxMaxTurnLeftMin.AngleValue.MillimetersPerMeter)
                        {
                            errorProvider1.SetIconAlignment(angleBoxMaxTurnLeftMax, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxMaxTurnLeftMax, -5);
                            errorProvider1.SetError(angleBoxMaxTurnLeftMax, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (angleBoxMaxTurnLeftMax.AngleValue.MillimetersPerMeter == angleBoxMaxTurnLeftMin.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxMaxTurnLeftMax, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxMaxTurnLeftMax, -5);
                                errorProvider1.SetError(angleBoxMaxTurnLeftMax, "Maximum is the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                errorProvider1.SetError(angleBoxMaxTurnLeftMax, "");
                            }
                    }
                }
            }
            errorProvider1.SetError(angleBoxMaxTurnRightMax, "");
            try
            {
                testVar = angleBoxMaxTurnRightMax.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxMaxTurnRightMax)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxMaxTurnRightMax, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxMaxTurnRightMax, -5);
                errorProvider1.SetError(angleBoxMaxTurnRightMax, "Not a valid number");
                returnValue = false;
            }
            errorProvider1.SetError(angleBoxMaxTurnRightMin, "");
            try
            {
                testVar = angleBoxMaxTurnRightMin.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxMaxTurnRightMin)) returnValue = false;
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxMaxTurnRightMin, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxMaxTurnRightMin, -5);
                errorProvider1.SetError(angleBoxMaxTurnRightMin, "Not a valid number");
                returnValue = false;
            }
            // This is the last gate in the method. A max turn right ordering error only appears
            // when all other pairs and both max turn right boxes already pass.
            if (returnValue)
            {
                if (angleBoxMaxTurnRightMax.AngleValue.MillimetersPerMeter != NoValue)
                {
                    if (angleBoxMaxTurnRightMin.AngleValue.MillimetersPerMeter != NoValue)
                    {
                        if (this.angleBoxMaxTurnRightMax.AngleValue.MillimetersPerMeter < this.angleBoxMaxTurnRightMin.AngleValue.MillimetersPerMeter)
                        {
                            errorProvider1.SetIconAlignment(angleBoxMaxTurnRightMax, ErrorIconAlignment.MiddleRight);
                            errorProvider1.SetIconPadding(angleBoxMaxTurnRightMax, -5);
                            errorProvider1.SetError(angleBoxMaxTurnRightMax, "Maximum lower than minimum");
                            returnValue = false;
                        }
                        else
                            if (angleBoxMaxTurnRightMax.AngleValue.MillimetersPerMeter == angleBoxMaxTurnRightMin.AngleValue.MillimetersPerMeter)
                            {
                                errorProvider1.SetIconAlignment(angleBoxMaxTurnRightMax, ErrorIconAlignment.MiddleRight);
                                errorProvider1.SetIconPadding(angleBoxMaxTurnRightMax, -5);
                                errorProvider1.SetError(angleBoxMaxTurnRightMax, "Maximum is the same as Minimum");
                                returnValue = false;
                            }
                            else
                            {
                                errorProvider1.SetError(angleBoxMaxTurnRightMax, "");
                            }
                    }
                }
            }

            // True only when no box failed reading, range or ordering. Callers get a single
            // result, and the per-box reasons are available only as error icons.
            return returnValue;
        }

        /// <summary>
        /// Limits a box to ±1570 millimetres per metre and sets "Angle too large" on it otherwise.
        /// Because &amp;&amp; binds tighter than ||, the NoValue exemption only applies to the
        /// lower bound; any value above 1570 fails.
        /// </summary>
        private bool AngleInRange(Calvenia.Windows.Forms.AngleBox angleBoxChecked)
        {
            // Example: 1600 fails, -1600 fails, and -100000 (NoValue) passes.
            if (angleBoxChecked.AngleValue.MillimetersPerMeter > 1570 || angleBoxChecked.AngleValue.MillimetersPerMeter < -1570 && angleBoxChecked.AngleValue.MillimetersPerMeter != NoValue)
            {
                // The caller only sees the false return and folds it into its own result. The
                // message itself is stored on the checked box.
                errorProvider1.SetIconAlignment(angleBoxChecked, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxChecked, -5);
                errorProvider1.SetError(angleBoxChecked, "Angle too large");
                // Returning here skips the clearing step below, so the icon stays until this box
                // is checked again on the next OK.
                return false;
            }
            // Clears the error on success, so passing here also removes a stale "Angle too large"
            // icon.
            errorProvider1.SetError(angleBoxChecked, "");
            // Boundary values pass: exactly 1570 or -1570 is in range, because both comparisons
            // are strict.
            return true;
        }
        /// <summary>
        /// Closes without setting DialogResult and without calling SaveData, so the axle keeps its
        /// loaded values.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog and closed this way reports Cancel. The edits stay in
            // the boxes and never reach the axle.
            this.Close();
        }

        /// <summary>
        /// The method is empty, but the designer subscribes it to Load. Removing the method also
        /// requires removing that subscription.
        /// </summary>
        private void FormAxleAngles_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to panel3's Paint event. Width and height are reduced by one so the right and
        /// bottom edges fall inside the clip. Example: with a 2-pixel-wide clip the rectangle is 1
        /// pixel wide.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Pens.LightGray is a shared system pen, so it is neither created nor disposed here.
            // panel3 is the 2-pixel-wide, 330-pixel-high divider between the left and right wheel
            // columns, at x 548.
            e.Graphics.DrawRectangle(Pens.LightGray, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);

        }

        /// <summary>
        /// Rebuilds all visible texts from the resources when the language changes. The
        /// toe/twin-steer label and the axle number label are not touched here; they are set in
        /// LoadAxleType.
        /// </summary>
        private void FormAxleAngles_LanguageChanged(object sender, EventArgs e)
        {
            // Title and subtitle come from resources and replace the designer texts
            // "Specifications" and "Enter specifications".
            this.visualExtender1.GetTitle(this).TitleText = CALVENIA.HomeBase.Resources.Strings.Dialog_AxelCriteriaSteeringTitle;
            this.visualExtender1.GetTitle(this).SubtitleText = CALVENIA.HomeBase.Resources.Strings.Dialog_AxelCriteriaSteeringSubTitle;

            // Only the left column has row labels, at x 115, so one label per quantity names the
            // row for both wheels.
            labelCaster.Text = CALVENIA.HomeBase.Resources.Strings.Caster;
            labelKPI.Text = CALVENIA.HomeBase.Resources.Strings.KPI;
            labelMaxTurn.Text = CALVENIA.HomeBase.Resources.Strings.MaxTurn;
            labelTOOT.Text = CALVENIA.HomeBase.Resources.Strings.Toot20;

            labelMin1.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_AxelCriteriaLabelMin;
            // Each Min label copies the previous one, so all three always match the first resource
            // string. The Max labels below work the same way.
            labelMin2.Text = labelMin1.Text;
            labelMin3.Text = labelMin2.Text;

            labelMax1.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_AxelCriteriaLabelMax;
            labelMax2.Text = labelMax1.Text;
            labelMax3.Text = labelMax2.Text;


            // The OK and Cancel captions use the criteria-dialog resource strings. Their Click
            // handlers are wired in the designer and are not affected by the caption change.
            this.btnOk.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_AxelCriteriaButtonOK;
            this.btnCancel.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_AxelCriteriaButtonCancel;

            // The wheel word is lower-cased with the current culture and joined to the side word
            // with a single space, for example "Left wheel".
            labelLeftWheel.Text = CALVENIA.HomeBase.Resources.Strings.Left + " " + CALVENIA.HomeBase.Resources.Strings.Wheel.ToLower();
            // Same pattern as the left label. Both use the same lower-cased Wheel resource, so the
            // two labels differ only in the side word.
            labelRightWheel.Text = CALVENIA.HomeBase.Resources.Strings.Right + " " + CALVENIA.HomeBase.Resources.Strings.Wheel.ToLower();
            
        }
    }
}
