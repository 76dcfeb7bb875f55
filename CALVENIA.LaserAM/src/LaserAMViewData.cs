/*
 * Shows one axle's wheel alignment readings as a WinForms user control built around a shared
 * Controller. The constructor sizes the main axle picture box by axle type, adds two toe centre
 * point labels on top of the image, and then calls GetAxleData. GetAxleData refreshes the
 * controller's frame data, formats each measured and adjusted reading with FormatData, colours it
 * against the controller's min/max criteria, and picks the steering or non-steering layout through
 * the Show/Hide helpers. ShowTwinsteerValues and ShowForTag run after that and override visibility
 * for twin-steer and tag axles. When both wheels have toe data, a paint handler draws clamped toe
 * and out-of-square lines over the axle image at pixel positions that come partly from
 * Calculations.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.LaserAM.Properties;

namespace CALVENIA.LaserAM
{
    /// <summary>
    /// The only constructor takes a Controller, so the control cannot be built before the
    /// controller's axle, wheel, criteria and image data can be read. The constructor reads that
    /// data straight away through GetAxleData.
    /// </summary>
    public class LaserAMViewData : UserControl
    {
        /// <summary>
        /// Turns raw readings into label text, picks each label's colour from a value and its
        /// min/max pair, and builds the parallelism image. One instance serves every label in this
        /// control.
        /// </summary>
        private FormatData formatData = new FormatData();
        /// <summary>
        /// Used only by the paint handler, to turn clamped toe and out-of-square values into pixel
        /// coordinates on the axle image.
        /// </summary>
        private Calculations calc = new Calculations();
        /// <summary>
        /// Shows the measured toe centre point. GetAxleData fills it from the right wheel or the
        /// left wheel depending on drive side.
        /// </summary>
        private Label lblToeCenterPointMeasure;
        /// <summary>
        /// Adjusted counterpart of lblToeCenterPointMeasure. It has the same size and x position
        /// and sits 25 pixels lower, so the two read as a measure/adjust pair like the designer's
        /// label rows.
        /// </summary>
        private Label lblToeCenterPointAdjust;
        /// <summary>
        /// Single source for readings, criteria, images and axle type. It is assigned in the
        /// constructor before GetAxleData runs, and the paint handler reads it again on every
        /// repaint, so the drawing reflects the controller's values at paint time.
        /// </summary>
        private Controller controller;
        /// <summary>
        /// Holds the Graphics of the paint event being handled. It is reassigned from e.Graphics on
        /// every paint, and it is only valid while that event runs.
        /// </summary>
        private System.Drawing.Graphics g;
        /// <summary>
        /// End y of both toe lines in the five switch cases that set it. Each of those cases writes
        /// it before drawing, so a value left over from an earlier paint is never used.
        /// </summary>
        private int y2_coordinate;
        /// <summary>
        /// Start x of the left toe line in the twin-steer and adjustable rear cases. The left
        /// line's end x is this value plus the computed left coordinate.
        /// </summary>
        private int x1_coordinate;
        /// <summary>
        /// Despite its name, this holds the start x of the left toe line in the two
        /// rear-axle-with-points cases: 48 for one layout and 49 for the other.
        /// </summary>
        private int y1_coordinate;
        /// <summary>
        /// Marker for a value that was not measured. It is compared with exact equality against the
        /// wheel toes before the paint handler is hooked up. The paint handler itself compares
        /// against controller.NoValue instead.
        /// </summary>
        private double noValue = -100000;
        /// <summary>
        /// Applied when the current axle type is 4. The paint handler's independent-axle lines
        /// start as low as y 175, which needs this 180-pixel height instead of the usual 150.
        /// </summary>
        private Size independentPictureBoxSize = new Size(271, 180);

        /// <summary>
        /// InitializeComponent must run first because it creates pbMainAxleValue, which the size
        /// check then changes. The check reads the controller parameter, because the field is
        /// assigned only after it.
        /// </summary>
        public LaserAMViewData(Controller controller)
        {
            InitializeComponent();
            // Axle type 4 uses a taller picture box so that the larger independent axle image and
            // the line positions in the paint handler fit. The other types use 267x150, which
            // replaces the designer height of 162.
            if (controller.CurrentAxle.AxleType == 4)
                pbMainAxleValue.Size = independentPictureBoxSize;
            else
                pbMainAxleValue.Size = new Size(267, 150);

            // Must be set before GetAxleData and before any repaint, since both read this field.
            this.controller = controller;

            // The designer gives pbMainAxleValue no image, so this assignment supplies the picture
            // that the toe lines are drawn over.
            pbMainAxleValue.Image = controller.BigAxleImage;
            // The mini picture box uses StretchImage in the designer, so the controller's image is
            // scaled to fit 59x32.
            pbMiniMainAxle.Image = controller.MiniAxleImage;

            // These toe centre point labels are created in code and parented to the axle picture
            // box, not the panel. Their locations are therefore relative to the image, and their
            // transparent background shows the image behind them.
            lblToeCenterPointMeasure = new Label();
            lblToeCenterPointMeasure.Name = "lblToeCenterPointMeasure";
            // 85x25 matches the designer's total toe labels. Position 90,15 is measured from the
            // picture box's top-left corner, not from the panel.
            lblToeCenterPointMeasure.Size = new Size(85, 25);
            lblToeCenterPointMeasure.BackColor = Color.Transparent;
            lblToeCenterPointMeasure.Location =
                new Point(90, 15);
            // Each label gets its own 14.75-point font instance, the same size that the designer
            // uses for every value label.
            lblToeCenterPointMeasure.Font =
                new Font("Microsoft Sans Serif", 14.75f, FontStyle.Regular);
            lblToeCenterPointMeasure.TextAlign = ContentAlignment.MiddleCenter;

            lblToeCenterPointAdjust = new Label();
            lblToeCenterPointAdjust.Name = "lblToeCenterPointAjust";
            lblToeCenterPointAdjust.Size = new Size(85, 25);
            lblToeCenterPointAdjust.BackColor = Color.Transparent;
            // Same x and size as the measured label and 25 pixels lower, so the pair stack without
            // overlapping.
            lblToeCenterPointAdjust.Location =
                new Point(90, 40);
            lblToeCenterPointAdjust.Font =
                new Font("Microsoft Sans Serif", 14.75f, FontStyle.Regular);
            lblToeCenterPointAdjust.TextAlign = ContentAlignment.MiddleCenter;

            // Adding the labels to the picture box's Controls collection makes it their parent, so
            // they move and hide together with the axle image.
            pbMainAxleValue.Controls.Add(lblToeCenterPointMeasure);
            pbMainAxleValue.Controls.Add(lblToeCenterPointAdjust);

            // Puts these labels on top of any sibling controls so that they are not hidden behind
            // them.
            lblRightTOOT20Measure.BringToFront();
            lblToeCenterPointAdjust.BringToFront();
            // Fills all labels and sets their visibility. The controller and images must already
            // be assigned, because this reads from them.
            GetAxleData();
        }

        /// <summary>
        /// Fills every value label from the controller's measured and adjusted data, colours each
        /// one against its min/max criteria, and shows the set of controls that belongs to a
        /// steering or non-steering axle. Each measured label passes true and each adjusted label
        /// passes false to the formatter.
        /// </summary>
        private void GetAxleData()
        {
            // Read once and reused for every unit setting below. ShowForTag reaches the same
            // configuration through controller.ConfigurationService.
            IConfigurationService config = controller.ConfigurationService;
            // Refreshes the controller's measured and adjusted frame data before any values are
            // read, so parallelism and the other labels show current numbers.
            controller.UpDateMeasuredAndAdjustedFrame();

            // Axle types 0, 1 and 3 (from the measured axle) and type 4 (from the current axle)
            // get the steering layout with caster, KPI, max turn and toe-out-on-turn. Every other
            // type gets the out-of-square and parallelism layout.
            if ((controller.MeasuredAxle.AxleType == 0) || (controller.MeasuredAxle.AxleType == 1)
                 || (controller.MeasuredAxle.AxleType == 3) || (controller.CurrentAxle.AxleType == 4))
            {
                // Each reading fills four properties: the measured text, the adjusted text and a
                // colour for each. Both values are judged against one min/max pair, here taken
                // from the left wheel criteria.
                lblLeftCasterMeasure.Text =
                    formatData.FormatAngleText(controller.MeasuredLeftWheel.Caster,
                                                true, config.HomeBaseConfiguration.UnitCaster, controller.WheelDiameter);
                lblLeftCasterAdjust.Text =
                    formatData.FormatAngleText(controller.AdjustedLeftWheel.Caster,
                                                false, config.HomeBaseConfiguration.UnitCaster, controller.WheelDiameter);
                lblLeftCasterMeasure.ForeColor =
                    formatData.GetDataColor(controller.MeasuredLeftWheel.Caster, controller.LeftWheelCriteria.MinCaster,
                              controller.LeftWheelCriteria.MaxCaster);
                lblLeftCasterAdjust.ForeColor =
                    formatData.GetDataColor(controller.AdjustedLeftWheel.Caster, controller.LeftWheelCriteria.MinCaster,
                              controller.LeftWheelCriteria.MaxCaster);

                // KPI follows the same four-step pattern with the KPI unit setting and the left
                // wheel's KPI limits.
                lblLeftKPIMeasure.Text =
                    formatData.FormatAngleText(controller.MeasuredLeftWheel.KPI,
                                                true, config.HomeBaseConfiguration.UnitKPI, controller.WheelDiameter);
                lblLeftKPIAdjust.Text =
                    formatData.FormatAngleText(controller.AdjustedLeftWheel.KPI,
                                              false, config.HomeBaseConfiguration.UnitKPI, controller.WheelDiameter);
                lblLeftKPIMeasure.ForeColor =
                     formatData.GetDataColor(controller.MeasuredLeftWheel.KPI, controller.LeftWheelCriteria.MinKPI,
                              controller.LeftWheelCriteria.MaxKPI);
                lblLeftKPIAdjust.ForeColor =
                     formatData.GetDataColor(controller.AdjustedLeftWheel.KPI, controller.LeftWheelCriteria.MinKPI,
                              controller.LeftWheelCriteria.MaxKPI);

                // Max turn limits are side-specific: the left wheel uses MinMaxTurnLeft and
                // MaxMaxTurnLeft, while the right block below uses the Right-suffixed pair.
                lblLeftMaxTurnMeasure.Text =
                    formatData.FormatAngleText(controller.MeasuredLeftWheel.ToeMaxTurn,
                                                true, config.HomeBaseConfiguration.UnitMaxWheelTurn, controller.WheelDiameter);
                lblLeftMaxTurnAdjust.Text =
                    formatData.FormatAngleText(controller.AdjustedLeftWheel.ToeMaxTurn,
                                              false, config.HomeBaseConfiguration.UnitMaxWheelTurn, controller.WheelDiameter);
                lblLeftMaxTurnMeasure.ForeColor =
                     formatData.GetDataColor(controller.MeasuredLeftWheel.ToeMaxTurn,
                                             controller.LeftWheelCriteria.MinMaxTurnLeft,
                                             controller.LeftWheelCriteria.MaxMaxTurnLeft);
                lblLeftMaxTurnAdjust.ForeColor =
                     formatData.GetDataColor(controller.AdjustedLeftWheel.ToeMaxTurn,
                                            controller.LeftWheelCriteria.MinMaxTurnLeft,
                                            controller.LeftWheelCriteria.MaxMaxTurnLeft);

                // Toe-out-on-turn values come from the axle objects, not the wheel objects, and
                // are checked against axle-level criteria with Left and Right suffixes.
                lblLeftTOOT20Measure.Text =
                    formatData.FormatAngleText(controller.MeasuredAxle.Toot20Left, true,
                                                config.HomeBaseConfiguration.UnitTOEOutOnTurn, controller.WheelDiameter);
                lblLeftTOOT20Adjust.Text =
                    formatData.FormatAngleText(controller.AdjustedAxle.Toot20Left, false,
                    config.HomeBaseConfiguration.UnitTOEOutOnTurn, controller.WheelDiameter);
                lblLeftTOOT20Measure.ForeColor =
                    formatData.GetDataColor(controller.MeasuredAxle.Toot20Left, controller.AxleCriteria.MinToot20Left,
                              controller.AxleCriteria.MaxToot20Left);
                lblLeftTOOT20Adjust.ForeColor =
                    formatData.GetDataColor(controller.AdjustedAxle.Toot20Left, controller.AxleCriteria.MinToot20Left,
                              controller.AxleCriteria.MaxToot20Left);

                // Right caster mirrors the left block but reads RightWheelCriteria, so the two
                // sides can pass or fail independently.
                lblRightCasterMeasure.Text =
                    formatData.FormatAngleText(controller.MeasuredRightWheel.Caster,
                                                true, config.HomeBaseConfiguration.UnitCaster, controller.WheelDiameter);
                lblRightCasterAdjust.Text =
                    formatData.FormatAngleText(controller.AdjustedRightWheel.Caster,
                                                false, config.HomeBaseConfiguration.UnitCaster, controller.WheelDiameter);
                lblRightCasterMeasure.ForeColor =
                     formatData.GetDataColor(controller.MeasuredRightWheel.Caster,
                        controller.RightWheelCriteria.MinCaster, controller.RightWheelCriteria.MaxCaster);
                lblRightCasterAdjust.ForeColor =
                     formatData.GetDataColor(controller.AdjustedRightWheel.Caster,
                        controller.RightWheelCriteria.MinCaster, controller.RightWheelCriteria.MaxCaster);

                // Right KPI uses the same unit setting as the left side and the right wheel's own
                // limits.
                lblRightKPIMeasure.Text =
                    formatData.FormatAngleText(controller.MeasuredRightWheel.KPI,
                                                true, config.HomeBaseConfiguration.UnitKPI, controller.WheelDiameter);
                lblRightKPIAdjust.Text =
                    formatData.FormatAngleText(controller.AdjustedRightWheel.KPI,
                                                false, config.HomeBaseConfiguration.UnitKPI, controller.WheelDiameter);
                lblRightKPIMeasure.ForeColor =
                    formatData.GetDataColor(controller.MeasuredRightWheel.KPI,
                        controller.RightWheelCriteria.MinKPI, controller.RightWheelCriteria.MaxKPI);
                lblRightKPIAdjust.ForeColor =
                    formatData.GetDataColor(controller.AdjustedRightWheel.KPI,
                        controller.RightWheelCriteria.MinKPI, controller.RightWheelCriteria.MaxKPI);

                // Right max turn uses the right-specific criteria pair.
                lblRightMaxTurnMeasure.Text =
                    formatData.FormatAngleText(controller.MeasuredRightWheel.ToeMaxTurn,
                                                true, config.HomeBaseConfiguration.UnitMaxWheelTurn, controller.WheelDiameter);
                lblRightMaxTurnAdjust.Text =
                    formatData.FormatAngleText(controller.AdjustedRightWheel.ToeMaxTurn,
                                               false, config.HomeBaseConfiguration.UnitMaxWheelTurn, controller.WheelDiameter);
                lblRightMaxTurnMeasure.ForeColor =
                     formatData.GetDataColor(controller.MeasuredRightWheel.ToeMaxTurn,
                                            controller.RightWheelCriteria.MinMaxTurnRight,
                                            controller.RightWheelCriteria.MaxMaxTurnRight);
                lblRightMaxTurnAdjust.ForeColor =
                     formatData.GetDataColor(controller.AdjustedRightWheel.ToeMaxTurn,
                                            controller.RightWheelCriteria.MinMaxTurnRight,
                                            controller.RightWheelCriteria.MaxMaxTurnRight);


                // Right toe-out-on-turn is axle-level data judged against the axle's
                // Right-suffixed limits.
                lblRightTOOT20Measure.Text =
                    formatData.FormatAngleText(controller.MeasuredAxle.Toot20Right, true,
                                                config.HomeBaseConfiguration.UnitTOEOutOnTurn, controller.WheelDiameter);
                lblRightTOOT20Adjust.Text =
                    formatData.FormatAngleText(controller.AdjustedAxle.Toot20Right, false,
                                                config.HomeBaseConfiguration.UnitTOEOutOnTurn, controller.WheelDiameter);
                lblRightTOOT20Measure.ForeColor =
                    formatData.GetDataColor(controller.MeasuredAxle.Toot20Right, controller.AxleCriteria.MinToot20Right,
                              controller.AxleCriteria.MaxToot20Right);
                lblRightTOOT20Adjust.ForeColor =
                    formatData.GetDataColor(controller.AdjustedAxle.Toot20Right, controller.AxleCriteria.MinToot20Right,
                              controller.AxleCriteria.MaxToot20Right);

                // The toe centre point is taken from the right wheel on right-hand-drive vehicles
                // and from the left wheel otherwise. It is checked against the same axle-level
                // criteria in both cases.
                if (controller.VehicleCriteria.RightHandDrive)
                {
                    // Shown in the toe unit, so it changes format together with the toe labels
                    // when that setting changes.
                    lblToeCenterPointMeasure.Text =
                        formatData.FormatAngleText(controller.MeasuredRightWheel.ToeCentrePoint,
                                                    true, config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
                    lblToeCenterPointAdjust.Text =
                        formatData.FormatAngleText(controller.AdjustedRightWheel.ToeCentrePoint,
                                                    false, config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
                    lblToeCenterPointMeasure.ForeColor =
                         formatData.GetDataColor(controller.MeasuredRightWheel.ToeCentrePoint,
                                                controller.AxleCriteria.MinToeCentrePoint,
                                                controller.AxleCriteria.MaxToeCentrePoint);
                    lblToeCenterPointAdjust.ForeColor =
                         formatData.GetDataColor(controller.AdjustedRightWheel.ToeCentrePoint,
                                                controller.AxleCriteria.MinToeCentrePoint,
                                                controller.AxleCriteria.MaxToeCentrePoint);
                }

                else
                {
                    lblToeCenterPointMeasure.Text =
                        formatData.FormatAngleText(controller.MeasuredLeftWheel.ToeCentrePoint,
                                                    true, config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
                    lblToeCenterPointAdjust.Text =
                        formatData.FormatAngleText(controller.AdjustedLeftWheel.ToeCentrePoint,
                                                    false, config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
                    lblToeCenterPointMeasure.ForeColor =
                        formatData.GetDataColor(controller.MeasuredLeftWheel.ToeCentrePoint,
                                                controller.AxleCriteria.MinToeCentrePoint,
                                                controller.AxleCriteria.MaxToeCentrePoint);
                    lblToeCenterPointAdjust.ForeColor =
                         formatData.GetDataColor(controller.AdjustedLeftWheel.ToeCentrePoint,
                                                controller.AxleCriteria.MinToeCentrePoint,
                                                controller.AxleCriteria.MaxToeCentrePoint);
                }
                // Show runs before hide. The two methods touch different controls, so the order
                // does not matter for any single control.
                ShowLabelsAndPictureboxForSteeringAxle();
                HideLabelsAndPictureboxForNonSteering();
            }
            else
            {
                // Out-of-square is an axle value. It uses the toe unit and the axle criteria, the
                // same as ShowForTag uses for tag axles.
                lblOutOfSquareMeasure.Text =
                    formatData.FormatAngleText(controller.MeasuredAxle.OutOfSquare,
                                                true, config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
                lblOutOfSquareAdjust.Text =
                    formatData.FormatAngleText(controller.AdjustedAxle.OutOfSquare,
                                                false, config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
                lblOutOfSquareMeasure.ForeColor =
                     formatData.GetDataColor(controller.MeasuredAxle.OutOfSquare, controller.AxleCriteria.MinOutOfSquare,
                              controller.AxleCriteria.MaxOutOfSquare);
                lblOutOfSquareAdjust.ForeColor =
                     formatData.GetDataColor(controller.AdjustedAxle.OutOfSquare, controller.AxleCriteria.MinOutOfSquare,
                              controller.AxleCriteria.MaxOutOfSquare);

                // Parallelism is a frame value, not an axle value. Its formatter takes no unit
                // setting, only the measured flag and the wheel diameter.
                lblParallelismMeasure.Text =
                    formatData.FormatParallellismText(controller.MeasuredFrame.Parallelism, true, controller.WheelDiameter);
                lblParallelismAdjust.Text =
                    formatData.FormatParallellismText(controller.AdjustedFrame.Parallelism, false, controller.WheelDiameter);
                // The colour comes from the frame criteria object (FrameCriteira as named), which
                // is separate from the axle criteria used by most other labels.
                lblParallelismMeasure.ForeColor =
                     formatData.GetDataColor(controller.MeasuredFrame.Parallelism, controller.FrameCriteira.MinParallelism,
                              controller.FrameCriteira.MaxParallelism);
                lblParallelismAdjust.ForeColor =
                    formatData.GetDataColor(controller.AdjustedFrame.Parallelism, controller.FrameCriteira.MinParallelism,
                              controller.FrameCriteira.MaxParallelism);
                // The parallelism image is built from the axle criteria when there are any, and
                // otherwise from the measured axles, so an empty criteria array still produces a
                // picture.
                if (controller.AxlesCriteria.Length != 0)
                    pbParallellism.Image = formatData.GetParallelismImage(controller.AxlesCriteria);
                else
                    pbParallellism.Image = formatData.GetParallelismImage(controller.MeasuredAxles);

                // Non-steering axles use smaller, different camber images. The left one is moved
                // right to line up with the shrunken size.
                pbRightCamber.Image = Properties.Resources.jNSA_Camber_Right;
                pbLeftCamber.Image = Properties.Resources.jNSA_Camber_Left;
                // Both camber boxes keep the designer's StretchImage mode, so the smaller images
                // are scaled to 75x75, down from the designer's 100x75.
                pbRightCamber.Size = new Size(75, 75);
                pbLeftCamber.Size = new Size(75, 75);
                // The left box keeps its right edge close to where it was: it moves from x 49 with
                // width 100 (edge 149) to x 70 with width 75 (edge 145). The right box keeps x
                // 651, so its left edge stays in place.
                pbLeftCamber.Location = new Point(70, 236);
                ShowLabelsAndPictureboxForNonSteering();
                // Hiding the steering set also turns off the toe centre point labels, so a
                // non-steering layout never shows them.
                HideLabelsAndPictureBoxForSteeringAxle();
            }

            // Toe, total toe, camber and twin-steer values are filled for every axle type. Their
            // visibility is handled separately, so the twin-steer labels may be filled but then
            // hidden.
            lblLeftToeMeasure.Text =
                formatData.FormatAngleText(controller.MeasuredLeftWheel.Toe, true,
                                            config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
            // Adjusted left toe is also the value the paint handler draws whenever an adjusted
            // total toe exists.
            lblLeftToeAdjust.Text =
                formatData.FormatAngleText(controller.AdjustedLeftWheel.Toe, false,
                                            config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
            // Both left toe colours use LeftWheelCriteria toe limits.
            lblLeftToeMeasure.ForeColor =
                formatData.GetDataColor(controller.MeasuredLeftWheel.Toe, controller.LeftWheelCriteria.MinToe,
                              controller.LeftWheelCriteria.MaxToe);
            lblLeftToeAdjust.ForeColor =
                formatData.GetDataColor(controller.AdjustedLeftWheel.Toe, controller.LeftWheelCriteria.MinToe,
                              controller.LeftWheelCriteria.MaxToe);

            // Right toe is judged against RightWheelCriteria, so the left and right toe colours
            // can differ for the same number.
            lblRightToeMeasure.Text =
                formatData.FormatAngleText(controller.MeasuredRightWheel.Toe, true,
                                            config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
            lblRightToeAdjust.Text =
                formatData.FormatAngleText(controller.AdjustedRightWheel.Toe, false,
                                            config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
            lblRightToeMeasure.ForeColor =
                formatData.GetDataColor(controller.MeasuredRightWheel.Toe, controller.RightWheelCriteria.MinToe,
                              controller.RightWheelCriteria.MaxToe);
            lblRightToeAdjust.ForeColor =
                formatData.GetDataColor(controller.AdjustedRightWheel.Toe, controller.RightWheelCriteria.MinToe,
                              controller.RightWheelCriteria.MaxToe);
            // Total toe is axle-level and uses AxleCriteria limits, not either wheel's criteria.
            lblTotalToeMeasure.Text =
                formatData.FormatAngleText(controller.MeasuredAxle.TotalToe, true, config.HomeBaseConfiguration.UnitTOE,
                                            controller.WheelDiameter);
            lblTotalToeAdjust.Text =
                formatData.FormatAngleText(controller.AdjustedAxle.TotalToe, false,
                                            config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
            lblTotalToeMeasure.ForeColor =
                formatData.GetDataColor(controller.MeasuredAxle.TotalToe, controller.AxleCriteria.MinTotalToe,
                              controller.AxleCriteria.MaxTotalToe);
            lblTotalToeAdjust.ForeColor =
                formatData.GetDataColor(controller.AdjustedAxle.TotalToe, controller.AxleCriteria.MinTotalToe,
                              controller.AxleCriteria.MaxTotalToe);

            // Camber is filled for every layout. Only its pictures and box sizes change for
            // non-steering axles, and that happens in the branch above.
            lblLeftCamberMeasure.Text =
                formatData.FormatAngleText(controller.MeasuredLeftWheel.Camber, true,
                                            config.HomeBaseConfiguration.UnitCamber, controller.WheelDiameter);
            lblLeftCamberAdjust.Text =
                formatData.FormatAngleText(controller.AdjustedLeftWheel.Camber, false,
                                            config.HomeBaseConfiguration.UnitCamber, controller.WheelDiameter);
            lblLeftCamberMeasure.ForeColor =
                formatData.GetDataColor(controller.MeasuredLeftWheel.Camber, controller.LeftWheelCriteria.MinCamber,
                              controller.LeftWheelCriteria.MaxCamber);
            lblLeftCamberAdjust.ForeColor =
                formatData.GetDataColor(controller.AdjustedLeftWheel.Camber, controller.LeftWheelCriteria.MinCamber,
                              controller.LeftWheelCriteria.MaxCamber);

            lblRightCamberMeasure.Text =
                formatData.FormatAngleText(controller.MeasuredRightWheel.Camber, true,
                                           config.HomeBaseConfiguration.UnitCamber, controller.WheelDiameter);
            lblRightCamberAdjust.Text =
                formatData.FormatAngleText(controller.AdjustedRightWheel.Camber, false,
                                            config.HomeBaseConfiguration.UnitCamber, controller.WheelDiameter);
            lblRightCamberMeasure.ForeColor =
                formatData.GetDataColor(controller.MeasuredRightWheel.Camber, controller.RightWheelCriteria.MinCamber,
                              controller.RightWheelCriteria.MaxCamber);
            lblRightCamberAdjust.ForeColor =
                formatData.GetDataColor(controller.AdjustedRightWheel.Camber, controller.RightWheelCriteria.MinCamber,
                              controller.RightWheelCriteria.MaxCamber);

            // Twin-steer text uses the toe unit, but its colour is judged against the axle's
            // twin-steer parallelism limits.
            labelTwinsteerMeasure.Text =
                formatData.FormatAngleText(controller.MeasuredAxle.TwinSteer,
                                           true, config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
            labelTwinsteerAdjust.Text =
                formatData.FormatAngleText(controller.AdjustedAxle.TwinSteer,
                                           false, config.HomeBaseConfiguration.UnitTOE, controller.WheelDiameter);
            labelTwinsteerMeasure.ForeColor =
                 formatData.GetDataColor(controller.MeasuredAxle.TwinSteer,
                                        controller.AxleCriteria.MinTwinSteerParallelism,
                                        controller.AxleCriteria.MaxTwinSteerParallelism);
            labelTwinsteerAdjust.ForeColor =
                 formatData.GetDataColor(controller.AdjustedAxle.TwinSteer,
                                        controller.AxleCriteria.MinTwinSteerParallelism,
                                        controller.AxleCriteria.MaxTwinSteerParallelism);

            // These run after the layout methods, so they override the visibility set above.
            // ShowForTag turns the toe centre point labels back off on tag axles, which are type 3
            // with more than one non-steering axle.
            ShowTwinsteerValues();
            ShowForTag();
            // The paint handler is attached only when each side has at least one real toe value,
            // measured or adjusted, that differs from the -100000 marker. If either side has
            // neither, no lines are drawn over the axle image. Each call to GetAxleData adds one
            // more subscription, so a second call would draw every line twice.
            if (controller.MeasuredLeftWheel.Toe != noValue ||
                controller.AdjustedLeftWheel.Toe != noValue)
                if (controller.MeasuredRightWheel.Toe != noValue ||
                    controller.AdjustedRightWheel.Toe != noValue)
                    this.pbMainAxleValue.Paint += new PaintEventHandler(pbMainAxleValue_Paint);
        }

        /// <summary>
        /// Applies to a type 3 axle on a vehicle with more than one non-steering axle. It shows
        /// parallelism and out-of-square on top of the steering layout and hides the toe centre
        /// point labels. When the condition does not hold, nothing changes.
        /// </summary>
        private void ShowForTag()
        {
            // Both conditions are needed: a type 3 axle with one non-steering axle, or any other
            // type, leaves the layout from GetAxleData as it is.
            if ((controller.CountedNonSteeringAxles > 1) && (controller.CurrentAxle.AxleType == 3))
            {
                // Turns on parallelism and out-of-square controls regardless of what GetAxleData's
                // layout step did with them.
                pbParallellism.Visible = true;
                lblParallelismAdjust.Visible = true;
                lblParallelismMeasure.Visible = true;
                lblOutOfSquareAdjust.Visible = true;
                lblOutOfSquareMeasure.Visible = true;
                // Overrides the choice that ShowLabelsAndPictureboxForSteeringAxle made for the
                // toe centre point labels.
                lblToeCenterPointAdjust.Visible = false;
                lblToeCenterPointMeasure.Visible = false;
                //get parallelism values
                lblParallelismMeasure.Text =
                    formatData.FormatParallellismText(controller.MeasuredFrame.Parallelism, true, controller.WheelDiameter);
                // These text and colour steps match GetAxleData's non-steering branch, so the
                // labels shown here are filled even when that branch did not run.
                lblParallelismAdjust.Text =
                    formatData.FormatParallellismText(controller.AdjustedFrame.Parallelism, false, controller.WheelDiameter);
                lblParallelismMeasure.ForeColor =
                    formatData.GetDataColor(controller.MeasuredFrame.Parallelism, controller.FrameCriteira.MinParallelism,
                              controller.FrameCriteira.MaxParallelism);
                lblParallelismAdjust.ForeColor =
                    formatData.GetDataColor(controller.AdjustedFrame.Parallelism, controller.FrameCriteira.MinParallelism,
                              controller.FrameCriteira.MaxParallelism);

                // Uses the same toe unit and axle criteria as the non-steering branch, so a tag
                // axle and a non-steering axle show out-of-square in the same form.
                lblOutOfSquareMeasure.Text =
                    formatData.FormatAngleText(controller.MeasuredAxle.OutOfSquare,
                                               true,
                                               controller.ConfigurationService.HomeBaseConfiguration.UnitTOE,
                                               controller.WheelDiameter);
                lblOutOfSquareAdjust.Text =
                    formatData.FormatAngleText(controller.AdjustedAxle.OutOfSquare,
                                               false,
                                               controller.ConfigurationService.HomeBaseConfiguration.UnitTOE,
                                               controller.WheelDiameter);
                lblOutOfSquareMeasure.ForeColor =
                     formatData.GetDataColor(controller.MeasuredAxle.OutOfSquare, controller.AxleCriteria.MinOutOfSquare,
                              controller.AxleCriteria.MaxOutOfSquare);
                lblOutOfSquareAdjust.ForeColor =
                     formatData.GetDataColor(controller.AdjustedAxle.OutOfSquare, controller.AxleCriteria.MinOutOfSquare,
                              controller.AxleCriteria.MaxOutOfSquare);
                // Same source choice for the parallelism image as in GetAxleData: criteria when
                // the array has entries, otherwise the measured axles.
                if (controller.AxlesCriteria.Length != 0)
                    pbParallellism.Image = formatData.GetParallelismImage(controller.AxlesCriteria);
                else
                    pbParallellism.Image = formatData.GetParallelismImage(controller.MeasuredAxles);
            }
        }

        /// <summary>
        /// Twin-steer values are shown only when the vehicle has more than one steering axle and
        /// the current axle is type 1 or 3. Type 0, and every other type, always hides them.
        /// </summary>
        private void ShowTwinsteerValues()
        {
            // Example: with two steering axles, type 3 shows the controls, while type 4 reaches
            // the inner else and hides them. With one steering axle, every type reaches the outer
            // else.
            if ((controller.CurrentAxle.AxleType != 0) && (controller.NumberOfSteeringAxles > 1))
                if ((controller.CurrentAxle.AxleType == 1) || (controller.CurrentAxle.AxleType == 3))
                {
                    // The labels and both twin pictures are switched together in every branch, so
                    // an icon is never shown without its values.
                    labelTwinsteerMeasure.Visible = true;
                    labelTwinsteerAdjust.Visible = true;
                    pictureBoxTwin1.Visible = true;
                    pictureBoxTwin2.Visible = true;
                }
                else
                {
                    labelTwinsteerMeasure.Visible = false;
                    labelTwinsteerAdjust.Visible = false;
                    pictureBoxTwin1.Visible = false;
                    pictureBoxTwin2.Visible = false;
                }
            else
            {
                labelTwinsteerMeasure.Visible = false;
                labelTwinsteerAdjust.Visible = false;
                pictureBoxTwin1.Visible = false;
                pictureBoxTwin2.Visible = false;
            }
        }
 

        /// <summary>
        /// Draws the red toe lines for both wheels, and for rear and custom axle types a green
        /// out-of-square line, over the axle image. Start points and offsets are fixed pixel
        /// positions that fit the picture for each axle type and picture box size, so they must
        /// change whenever the image or the box size changes.
        /// </summary>
        private void pbMainAxleValue_Paint(object sender, PaintEventArgs e)
        {
            // Read once and indexed only when the array is non-empty.
            AxleCriteria[] axles = controller.AxlesCriteria;
            int count = controller.CurrentAxleNumber;
            // Starts at enum value 0 and is overwritten in both branches below before it is used.
            AxleTypes axletype = 0;
            double left_value = 0, right_value = 0, track_value = 0;

            // When axle criteria are loaded, the axle type comes from the entry for the current
            // axle number, which is 1-based, hence count - 1. Otherwise it comes from the current
            // axle itself. This relies on CurrentAxleNumber being at least 1 and no larger than
            // the number of criteria.
            if (controller.AxlesCriteria.Length != 0)
                axletype = (AxleTypes)(axles[count - 1]).AxleType;
            else
                axletype = (AxleTypes)controller.CurrentAxle.AxleType;

            // Both pens are three pixels wide. Red is used for the wheel toe lines and green for
            // the out-of-square track line.
            Pen redpen = new Pen(Color.Red, 3);
            Pen greenpen = new Pen(Color.Green, 3);

            int left_coordinate = 0, right_coordinate = 0, track_coordinate = 0;

            // When an adjusted total toe exists, the lines show the adjusted left toe, right toe
            // and out-of-square. Otherwise they fall back to the measured values. The test uses
            // only the adjusted total toe, so the adjusted wheel toes are drawn even if one of
            // them on its own holds the no-value marker.
            if (controller.AdjustedAxle.TotalToe != controller.NoValue)
            {
                // Example: an adjusted total toe exists, with adjusted left toe 1.2 and right toe
                // -0.4; those adjusted values, not the measured ones, are clamped and drawn.
                left_value = controller.AdjustedLeftWheel.Toe;
                right_value = controller.AdjustedRightWheel.Toe;
                track_value = controller.AdjustedAxle.OutOfSquare;
            }
            else
            {
                left_value = controller.MeasuredLeftWheel.Toe;
                right_value = controller.MeasuredRightWheel.Toe;
                track_value = controller.MeasuredAxle.OutOfSquare;
            }

            // Toe and out-of-square values are clamped to the range -8 to 8 before they become
            // pixel offsets, so a large or out-of-range reading still keeps its line inside the
            // axle image. For example, a toe of 12.5 is drawn the same as 8, and -20 the same as
            // -8.
            if (left_value < -8)
                left_value = -8;
            if (left_value > 8)
                left_value = 8;

            if (right_value < -8)
                right_value = -8;
            if (right_value > 8)
                right_value = 8;

            if (track_value < -8)
                track_value = -8;
            if (track_value > 8)
                track_value = 8;

            // Every value reaching Calculations has been clamped, so its input always lies between
            // -8 and 8 inclusive.
            left_coordinate = calc.LeftToeImageCoordinate(left_value);
            right_coordinate = calc.RightToeImageCoordinate(right_value);
            // Used only by the rear, dependent-arm and custom cases, which draw a green line. The
            // steering, twin-steer and independent cases compute it but do not draw it.
            track_coordinate = calc.OutOfSquareImageCoordinate(track_value);

            // Taken fresh from each paint event, because that Graphics belongs to the event and is
            // not valid after the handler returns.
            g = e.Graphics;

            // An axle type with no case here leaves the switch without drawing, so the image shows
            // no lines.
            switch (axletype)
            {
                case AxleTypes.SteeringAxle:
                    // Steering lines run from y 131 up to y 4, nearly the full height of the
                    // 150-pixel box.
                    y2_coordinate = 4;
                    // On the left wheel the calculated coordinate is an offset added to the fixed
                    // start x. The right coordinate is used as an absolute x, so the two
                    // Calculations methods work on different bases.
                    g.DrawLine(redpen, 37, 131, left_coordinate + 37, y2_coordinate);
                    g.DrawLine(redpen, 231, 131, right_coordinate, y2_coordinate);
                    break;

                case AxleTypes.TwinSteeringAxle:
                    // Twin-steer lines start one pixel higher (130) and end two pixels lower (6)
                    // than the steering case.
                    y2_coordinate = 6;
                    x1_coordinate = 36;
                    g.DrawLine(redpen, x1_coordinate, 130, left_coordinate + x1_coordinate, y2_coordinate);
                    g.DrawLine(redpen, 230, 130, right_coordinate, y2_coordinate);
                    break;

                case AxleTypes.RearAxleAdjustableJustPoints:
                    y2_coordinate = 6;
                    y1_coordinate = 48;
                    // The left line starts at 48,130. For example, a left offset of 10 ends it at
                    // 58,6.
                    g.DrawLine(redpen, y1_coordinate, 130, left_coordinate + y1_coordinate, y2_coordinate);
                    // Both rear-axle-with-points layouts shift the right toe line 20 pixels left
                    // to match the narrower track drawn in their images.
                    g.DrawLine(redpen, 210, 130, right_coordinate - 20, y2_coordinate);
                    // The green track line runs across the whole image. Its right end height comes
                    // from the clamped out-of-square value, shifted up a few pixels to line up
                    // with the picture.
                    g.DrawLine(greenpen, 6, 78, 274, track_coordinate - 6);
                    break;

                case AxleTypes.RearAxleAdjustable:
                    y2_coordinate = 6;
                    x1_coordinate = 35;
                    // Example: a left offset of 10 ends this line at x 45, y 6.
                    g.DrawLine(redpen, x1_coordinate, 132, left_coordinate + x1_coordinate, y2_coordinate);
                    // In this layout the right toe line ends one pixel to the right of the
                    // computed coordinate.
                    g.DrawLine(redpen, 231, 132, right_coordinate + 1, y2_coordinate);
                    // The green line starts at 11,76, and its right end is raised 8 pixels from
                    // the computed coordinate.
                    g.DrawLine(greenpen, 11, 76, 274, track_coordinate - 8);
                    break;

                case AxleTypes.RearAxleNonAdjustable:
                    y2_coordinate = 6;
                    y1_coordinate = 49;
                    // Same geometry as the rear-axle-with-points case except for the left start x,
                    // 49 instead of 48.
                    g.DrawLine(redpen, y1_coordinate, 130, left_coordinate + y1_coordinate, y2_coordinate);
                    g.DrawLine(redpen, 210, 130, right_coordinate - 20, y2_coordinate);
                    g.DrawLine(greenpen, 6, 78, 274, track_coordinate - 6);
                    break;

                case AxleTypes.IndependentAxle:
                    // The independent axle image is taller (271x180, set in the constructor), so
                    // its lines start lower down. Right-hand-drive and left-hand-drive layouts
                    // differ by a pixel or two.
                    if (controller.VehicleCriteria.RightHandDrive)
                    {
                        g = e.Graphics;
                        // Right-hand-drive: the left line ends at 37 plus the offset at y 48, and
                        // the right end is shifted 2 pixels right.
                        g.DrawLine(redpen, 37, 175, 37 + left_coordinate, 48);
                        g.DrawLine(redpen, 231, 174, right_coordinate + 2, 47);
                    }
                    else
                    {
                        g = e.Graphics;
                        g.DrawLine(redpen, 38, 174, 37 + left_coordinate, 47);
                        // Left-hand-drive: both lines end at y 47, and the right coordinate is
                        // used without a shift.
                        g.DrawLine(redpen, 233, 174, right_coordinate, 47);
                    }
                    break;

                case AxleTypes.DependentSuspensionArm:
                    g = e.Graphics;
                    // Dependent-arm lines stop at y 10, lower than the steering case's y 4.
                    g.DrawLine(redpen, 34, 131, 34 + left_coordinate, 10);
                    g.DrawLine(redpen, 230, 131, right_coordinate, 10);
                    // The green line here ends at x 259, not 274 as in the rear cases, and is
                    // raised 8 pixels.
                    g.DrawLine(greenpen, 8, 77, 259, track_coordinate - 8);
                    break;

                case AxleTypes.CustomPoints:
                    // Driven and non-driven custom axles use slightly different wheel positions in
                    // their images, while the track line is the same for both.
                    if (controller.CurrentAxle.Driven)
                    {
                        g = e.Graphics;
                        // Driven custom layout: the left line starts at x 36 and the right line at
                        // x 230, with no shift on the right end.
                        g.DrawLine(redpen, 36, 128, 36 + left_coordinate, 4);
                        g.DrawLine(redpen, 230, 128, right_coordinate, 4);
                        g.DrawLine(greenpen, 11, 74, 263, track_coordinate - 9);
                    }
                    else
                    {
                        g = e.Graphics;
                        // Non-driven custom layout: the left start moves to x 39, the right start
                        // to x 228, and the right end shifts 2 pixels left.
                        g.DrawLine(redpen, 39, 128, 39 + left_coordinate, 4);
                        g.DrawLine(redpen, 228, 128, right_coordinate - 2, 4);
                        g.DrawLine(greenpen, 11, 74, 263, track_coordinate - 9);
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows all 24 steering-only controls (caster, KPI, max turn and toe-out-on-turn, each
        /// with two labels and an icon on both sides). It then decides the toe centre point labels
        /// on their own.
        /// </summary>
        private void ShowLabelsAndPictureboxForSteeringAxle()
        {
            lblLeftCasterMeasure.Visible = true;
            lblLeftCasterAdjust.Visible = true;
            pbLeftCaster.Visible = true;
            lblLeftKPIMeasure.Visible = true;
            lblLeftKPIAdjust.Visible = true;
            pbLeftKPI.Visible = true;
            lblLeftMaxTurnMeasure.Visible = true;
            lblLeftMaxTurnAdjust.Visible = true;
            pbLeftMaxTurn.Visible = true;
            lblLeftTOOT20Measure.Visible = true;
            lblLeftTOOT20Adjust.Visible = true;
            pbLeftTOOT20.Visible = true;
            lblRightCasterMeasure.Visible = true;
            lblRightCasterAdjust.Visible = true;
            pbRightCaster.Visible = true;
            lblRightKPIMeasure.Visible = true;
            lblRightKPIAdjust.Visible = true;
            pbRightKPI.Visible = true;
            lblRightMaxTurnMeasure.Visible = true;
            lblRightMaxTurnAdjust.Visible = true;
            pbRightMaxTurn.Visible = true;
            lblRightTOOT20Measure.Visible = true;
            lblRightTOOT20Adjust.Visible = true;
            pbRightTOOT20.Visible = true;
            // The toe centre point appears only for criteria axle types 0 and 4. Note that this
            // reads AxleCriteria, not CurrentAxle or MeasuredAxle as the caller does.
            if ((controller.AxleCriteria.AxleType == 0) || (controller.AxleCriteria.AxleType == 4))
            {
                lblToeCenterPointMeasure.Visible = true;
                lblToeCenterPointAdjust.Visible = true;
            }
            else
            {
                lblToeCenterPointMeasure.Visible = false;
                lblToeCenterPointAdjust.Visible = false;
            }
        }

        /// <summary>
        /// Hides the same 24 controls and both toe centre point labels. ShowForTag can re-show
        /// parallelism and out-of-square afterwards, but not these.
        /// </summary>
        private void HideLabelsAndPictureBoxForSteeringAxle()
        {
            lblLeftCasterMeasure.Visible = false;
            lblLeftCasterAdjust.Visible = false;
            pbLeftCaster.Visible = false;
            lblLeftKPIMeasure.Visible = false;
            lblLeftKPIAdjust.Visible = false;
            pbLeftKPI.Visible = false;
            lblLeftMaxTurnMeasure.Visible = false;
            lblLeftMaxTurnAdjust.Visible = false;
            pbLeftMaxTurn.Visible = false;
            lblLeftTOOT20Measure.Visible = false;
            lblLeftTOOT20Adjust.Visible = false;
            pbLeftTOOT20.Visible = false;
            lblRightCasterMeasure.Visible = false;
            lblRightCasterAdjust.Visible = false;
            pbRightCaster.Visible = false;
            lblRightKPIMeasure.Visible = false;
            lblRightKPIAdjust.Visible = false;
            pbRightKPI.Visible = false;
            lblRightMaxTurnMeasure.Visible = false;
            lblRightMaxTurnAdjust.Visible = false;
            pbRightMaxTurn.Visible = false;
            lblRightTOOT20Measure.Visible = false;
            lblRightTOOT20Adjust.Visible = false;
            pbRightTOOT20.Visible = false;
            lblToeCenterPointMeasure.Visible = false;
            lblToeCenterPointAdjust.Visible = false;
        }

        /// <summary>
        /// Leaves camber and toe controls alone. Nothing in this control hides them, so they keep
        /// the designer's visible state.
        /// </summary>
        private void ShowLabelsAndPictureboxForNonSteering()
        {
            lblOutOfSquareMeasure.Visible = true;
            lblOutOfSquareAdjust.Visible = true;
            // Parallelism compares axles, so it is shown only when there is more than one
            // non-steering axle. Out-of-square is always shown for a non-steering axle.
            if (controller.CountedNonSteeringAxles > 1)
            {
                lblParallelismMeasure.Visible = true;
                lblParallelismAdjust.Visible = true;
                pbParallellism.Visible = true;
            }
            else
            {
                lblParallelismMeasure.Visible = false;
                lblParallelismAdjust.Visible = false;
                pbParallellism.Visible = false;
            }
        }

        /// <summary>
        /// Hides every out-of-square and parallelism control, including the parallelism image.
        /// ShowForTag may turn them back on when it runs afterwards.
        /// </summary>
        private void HideLabelsAndPictureboxForNonSteering()
        {
            lblOutOfSquareMeasure.Visible = false;
            lblOutOfSquareAdjust.Visible = false;
            lblParallelismMeasure.Visible = false;
            lblParallelismAdjust.Visible = false;
            pbParallellism.Visible = false;
        }

        /// <summary>
        /// Wired to the panel's Paint event in InitializeComponent. It draws nothing, so the panel
        /// paints only through its default handling.
        /// </summary>
        private void panelAxleValues_Paint(object sender, PaintEventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to pbParallellism's Click event in InitializeComponent. A click on the parallelism
        /// image has no effect.
        /// </summary>
        private void pbParallellism_Click(object sender, EventArgs e)
        {

        }

        #region Component Designer generated code

        /// <summary>
        /// Container created first in InitializeComponent. The visual extender is constructed with
        /// it, and Dispose disposes the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked to fill the whole 800x500 control, it parents every designer control. The two toe
        /// centre point labels are the exception, because they are children of pbMainAxleValue.
        /// </summary>
        private System.Windows.Forms.Panel panelAxleValues;
        private System.Windows.Forms.Label lblParallelismAdjust;
        private System.Windows.Forms.Label lblParallelismMeasure;
        /// <summary>
        /// Uses AutoSize, so its size follows the image that GetParallelismImage returns rather
        /// than the designer's 60x28.
        /// </summary>
        private System.Windows.Forms.PictureBox pbParallellism;
        private System.Windows.Forms.Label lblOutOfSquareAdjust;
        private System.Windows.Forms.Label lblOutOfSquareMeasure;
        private System.Windows.Forms.Label lblLeftCasterAdjust;
        private System.Windows.Forms.Label lblLeftCasterMeasure;
        private System.Windows.Forms.Label lblLeftKPIAdjust;
        private System.Windows.Forms.Label lblLeftKPIMeasure;
        private System.Windows.Forms.Label lblLeftMaxTurnAdjust;
        private System.Windows.Forms.Label lblLeftMaxTurnMeasure;
        private System.Windows.Forms.Label lblLeftTOOT20Adjust;
        private System.Windows.Forms.Label lblLeftTOOT20Measure;
        private System.Windows.Forms.Label lblRightTOOT20Adjust;
        private System.Windows.Forms.Label lblRightTOOT20Measure;
        private System.Windows.Forms.Label lblRightMaxTurnAdjust;
        private System.Windows.Forms.Label lblRightMaxTurnMeasure;
        private System.Windows.Forms.Label lblRightKPIAdjust;
        private System.Windows.Forms.Label lblRightKPIMeasure;
        private System.Windows.Forms.Label lblRightCasterAdjust;
        private System.Windows.Forms.Label lblRightCasterMeasure;
        private System.Windows.Forms.PictureBox pbRightCaster;
        private System.Windows.Forms.PictureBox pbRightKPI;
        private System.Windows.Forms.PictureBox pbRightMaxTurn;
        private System.Windows.Forms.PictureBox pbRightTOOT20;
        private System.Windows.Forms.PictureBox pbLeftTOOT20;
        private System.Windows.Forms.PictureBox pbLeftMaxTurn;
        private System.Windows.Forms.PictureBox pbLeftKPI;
        private System.Windows.Forms.PictureBox pbLeftCaster;
        private System.Windows.Forms.Label lblRightCamberAdjust;
        private System.Windows.Forms.Label lblRightCamberMeasure;
        private System.Windows.Forms.Label lblLeftCamberAdjust;
        private System.Windows.Forms.Label lblLeftCamberMeasure;
        private System.Windows.Forms.PictureBox pbLeftCamber;
        private System.Windows.Forms.PictureBox pbRightCamber;
        private System.Windows.Forms.Label lblTotalToeMeasure;
        private System.Windows.Forms.Label lblTotalToeAdjust;
        private System.Windows.Forms.Label lblRightToeAdjust;
        private System.Windows.Forms.Label lblRightToeMeasure;
        private System.Windows.Forms.Label lblLeftToeAdjust;
        private System.Windows.Forms.Label lblLeftToeMeasure;
        /// <summary>
        /// StretchImage box of 59x32 that shows controller.MiniAxleImage, which the constructor
        /// assigns.
        /// </summary>
        private System.Windows.Forms.PictureBox pbMiniMainAxle;
        /// <summary>
        /// Its designer size of 267x162 is always replaced in the constructor. The line-drawing
        /// Paint handler is attached only by GetAxleData.
        /// </summary>
        private System.Windows.Forms.PictureBox pbMainAxleValue;
        /// <summary>
        /// Styles the control and each child through SetStyleSource in InitializeComponent, with
        /// the same style source value for every one of them.
        /// </summary>
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        /// <summary>
        /// Twin-steer icon at 521,13, stretched to 60x28. ShowTwinsteerValues toggles it together
        /// with pictureBoxTwin2.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxTwin1;
        private System.Windows.Forms.Label labelTwinsteerAdjust;
        private System.Windows.Forms.Label labelTwinsteerMeasure;
        /// <summary>
        /// Second twin-steer icon at 521,42, with the same image and size as pictureBoxTwin1.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxTwin2;

        /// <summary>
        /// Only the components container is disposed here. The pens created in the paint handler
        /// and the label fonts created in the constructor are not tracked by it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a components container that was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both the disposing path and the finalizer path. Base disposal also disposes
            // child controls, including the labels added to pbMainAxleValue.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every designer control, parents them to panelAxleValues, gives each value label
        /// placeholder text that GetAxleData overwrites, and configures the visual extender. Layout
        /// stays suspended until the end so the positions are applied in one pass. The constructor
        /// must call this before it touches any control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.panelAxleValues = new System.Windows.Forms.Panel();
            this.pictureBoxTwin2 = new System.Windows.Forms.PictureBox();
            this.labelTwinsteerAdjust = new System.Windows.Forms.Label();
            this.labelTwinsteerMeasure = new System.Windows.Forms.Label();
            this.pictureBoxTwin1 = new System.Windows.Forms.PictureBox();
            this.lblParallelismAdjust = new System.Windows.Forms.Label();
            this.lblParallelismMeasure = new System.Windows.Forms.Label();
            this.pbParallellism = new System.Windows.Forms.PictureBox();
            this.lblOutOfSquareAdjust = new System.Windows.Forms.Label();
            this.lblOutOfSquareMeasure = new System.Windows.Forms.Label();
            this.lblLeftCasterAdjust = new System.Windows.Forms.Label();
            this.lblLeftCasterMeasure = new System.Windows.Forms.Label();
            this.lblLeftKPIAdjust = new System.Windows.Forms.Label();
            this.lblLeftKPIMeasure = new System.Windows.Forms.Label();
            this.lblLeftMaxTurnAdjust = new System.Windows.Forms.Label();
            this.lblLeftMaxTurnMeasure = new System.Windows.Forms.Label();
            this.lblLeftTOOT20Adjust = new System.Windows.Forms.Label();
            this.lblLeftTOOT20Measure = new System.Windows.Forms.Label();
            this.lblRightTOOT20Adjust = new System.Windows.Forms.Label();
            this.lblRightTOOT20Measure = new System.Windows.Forms.Label();
            this.lblRightMaxTurnAdjust = new System.Windows.Forms.Label();
            this.lblRightMaxTurnMeasure = new System.Windows.Forms.Label();
            this.lblRightKPIAdjust = new System.Windows.Forms.Label();
            this.lblRightKPIMeasure = new System.Windows.Forms.Label();
            this.lblRightCasterAdjust = new System.Windows.Forms.Label();
            this.lblRightCasterMeasure = new System.Windows.Forms.Label();
            this.pbRightCaster = new System.Windows.Forms.PictureBox();
            this.pbRightKPI = new System.Windows.Forms.PictureBox();
            this.pbRightMaxTurn = new System.Windows.Forms.PictureBox();
            this.pbLeftMaxTurn = new System.Windows.Forms.PictureBox();
            this.pbLeftKPI = new System.Windows.Forms.PictureBox();
            this.pbLeftCaster = new System.Windows.Forms.PictureBox();
            this.lblRightCamberAdjust = new System.Windows.Forms.Label();
            this.lblRightCamberMeasure = new System.Windows.Forms.Label();
            this.lblLeftCamberAdjust = new System.Windows.Forms.Label();
            this.lblLeftCamberMeasure = new System.Windows.Forms.Label();
            this.pbLeftCamber = new System.Windows.Forms.PictureBox();
            this.pbRightCamber = new System.Windows.Forms.PictureBox();
            this.lblTotalToeMeasure = new System.Windows.Forms.Label();
            this.lblTotalToeAdjust = new System.Windows.Forms.Label();
            this.lblRightToeAdjust = new System.Windows.Forms.Label();
            this.lblRightToeMeasure = new System.Windows.Forms.Label();
            this.lblLeftToeAdjust = new System.Windows.Forms.Label();
            this.lblLeftToeMeasure = new System.Windows.Forms.Label();
            this.pbMiniMainAxle = new System.Windows.Forms.PictureBox();
            this.pbMainAxleValue = new System.Windows.Forms.PictureBox();
            this.pbLeftTOOT20 = new System.Windows.Forms.PictureBox();
            this.pbRightTOOT20 = new System.Windows.Forms.PictureBox();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panelAxleValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwin2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwin1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbParallellism)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightCaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightKPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightMaxTurn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftMaxTurn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftKPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftCaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftCamber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightCamber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMiniMainAxle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainAxleValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftTOOT20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightTOOT20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAxleValues
            // 
            this.panelAxleValues.Controls.Add(this.pictureBoxTwin2);
            this.panelAxleValues.Controls.Add(this.labelTwinsteerAdjust);
            this.panelAxleValues.Controls.Add(this.labelTwinsteerMeasure);
            this.panelAxleValues.Controls.Add(this.pictureBoxTwin1);
            this.panelAxleValues.Controls.Add(this.lblParallelismAdjust);
            this.panelAxleValues.Controls.Add(this.lblParallelismMeasure);
            this.panelAxleValues.Controls.Add(this.pbParallellism);
            this.panelAxleValues.Controls.Add(this.lblOutOfSquareAdjust);
            this.panelAxleValues.Controls.Add(this.lblOutOfSquareMeasure);
            this.panelAxleValues.Controls.Add(this.lblLeftCasterAdjust);
            this.panelAxleValues.Controls.Add(this.lblLeftCasterMeasure);
            this.panelAxleValues.Controls.Add(this.lblLeftKPIAdjust);
            this.panelAxleValues.Controls.Add(this.lblLeftKPIMeasure);
            this.panelAxleValues.Controls.Add(this.lblLeftMaxTurnAdjust);
            this.panelAxleValues.Controls.Add(this.lblLeftMaxTurnMeasure);
            this.panelAxleValues.Controls.Add(this.lblLeftTOOT20Adjust);
            this.panelAxleValues.Controls.Add(this.lblLeftTOOT20Measure);
            this.panelAxleValues.Controls.Add(this.lblRightTOOT20Adjust);
            this.panelAxleValues.Controls.Add(this.lblRightTOOT20Measure);
            this.panelAxleValues.Controls.Add(this.lblRightMaxTurnAdjust);
            this.panelAxleValues.Controls.Add(this.lblRightMaxTurnMeasure);
            this.panelAxleValues.Controls.Add(this.lblRightKPIAdjust);
            this.panelAxleValues.Controls.Add(this.lblRightKPIMeasure);
            this.panelAxleValues.Controls.Add(this.lblRightCasterAdjust);
            this.panelAxleValues.Controls.Add(this.lblRightCasterMeasure);
            this.panelAxleValues.Controls.Add(this.pbRightCaster);
            this.panelAxleValues.Controls.Add(this.pbRightKPI);
            this.panelAxleValues.Controls.Add(this.pbRightMaxTurn);
            this.panelAxleValues.Controls.Add(this.pbLeftMaxTurn);
            this.panelAxleValues.Controls.Add(this.pbLeftKPI);
            this.panelAxleValues.Controls.Add(this.pbLeftCaster);
            this.panelAxleValues.Controls.Add(this.lblRightCamberAdjust);
            this.panelAxleValues.Controls.Add(this.lblRightCamberMeasure);
            this.panelAxleValues.Controls.Add(this.lblLeftCamberAdjust);
            this.panelAxleValues.Controls.Add(this.lblLeftCamberMeasure);
            this.panelAxleValues.Controls.Add(this.pbLeftCamber);
            this.panelAxleValues.Controls.Add(this.pbRightCamber);
            this.panelAxleValues.Controls.Add(this.lblTotalToeMeasure);
            this.panelAxleValues.Controls.Add(this.lblTotalToeAdjust);
            this.panelAxleValues.Controls.Add(this.lblRightToeAdjust);
            this.panelAxleValues.Controls.Add(this.lblRightToeMeasure);
            this.panelAxleValues.Controls.Add(this.lblLeftToeAdjust);
            this.panelAxleValues.Controls.Add(this.lblLeftToeMeasure);
            this.panelAxleValues.Controls.Add(this.pbMiniMainAxle);
            this.panelAxleValues.Controls.Add(this.pbMainAxleValue);
            this.panelAxleValues.Controls.Add(this.pbLeftTOOT20);
            this.panelAxleValues.Controls.Add(this.pbRightTOOT20);
            this.panelAxleValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAxleValues.Location = new System.Drawing.Point(0, 0);
            this.panelAxleValues.Name = "panelAxleValues";
            this.panelAxleValues.Size = new System.Drawing.Size(800, 500);
            this.visualExtender1.SetStyleSource(this.panelAxleValues, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.panelAxleValues.TabIndex = 95;
            this.panelAxleValues.Paint += new System.Windows.Forms.PaintEventHandler(this.panelAxleValues_Paint);
            // 
            // pictureBoxTwin2
            // 
            this.pictureBoxTwin2.Image = global::CALVENIA.LaserAM.Properties.Resources.jSA_NoToe_Screen;
            this.pictureBoxTwin2.Location = new System.Drawing.Point(521, 42);
            this.pictureBoxTwin2.Name = "pictureBoxTwin2";
            this.pictureBoxTwin2.Size = new System.Drawing.Size(60, 28);
            this.pictureBoxTwin2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxTwin2, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pictureBoxTwin2.TabIndex = 48;
            this.pictureBoxTwin2.TabStop = false;
            // 
            // labelTwinsteerAdjust
            // 
            this.labelTwinsteerAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTwinsteerAdjust.Location = new System.Drawing.Point(420, 40);
            this.labelTwinsteerAdjust.Name = "labelTwinsteerAdjust";
            this.labelTwinsteerAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.labelTwinsteerAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.labelTwinsteerAdjust.TabIndex = 47;
            this.labelTwinsteerAdjust.Text = "label8";
            this.labelTwinsteerAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTwinsteerMeasure
            // 
            this.labelTwinsteerMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTwinsteerMeasure.Location = new System.Drawing.Point(420, 13);
            this.labelTwinsteerMeasure.Name = "labelTwinsteerMeasure";
            this.labelTwinsteerMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.labelTwinsteerMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.labelTwinsteerMeasure.TabIndex = 46;
            this.labelTwinsteerMeasure.Text = "label8";
            this.labelTwinsteerMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxTwin1
            // 
            this.pictureBoxTwin1.Image = global::CALVENIA.LaserAM.Properties.Resources.jSA_NoToe_Screen;
            this.pictureBoxTwin1.Location = new System.Drawing.Point(521, 13);
            this.pictureBoxTwin1.Name = "pictureBoxTwin1";
            this.pictureBoxTwin1.Size = new System.Drawing.Size(60, 28);
            this.pictureBoxTwin1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxTwin1, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pictureBoxTwin1.TabIndex = 45;
            this.pictureBoxTwin1.TabStop = false;
            // 
            // lblParallelismAdjust
            // 
            this.lblParallelismAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParallelismAdjust.Location = new System.Drawing.Point(607, 38);
            this.lblParallelismAdjust.Name = "lblParallelismAdjust";
            this.lblParallelismAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblParallelismAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblParallelismAdjust.TabIndex = 44;
            this.lblParallelismAdjust.Text = "label8";
            this.lblParallelismAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblParallelismMeasure
            // 
            this.lblParallelismMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParallelismMeasure.Location = new System.Drawing.Point(607, 13);
            this.lblParallelismMeasure.Name = "lblParallelismMeasure";
            this.lblParallelismMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblParallelismMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblParallelismMeasure.TabIndex = 43;
            this.lblParallelismMeasure.Text = "label8";
            this.lblParallelismMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbParallellism
            // 
            this.pbParallellism.Location = new System.Drawing.Point(705, 13);
            this.pbParallellism.Name = "pbParallellism";
            this.pbParallellism.Size = new System.Drawing.Size(60, 28);
            this.pbParallellism.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.visualExtender1.SetStyleSource(this.pbParallellism, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbParallellism.TabIndex = 42;
            this.pbParallellism.TabStop = false;
            this.pbParallellism.Click += new System.EventHandler(this.pbParallellism_Click);
            // 
            // lblOutOfSquareAdjust
            // 
            this.lblOutOfSquareAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutOfSquareAdjust.Location = new System.Drawing.Point(531, 296);
            this.lblOutOfSquareAdjust.Name = "lblOutOfSquareAdjust";
            this.lblOutOfSquareAdjust.Size = new System.Drawing.Size(85, 25);
            this.visualExtender1.SetStyleSource(this.lblOutOfSquareAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblOutOfSquareAdjust.TabIndex = 41;
            this.lblOutOfSquareAdjust.Text = "label8";
            this.lblOutOfSquareAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOutOfSquareMeasure
            // 
            this.lblOutOfSquareMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutOfSquareMeasure.Location = new System.Drawing.Point(531, 271);
            this.lblOutOfSquareMeasure.Name = "lblOutOfSquareMeasure";
            this.lblOutOfSquareMeasure.Size = new System.Drawing.Size(85, 25);
            this.visualExtender1.SetStyleSource(this.lblOutOfSquareMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblOutOfSquareMeasure.TabIndex = 40;
            this.lblOutOfSquareMeasure.Text = "label8";
            this.lblOutOfSquareMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftCasterAdjust
            // 
            this.lblLeftCasterAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftCasterAdjust.Location = new System.Drawing.Point(4, 468);
            this.lblLeftCasterAdjust.Name = "lblLeftCasterAdjust";
            this.lblLeftCasterAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftCasterAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftCasterAdjust.TabIndex = 37;
            this.lblLeftCasterAdjust.Text = "label8";
            this.lblLeftCasterAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftCasterMeasure
            // 
            this.lblLeftCasterMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftCasterMeasure.Location = new System.Drawing.Point(4, 442);
            this.lblLeftCasterMeasure.Name = "lblLeftCasterMeasure";
            this.lblLeftCasterMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftCasterMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftCasterMeasure.TabIndex = 36;
            this.lblLeftCasterMeasure.Text = "label8";
            this.lblLeftCasterMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftKPIAdjust
            // 
            this.lblLeftKPIAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftKPIAdjust.Location = new System.Drawing.Point(100, 468);
            this.lblLeftKPIAdjust.Name = "lblLeftKPIAdjust";
            this.lblLeftKPIAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftKPIAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftKPIAdjust.TabIndex = 35;
            this.lblLeftKPIAdjust.Text = "label8";
            this.lblLeftKPIAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftKPIMeasure
            // 
            this.lblLeftKPIMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftKPIMeasure.Location = new System.Drawing.Point(100, 442);
            this.lblLeftKPIMeasure.Name = "lblLeftKPIMeasure";
            this.lblLeftKPIMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftKPIMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftKPIMeasure.TabIndex = 34;
            this.lblLeftKPIMeasure.Text = "label8";
            this.lblLeftKPIMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftMaxTurnAdjust
            // 
            this.lblLeftMaxTurnAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftMaxTurnAdjust.Location = new System.Drawing.Point(196, 468);
            this.lblLeftMaxTurnAdjust.Name = "lblLeftMaxTurnAdjust";
            this.lblLeftMaxTurnAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftMaxTurnAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftMaxTurnAdjust.TabIndex = 33;
            this.lblLeftMaxTurnAdjust.Text = "label8";
            this.lblLeftMaxTurnAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftMaxTurnMeasure
            // 
            this.lblLeftMaxTurnMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftMaxTurnMeasure.Location = new System.Drawing.Point(196, 442);
            this.lblLeftMaxTurnMeasure.Name = "lblLeftMaxTurnMeasure";
            this.lblLeftMaxTurnMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftMaxTurnMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftMaxTurnMeasure.TabIndex = 32;
            this.lblLeftMaxTurnMeasure.Text = "label8";
            this.lblLeftMaxTurnMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftTOOT20Adjust
            // 
            this.lblLeftTOOT20Adjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftTOOT20Adjust.Location = new System.Drawing.Point(294, 468);
            this.lblLeftTOOT20Adjust.Name = "lblLeftTOOT20Adjust";
            this.lblLeftTOOT20Adjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftTOOT20Adjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftTOOT20Adjust.TabIndex = 31;
            this.lblLeftTOOT20Adjust.Text = "label8";
            this.lblLeftTOOT20Adjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftTOOT20Measure
            // 
            this.lblLeftTOOT20Measure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftTOOT20Measure.Location = new System.Drawing.Point(294, 442);
            this.lblLeftTOOT20Measure.Name = "lblLeftTOOT20Measure";
            this.lblLeftTOOT20Measure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftTOOT20Measure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftTOOT20Measure.TabIndex = 30;
            this.lblLeftTOOT20Measure.Text = "label8";
            this.lblLeftTOOT20Measure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightTOOT20Adjust
            // 
            this.lblRightTOOT20Adjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightTOOT20Adjust.Location = new System.Drawing.Point(403, 468);
            this.lblRightTOOT20Adjust.Name = "lblRightTOOT20Adjust";
            this.lblRightTOOT20Adjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightTOOT20Adjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightTOOT20Adjust.TabIndex = 29;
            this.lblRightTOOT20Adjust.Text = "label8";
            this.lblRightTOOT20Adjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightTOOT20Measure
            // 
            this.lblRightTOOT20Measure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightTOOT20Measure.Location = new System.Drawing.Point(403, 442);
            this.lblRightTOOT20Measure.Name = "lblRightTOOT20Measure";
            this.lblRightTOOT20Measure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightTOOT20Measure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightTOOT20Measure.TabIndex = 28;
            this.lblRightTOOT20Measure.Text = "label8";
            this.lblRightTOOT20Measure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightMaxTurnAdjust
            // 
            this.lblRightMaxTurnAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightMaxTurnAdjust.Location = new System.Drawing.Point(508, 468);
            this.lblRightMaxTurnAdjust.Name = "lblRightMaxTurnAdjust";
            this.lblRightMaxTurnAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightMaxTurnAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightMaxTurnAdjust.TabIndex = 27;
            this.lblRightMaxTurnAdjust.Text = "label8";
            this.lblRightMaxTurnAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightMaxTurnMeasure
            // 
            this.lblRightMaxTurnMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightMaxTurnMeasure.Location = new System.Drawing.Point(508, 442);
            this.lblRightMaxTurnMeasure.Name = "lblRightMaxTurnMeasure";
            this.lblRightMaxTurnMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightMaxTurnMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightMaxTurnMeasure.TabIndex = 26;
            this.lblRightMaxTurnMeasure.Text = "label8";
            this.lblRightMaxTurnMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightKPIAdjust
            // 
            this.lblRightKPIAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightKPIAdjust.Location = new System.Drawing.Point(606, 468);
            this.lblRightKPIAdjust.Name = "lblRightKPIAdjust";
            this.lblRightKPIAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightKPIAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightKPIAdjust.TabIndex = 25;
            this.lblRightKPIAdjust.Text = "label8";
            this.lblRightKPIAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightKPIMeasure
            // 
            this.lblRightKPIMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightKPIMeasure.Location = new System.Drawing.Point(606, 442);
            this.lblRightKPIMeasure.Name = "lblRightKPIMeasure";
            this.lblRightKPIMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightKPIMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightKPIMeasure.TabIndex = 24;
            this.lblRightKPIMeasure.Text = "label8";
            this.lblRightKPIMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightCasterAdjust
            // 
            this.lblRightCasterAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightCasterAdjust.Location = new System.Drawing.Point(703, 468);
            this.lblRightCasterAdjust.Name = "lblRightCasterAdjust";
            this.lblRightCasterAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightCasterAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightCasterAdjust.TabIndex = 23;
            this.lblRightCasterAdjust.Text = "label8";
            this.lblRightCasterAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightCasterMeasure
            // 
            this.lblRightCasterMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightCasterMeasure.Location = new System.Drawing.Point(703, 442);
            this.lblRightCasterMeasure.Name = "lblRightCasterMeasure";
            this.lblRightCasterMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightCasterMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightCasterMeasure.TabIndex = 22;
            this.lblRightCasterMeasure.Text = "label8";
            this.lblRightCasterMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbRightCaster
            // 
            this.pbRightCaster.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Right_Caster;
            this.pbRightCaster.Location = new System.Drawing.Point(720, 385);
            this.pbRightCaster.Name = "pbRightCaster";
            this.pbRightCaster.Size = new System.Drawing.Size(66, 50);
            this.visualExtender1.SetStyleSource(this.pbRightCaster, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbRightCaster.TabIndex = 21;
            this.pbRightCaster.TabStop = false;
            // 
            // pbRightKPI
            // 
            this.pbRightKPI.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Right_KPI;
            this.pbRightKPI.Location = new System.Drawing.Point(617, 385);
            this.pbRightKPI.Name = "pbRightKPI";
            this.pbRightKPI.Size = new System.Drawing.Size(66, 50);
            this.visualExtender1.SetStyleSource(this.pbRightKPI, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbRightKPI.TabIndex = 20;
            this.pbRightKPI.TabStop = false;
            // 
            // pbRightMaxTurn
            // 
            this.pbRightMaxTurn.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Right_MaxTurn;
            this.pbRightMaxTurn.Location = new System.Drawing.Point(513, 385);
            this.pbRightMaxTurn.Name = "pbRightMaxTurn";
            this.pbRightMaxTurn.Size = new System.Drawing.Size(66, 50);
            this.visualExtender1.SetStyleSource(this.pbRightMaxTurn, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbRightMaxTurn.TabIndex = 19;
            this.pbRightMaxTurn.TabStop = false;
            // 
            // pbLeftMaxTurn
            // 
            this.pbLeftMaxTurn.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Left_MaxTurn;
            this.pbLeftMaxTurn.Location = new System.Drawing.Point(206, 385);
            this.pbLeftMaxTurn.Name = "pbLeftMaxTurn";
            this.pbLeftMaxTurn.Size = new System.Drawing.Size(66, 50);
            this.visualExtender1.SetStyleSource(this.pbLeftMaxTurn, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbLeftMaxTurn.TabIndex = 16;
            this.pbLeftMaxTurn.TabStop = false;
            // 
            // pbLeftKPI
            // 
            this.pbLeftKPI.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Left_KPI;
            this.pbLeftKPI.Location = new System.Drawing.Point(110, 385);
            this.pbLeftKPI.Name = "pbLeftKPI";
            this.pbLeftKPI.Size = new System.Drawing.Size(65, 50);
            this.visualExtender1.SetStyleSource(this.pbLeftKPI, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbLeftKPI.TabIndex = 15;
            this.pbLeftKPI.TabStop = false;
            // 
            // pbLeftCaster
            // 
            this.pbLeftCaster.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Left_Caster;
            this.pbLeftCaster.Location = new System.Drawing.Point(12, 385);
            this.pbLeftCaster.Name = "pbLeftCaster";
            this.pbLeftCaster.Size = new System.Drawing.Size(71, 50);
            this.visualExtender1.SetStyleSource(this.pbLeftCaster, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbLeftCaster.TabIndex = 14;
            this.pbLeftCaster.TabStop = false;
            // 
            // lblRightCamberAdjust
            // 
            this.lblRightCamberAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightCamberAdjust.Location = new System.Drawing.Point(646, 342);
            this.lblRightCamberAdjust.Name = "lblRightCamberAdjust";
            this.lblRightCamberAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightCamberAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightCamberAdjust.TabIndex = 13;
            this.lblRightCamberAdjust.Text = "label8";
            this.lblRightCamberAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightCamberMeasure
            // 
            this.lblRightCamberMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightCamberMeasure.Location = new System.Drawing.Point(646, 317);
            this.lblRightCamberMeasure.Name = "lblRightCamberMeasure";
            this.lblRightCamberMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightCamberMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightCamberMeasure.TabIndex = 12;
            this.lblRightCamberMeasure.Text = "label8";
            this.lblRightCamberMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftCamberAdjust
            // 
            this.lblLeftCamberAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftCamberAdjust.Location = new System.Drawing.Point(65, 342);
            this.lblLeftCamberAdjust.Name = "lblLeftCamberAdjust";
            this.lblLeftCamberAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftCamberAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftCamberAdjust.TabIndex = 11;
            this.lblLeftCamberAdjust.Text = "label8";
            this.lblLeftCamberAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftCamberMeasure
            // 
            this.lblLeftCamberMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftCamberMeasure.Location = new System.Drawing.Point(65, 317);
            this.lblLeftCamberMeasure.Name = "lblLeftCamberMeasure";
            this.lblLeftCamberMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftCamberMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftCamberMeasure.TabIndex = 10;
            this.lblLeftCamberMeasure.Text = "label8";
            this.lblLeftCamberMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbLeftCamber
            // 
            this.pbLeftCamber.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Left_Camber_transp;
            this.pbLeftCamber.Location = new System.Drawing.Point(49, 236);
            this.pbLeftCamber.Name = "pbLeftCamber";
            this.pbLeftCamber.Size = new System.Drawing.Size(100, 75);
            this.pbLeftCamber.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pbLeftCamber, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbLeftCamber.TabIndex = 9;
            this.pbLeftCamber.TabStop = false;
            // 
            // pbRightCamber
            // 
            this.pbRightCamber.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Right_Camber_transp;
            this.pbRightCamber.Location = new System.Drawing.Point(651, 236);
            this.pbRightCamber.Name = "pbRightCamber";
            this.pbRightCamber.Size = new System.Drawing.Size(100, 75);
            this.pbRightCamber.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pbRightCamber, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbRightCamber.TabIndex = 8;
            this.pbRightCamber.TabStop = false;
            // 
            // lblTotalToeMeasure
            // 
            this.lblTotalToeMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalToeMeasure.Location = new System.Drawing.Point(352, 88);
            this.lblTotalToeMeasure.Name = "lblTotalToeMeasure";
            this.lblTotalToeMeasure.Size = new System.Drawing.Size(85, 25);
            this.visualExtender1.SetStyleSource(this.lblTotalToeMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblTotalToeMeasure.TabIndex = 7;
            this.lblTotalToeMeasure.Text = "label8";
            this.lblTotalToeMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalToeAdjust
            // 
            this.lblTotalToeAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalToeAdjust.Location = new System.Drawing.Point(352, 118);
            this.lblTotalToeAdjust.Name = "lblTotalToeAdjust";
            this.lblTotalToeAdjust.Size = new System.Drawing.Size(85, 25);
            this.visualExtender1.SetStyleSource(this.lblTotalToeAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblTotalToeAdjust.TabIndex = 6;
            this.lblTotalToeAdjust.Text = "label8";
            this.lblTotalToeAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightToeAdjust
            // 
            this.lblRightToeAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightToeAdjust.Location = new System.Drawing.Point(459, 182);
            this.lblRightToeAdjust.Name = "lblRightToeAdjust";
            this.lblRightToeAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightToeAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightToeAdjust.TabIndex = 5;
            this.lblRightToeAdjust.Text = "label8";
            this.lblRightToeAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRightToeMeasure
            // 
            this.lblRightToeMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRightToeMeasure.Location = new System.Drawing.Point(459, 158);
            this.lblRightToeMeasure.Name = "lblRightToeMeasure";
            this.lblRightToeMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblRightToeMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblRightToeMeasure.TabIndex = 4;
            this.lblRightToeMeasure.Text = "label8";
            this.lblRightToeMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftToeAdjust
            // 
            this.lblLeftToeAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftToeAdjust.Location = new System.Drawing.Point(244, 182);
            this.lblLeftToeAdjust.Name = "lblLeftToeAdjust";
            this.lblLeftToeAdjust.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftToeAdjust, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftToeAdjust.TabIndex = 3;
            this.lblLeftToeAdjust.Text = "label8";
            this.lblLeftToeAdjust.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLeftToeMeasure
            // 
            this.lblLeftToeMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeftToeMeasure.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLeftToeMeasure.Location = new System.Drawing.Point(244, 158);
            this.lblLeftToeMeasure.Name = "lblLeftToeMeasure";
            this.lblLeftToeMeasure.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.lblLeftToeMeasure, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lblLeftToeMeasure.TabIndex = 2;
            this.lblLeftToeMeasure.Text = "label8";
            this.lblLeftToeMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbMiniMainAxle
            // 
            this.pbMiniMainAxle.Location = new System.Drawing.Point(365, 142);
            this.pbMiniMainAxle.Name = "pbMiniMainAxle";
            this.pbMiniMainAxle.Size = new System.Drawing.Size(59, 32);
            this.pbMiniMainAxle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pbMiniMainAxle, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbMiniMainAxle.TabIndex = 1;
            this.pbMiniMainAxle.TabStop = false;
            // 
            // pbMainAxleValue
            // 
            this.pbMainAxleValue.BackColor = System.Drawing.Color.Transparent;
            this.pbMainAxleValue.Location = new System.Drawing.Point(263, 214);
            this.pbMainAxleValue.Name = "pbMainAxleValue";
            this.pbMainAxleValue.Size = new System.Drawing.Size(267, 162);
            this.visualExtender1.SetStyleSource(this.pbMainAxleValue, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbMainAxleValue.TabIndex = 0;
            this.pbMainAxleValue.TabStop = false;
            // 
            // pbLeftTOOT20
            // 
            this.pbLeftTOOT20.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Left_Toot20;
            this.pbLeftTOOT20.Location = new System.Drawing.Point(294, 385);
            this.pbLeftTOOT20.Name = "pbLeftTOOT20";
            this.pbLeftTOOT20.Size = new System.Drawing.Size(95, 50);
            this.visualExtender1.SetStyleSource(this.pbLeftTOOT20, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbLeftTOOT20.TabIndex = 17;
            this.pbLeftTOOT20.TabStop = false;
            // 
            // pbRightTOOT20
            // 
            this.pbRightTOOT20.Image = global::CALVENIA.LaserAM.Properties.Resources.Tiny_Right_Toot20;
            this.pbRightTOOT20.Location = new System.Drawing.Point(403, 385);
            this.pbRightTOOT20.Name = "pbRightTOOT20";
            this.pbRightTOOT20.Size = new System.Drawing.Size(95, 50);
            this.visualExtender1.SetStyleSource(this.pbRightTOOT20, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.pbRightTOOT20.TabIndex = 18;
            this.pbRightTOOT20.TabStop = false;
            // 
            // visualExtender1
            // 
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            backgrounds1.Style = backgroundStyle1;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionStyle1.FocusStyle = captionControlStyle3;
            captionStyle1.HoverStyle = captionControlStyle4;
            captions1.Style = captionStyle1;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle1;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle1;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow1.Visible = true;
            this.visualExtender1.Shadows = shadow1;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = ((PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)(0));
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // LaserAMViewData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelAxleValues);
            this.Name = "LaserAMViewData";
            this.Size = new System.Drawing.Size(800, 500);
            this.visualExtender1.SetStyleSource(this, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.panelAxleValues.ResumeLayout(false);
            this.panelAxleValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwin2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwin1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbParallellism)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightCaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightKPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightMaxTurn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftMaxTurn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftKPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftCaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftCamber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightCamber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMiniMainAxle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainAxleValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLeftTOOT20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRightTOOT20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
