/*
 * Lets the user view and edit camber, caster, KPI, maximum turn and toe-out-on-turn for the left
 * and right wheels, beside a scrollable guide image. The constructor builds the scroll bars and
 * shows the first guide. It then sets units from the host configuration, fills the boxes through
 * GetAxleData, and trims the layout for rear axles. Every edit raises the local changed flag and
 * the controller's MeasuringInProgress, and the two TOOT entry boxes also recompute leftResult and
 * rightResult. Save validates all ten entry boxes through IsValid and AngleInRange, writes the
 * wheels and axle back, and raises laserAMMoreAnglesClosing. Focusing a box swaps the guide, and
 * SetImg, DisplayScrollBars and SetScrollBarValues then rescale the scroll bars.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Calvenia.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Interfaces;
using CALVENIA.Math;
using CALVENIA.LaserAM.Resources;
using CALVENIA.LaserAM.Properties;

namespace CALVENIA.LaserAM
{
    /// <summary>
    /// Share additional angles.
    /// </summary>
    public class LaserAMMoreAngles : UserControl
    {
        /// <summary>
        /// The panel edits either the measured or the adjusted record of the controller, as chosen
        /// by controller.SaveAgainstMeasure. Rear axles show camber only. The TOOT fields are
        /// entered as a turn angle and saved as 20 degrees minus that entry.
        /// </summary>
        ToolTip toolTipSaveAndExit = new ToolTip();
        /// <summary>
        /// Created in AddScrollBars as a child of the picture box. Its Value is the vertical pixel
        /// offset that HandleScroll uses when it redraws the guide image, and the mouse wheel moves
        /// it in steps of scrollToggleValue.
        /// </summary>
        VScrollBar vScrollBar;
        /// <summary>
        /// The horizontal counterpart of vScrollBar. Only dragging the bar moves it, because the
        /// mouse wheel handler changes the vertical bar alone.
        /// </summary>
        HScrollBar hScrollBar;
        /// <summary>
        /// Supplies the measured and adjusted wheel and axle records, the NoValue sentinel,
        /// SaveAgainstMeasure, the host services and the MeasuringInProgress flag that this panel
        /// sets on every edit.
        /// </summary>
        Controller controller;
        /// <summary>
        /// True if there being made changes. False ozherwise.
        /// </summary>
        bool changed = false;
        /// <summary>
        /// Filled by SetDisplayUnit, and only that method reads it.
        /// </summary>
        IConfigurationService iconfigurationService;
        /// <summary>
        /// Distance for one tick of the scroll wheel
        /// </summary>
        int scrollToggleValue = 26;
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="controller"></param>
        public LaserAMMoreAngles(Controller controller)
        {
            // Creates every control the later steps touch, so it has to come first. The AngleBox
            // textChanged handlers are not attached yet at this point.
            InitializeComponent();
            // Scroll bars must exist before SetImg, because SetImg resets vScrollBar.Value and
            // sizes the control from the scroll bar widths.
            AddScrollBars();
            // This runs before the controller is assigned, which works only because SetImg and the
            // scroll bar code never touch the controller.
            SetImg(Properties.Resources.CamberGuide);
            // From here on the controller is required. The event subscription, SetDisplayUnit,
            // GetAxleData, RearAxleDisplayChanges and CheckIfAdjustCanBeSaved all read it.
            this.controller = controller;
            // This handler is removed only through UnbindEvents, so the host must call
            // UnbindEvents when it drops the panel.
            this.controller.OnRadioButtonMeasureToggle += new EventHandler(controller_OnRadioButtonMeasureToggle);
            //Adjusting angleboxes to host's display unit
            SubscribeAngeboxTextChanged();
            // The units come from the host configuration. The units set in the designer are
            // replaced here and are never the ones shown at runtime.
            SetDisplayUnit();

            //Values for calculating TOOT20 (20 degrees)
            leftDisabled = CALVENIA.Math.Angle.FromMillimetersPerMeter(349.0658503988659);
            // Both sides use the same base, so equal entries on the left and the right give equal
            // results.
            rightDisabled = CALVENIA.Math.Angle.FromMillimetersPerMeter(349.0658503988659);
            // Both results start as NoValue. If neither GetAxleData nor an edit sets them, Save
            // writes NoValue for the TOOT fields.
            leftResult.MillimetersPerMeter = controller.NoValue;
            rightResult.MillimetersPerMeter = controller.NoValue;
            //Set indata

            formatData = new FormatData();
            changed = false;
            // This must run after formatData and the TOOT base values are set, because it uses
            // leftDisabled and rightDisabled to fill the TOOT boxes.
            GetAxleData();
            // This runs after GetAxleData, so rear axles still have caster, KPI, max turn and TOOT
            // loaded into hidden boxes, and those values are still validated and saved.
            RearAxleDisplayChanges();
            // This reads only the Measured record, whatever SaveAgainstMeasure is set to.
            CheckIfAdjustCanBeSaved();
            // This runs last and replaces the designer label texts with localized strings. Until
            // it runs, notValidNumber is still empty.
            LanguageChanged();
        }
        /// <summary>
        /// changes display angels when doing a measure/ adjust switch.
        /// </summary>
       void controller_OnRadioButtonMeasureToggle(object sender, EventArgs e)
        {
            // This reloads from whichever record SaveAgainstMeasure now points to. Any unsaved
            // edits in the boxes are discarded and changed is reset.
            GetAxleData();
        }
        
        /// <summary>
        /// Unbinds the event handlers.
        /// </summary>
        public void UnbindEvents()
        {
            // A new delegate built from the same instance and method compares equal to the one
            // added in the constructor, so this removes that subscription.
            controller.OnRadioButtonMeasureToggle -= new EventHandler(controller_OnRadioButtonMeasureToggle);
        }

        #endregion
        /// <summary>
        /// Called only from the constructor, so the labels keep the language that was current when
        /// the panel was built.
        /// </summary>
        private void LanguageChanged()
        {
            // Each label receives its text from Strings, so the designer Text values are seen only
            // at design time.
            lblCamber.Text = Strings.Camber;
            lblCaster.Text = Strings.Caster;
            lblKPI.Text = Strings.KPI;
            lblMaxTurn.Text = Strings.MaxTurn;
            lblTOOT20.Text = Strings.TOOT20;
            lblLeft.Text = Strings.Left;
            lblRight.Text = Strings.Right;
            lblHowTo.Text = Strings.HowToMeasure;
            // IsValid uses this cached text as the error message for boxes whose text cannot be
            // parsed.
            notValidNumber = Strings.NotValidNumber;
        }
        /// <summary>
        /// The check uses the Measured wheels and axle only. For steering types all ten values must
        /// equal NoValue, and for the rest both camber values must.
        /// </summary>
        private void CheckIfAdjustCanBeSaved()
        {
            // Axle types 0, 1 and 3 are treated as steering axles with all five angles. Any other
            // type is checked for camber only.
            switch (controller.AxleCriteria.AxleType)
            {
                case 0: //Front
                case 1: //Steer all conventional
                case 3: //Steer all special (If it's toyota A-axle)
                    // Every comparison must be true for the condition to hold. A single stored
                    // value other than NoValue makes it false.
                    if (controller.MeasuredLeftWheel.Camber == this.controller.NoValue &&
                        controller.MeasuredLeftWheel.Caster == this.controller.NoValue &&
                        controller.MeasuredLeftWheel.KPI == this.controller.NoValue &&
                        controller.MeasuredLeftWheel.ToeMaxTurn == this.controller.NoValue &&
                        controller.MeasuredRightWheel.Camber == this.controller.NoValue &&
                        controller.MeasuredRightWheel.Caster == this.controller.NoValue &&
                        controller.MeasuredRightWheel.KPI == this.controller.NoValue &&
                        controller.MeasuredRightWheel.ToeMaxTurn == this.controller.NoValue &&
                        controller.MeasuredAxle.Toot20Left == this.controller.NoValue &&
                        controller.MeasuredAxle.Toot20Right == this.controller.NoValue)
                    {
                    }
                    break;
                default: //rear
                    // For the rear case only the two camber values are compared.
                    if (controller.MeasuredLeftWheel.Camber == this.controller.NoValue &&
                        controller.MeasuredRightWheel.Camber == this.controller.NoValue)
                    {
                    }
                    break;
            }
        }
        /// <summary>
        /// Runs once, from the constructor. A later measure or adjust toggle reloads the values but
        /// does not return here, so the layout chosen at construction stays in place.
        /// </summary>
        private void RearAxleDisplayChanges()
        {
            // Types 4 and 5 keep the full layout here, although CheckIfAdjustCanBeSaved groups
            // them with the rear default.
            switch (controller.AxleCriteria.AxleType)
            {
                case 0: //Front
                case 1: //Steer all conventional
                case 3: //Steer all special (If it's toyota A-axle)
                case 4: //Trailer
                case 5: //Tag
                    break;
                // Only types outside 0, 1, 3, 4 and 5 reach this branch, for example type 2.
                default: //rear
                    // The rear camber image is narrower, so the box is resized and moved from its
                    // designer place at x = -10 to x = 10.
                    pictureBoxCamber.Image = Properties.Resources.jNSA_Camber_Left;

                    // The designer size is 74 by 42. The rear image gets 44 by 42.
                    pictureBoxCamber.Size = new Size(44, 42);
                    pictureBoxCamber.Location = new Point(10, 36);
                    // Each hidden box is also disabled, so it cannot take focus through Tab and
                    // its Enter handler cannot swap the guide image.
                    abCasterLeft.Visible = false;
                    abCasterLeft.Enabled = false;
                    abCasterRight.Visible = false;
                    abCasterRight.Enabled = false;
                    abKPILeft.Visible = false;
                    abKPILeft.Enabled = false;
                    abKPIRight.Visible = false;
                    abKPIRight.Enabled = false;
                    abMaxTurnLeft.Visible = false;
                    abMaxTurnLeft.Enabled = false;
                    abMaxTurnRight.Visible = false;
                    abMaxTurnRight.Enabled = false;
                    // The TOOT entry boxes are hidden as well. Their textChanged handlers stay
                    // attached, which keeps leftResult and rightResult tracking the loaded values.
                    angleboxTOOT20Left.Enabled = false;
                    angleboxTOOT20Left.Visible = false;
                    angleBoxTOOT20Right.Visible = false;
                    angleBoxTOOT20Right.Enabled = false;
                    // The two labels showing the fixed "20" of the subtraction are hidden together
                    // with the boxes they belong to.
                    labelLeftTootDisabled.Visible = false;
                    labelRightTootDisabled.Visible = false;
                    // The result boxes are hidden through Hide rather than Visible. Either way
                    // they still receive values from the TOOT handlers.
                    angleBoxLeftResult.Hide();
                    angleBoxRightResult.Hide();
                    labelEquals1.Visible = false;
                    labelEquals2.Visible = false;
                    labelSubtraction1.Visible = false;
                    labelSubtraction2.Visible = false;

                    // The small angle pictures next to the hidden rows are hidden too. Only the
                    // camber picture stays, with the rear image set above.
                    pictureBoxTOOTLeft.Visible = false;
                    pictureBoxTOOTRight.Visible = false;
                    pictureBoxCaster.Visible = false;
                    pictureBoxKPI.Visible = false;
                    pictureBoxMaxTurn.Visible = false;
                    pictureBoxTOOTLeft.Visible = false;

                    // lblCamber, lblLeft, lblRight and lblHowTo stay visible, because camber is
                    // still edited.
                    lblCaster.Visible = false;
                    lblKPI.Visible = false;
                    lblMaxTurn.Visible = false;
                    lblTOOT20.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// Gets a value indicating if the data has been changed.
        /// </summary>
        public bool Changed
        {
            // Reports edits made since the last load or the last successful Save with changes.
            // GetAxleData and Save both set it back to false.
            get { return this.changed; }
        }
        /// <summary>
        /// Adjusts the display units to the host's measure units.
        /// </summary>
        private void SetDisplayUnit()
        {
            // This assumes the host always registers IConfigurationService. A null service would
            // throw on the next line, inside the constructor.
            iconfigurationService = controller.Host.ServiceManager.Service<IConfigurationService>();
            // Only the displayed unit changes here. The AngleValue read and written elsewhere is
            // still converted to and from mm per meter, so stored data is unaffected.
            abCamberLeft.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCamber;
            abCamberRight.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCamber;
            abCasterLeft.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;
            abCasterRight.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitCaster;
            abKPILeft.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;
            abKPIRight.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitKPI;
            abMaxTurnLeft.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;
            abMaxTurnRight.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitMaxWheelTurn;
            angleboxTOOT20Left.DisplayUnit = CALVENIA.Math.AngleUnit.MillimetersPerMeter;
            angleBoxTOOT20Right.DisplayUnit = CALVENIA.Math.AngleUnit.MillimetersPerMeter;
            // The configured toe-out-on-turn unit replaces the mm/m set on the line above. The
            // result boxes use the same unit, so the entry and the result read alike.
            angleboxTOOT20Left.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            angleBoxTOOT20Right.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            angleBoxLeftResult.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;
            angleBoxRightResult.DisplayUnit = iconfigurationService.HomeBaseConfiguration.UnitTOEOutOnTurn;

        }
        /// <summary>
        /// Adding horizontal and vertical scrollbars.
        /// </summary>
        private void AddScrollBars()
        {
            // Called only from the constructor, so each panel has exactly one pair of bars.
            vScrollBar = new VScrollBar();
            hScrollBar = new HScrollBar();
            // The wheel handler is attached to panel2 rather than the picture box.
            // pictureBoxInstructionImg_MouseEnter focuses panel2 so that it receives wheel
            // messages.
            panel2.MouseWheel += new MouseEventHandler(hScrollBar_MouseWheel);
            // Docking places each bar on an edge of its parent, the picture box, and docking keeps
            // it there when the box is resized.
            vScrollBar.Dock = DockStyle.Right;
            hScrollBar.Dock = DockStyle.Bottom;
            // Both bars share HandleScroll, which reads both Values. Moving either bar redraws
            // with both offsets.
            vScrollBar.Scroll += new ScrollEventHandler(HandleScroll);
            hScrollBar.Scroll += new ScrollEventHandler(HandleScroll);
            // The bars are children of the picture box and dock to its right and bottom edges, so
            // they cover part of the image area instead of sitting beside it.
            pictureBoxInstructionImg.Controls.Add(vScrollBar);
            pictureBoxInstructionImg.Controls.Add(hScrollBar);
        }

        /// <summary>
        /// Get axle data and set it to the allowed size.
        /// </summary>
        void GetAxleData()
        {
            // Only the record selected by SaveAgainstMeasure is read. Every value is stored in mm
            // per meter and converted by the AngleBox to its display unit.
            if (controller.SaveAgainstMeasure)
            {
                // Each stored number is wrapped as an Angle in mm per meter. The TOOT checks below
                // rely on MillimetersPerMeter giving the stored number back, including NoValue.
                abCamberLeft.AngleValue = Angle.FromMillimetersPerMeter(controller.MeasuredLeftWheel.Camber);
                abCamberRight.AngleValue = Angle.FromMillimetersPerMeter(controller.MeasuredRightWheel.Camber);
                abCasterLeft.AngleValue = Angle.FromMillimetersPerMeter(controller.MeasuredLeftWheel.Caster);
                abCasterRight.AngleValue = Angle.FromMillimetersPerMeter(controller.MeasuredRightWheel.Caster);
                abKPILeft.AngleValue = Angle.FromMillimetersPerMeter(controller.MeasuredLeftWheel.KPI);
                abKPIRight.AngleValue = Angle.FromMillimetersPerMeter(controller.MeasuredRightWheel.KPI);
                abMaxTurnLeft.AngleValue = Angle.FromMillimetersPerMeter(controller.MeasuredLeftWheel.ToeMaxTurn);
                abMaxTurnRight.AngleValue = Angle.FromMillimetersPerMeter(controller.MeasuredRightWheel.ToeMaxTurn);
                // The stored TOOT value is the result (20 degrees minus the entry), so the entry
                // is rebuilt as 20 degrees minus the stored value. Example: a stored value of 300
                // shows 349.07 - 300 = 49.07 mm/m in the entry box.
                leftResult = Angle.FromMillimetersPerMeter(controller.MeasuredAxle.Toot20Left);
                rightResult = Angle.FromMillimetersPerMeter(controller.MeasuredAxle.Toot20Right);
                // As in the adjusted branch, a NoValue result is passed through so that the box
                // shows an empty value.
                if (leftResult.MillimetersPerMeter != this.controller.NoValue)
                {
                    // Setting AngleValue raises the box's textChanged, so calculateLeftTootResult
                    // runs and recomputes leftResult from this entry. That yields the stored value
                    // again, since 20 degrees minus (20 degrees minus x) is x.
                    angleboxTOOT20Left.AngleValue = leftDisabled - leftResult;
                }
                else
                {
                    // The entry box then holds NoValue, and calculateLeftTootResult passes NoValue
                    // through, so leftResult stays NoValue.
                    angleboxTOOT20Left.AngleValue = leftResult;
                }
                if (rightResult.MillimetersPerMeter != this.controller.NoValue)
                {
                    // The right side is handled the same way as the left, with its own stored
                    // value.
                    angleBoxTOOT20Right.AngleValue = rightDisabled - rightResult;
                }
                else
                {
                    angleBoxTOOT20Right.AngleValue = rightResult;
                }
            }
            else
            {
                // Same steps as the measured branch, reading the Adjusted records instead.
                abCamberLeft.AngleValue = Angle.FromMillimetersPerMeter(controller.AdjustedLeftWheel.Camber);
                abCamberRight.AngleValue = Angle.FromMillimetersPerMeter(controller.AdjustedRightWheel.Camber);
                abCasterLeft.AngleValue = Angle.FromMillimetersPerMeter(controller.AdjustedLeftWheel.Caster);
                abCasterRight.AngleValue = Angle.FromMillimetersPerMeter(controller.AdjustedRightWheel.Caster);
                abKPILeft.AngleValue = Angle.FromMillimetersPerMeter(controller.AdjustedLeftWheel.KPI);
                abKPIRight.AngleValue = Angle.FromMillimetersPerMeter(controller.AdjustedRightWheel.KPI);
                abMaxTurnLeft.AngleValue = Angle.FromMillimetersPerMeter(controller.AdjustedLeftWheel.ToeMaxTurn);
                abMaxTurnRight.AngleValue = Angle.FromMillimetersPerMeter(controller.AdjustedRightWheel.ToeMaxTurn);
                leftResult = Angle.FromMillimetersPerMeter(controller.AdjustedAxle.Toot20Left);
                rightResult = Angle.FromMillimetersPerMeter(controller.AdjustedAxle.Toot20Right);
                if (leftResult.MillimetersPerMeter != this.controller.NoValue)
                {
                    // Example: a stored adjusted value of 340 shows an entry of 349.07 - 340 =
                    // 9.07 mm/m.
                    angleboxTOOT20Left.AngleValue = leftDisabled - leftResult;
                }
                else
                {
                    // NoValue is passed through unchanged so that the box shows an empty value
                    // instead of 20 degrees minus NoValue.
                    angleboxTOOT20Left.AngleValue = leftResult;
                }
                if (rightResult.MillimetersPerMeter != this.controller.NoValue)
                {
                    angleBoxTOOT20Right.AngleValue = rightDisabled - rightResult;
                }
                else
                {
                    angleBoxTOOT20Right.AngleValue = rightResult;
                }
            }
            // This clears the flag set by the textChanged handlers that fired while the boxes were
            // being filled. controller.MeasuringInProgress is not cleared here.
            changed = false;
        }

        #region Textchanged

        /// <summary>
        /// Subscribes to all angelboxes text changed event
        /// </summary>
        void SubscribeAngeboxTextChanged()
        {
            // The eight plain angle boxes share one handler, which only flags the change.
            abCamberLeft.textChanged += new EventHandler(ab_textChanged);
            abCamberRight.textChanged += new EventHandler(ab_textChanged);
            abCasterLeft.textChanged += new EventHandler(ab_textChanged);
            abCasterRight.textChanged += new EventHandler(ab_textChanged);
            abKPILeft.textChanged += new EventHandler(ab_textChanged);
            abKPIRight.textChanged += new EventHandler(ab_textChanged);
            abMaxTurnLeft.textChanged += new EventHandler(ab_textChanged);
            abMaxTurnRight.textChanged += new EventHandler(ab_textChanged);
            // The two TOOT entry boxes get their own handlers, which flag the change and also
            // rebuild the result that Save writes.
            angleboxTOOT20Left.textChanged += new EventHandler(calculateLeftTootResult);
            angleBoxTOOT20Right.textChanged += new EventHandler(calculateRightTootResult);
        }
        /// <summary>
        /// Calculates the left TOOT result as 20 degrees minus the entered value. An empty entry gives no value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void calculateLeftTootResult(object sender, EventArgs e)
        {
            // The flags are set before anything that can throw, so even an unparsable entry marks
            // the panel as changed.
            try
            {
                changed = true;
                controller.MeasuringInProgress = changed;
                // The result is recomputed on every keystroke. If the box holds text that
                // AngleValue cannot parse, the exception is swallowed and leftResult keeps its
                // last good value. changed is already true by then.
                leftResult = angleboxTOOT20Left.AngleValue.MillimetersPerMeter == controller.NoValue ? angleboxTOOT20Left.AngleValue
                    : Angle.FromMillimetersPerMeter(leftDisabled.MillimetersPerMeter - angleboxTOOT20Left.AngleValue.MillimetersPerMeter);
                // The hidden or visible result box always shows the value that Save would write
                // for the left side.
                angleBoxLeftResult.AngleValue = leftResult;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Calculates the right TOOT result as 20 degrees minus the entered value. An empty entry gives no value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void calculateRightTootResult(object sender, EventArgs e)
        {
            try
            {
                changed = true;
                // This sets the shared controller flag, the same step that ab_textChanged and the
                // left handler take.
                controller.MeasuringInProgress = changed;
                // This mirrors the left side: rightResult = 20 degrees minus the entry. Example:
                // an entry of 49.07 gives 349.07 - 49.07 = 300 mm/m.
                rightResult = angleBoxTOOT20Right.AngleValue.MillimetersPerMeter == controller.NoValue ? angleBoxTOOT20Right.AngleValue
                    : Angle.FromMillimetersPerMeter(rightDisabled.MillimetersPerMeter - angleBoxTOOT20Right.AngleValue.MillimetersPerMeter);
                // Keeps angleBoxRightResult equal to rightResult, which Save writes to
                // Toot20Right.
                angleBoxRightResult.AngleValue = rightResult;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Marks the data as changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ab_textChanged(object sender, EventArgs e)
        {
            // Every edit also flags MeasuringInProgress on the shared controller. Only a
            // successful Save with changes, or a reload, resets the local flag.
            changed = true;
            // The controller sees the same value as the local flag. Save sets both back to false
            // together after writing.
            controller.MeasuringInProgress = changed;
        }

        #endregion

        /// <summary>
        /// Sets an image into the picturebox.
        /// </summary>
        /// <param name="img"></param>
        public void SetImg(System.Drawing.Image img)
        {
            // Public, so a host can show another image. The image is kept at its natural size, and
            // the scroll bars are the only way to see an image larger than the box.
            pictureBoxInstructionImg.Image = img;
            // A null image is only assigned. The size and scroll bars keep their previous state,
            // since DisplayScrollBars and SetScrollBarValues read Image.Width and Image.Height.
            if (pictureBoxInstructionImg.Image != null)
            {
                // The vertical position resets for each new image, but hScrollBar.Value is kept.
                vScrollBar.Value = 0;
                // The control grows to the picture box size plus one bar width on each axis, so
                // the docked bars do not shrink the visible image area.
                this.Size = new Size(pictureBoxInstructionImg.Width + vScrollBar.Width, pictureBoxInstructionImg.Height + hScrollBar.Height);
                // DisplayScrollBars decides visibility first, because SetScrollBarValues adds a
                // bar's width or height only when the other bar is visible.
                DisplayScrollBars();
                SetScrollBarValues();
                // Refresh repaints the picture box from its origin, so the new image starts
                // unshifted even though hScrollBar.Value may be non-zero.
                this.Refresh();
            }
        }
        /// <summary>
        /// Make the scrollbars visible if needed.
        /// </summary>
        public void DisplayScrollBars()
        {
            // A bar is hidden when the box is wider or taller than the image less the other bar's
            // size. Example: box width 468, image width 600, bar width 17: 468 > 583 is false, so
            // the horizontal bar shows.
            if (pictureBoxInstructionImg.Width > pictureBoxInstructionImg.Image.Width - vScrollBar.Width)
            {
                // If the image width less the vertical bar's width is smaller than the box, no
                // horizontal scrolling is needed.
                hScrollBar.Visible = false;
            }
            else
            {
                hScrollBar.Visible = true;
            }
            // Example: box height 391, image height 300, bar height 17. Then 391 > 283 is true, so
            // the vertical bar is hidden.
            if (pictureBoxInstructionImg.Height > pictureBoxInstructionImg.Image.Height - hScrollBar.Height)
            {
                vScrollBar.Visible = false;
            }
            else
            {
                vScrollBar.Visible = true;
            }
        }
        /// <summary>
        /// Displays the image depending if there's a need of the scrollbars to be shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="se"></param>
        void HandleScroll(object sender, ScrollEventArgs se)
        {

            // The image is painted straight onto the box surface through CreateGraphics, offset by
            // the bar values. The PictureBox itself still holds the unshifted image, so its own
            // repaint draws from the origin.
            pictureBoxInstructionImg.CreateGraphics().DrawImage(pictureBoxInstructionImg.Image,
            new Rectangle(0, 0, pictureBoxInstructionImg.Right - vScrollBar.Width, pictureBoxInstructionImg.Bottom), new Rectangle(hScrollBar.Value, vScrollBar.Value, pictureBoxInstructionImg.Right - vScrollBar.Width, pictureBoxInstructionImg.Bottom), GraphicsUnit.Pixel);
            // Update paints any invalidated region at once. The drawing made above through
            // CreateGraphics is not kept by the control.
            pictureBoxInstructionImg.Update();
        }
        /// <summary>
        /// Increase/Decrease when the scroll wheel on the mouse is spined.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void hScrollBar_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative Delta means the wheel turned toward the user, which scrolls the image
            // down.
            if (e.Delta < 0)
            {
                //Justerar för att bildens nedre kant inte ska hamna ovanför boxens undre kant.
                if (vScrollBar.Value + scrollToggleValue > pictureBoxInstructionImg.Image.Height - pictureBoxInstructionImg.Height)
                {
                    // This can be negative when the image is shorter than the box, and a ScrollBar
                    // throws when Value is below its Minimum of 0.
                    vScrollBar.Value = pictureBoxInstructionImg.Image.Height - pictureBoxInstructionImg.Height;
                }
                else
                {
                    // Example: image height 600, box height 391, so the largest offset is 209. At
                    // Value 100 the sum 126 is within range and becomes the new Value. At Value
                    // 200 the sum 226 exceeds it, so Value is set to 209.
                    vScrollBar.Value += scrollToggleValue;
                }
            }
            else
            {
                //Returns the minimum value if an attempt to scroll upwards has been made with a result of a scrollbar lower than 0(zero).
                if (vScrollBar.Value - scrollToggleValue < 0)
                {
                    // This keeps Value from going below the Minimum of 0 that SetScrollBarValues
                    // sets.
                    vScrollBar.Value = 0;
                }
                else
                {
                    // Example: from 60 the value drops to 34. From 20 the branch above sets it to
                    // 0 instead.
                    vScrollBar.Value -= scrollToggleValue;
                }
            }
            // The event args are not read by HandleScroll; this call only forces a redraw at the
            // new offset.
            HandleScroll(this, new ScrollEventArgs(ScrollEventType.First, 0));
        }

        /// <summary>
        /// Set the scrollbar values.
        /// </summary>
        public void SetScrollBarValues()
        {
            // Both minimums are reset on every call, so offsets always start at the image's
            // top-left corner.
            vScrollBar.Minimum = 0;
            hScrollBar.Minimum = 0;

            // The horizontal maximum is set only when the image is wider than the client area.
            // Otherwise it keeps the value from the previous image.
            if ((pictureBoxInstructionImg.Image.Size.Width - pictureBoxInstructionImg.ClientSize.Width) > 0)
                hScrollBar.Maximum = (pictureBoxInstructionImg.Image.Size.Width
                   - pictureBoxInstructionImg.ClientSize.Width);

            // Because this reads vScrollBar.Visible, DisplayScrollBars must run first. SetImg
            // keeps that order.
            if (vScrollBar.Visible == true)
                hScrollBar.Maximum += vScrollBar.Width;

            // Example: an overflow of 134 gives LargeChange 13 and SmallChange 6 (integer
            // division). The maximum is then raised to 147, because a ScrollBar can only reach
            // Maximum - LargeChange + 1.
            hScrollBar.LargeChange = hScrollBar.Maximum / 10;
            // At least 10 and 20 are needed for non-zero steps. A Maximum below 10 gives a
            // LargeChange of 0.
            hScrollBar.SmallChange = hScrollBar.Maximum / 20;
            hScrollBar.Maximum += hScrollBar.LargeChange;


            if ((pictureBoxInstructionImg.Image.Size.Height - pictureBoxInstructionImg.ClientSize.Height) > 0)
                vScrollBar.Maximum = (pictureBoxInstructionImg.Image.Size.Height
                   - pictureBoxInstructionImg.ClientSize.Height);

            // The vertical bar is sized the same way. It reads hScrollBar.Visible, which
            // DisplayScrollBars set earlier.
            if (hScrollBar.Visible == true)
                vScrollBar.Maximum += hScrollBar.Height;

            // Example: image height 600, client height 389, overflow 211, plus 17 for a visible
            // horizontal bar gives 228. That makes LargeChange 22 and SmallChange 11, and the
            // Maximum is then raised to 250.
            vScrollBar.LargeChange = vScrollBar.Maximum / 10;
            vScrollBar.SmallChange = vScrollBar.Maximum / 20;
            vScrollBar.Maximum += vScrollBar.LargeChange;
        }

        #region Change Image when enter is pressed
        /// <summary>
        /// Set image to camber guide (calibration).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void abCamberLeft_Enter(object sender, EventArgs e)
        {
            // This compares references. Whether the Resources getter returns the same object on
            // each call decides whether SetImg is skipped.
            if (pictureBoxInstructionImg.Image != Properties.Resources.CamberGuide)
            {
                // SetImg resets the vertical offset to 0 and recomputes both bars for the new
                // image.
                SetImg(Properties.Resources.CamberGuide);
            }
        }

        /// <summary>
        /// The right camber box shows the same guide as the left one.
        /// </summary>
        private void abCamberRight_Enter(object sender, EventArgs e)
        {
            if (pictureBoxInstructionImg.Image != Properties.Resources.CamberGuide)
            {
                SetImg(Properties.Resources.CamberGuide);
            }
        }

        /// <summary>
        /// Set image to caster guide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void abCasterLeft_Enter(object sender, EventArgs e)
        {
            // The caster guide is swapped in when either caster box takes focus. On rear axles
            // those boxes are disabled, so this cannot happen there.
            if (pictureBoxInstructionImg.Image != Properties.Resources.CasterGuide)
            {
                SetImg(Properties.Resources.CasterGuide);
            }
        }

        private void abCasterRight_Enter(object sender, EventArgs e)
        {
            if (pictureBoxInstructionImg.Image != Properties.Resources.CasterGuide)
            {
                SetImg(Properties.Resources.CasterGuide);
            }
        }

        /// <summary>
        /// set image to kpi guide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void abKPILeft_Enter(object sender, EventArgs e)
        {
            // Same pattern for the KPI boxes.
            if (pictureBoxInstructionImg.Image != Properties.Resources.KPIGuide)
            {
                SetImg(Properties.Resources.KPIGuide);
            }
        }

        private void abKPIRight_Enter(object sender, EventArgs e)
        {
            if (pictureBoxInstructionImg.Image != Properties.Resources.KPIGuide)
            {
                SetImg(Properties.Resources.KPIGuide);
            }
        }

        /// <summary>
        /// set image to max turn guide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void abMaxTurnLeft_Enter(object sender, EventArgs e)
        {
            // Same pattern for the maximum turn boxes.
            if (pictureBoxInstructionImg.Image != Properties.Resources.MaxTurnGuide)
            {
                SetImg(Properties.Resources.MaxTurnGuide);
            }
        }

        private void abMaxTurnRight_Enter(object sender, EventArgs e)
        {
            if (pictureBoxInstructionImg.Image != Properties.Resources.MaxTurnGuide)
            {
                SetImg(Properties.Resources.MaxTurnGuide);
            }
        }

        /// <summary>
        /// set image to toot guide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void abTOOT20Left_Enter(object sender, EventArgs e)
        {
            // In InitializeComponent both TOOT entry boxes are wired to abTOOT20Right_Enter. Both
            // handlers set the same TOOT guide, so this one gives the same result.
            if (pictureBoxInstructionImg.Image != Properties.Resources.TOOTGuide)
            {
                SetImg(Properties.Resources.TOOTGuide);
            }
        }

        private void abTOOT20Right_Enter(object sender, EventArgs e)
        {
            if (pictureBoxInstructionImg.Image != Properties.Resources.TOOTGuide)
            {
                SetImg(Properties.Resources.TOOTGuide);
            }
        }
        #endregion

        /// <summary>
        /// The bool from Save is dropped here. A false result leaves only the error icons that
        /// IsValid set.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Empty until LanguageChanged runs in the constructor. After that it holds the localized
        /// message for unparsable input.
        /// </summary>
        string notValidNumber = string.Empty;
        /// <summary>
        /// Saves the data and the TOOT are calculated.
        /// </summary>
        public bool Save()
        {
            // Invalid input stops the save and the closing event. The error icons set by IsValid
            // stay on the boxes.
            bool valid = IsValid();
            // Nothing is written while any box is invalid, even boxes whose values are fine.
            if (!valid)
            {
                return false;
            }
            // When nothing was edited, no record is written, but Save still returns true and
            // raises laserAMMoreAnglesClosing.
            if (changed)
            {
                if (valid)
                {
                    // The axle and wheel are chosen by the same SaveAgainstMeasure value that
                    // GetAxleData used, unless it changed without a reload.
                    CALVENIA.HomeBase.cs.Axle axle = new CALVENIA.HomeBase.cs.Axle();
                    CALVENIA.HomeBase.cs.Wheel LeftWheel = new CALVENIA.HomeBase.cs.Wheel();
                    CALVENIA.HomeBase.cs.Wheel RightWheel = new CALVENIA.HomeBase.cs.Wheel();
                    // The wheels and axle come from the controller, and their fields are
                    // overwritten below. The new instances created above are discarded.
                    if (controller.SaveAgainstMeasure)
                    {
                        LeftWheel = controller.MeasuredLeftWheel;
                        axle = controller.MeasuredAxle;
                        RightWheel = controller.MeasuredRightWheel;
                    }
                    else
                    {
                        LeftWheel = controller.AdjustedLeftWheel;
                        axle = controller.AdjustedAxle;
                        RightWheel = controller.AdjustedRightWheel;
                    }
                    // The values are read back in mm per meter whatever the display unit. On rear
                    // axles the hidden caster, KPI and max turn boxes are still written, with the
                    // values GetAxleData loaded into them.
                    LeftWheel.Camber = abCamberLeft.AngleValue.MillimetersPerMeter;
                    LeftWheel.Caster = abCasterLeft.AngleValue.MillimetersPerMeter;
                    LeftWheel.KPI = abKPILeft.AngleValue.MillimetersPerMeter;
                    LeftWheel.ToeMaxTurn = abMaxTurnLeft.AngleValue.MillimetersPerMeter;
                    // The saved TOOT value is the computed result, not the entry. Example: an
                    // entry of 49.07 is saved as 300 mm/m.
                    axle.Toot20Left = leftResult.MillimetersPerMeter;

                    RightWheel.Camber = abCamberRight.AngleValue.MillimetersPerMeter;
                    RightWheel.Caster = abCasterRight.AngleValue.MillimetersPerMeter;
                    RightWheel.KPI = abKPIRight.AngleValue.MillimetersPerMeter;
                    RightWheel.ToeMaxTurn = abMaxTurnRight.AngleValue.MillimetersPerMeter;
                    // The right TOOT result is written in the same way as the left one, as 20
                    // degrees minus the right entry.
                    axle.Toot20Right = rightResult.MillimetersPerMeter;

                    // Measured data goes through the controller's update methods, while adjusted
                    // data goes straight to IDataLayer.
                    if (controller.SaveAgainstMeasure)
                    {
                        // For measured data the axle is written before the two wheels, in the same
                        // order as for adjusted data.
                        controller.UpdateMeasuredAxle(axle);
                        controller.UpdateMeasuredLeftWheel(LeftWheel);
                        controller.UpdateMeasuredRightWheel(RightWheel);
                    }
                    else
                    {
                        // Adjusted data goes through the data layer's Axles and Wheels
                        // repositories.
                        controller.IDataLayer.Axles.Update(axle);
                        controller.IDataLayer.Wheels.Update(LeftWheel);
                        controller.IDataLayer.Wheels.Update(RightWheel);
                    }
                }
                // The flag is cleared only after the writes. An exception in an update leaves
                // changed and MeasuringInProgress set.
                changed = false;
                // Clearing both flags here is what Changed reports to the host after a save.
                controller.MeasuringInProgress = changed;
            }

            if (valid)
            {
                // Any subscribers run synchronously before Save returns true.
                if (laserAMMoreAnglesClosing != null)
                {
                    laserAMMoreAnglesClosing(this, new EventArgs());
                }
            }
            return true;
        }
        /// <summary>
        /// Checks if textboxes' text are valid values.
        /// </summary>
        bool IsValid()
        {
            // Every box is checked even after the first failure, so all bad fields get an error
            // icon in one pass.
            bool valid = true;
            // Holds each read only so that the AngleValue getter runs. The parse attempt is what
            // matters.
            double value;
            // The error is cleared first, so a box fixed since the last Save loses its old icon.
            errorProvider1.SetError(abCamberLeft, "");
            try
            {
                // Reading AngleValue is what throws on unparsable text. The value itself is
                // unused, and the catch marks the box with notValidNumber.
                value = abCamberLeft.AngleValue.MillimetersPerMeter;
                // AngleInRange reads AngleValue again and, on success, clears the error once more,
                // so a range error cannot linger once a box is back in range.
                if (!AngleInRange(abCamberLeft))
                {
                    valid = false;
                }

            }
            catch
            {
                // A padding of -5 draws the icon 5 pixels into the box's right edge instead of
                // beside it.
                errorProvider1.SetIconAlignment(abCamberLeft, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(abCamberLeft, -5);
                errorProvider1.SetError(abCamberLeft, notValidNumber);
                valid = false;
            }

            errorProvider1.SetError(abCamberRight, "");

            try
            {
                value = abCamberRight.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(abCamberRight))
                {
                    valid = false;
                }
            }
            catch
            {
                errorProvider1.SetIconAlignment(abCamberRight, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(abCamberRight, -5);
                errorProvider1.SetError(abCamberRight, notValidNumber);
                valid = false;
            }
            // Caster, KPI and max turn for both sides follow the same clear, parse and range-check
            // pattern as camber.
            errorProvider1.SetError(abCasterLeft, "");
            try
            {
                value = abCasterLeft.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(abCasterLeft))
                {
                    valid = false;
                }
            }
            catch
            {
                errorProvider1.SetIconAlignment(abCasterLeft, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(abCasterLeft, -5);
                errorProvider1.SetError(abCasterLeft, notValidNumber);
                valid = false;
            }
            errorProvider1.SetError(abCasterRight, "");
            try
            {
                value = abCasterRight.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(abCasterRight))
                {
                    valid = false;
                }
            }
            catch
            {
                errorProvider1.SetIconAlignment(abCasterRight, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(abCasterRight, -5);
                errorProvider1.SetError(abCasterRight, notValidNumber);
                valid = false;
            }
            errorProvider1.SetError(abKPILeft, "");
            try
            {
                value = abKPILeft.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(abKPILeft))
                {
                    valid = false;
                }
            }
            catch
            {
                errorProvider1.SetIconAlignment(abKPILeft, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(abKPILeft, -5);
                errorProvider1.SetError(abKPILeft, notValidNumber);
                valid = false;
            }
            errorProvider1.SetError(abKPIRight, "");
            try
            {
                value = abKPIRight.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(abKPIRight))
                {
                    valid = false;
                }
            }
            catch
            {
                errorProvider1.SetIconAlignment(abKPIRight, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(abKPIRight, -5);
                errorProvider1.SetError(abKPIRight, notValidNumber);
                valid = false;
            }
            errorProvider1.SetError(abMaxTurnLeft, "");
            try
            {
                value = abMaxTurnLeft.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(abMaxTurnLeft))
                {
                    valid = false;
                }
            }
            catch
            {
                errorProvider1.SetIconAlignment(abMaxTurnLeft, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(abMaxTurnLeft, -5);
                errorProvider1.SetError(abMaxTurnLeft, notValidNumber);
                valid = false;
            }
            errorProvider1.SetError(abMaxTurnRight, "");
            try
            {
                value = abMaxTurnRight.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(abMaxTurnRight))
                {
                    valid = false;
                }
            }
            catch
            {
                errorProvider1.SetIconAlignment(abMaxTurnRight, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(abMaxTurnRight, -5);
                errorProvider1.SetError(abMaxTurnRight, notValidNumber);
                valid = false;
            }
            // The TOOT entry is checked, not the result. Example: an entry of 1500 passes, while
            // the result Save writes is 349.07 - 1500 = -1150.93 mm/m and is not range-checked
            // itself.
            errorProvider1.SetError(angleboxTOOT20Left, "");
            try
            {
                value = angleboxTOOT20Left.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleboxTOOT20Left))
                {
                    valid = false;
                }
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleboxTOOT20Left, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleboxTOOT20Left, -5);
                errorProvider1.SetError(angleboxTOOT20Left, notValidNumber);
                valid = false;
            }
            errorProvider1.SetError(angleBoxTOOT20Right, "");
            try
            {
                value = angleBoxTOOT20Right.AngleValue.MillimetersPerMeter;
                if (!AngleInRange(angleBoxTOOT20Right))
                {
                    valid = false;
                }
            }
            catch
            {
                errorProvider1.SetIconAlignment(angleBoxTOOT20Right, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxTOOT20Right, -5);
                errorProvider1.SetError(angleBoxTOOT20Right, notValidNumber);
                valid = false;
            }
            // This is true only when all ten boxes parsed and lay within the range.
            return valid;
        }

        /// <summary>
        /// Example: 1200 passes. 1600 fails with Strings.AngleToLarge, and so does -1600 unless it
        /// equals NoValue.
        /// </summary>
        private bool AngleInRange(AngleBox angleBoxChecked)
        {
            // Because && binds tighter than ||, the NoValue exemption applies only to the lower
            // bound. Above 1570 always fails, below -1570 fails unless the value equals NoValue,
            // and the bounds are in mm per meter, whatever unit the box displays.
            if (angleBoxChecked.AngleValue.MillimetersPerMeter > 1570
               || angleBoxChecked.AngleValue.MillimetersPerMeter < -1570 && angleBoxChecked.AngleValue.MillimetersPerMeter != controller.NoValue)
            {
                // The placement matches the unparsable-number icons in IsValid, and only the
                // message differs.
                errorProvider1.SetIconAlignment(angleBoxChecked, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(angleBoxChecked, -5);
                errorProvider1.SetError(angleBoxChecked, Strings.AngleToLarge);
                return false;
            }
            else
            {
                // A successful check also removes any earlier error on this box.
                errorProvider1.SetError(angleBoxChecked, "");
                return true;
            }
        }

        /// <summary>
        /// Clears the errorprovider if it has been set.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxMeasure_CheckedChanged(object sender, EventArgs e)
        {
            // Clear removes the errors from every control this ErrorProvider has marked, not only
            // the boxes of one section.
            errorProvider1.Clear();
        }

        private void checkBoxAdjust_CheckedChanged(object sender, EventArgs e)
        {
            errorProvider1.Clear();
        }

        private void radioButtonAdjust_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between measure and adjust clears all errors, and GetAxleData replaces the
            // box contents, dropping unsaved edits.
            errorProvider1.Clear();
            GetAxleData();
        }

        /// <summary>
        /// Same as the adjust handler: all errors are cleared and the boxes reload from the
        /// selected record.
        /// </summary>
        private void radioButtonMeasure_CheckedChanged(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            GetAxleData();
        }

        private void textBox4_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the right "20" label's Click in InitializeComponent, and its body is empty.
        /// </summary>
        private void labelRightTootDisabled_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Focus on the panel which contains the picturebox to make the scrollbars work.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxInstructionImg_MouseEnter(object sender, EventArgs e)
        {
            // panel2 must have focus for its MouseWheel event to fire, so hovering over the image
            // takes focus from any AngleBox being edited.
            panel2.Focus();
        }
        /// <summary>
        /// When the window is closing.
        /// </summary>
        public event EventHandler laserAMMoreAnglesClosing;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns errorProvider1 and visualExtender1, because both were constructed
            // with it. The child controls, including the scroll bars, are released by base.Dispose
            // along with the control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The controller subscription is removed only by UnbindEvents and is not touched here.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaserAMMoreAngles));
            lblLeft = new System.Windows.Forms.Label();
            lblRight = new System.Windows.Forms.Label();
            lblHowTo = new System.Windows.Forms.Label();
            visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(components);
            panel1 = new System.Windows.Forms.Panel();
            labelSubtraction1 = new System.Windows.Forms.Label();
            labelEquals1 = new System.Windows.Forms.Label();
            labelEquals2 = new System.Windows.Forms.Label();
            labelSubtraction2 = new System.Windows.Forms.Label();
            labelLeftTootDisabled = new System.Windows.Forms.Label();
            labelRightTootDisabled = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            pictureBoxInstructionImg = new System.Windows.Forms.PictureBox();
            lblCamber = new System.Windows.Forms.Label();
            lblCaster = new System.Windows.Forms.Label();
            lblKPI = new System.Windows.Forms.Label();
            lblMaxTurn = new System.Windows.Forms.Label();
            lblTOOT20 = new System.Windows.Forms.Label();
            angleBoxTOOT20Right = new Calvenia.Windows.Forms.AngleBox();
            angleboxTOOT20Left = new Calvenia.Windows.Forms.AngleBox();
            abMaxTurnRight = new Calvenia.Windows.Forms.AngleBox();
            abMaxTurnLeft = new Calvenia.Windows.Forms.AngleBox();
            abKPIRight = new Calvenia.Windows.Forms.AngleBox();
            abKPILeft = new Calvenia.Windows.Forms.AngleBox();
            abCasterRight = new Calvenia.Windows.Forms.AngleBox();
            abCasterLeft = new Calvenia.Windows.Forms.AngleBox();
            abCamberRight = new Calvenia.Windows.Forms.AngleBox();
            abCamberLeft = new Calvenia.Windows.Forms.AngleBox();
            pictureBoxTOOTRight = new System.Windows.Forms.PictureBox();
            pictureBoxTOOTLeft = new System.Windows.Forms.PictureBox();
            pictureBoxMaxTurn = new System.Windows.Forms.PictureBox();
            pictureBoxKPI = new System.Windows.Forms.PictureBox();
            pictureBoxCaster = new System.Windows.Forms.PictureBox();
            pictureBoxCamber = new System.Windows.Forms.PictureBox();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            angleBoxLeftResult = new Calvenia.Windows.Forms.AngleBox();
            angleBoxRightResult = new Calvenia.Windows.Forms.AngleBox();
            ((System.ComponentModel.ISupportInitialize)visualExtender1).BeginInit();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxInstructionImg).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxTOOTRight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxTOOTLeft).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxMaxTurn).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxKPI).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxCaster).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxCamber).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();
            // 
            // lblLeft
            // 
            lblLeft.AutoSize = true;
            lblLeft.BackColor = System.Drawing.Color.Transparent;
            lblLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblLeft.Location = new System.Drawing.Point(6, 4);
            lblLeft.Name = "lblLeft";
            lblLeft.Size = new System.Drawing.Size(39, 24);
            visualExtender1.SetStyleSource(lblLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            lblLeft.TabIndex = 70;
            lblLeft.Text = "Left";
            // 
            // lblRight
            // 
            lblRight.AutoSize = true;
            lblRight.BackColor = System.Drawing.Color.Transparent;
            lblRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblRight.Location = new System.Drawing.Point(159, 4);
            lblRight.Name = "lblRight";
            lblRight.Size = new System.Drawing.Size(53, 24);
            visualExtender1.SetStyleSource(lblRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            lblRight.TabIndex = 71;
            lblRight.Text = "Right";
            // 
            // lblHowTo
            // 
            lblHowTo.AutoSize = true;
            lblHowTo.BackColor = System.Drawing.Color.Transparent;
            lblHowTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHowTo.Location = new System.Drawing.Point(327, 4);
            lblHowTo.Name = "lblHowTo";
            lblHowTo.Size = new System.Drawing.Size(148, 24);
            visualExtender1.SetStyleSource(lblHowTo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            lblHowTo.TabIndex = 72;
            lblHowTo.Text = "How to measure";
            // 
            // visualExtender1
            // 
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds visualExtender1_Backgrounds = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle visualExtender1_Backgrounds_BackgroundStyle = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle visualExtender1_Backgrounds_BackgroundStyle_ImageStyle = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle visualExtender1_Backgrounds_BackgroundStyle_WatermarkStyle = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions visualExtender1_Captions = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle visualExtender1_Captions_CaptionStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle visualExtender1_Captions_CaptionStyle_DefaultStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle visualExtender1_Captions_CaptionStyle_DisabledStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle visualExtender1_Captions_CaptionStyle_FocusStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle visualExtender1_Captions_CaptionStyle_HoverStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks visualExtender1_Hyperlinks = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle visualExtender1_Hyperlinks_HyperlinkStyle = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns visualExtender1_RequiredSigns = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle visualExtender1_RequiredSigns_RequiredSignStyle = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow visualExtender1_Shadows = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme visualExtender1_Theme = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles visualExtender1_Titles = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle visualExtender1_Titles_TitleStyle = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip visualExtender1_Titles_TitleStyle_Strip = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            // 
            // panel1
            // 
            panel1.Controls.Add(lblLeft);
            panel1.Controls.Add(lblRight);
            panel1.Controls.Add(lblHowTo);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(800, 32);
            visualExtender1.SetStyleSource(panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            panel1.TabIndex = 78;
            // 
            // labelSubtraction1
            // 
            labelSubtraction1.AutoSize = true;
            labelSubtraction1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSubtraction1.Location = new System.Drawing.Point(123, 426);
            labelSubtraction1.Name = "labelSubtraction1";
            labelSubtraction1.Size = new System.Drawing.Size(16, 24);
            visualExtender1.SetStyleSource(labelSubtraction1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            labelSubtraction1.TabIndex = 4;
            labelSubtraction1.Text = "-";
            // 
            // labelEquals1
            // 
            labelEquals1.AutoSize = true;
            labelEquals1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelEquals1.Location = new System.Drawing.Point(236, 425);
            labelEquals1.Name = "labelEquals1";
            labelEquals1.Size = new System.Drawing.Size(21, 24);
            visualExtender1.SetStyleSource(labelEquals1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            labelEquals1.TabIndex = 88;
            labelEquals1.Text = "=";
            // 
            // labelEquals2
            // 
            labelEquals2.AutoSize = true;
            labelEquals2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelEquals2.Location = new System.Drawing.Point(236, 468);
            labelEquals2.Name = "labelEquals2";
            labelEquals2.Size = new System.Drawing.Size(21, 24);
            visualExtender1.SetStyleSource(labelEquals2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            labelEquals2.TabIndex = 90;
            labelEquals2.Text = "=";
            // 
            // labelSubtraction2
            // 
            labelSubtraction2.AutoSize = true;
            labelSubtraction2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSubtraction2.Location = new System.Drawing.Point(123, 465);
            labelSubtraction2.Name = "labelSubtraction2";
            labelSubtraction2.Size = new System.Drawing.Size(16, 24);
            visualExtender1.SetStyleSource(labelSubtraction2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            labelSubtraction2.TabIndex = 95;
            labelSubtraction2.Text = "-";
            // 
            // labelLeftTootDisabled
            // 
            labelLeftTootDisabled.AutoSize = true;
            labelLeftTootDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelLeftTootDisabled.Location = new System.Drawing.Point(88, 426);
            labelLeftTootDisabled.Name = "labelLeftTootDisabled";
            labelLeftTootDisabled.Size = new System.Drawing.Size(30, 24);
            visualExtender1.SetStyleSource(labelLeftTootDisabled, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            labelLeftTootDisabled.TabIndex = 105;
            labelLeftTootDisabled.Text = "20";
            // 
            // labelRightTootDisabled
            // 
            labelRightTootDisabled.AutoSize = true;
            labelRightTootDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelRightTootDisabled.Location = new System.Drawing.Point(88, 467);
            labelRightTootDisabled.Name = "labelRightTootDisabled";
            labelRightTootDisabled.Size = new System.Drawing.Size(30, 24);
            visualExtender1.SetStyleSource(labelRightTootDisabled, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            labelRightTootDisabled.TabIndex = 106;
            labelRightTootDisabled.Text = "20";
            labelRightTootDisabled.Click += new System.EventHandler(labelRightTootDisabled_Click);
            // 
            // panel2
            // 
            panel2.Controls.Add(pictureBoxInstructionImg);
            panel2.Location = new System.Drawing.Point(329, 33);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(471, 397);
            visualExtender1.SetStyleSource(panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            panel2.TabIndex = 109;
            // 
            // pictureBoxInstructionImg
            // 
            pictureBoxInstructionImg.BackColor = System.Drawing.Color.White;
            pictureBoxInstructionImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBoxInstructionImg.Image = (System.Drawing.Image)resources.GetObject("pictureBoxInstructionImg.Image");
            pictureBoxInstructionImg.Location = new System.Drawing.Point(0, 0);
            pictureBoxInstructionImg.Name = "pictureBoxInstructionImg";
            pictureBoxInstructionImg.Size = new System.Drawing.Size(468, 391);
            visualExtender1.SetStyleSource(pictureBoxInstructionImg, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            pictureBoxInstructionImg.TabIndex = 69;
            pictureBoxInstructionImg.TabStop = false;
            pictureBoxInstructionImg.MouseEnter += new System.EventHandler(pictureBoxInstructionImg_MouseEnter);
            // 
            // lblCamber
            // 
            lblCamber.AutoSize = true;
            lblCamber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCamber.Location = new System.Drawing.Point(89, 46);
            lblCamber.Name = "lblCamber";
            lblCamber.Size = new System.Drawing.Size(77, 24);
            visualExtender1.SetStyleSource(lblCamber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            lblCamber.TabIndex = 110;
            lblCamber.Text = "Camber";
            // 
            // lblCaster
            // 
            lblCaster.AutoSize = true;
            lblCaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCaster.Location = new System.Drawing.Point(88, 134);
            lblCaster.Name = "lblCaster";
            lblCaster.Size = new System.Drawing.Size(63, 24);
            visualExtender1.SetStyleSource(lblCaster, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            lblCaster.TabIndex = 111;
            lblCaster.Text = "Caster";
            // 
            // lblKPI
            // 
            lblKPI.AutoSize = true;
            lblKPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblKPI.Location = new System.Drawing.Point(89, 225);
            lblKPI.Name = "lblKPI";
            lblKPI.Size = new System.Drawing.Size(38, 24);
            visualExtender1.SetStyleSource(lblKPI, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            lblKPI.TabIndex = 112;
            lblKPI.Text = "KPI";
            // 
            // lblMaxTurn
            // 
            lblMaxTurn.AutoSize = true;
            lblMaxTurn.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblMaxTurn.Location = new System.Drawing.Point(89, 314);
            lblMaxTurn.Name = "lblMaxTurn";
            lblMaxTurn.Size = new System.Drawing.Size(83, 24);
            visualExtender1.SetStyleSource(lblMaxTurn, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            lblMaxTurn.TabIndex = 113;
            lblMaxTurn.Text = "Max turn";
            // 
            // lblTOOT20
            // 
            lblTOOT20.AutoSize = true;
            lblTOOT20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTOOT20.Location = new System.Drawing.Point(6, 390);
            lblTOOT20.Name = "lblTOOT20";
            lblTOOT20.Size = new System.Drawing.Size(64, 24);
            visualExtender1.SetStyleSource(lblTOOT20, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            lblTOOT20.TabIndex = 114;
            lblTOOT20.Text = "TOOT";
            // 
            // angleBoxTOOT20Right
            // 
            angleBoxTOOT20Right.AutoSize = true;
            angleBoxTOOT20Right.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            angleBoxTOOT20Right.BackColor = System.Drawing.Color.Transparent;
            angleBoxTOOT20Right.DisplayUnit = CALVENIA.Math.AngleUnit.MillimetersPerMeter;
            angleBoxTOOT20Right.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            angleBoxTOOT20Right.Location = new System.Drawing.Point(145, 464);
            angleBoxTOOT20Right.Name = "angleBoxTOOT20Right";
            angleBoxTOOT20Right.Size = new System.Drawing.Size(100, 35);
            visualExtender1.SetStyleSource(angleBoxTOOT20Right, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            angleBoxTOOT20Right.TabIndex = 9;
            angleBoxTOOT20Right.Enter += new System.EventHandler(abTOOT20Right_Enter);
            // 
            // angleboxTOOT20Left
            // 
            angleboxTOOT20Left.AutoSize = true;
            angleboxTOOT20Left.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            angleboxTOOT20Left.BackColor = System.Drawing.Color.Transparent;
            angleboxTOOT20Left.DisplayUnit = CALVENIA.Math.AngleUnit.MillimetersPerMeter;
            angleboxTOOT20Left.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            angleboxTOOT20Left.Location = new System.Drawing.Point(145, 426);
            angleboxTOOT20Left.Name = "angleboxTOOT20Left";
            angleboxTOOT20Left.Size = new System.Drawing.Size(100, 35);
            visualExtender1.SetStyleSource(angleboxTOOT20Left, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            angleboxTOOT20Left.TabIndex = 8;
            angleboxTOOT20Left.Enter += new System.EventHandler(abTOOT20Right_Enter);
            // 
            // abMaxTurnRight
            // 
            abMaxTurnRight.AutoSize = true;
            abMaxTurnRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            abMaxTurnRight.BackColor = System.Drawing.Color.Transparent;
            abMaxTurnRight.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            abMaxTurnRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            abMaxTurnRight.Location = new System.Drawing.Point(163, 353);
            abMaxTurnRight.Name = "abMaxTurnRight";
            abMaxTurnRight.Size = new System.Drawing.Size(98, 35);
            visualExtender1.SetStyleSource(abMaxTurnRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            abMaxTurnRight.TabIndex = 7;
            abMaxTurnRight.Enter += new System.EventHandler(abMaxTurnRight_Enter);
            // 
            // abMaxTurnLeft
            // 
            abMaxTurnLeft.AutoSize = true;
            abMaxTurnLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            abMaxTurnLeft.BackColor = System.Drawing.Color.Transparent;
            abMaxTurnLeft.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            abMaxTurnLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            abMaxTurnLeft.Location = new System.Drawing.Point(10, 353);
            abMaxTurnLeft.Name = "abMaxTurnLeft";
            abMaxTurnLeft.Size = new System.Drawing.Size(98, 35);
            visualExtender1.SetStyleSource(abMaxTurnLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            abMaxTurnLeft.TabIndex = 6;
            abMaxTurnLeft.Enter += new System.EventHandler(abMaxTurnLeft_Enter);
            // 
            // abKPIRight
            // 
            abKPIRight.AutoSize = true;
            abKPIRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            abKPIRight.BackColor = System.Drawing.Color.Transparent;
            abKPIRight.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            abKPIRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            abKPIRight.Location = new System.Drawing.Point(163, 266);
            abKPIRight.Name = "abKPIRight";
            abKPIRight.Size = new System.Drawing.Size(98, 35);
            visualExtender1.SetStyleSource(abKPIRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            abKPIRight.TabIndex = 5;
            abKPIRight.Enter += new System.EventHandler(abKPIRight_Enter);
            // 
            // abKPILeft
            // 
            abKPILeft.AutoSize = true;
            abKPILeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            abKPILeft.BackColor = System.Drawing.Color.Transparent;
            abKPILeft.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            abKPILeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            abKPILeft.Location = new System.Drawing.Point(10, 266);
            abKPILeft.Name = "abKPILeft";
            abKPILeft.Size = new System.Drawing.Size(98, 35);
            visualExtender1.SetStyleSource(abKPILeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            abKPILeft.TabIndex = 4;
            abKPILeft.Enter += new System.EventHandler(abKPILeft_Enter);
            // 
            // abCasterRight
            // 
            abCasterRight.AutoSize = true;
            abCasterRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            abCasterRight.BackColor = System.Drawing.Color.Transparent;
            abCasterRight.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            abCasterRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            abCasterRight.Location = new System.Drawing.Point(163, 175);
            abCasterRight.Name = "abCasterRight";
            abCasterRight.Size = new System.Drawing.Size(98, 35);
            visualExtender1.SetStyleSource(abCasterRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            abCasterRight.TabIndex = 3;
            abCasterRight.Enter += new System.EventHandler(abCasterRight_Enter);
            // 
            // abCasterLeft
            // 
            abCasterLeft.AutoSize = true;
            abCasterLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            abCasterLeft.BackColor = System.Drawing.Color.Transparent;
            abCasterLeft.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            abCasterLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            abCasterLeft.Location = new System.Drawing.Point(10, 175);
            abCasterLeft.Name = "abCasterLeft";
            abCasterLeft.Size = new System.Drawing.Size(98, 35);
            visualExtender1.SetStyleSource(abCasterLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            abCasterLeft.TabIndex = 2;
            abCasterLeft.Enter += new System.EventHandler(abCasterLeft_Enter);
            // 
            // abCamberRight
            // 
            abCamberRight.AutoSize = true;
            abCamberRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            abCamberRight.BackColor = System.Drawing.Color.Transparent;
            abCamberRight.DisplayUnit = CALVENIA.Math.AngleUnit.Radians;
            abCamberRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            abCamberRight.Location = new System.Drawing.Point(163, 84);
            abCamberRight.Name = "abCamberRight";
            abCamberRight.Size = new System.Drawing.Size(147, 35);
            visualExtender1.SetStyleSource(abCamberRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            abCamberRight.TabIndex = 1;
            abCamberRight.Enter += new System.EventHandler(abCamberRight_Enter);
            // 
            // abCamberLeft
            // 
            abCamberLeft.AutoSize = true;
            abCamberLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            abCamberLeft.BackColor = System.Drawing.Color.Transparent;
            abCamberLeft.DisplayUnit = CALVENIA.Math.AngleUnit.Radians;
            abCamberLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            abCamberLeft.Location = new System.Drawing.Point(10, 84);
            abCamberLeft.Name = "abCamberLeft";
            abCamberLeft.Size = new System.Drawing.Size(147, 35);
            visualExtender1.SetStyleSource(abCamberLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            abCamberLeft.TabIndex = 0;
            abCamberLeft.Enter += new System.EventHandler(abCamberLeft_Enter);
            // 
            // pictureBoxTOOTRight
            // 
            pictureBoxTOOTRight.BackColor = System.Drawing.Color.Transparent;
            pictureBoxTOOTRight.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Right_Toot20;
            pictureBoxTOOTRight.Location = new System.Drawing.Point(10, 463);
            pictureBoxTOOTRight.Name = "pictureBoxTOOTRight";
            pictureBoxTOOTRight.Size = new System.Drawing.Size(69, 37);
            pictureBoxTOOTRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            visualExtender1.SetStyleSource(pictureBoxTOOTRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            pictureBoxTOOTRight.TabIndex = 100;
            pictureBoxTOOTRight.TabStop = false;
            // 
            // pictureBoxTOOTLeft
            // 
            pictureBoxTOOTLeft.BackColor = System.Drawing.Color.Transparent;
            pictureBoxTOOTLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Left_Toot20;
            pictureBoxTOOTLeft.Location = new System.Drawing.Point(10, 420);
            pictureBoxTOOTLeft.Name = "pictureBoxTOOTLeft";
            pictureBoxTOOTLeft.Size = new System.Drawing.Size(69, 37);
            pictureBoxTOOTLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            visualExtender1.SetStyleSource(pictureBoxTOOTLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            pictureBoxTOOTLeft.TabIndex = 77;
            pictureBoxTOOTLeft.TabStop = false;
            // 
            // pictureBoxMaxTurn
            // 
            pictureBoxMaxTurn.BackColor = System.Drawing.Color.Transparent;
            pictureBoxMaxTurn.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Left_MaxTurn;
            pictureBoxMaxTurn.Location = new System.Drawing.Point(10, 297);
            pictureBoxMaxTurn.Name = "pictureBoxMaxTurn";
            pictureBoxMaxTurn.Size = new System.Drawing.Size(58, 50);
            pictureBoxMaxTurn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            visualExtender1.SetStyleSource(pictureBoxMaxTurn, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            pictureBoxMaxTurn.TabIndex = 76;
            pictureBoxMaxTurn.TabStop = false;
            // 
            // pictureBoxKPI
            // 
            pictureBoxKPI.BackColor = System.Drawing.Color.Transparent;
            pictureBoxKPI.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Left_KPI;
            pictureBoxKPI.Location = new System.Drawing.Point(10, 216);
            pictureBoxKPI.Name = "pictureBoxKPI";
            pictureBoxKPI.Size = new System.Drawing.Size(58, 43);
            pictureBoxKPI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            visualExtender1.SetStyleSource(pictureBoxKPI, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            pictureBoxKPI.TabIndex = 75;
            pictureBoxKPI.TabStop = false;
            // 
            // pictureBoxCaster
            // 
            pictureBoxCaster.BackColor = System.Drawing.Color.Transparent;
            pictureBoxCaster.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Left_Caster;
            pictureBoxCaster.Location = new System.Drawing.Point(10, 122);
            pictureBoxCaster.Name = "pictureBoxCaster";
            pictureBoxCaster.Size = new System.Drawing.Size(58, 47);
            pictureBoxCaster.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            visualExtender1.SetStyleSource(pictureBoxCaster, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            pictureBoxCaster.TabIndex = 74;
            pictureBoxCaster.TabStop = false;
            // 
            // pictureBoxCamber
            // 
            pictureBoxCamber.BackColor = System.Drawing.Color.Transparent;
            pictureBoxCamber.Image = (System.Drawing.Image)resources.GetObject("pictureBoxCamber.Image");
            pictureBoxCamber.Location = new System.Drawing.Point(-10, 36);
            pictureBoxCamber.Name = "pictureBoxCamber";
            pictureBoxCamber.Size = new System.Drawing.Size(74, 42);
            pictureBoxCamber.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            visualExtender1.SetStyleSource(pictureBoxCamber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            pictureBoxCamber.TabIndex = 73;
            pictureBoxCamber.TabStop = false;
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // angleBoxLeftResult
            // 
            angleBoxLeftResult.AutoSize = true;
            angleBoxLeftResult.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            angleBoxLeftResult.BackColor = System.Drawing.Color.Transparent;
            angleBoxLeftResult.DisplayUnit = CALVENIA.Math.AngleUnit.MillimetersPerMeter;
            angleBoxLeftResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            angleBoxLeftResult.Location = new System.Drawing.Point(255, 424);
            angleBoxLeftResult.Name = "angleBoxLeftResult";
            angleBoxLeftResult.Size = new System.Drawing.Size(100, 35);
            visualExtender1.SetStyleSource(angleBoxLeftResult, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            angleBoxLeftResult.TabIndex = 115;
            // 
            // angleBoxRightResult
            // 
            angleBoxRightResult.AutoSize = true;
            angleBoxRightResult.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            angleBoxRightResult.BackColor = System.Drawing.Color.Transparent;
            angleBoxRightResult.DisplayUnit = CALVENIA.Math.AngleUnit.MillimetersPerMeter;
            angleBoxRightResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            angleBoxRightResult.Location = new System.Drawing.Point(255, 463);
            angleBoxRightResult.Name = "angleBoxRightResult";
            angleBoxRightResult.Size = new System.Drawing.Size(100, 35);
            visualExtender1.SetStyleSource(angleBoxRightResult, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            angleBoxRightResult.TabIndex = 116;
            // 
            // LaserAMMoreAngles
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            visualExtender1_Backgrounds_BackgroundStyle_WatermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
            visualExtender1_Backgrounds_BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            visualExtender1_Backgrounds_BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            visualExtender1_Backgrounds_BackgroundStyle.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            visualExtender1_Backgrounds_BackgroundStyle.ImageStyle = visualExtender1_Backgrounds_BackgroundStyle_ImageStyle;
            visualExtender1_Backgrounds_BackgroundStyle.WatermarkStyle = visualExtender1_Backgrounds_BackgroundStyle_WatermarkStyle;
            visualExtender1_Backgrounds.Style = visualExtender1_Backgrounds_BackgroundStyle;
            visualExtender1_Backgrounds.Visible = true;
            visualExtender1.Backgrounds = visualExtender1_Backgrounds;
            visualExtender1_Captions_CaptionStyle.DefaultStyle = visualExtender1_Captions_CaptionStyle_DefaultStyle;
            visualExtender1_Captions_CaptionStyle.DisabledStyle = visualExtender1_Captions_CaptionStyle_DisabledStyle;
            visualExtender1_Captions_CaptionStyle.FocusStyle = visualExtender1_Captions_CaptionStyle_FocusStyle;
            visualExtender1_Captions_CaptionStyle.HoverStyle = visualExtender1_Captions_CaptionStyle_HoverStyle;
            visualExtender1_Captions.Style = visualExtender1_Captions_CaptionStyle;
            visualExtender1_Captions.VisibleCaption = true;
            visualExtender1_Captions.VisibleShape = true;
            visualExtender1.Captions = visualExtender1_Captions;
            visualExtender1.HostingForm = this;
            visualExtender1_Hyperlinks.Style = visualExtender1_Hyperlinks_HyperlinkStyle;
            visualExtender1_Hyperlinks.Visible = true;
            visualExtender1.Hyperlinks = visualExtender1_Hyperlinks;
            visualExtender1_RequiredSigns.Style = visualExtender1_RequiredSigns_RequiredSignStyle;
            visualExtender1_RequiredSigns.Visible = true;
            visualExtender1.RequiredSigns = visualExtender1_RequiredSigns;
            visualExtender1_Shadows.Visible = true;
            visualExtender1.Shadows = visualExtender1_Shadows;
            visualExtender1_Theme.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
            visualExtender1_Theme.Brightness = ((sbyte)(0));
            visualExtender1_Theme.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            visualExtender1_Theme.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
            visualExtender1.Theme = visualExtender1_Theme;
            visualExtender1_Titles_TitleStyle_Strip.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            visualExtender1_Titles_TitleStyle_Strip.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            visualExtender1_Titles_TitleStyle_Strip.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            visualExtender1_Titles_TitleStyle_Strip.FillStyle = PureComponents.EntrySet.FillStyle.FadedLinear90;
            visualExtender1_Titles_TitleStyle_Strip.Size = 5;
            visualExtender1_Titles_TitleStyle.Alignment = System.Drawing.ContentAlignment.TopLeft;
            visualExtender1_Titles_TitleStyle.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            visualExtender1_Titles_TitleStyle.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            visualExtender1_Titles_TitleStyle.FillStyle = PureComponents.EntrySet.FillStyle.FadedLinear90;
            visualExtender1_Titles_TitleStyle.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            visualExtender1_Titles_TitleStyle.TitleColor = System.Drawing.Color.White;
            visualExtender1_Titles_TitleStyle.TitleStrip = visualExtender1_Titles_TitleStyle_Strip;
            visualExtender1_Titles.Style = visualExtender1_Titles_TitleStyle;
            visualExtender1_Titles.Visible = true;
            visualExtender1.Titles = visualExtender1_Titles;
            BackColor = System.Drawing.Color.White;
            Controls.Add(angleBoxRightResult);
            Controls.Add(angleBoxLeftResult);
            Controls.Add(lblTOOT20);
            Controls.Add(lblMaxTurn);
            Controls.Add(lblKPI);
            Controls.Add(lblCaster);
            Controls.Add(lblCamber);
            Controls.Add(panel2);
            Controls.Add(labelRightTootDisabled);
            Controls.Add(labelLeftTootDisabled);
            Controls.Add(pictureBoxTOOTRight);
            Controls.Add(labelEquals2);
            Controls.Add(labelEquals1);
            Controls.Add(angleBoxTOOT20Right);
            Controls.Add(panel1);
            Controls.Add(pictureBoxTOOTLeft);
            Controls.Add(pictureBoxMaxTurn);
            Controls.Add(pictureBoxKPI);
            Controls.Add(pictureBoxCaster);
            Controls.Add(pictureBoxCamber);
            Controls.Add(angleboxTOOT20Left);
            Controls.Add(abMaxTurnRight);
            Controls.Add(abMaxTurnLeft);
            Controls.Add(abKPIRight);
            Controls.Add(abKPILeft);
            Controls.Add(abCasterRight);
            Controls.Add(abCasterLeft);
            Controls.Add(abCamberRight);
            Controls.Add(abCamberLeft);
            Controls.Add(labelSubtraction1);
            Controls.Add(labelSubtraction2);
            Name = "LaserAMMoreAngles";
            Size = new System.Drawing.Size(800, 500);
            visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Visual);
            ((System.ComponentModel.ISupportInitialize)visualExtender1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBoxInstructionImg).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxTOOTRight).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxTOOTLeft).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxMaxTurn).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxKPI).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxCaster).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxCamber).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        /// <summary>
        /// Container for the non-visual components created in InitializeComponent, which Dispose
        /// releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The left TOOT entry box. Its text is the turn angle, and calculateLeftTootResult turns
        /// it into leftResult.
        /// </summary>
        private Calvenia.Windows.Forms.AngleBox angleboxTOOT20Left;
        /// <summary>
        /// Together with abMaxTurnLeft, these hold the per-wheel ToeMaxTurn values read and written
        /// in mm per meter.
        /// </summary>
        private Calvenia.Windows.Forms.AngleBox abMaxTurnRight;
        private Calvenia.Windows.Forms.AngleBox abMaxTurnLeft;
        private Calvenia.Windows.Forms.AngleBox abKPIRight;
        private Calvenia.Windows.Forms.AngleBox abKPILeft;
        private Calvenia.Windows.Forms.AngleBox abCasterRight;
        private Calvenia.Windows.Forms.AngleBox abCasterLeft;
        private Calvenia.Windows.Forms.AngleBox abCamberRight;
        private Calvenia.Windows.Forms.AngleBox abCamberLeft;
        /// <summary>
        /// Hosts the guide image and is the parent of both scroll bars. SetImg sizes the whole
        /// panel from its size.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxInstructionImg;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.Label lblHowTo;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.PictureBox pictureBoxCamber;
        private System.Windows.Forms.PictureBox pictureBoxTOOTLeft;
        private System.Windows.Forms.PictureBox pictureBoxMaxTurn;
        private System.Windows.Forms.PictureBox pictureBoxKPI;
        private System.Windows.Forms.PictureBox pictureBoxCaster;
        private System.Windows.Forms.Panel panel1;
        private Calvenia.Windows.Forms.AngleBox angleBoxTOOT20Right;
        /// <summary>
        /// Shared by IsValid, AngleInRange and the checkbox and radio button handlers, which clear
        /// it.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label labelEquals2;
        private System.Windows.Forms.Label labelEquals1;
        private System.Windows.Forms.Label labelSubtraction1;
        private System.Windows.Forms.Label labelSubtraction2;
        private System.Windows.Forms.PictureBox pictureBoxTOOTRight;
        private System.Windows.Forms.Label labelRightTootDisabled;
        private System.Windows.Forms.Label labelLeftTootDisabled;
        /// <summary>
        /// Holds the guide picture box and receives the mouse wheel messages that drive vScrollBar.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTOOT20;
        private System.Windows.Forms.Label lblMaxTurn;
        private System.Windows.Forms.Label lblKPI;
        private System.Windows.Forms.Label lblCaster;
        private System.Windows.Forms.Label lblCamber;
        /// <summary>
        /// Show leftResult and rightResult, the values Save writes. The user does not type into
        /// them.
        /// </summary>
        private Calvenia.Windows.Forms.AngleBox angleBoxLeftResult;
        private Calvenia.Windows.Forms.AngleBox angleBoxRightResult;
        private FormatData formatData;
        /// <summary>
        /// The Disabled values are the fixed 20-degree base from the constructor. The Result values
        /// are what Save writes to Toot20Left and Toot20Right.
        /// </summary>
        CALVENIA.Math.Angle leftDisabled, rightDisabled, leftResult, rightResult;

    }
}
