/*
 * Builds wheel-alignment diagrams as bitmaps. The Type setter picks the body, wheel, stage and
 * knob images from Resource1 and places them for one axle type. RotatedImage then turns the wheels
 * by the measured angles, shifts them, and layers everything onto one canvas through MergeImages.
 * State lives in fields between calls, and the setter reads driven and rightSteered, so driven
 * must be set before Type, as the four-argument RotatedImage does. GetParallelismImage separately
 * draws one square icon per kept axle, marks the chosen one with an arrow, and returns PNG bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CALVENIA.WindowsWheelAligmentReport.Properties;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.WindowsWheelAligmentReport
{
    /// <summary>
    /// One instance holds the current layout. Successive calls are not independent, because fields
    /// such as isIndependent, drawKnob, driven and framePos keep their values from the previous
    /// call unless the setter or a caller overwrites them.
    /// </summary>
    class Utilities
    {
        /// <summary>
        /// Current layer bitmaps. The Type setter reloads the wheel bitmaps from Resource1 on every
        /// set, and the knob bitmaps in the independent cases. RotatedImage then replaces them with
        /// rotated copies, so rotations do not pile up as long as Type is set before each render.
        /// </summary>
        System.Drawing.Bitmap leftWheelImage;
        System.Drawing.Bitmap rightWheelImage;
        System.Drawing.Bitmap leftStageImage;
        System.Drawing.Bitmap rightStageImage;
        System.Drawing.Bitmap frameImage;
        System.Drawing.Bitmap leftKnobImage;
        System.Drawing.Bitmap rightKnobImage;

        /// <summary>
        /// Holds the enum value 0 until the Type setter runs.
        /// </summary>
        AxleTypes type = 0;
        /// <summary>
        /// Every case of the Type setter assigns this. When it is false, MergeImages leaves out
        /// both stage bitmaps.
        /// </summary>
        bool drawStage;
        /// <summary>
        /// Top-left corners, in pixels, where each layer lands on the merged canvas. RotatedImage
        /// moves the wheel positions in place for the current angles, and the setter writes them
        /// again on the next set.
        /// </summary>
        System.Drawing.Point leftWheelPos;
        System.Drawing.Point rightWheelPos;
        System.Drawing.Point leftStagePos;
        System.Drawing.Point rightStagePos;
        System.Drawing.Point framePos;
        /// <summary>
        /// Set only by the constructor. The setter reads it to choose the right-steer body and
        /// positions for FiveWheelT_RightSteer_Ind and SteeringA.
        /// </summary>
        bool rightSteered = false;
        /// <summary>
        /// Icons for GetParallelismImage, loaded by InitializeParallelismImages from both
        /// constructors.
        /// </summary>
        System.Drawing.Bitmap squareNeutral;
        System.Drawing.Bitmap squareLeft;
        System.Drawing.Bitmap squareRight;
        System.Drawing.Bitmap arrow;
        /// <summary>
        /// Set true only by the two FiveWheelT independent cases. It selects the 337-pixel-tall
        /// canvas in MergeImages and the knob-rotation path in RotatedImage. Most setter cases do
        /// not clear it.
        /// </summary>
        bool isIndependent;
        /// <summary>
        /// Assigned only by the two independent cases. MergeImages reads them straight from these
        /// fields when drawKnob is set.
        /// </summary>
        System.Drawing.Point leftKnobPos;
        System.Drawing.Point rightKnobPos;
        bool drawKnob;

        /// <summary>
        /// Read by the Type setter to choose driven or non-driven artwork, so it must hold the
        /// current value when Type is assigned. Only the four-argument RotatedImage sets it.
        /// </summary>
        bool driven;

        /// <summary>
        /// Leaves rightSteered false, so the setter uses the left-steer layouts.
        /// </summary>
        public Utilities()
        {
            InitializeParallelismImages();
        }

        public Utilities(bool rightSteered)
        {
            this.rightSteered = rightSteered;
            InitializeParallelismImages();
        }

        /// <summary>
        /// Rotates by angle degrees onto a new bitmap sized to the rotated image's bounding box.
        /// For a 100x50 image at 10 degrees, cos is about 0.985 and sin about 0.174, so the width
        /// is ceil(98.5 + 8.7) = 108 and the height is ceil(49.2 + 17.4) = 67. Throws
        /// ArgumentNullException for a null image.
        /// </summary>
        public System.Drawing.Bitmap RotateImage(System.Drawing.Image image, double angle)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            double imageWidth = image.Width;
            double imageHeight = image.Height;
            double radians = (angle * System.Math.PI) / 180;

            double angle1 = radians;

            // For a negative angle this subtracts a negative number, so angle1 lands just above
            // 2π. For -10 degrees it is 2π + 0.1745, about 6.458. Its sine and cosine match those
            // of +10 degrees, and the last destination-point branch below then tilts the image the
            // other way.
            if (angle1 < 0)
            {
                angle1 = (2 * System.Math.PI) - radians;
            }

            double bottomX;
            double rightY;
            double leftY;
            double topX;

            // bottomX and topX are the two horizontal parts of the bounding-box width, and leftY
            // and rightY the two vertical parts of its height. In the first and third quadrants
            // the width projects through the cosine. In the other two, the roles of width and
            // height swap.
            if ((angle1 >= 0 && angle1 < (System.Math.PI / 2)) ||
                (angle1 >= System.Math.PI && angle1 < ((3 * System.Math.PI) / 2)))
            {
                bottomX = System.Math.Abs(System.Math.Cos(angle1)) * imageWidth;
                rightY = System.Math.Abs(System.Math.Sin(angle1)) * imageWidth;
                leftY = System.Math.Abs(System.Math.Cos(angle1)) * imageHeight;
                topX = System.Math.Abs(System.Math.Sin(angle1)) * imageHeight;
            }
            else
            {
                bottomX = System.Math.Abs(System.Math.Sin(angle1)) * imageHeight;
                rightY = System.Math.Abs(System.Math.Cos(angle1)) * imageHeight;
                leftY = System.Math.Abs(System.Math.Sin(angle1)) * imageWidth;
                topX = System.Math.Abs(System.Math.Cos(angle1)) * imageWidth;
            }

            // Ceiling keeps the rotated corners from being cut off by integer truncation.
            int newWidth = (int)System.Math.Ceiling(bottomX + topX);
            int newHeight = (int)System.Math.Ceiling(leftY + rightY);

            Bitmap rotatedBitmap = new Bitmap(newWidth, newHeight);

            using (Graphics g = Graphics.FromImage(rotatedBitmap))
            {
                // DrawImage with three points maps the source's upper-left, upper-right and
                // lower-left corners onto them, and the fourth corner follows as a parallelogram.
                // Each quadrant puts those corners on different edges of the new box. For the
                // 10-degree example above they are (8,0), (108,17) and (0,49).
                Point[] destPoints =
                    (angle1 >= 0 && angle1 < System.Math.PI / 2) ?
                    new Point[] { new Point((int)topX, 0), new Point(newWidth, (int)rightY), new Point(0, (int)leftY) }
                    : (angle1 >= System.Math.PI / 2 && angle1 < System.Math.PI) ?
                    new Point[] { new Point(newWidth, (int)rightY), new Point((int)bottomX, newHeight), new Point((int)topX, 0) }
                    : (angle1 >= System.Math.PI && angle1 < System.Math.PI * 1.5) ?
                    new Point[] { new Point((int)bottomX, newHeight), new Point(0, (int)leftY), new Point(newWidth, (int)rightY) }
                    : new Point[] { new Point(0, (int)leftY), new Point((int)topX, 0), new Point((int)bottomX, newHeight) };

                g.DrawImage(image, destPoints);
            }

            return rotatedBitmap;
        }

        /// <summary>
        /// Setting Type loads the artwork and positions for that axle type and sets drawStage, and
        /// for some types also isIndependent and drawKnob. The result depends on the driven and
        /// rightSteered fields at the moment of the set. A case that does not assign a value leaves
        /// the old one in place. For example, the default case keeps the previous framePos, and the
        /// non-stage cases keep the previous stage bitmaps, which then go undrawn.
        /// </summary>
        public AxleTypes Type
        {
            get { return type; }
            set
            {
                type = value;
                //Centers the trailer.
                int drMOD = 20;
                switch (type)  //This removes all non axle types and updates the photo on screen respectivally.
                {
                    // Both independent cases turn on stage and knob drawing and set isIndependent,
                    // so RotatedImage takes its independent path for them.
                    case AxleTypes.FiveWheelT_RightSteer_Ind:
                        {
                            if (rightSteered == true)
                            {
                                if (driven == true)
                                {
                                    frameImage = Resource1.IndependentRightBodyDr;
                                }
                                else
                                {
                                    frameImage = Resource1.IndependentLeftBody;
                                }

                                // The right-steered and other independent layouts subtract drMOD
                                // from each X, and the left-steer branch adds it. The frame
                                // therefore lands at X 103 here and at X 144 in the left-steer
                                // branch.
                                framePos = new System.Drawing.Point(123 - drMOD, 28 + 1);
                                leftStagePos = new System.Drawing.Point(146 - drMOD, 194 + 1);
                                rightStagePos = new System.Drawing.Point(365 - drMOD, 194 + 1);
                                leftKnobPos = new System.Drawing.Point(126 - drMOD, 189 + 2);
                                rightKnobPos = new System.Drawing.Point(382 - drMOD, 191 + 1);
                                leftWheelPos = new System.Drawing.Point(008 - drMOD, 147 + 1);
                                rightWheelPos = new System.Drawing.Point(347 - drMOD, 147 + 1);
                            }
                            else
                            {
                                if (driven == true)
                                {
                                    frameImage = Resource1.IndependentLeftBodyDr;
                                }
                                else
                                {
                                    frameImage = Resource1.IndependentLeftBody;
                                }

                                leftStagePos = new System.Drawing.Point(149 + drMOD, 195);
                                rightStagePos = new System.Drawing.Point(367 + drMOD, 195);
                                rightKnobPos = new System.Drawing.Point(385 + drMOD, 191 + 1);
                                leftKnobPos = new System.Drawing.Point(129 + drMOD, 189 + 2);
                                framePos = new System.Drawing.Point(124 + drMOD, 28 + 1);
                                leftWheelPos = new System.Drawing.Point(008 + drMOD, 147 + 1);
                                rightWheelPos = new System.Drawing.Point(347 + drMOD, 147 + 1);
                            }
                            drawStage = true;
                            isIndependent = true;
                            drawKnob = true;
                            rightKnobImage = Resource1.IndependentRightKnob;
                            leftKnobImage = Resource1.IndependentLeftKnob;
                            leftWheelImage = Resource1.IndependentWheel;
                            rightWheelImage = Resource1.IndependentWheel;
                            leftStageImage = Resource1.IndependentLeftStage;
                            rightStageImage = Resource1.IndependentRightStage;
                        } break;
                    // Uses the same positions as the right-steered branch above, whatever
                    // rightSteered holds.
                    case AxleTypes.FiveWheelT_Other_Ind:
                        {
                            if (driven == true)
                            {
                                frameImage = Resource1.IndependentOtherDr;
                            }
                            else
                            {
                                frameImage = Resource1.IndependentOther;
                            }

                            framePos = new System.Drawing.Point(123 - drMOD, 28 + 1);
                            leftStagePos = new System.Drawing.Point(146 - drMOD, 194 + 1);
                            rightStagePos = new System.Drawing.Point(365 - drMOD, 194 + 1);
                            leftKnobPos = new System.Drawing.Point(126 - drMOD, 189 + 2);
                            rightKnobPos = new System.Drawing.Point(382 - drMOD, 191 + 1);
                            leftWheelPos = new System.Drawing.Point(008 - drMOD, 147 + 1);
                            rightWheelPos = new System.Drawing.Point(347 - drMOD, 147 + 1);
                            drawStage = true;
                            isIndependent = true;
                            drawKnob = true;
                            rightKnobImage = Resource1.IndependentRightKnob;
                            leftKnobImage = Resource1.IndependentLeftKnob;
                            leftWheelImage = Resource1.IndependentWheel;
                            rightWheelImage = Resource1.IndependentWheel;
                            leftStageImage = Resource1.IndependentLeftStage;
                            rightStageImage = Resource1.IndependentRightStage;
                        } break;
                    // Driven SteeringA uses separate frame, stage and wheel positions for right
                    // and left steering. The non-driven form shares one set of positions and only
                    // swaps the frame bitmap.
                    case AxleTypes.SteeringA:
                        {
                            if (driven == true)
                            {
                                if (rightSteered == true)
                                {
                                    frameImage = Resource1.RightSteeringDrBody;
                                    // The right- and left-steered driven frames sit 11 pixels
                                    // apart (128 vs 139), with small matching shifts of the stages
                                    // and wheels.
                                    framePos = new System.Drawing.Point(128, 42);
                                    leftStagePos = new System.Drawing.Point(140, 221);
                                    rightStagePos = new System.Drawing.Point(329, 222);
                                    leftWheelPos = new System.Drawing.Point(023, 096);
                                    rightWheelPos = new System.Drawing.Point(338, 096);
                                }
                                else
                                {
                                    frameImage = Resource1.LeftSteeringDrBody;

                                    framePos = new System.Drawing.Point(139, 42);

                                    leftStagePos = new System.Drawing.Point(146, 221);
                                    rightStagePos = new System.Drawing.Point(328, 222);
                                    leftWheelPos = new System.Drawing.Point(028, 096);
                                    rightWheelPos = new System.Drawing.Point(336, 096);
                                }

                                leftStageImage = Resource1.LeftStageDriven;
                                rightStageImage = Resource1.RightStageDriven;
                                leftWheelImage = Resource1.SteeringLeftDrWheel;
                                rightWheelImage = Resource1.SteeringRightDrWheel;
                            }
                            else
                            {
                                if (rightSteered == true)
                                {
                                    frameImage = Resource1.FirstSteeringRight;
                                }
                                else
                                {
                                    frameImage = Resource1.FirstSteering2;
                                }

                                leftWheelImage = Resource1.SteeringWheelLeft;
                                rightWheelImage = Resource1.SteeringWheelRight;
                                leftStageImage = Resource1.LeftStage;
                                rightStageImage = Resource1.RightStage;
                                leftWheelPos.X = 74;
                                leftWheelPos.Y = 29;
                                rightWheelPos.X = 404;
                                rightWheelPos.Y = 29;
                                leftStagePos.X = 140;
                                leftStagePos.Y = 194;
                                rightStagePos.X = 304;
                                rightStagePos.Y = 194;
                                framePos.X = 143;
                                framePos.Y = 29;
                            }
                            drawStage = true;
                        } break;
                    // SteeringB does not read rightSteered. driven alone picks the artwork and
                    // positions.
                    case AxleTypes.SteeringB:
                        {
                            if (driven == true)
                            {
                                frameImage = Resource1.SecondarySteeringDrBody;
                                leftStageImage = Resource1.LeftStageDriven;
                                rightStageImage = Resource1.RightStageDriven;
                                leftWheelImage = Resource1.SteeringLeftDrWheel;
                                rightWheelImage = Resource1.SteeringRightDrWheel;
                                framePos = new System.Drawing.Point(133, 1);
                                leftStagePos = new System.Drawing.Point(142, 179);
                                rightStagePos = new System.Drawing.Point(328, 179);
                                leftWheelPos = new System.Drawing.Point(025, 052);
                                rightWheelPos = new System.Drawing.Point(336, 051);
                            }
                            else
                            {
                                frameImage = Resource1.OtherSteering;

                                leftWheelImage = Resource1.SteeringWheelLeft;
                                rightWheelImage = Resource1.SteeringWheelRight;
                                leftStageImage = Resource1.LeftStage;
                                rightStageImage = Resource1.RightStage;
                                leftStagePos.X = 140;
                                leftStagePos.Y = 166;
                                rightStagePos.X = 304;
                                rightStagePos.Y = 166;
                                leftWheelPos.X = 74;
                                leftWheelPos.Y = 2;
                                rightWheelPos.X = 406;
                                rightWheelPos.Y = 0;
                                framePos.X = 143;
                                framePos.Y = 2;
                            }
                            drawStage = true;
                            break;
                        }
                    // The tag layout always draws stages. RotatedImage treats it like a non-driven
                    // axle even when driven is set, so its wheels go through RotateImage.
                    case AxleTypes.FiveWheelTag_Class:
                        {
                            if (driven == true)
                            {
                                frameImage = Resource1.TagDriven;
                            }
                            else
                            {
                                frameImage = Resource1.Tag;
                            }

                            leftWheelImage = Resource1.TagLeftWheel;
                            rightWheelImage = Resource1.TagRightWheel;
                            leftStageImage = Resource1.LeftStageTag;
                            rightStageImage = Resource1.RightStageTag;
                            drawStage = true;
                            leftStagePos.X = 142;
                            leftStagePos.Y = 081;
                            rightStagePos.X = 323;
                            rightStagePos.Y = 083;
                            leftWheelPos.X = 074;
                            leftWheelPos.Y = 003;
                            rightWheelPos.X = 406;
                            rightWheelPos.Y = 003;
                            framePos.X = 140;
                            framePos.Y = 001;
                        } break;
                    case AxleTypes.FourWheelRear:                    //Each "Multiple D and M" case all resolve to one case statement.
                    case AxleTypes.SixWheelDrive:
                        {
                            // These two types share one layout without stages. Because drawStage
                            // is false, the stage bitmaps and positions are not assigned here and
                            // keep their earlier values.
                            if (driven == true)
                            {
                                frameImage = Resource1.NonSteeringDriven;
                            }
                            else
                            {
                                frameImage = Resource1.NonSteering;
                            }

                            leftWheelImage = Resource1.NonSteeringDMWheelLeft;
                            rightWheelImage = Resource1.NonSteeringDMWheelRight;
                            drawStage = false;
                            leftWheelPos.X = 78;
                            leftWheelPos.Y = 33;
                            rightWheelPos.X = 356;
                            rightWheelPos.Y = 33;
                            framePos.X = 192;
                            framePos.Y = 039;
                        } break;
                    // Uses the independent wheel bitmap but does not set isIndependent, so
                    // RotatedImage handles it through the non-independent path. The next case
                    // behaves the same way.
                    case AxleTypes.SixWheel_Rear_NSA_Ind:
                        {
                            if (driven == true)
                            {
                                frameImage = Resource1.IndependentNonSteeringBodyDr;
                            }
                            else
                            {
                                frameImage = Resource1.IndependentNonSteeringBody;
                            }

                            leftWheelImage = Resource1.IndependentWheel;
                            rightWheelImage = Resource1.IndependentWheel;
                            drawStage = false;
                            leftWheelPos = new System.Drawing.Point(8, 64);
                            rightWheelPos = new System.Drawing.Point(346, 64);
                            framePos = new System.Drawing.Point(126, 113);
                        } break;
                    case AxleTypes.SixWheel_Rear_DM_Ind:           // Tag axle.
                        {
                            if (driven == true)
                            {
                                frameImage = Resource1.IndependentTAGBodyDr;
                            }
                            else
                            {
                                frameImage = Resource1.IndependentTAGBodyDr;
                            }

                            leftWheelImage = Resource1.IndependentWheel;
                            rightWheelImage = Resource1.IndependentWheel;
                            drawStage = false;
                            leftWheelPos = new System.Drawing.Point(8, 64);
                            rightWheelPos = new System.Drawing.Point(346, 64);
                            framePos = new System.Drawing.Point(126, 113);
                        } break;
                    // Single-tire layout. isIndependent is cleared explicitly here, and the driven
                    // branch borrows the independent wheel bitmap with its own positions.
                    case AxleTypes.SixWheelDrive_SingleTires:
                        {
                            if (driven == true)
                            {
                                frameImage = Resource1.NonSteeringSingleDrBody;
                                leftWheelImage = Resource1.IndependentWheel;
                                rightWheelImage = Resource1.IndependentWheel;
                                drawStage = false;
                                framePos = new System.Drawing.Point(136, 130);
                                leftWheelPos = new System.Drawing.Point(026, 064);
                                rightWheelPos = new System.Drawing.Point(354, 064);
                            }
                            else
                            {
                                frameImage = Resource1.NonSteeringSingleNDrBody;
                                leftWheelImage = Resource1.SingleNonSteeringNDrWheel;
                                rightWheelImage = Resource1.SingleNonSteeringNDrWheel;
                                drawStage = false;
                                framePos = new System.Drawing.Point(153, 144);
                                leftWheelPos = new System.Drawing.Point(030, 064);
                                rightWheelPos = new System.Drawing.Point(352, 064);
                            }

                            isIndependent = false;
                        } break;
                    // Any other axle type falls back to the left first-steering artwork. framePos
                    // is not assigned, so the frame keeps its last position.
                    default:
                        {
                            frameImage = Resource1.FirstSteering2;
                            leftWheelImage = Resource1.SteeringWheelLeft;
                            rightWheelImage = Resource1.SteeringWheelRight;
                            leftStageImage = Resource1.LeftStage;
                            rightStageImage = Resource1.RightStage;
                            drawStage = true;
                            leftStagePos.X = 140;
                            leftStagePos.Y = 196;
                            rightStagePos.X = 304;
                            rightStagePos.Y = 196;
                            leftWheelPos.X = 074;
                            leftWheelPos.Y = 033;
                            rightWheelPos.X = 406;
                            rightWheelPos.Y = 033;
                        } break;
                }

                leftWheelPos = new System.Drawing.Point(leftWheelPos.X, leftWheelPos.Y);
                rightWheelPos = new System.Drawing.Point(rightWheelPos.X, rightWheelPos.Y);
                leftStagePos = new System.Drawing.Point(leftStagePos.X, leftStagePos.Y);
                rightStagePos = new System.Drawing.Point(rightStagePos.X, rightStagePos.Y);
            }
        }

        /// <summary>
        /// Handles all dual steered axles. Creates 3 "layers" and on top of eachother. The first is the frame image which is the base for all diagram creations, then
        /// he left and right wheels are added to their respective positions, rotated by their angles, and finally the stages are added and rotated as well dependant on the angle.
        /// </summary>
        public System.Drawing.Image RotatedImage(AxleTypes type, int leftWheelAngle, int rightWheelAngle, bool driven)
        {
            // drawKnob and isIndependent are cleared before Type is set because the independent
            // cases turn them back on. Every other type is then drawn without knobs.
            drawKnob = false;
            isIndependent = false;
            // Must be stored before Type is assigned on the next line, because the setter reads
            // it.
            this.driven = driven;
            Type = type;
            // Working copies of the stage positions. The non-independent branches below write only
            // these copies, leaving the stored stage positions as the setter placed them.
            System.Drawing.Point tLeftStagePos = new System.Drawing.Point(leftStagePos.X, leftStagePos.Y);
            System.Drawing.Point tRightStagePos = new System.Drawing.Point(rightStagePos.X, rightStagePos.Y);
            // Vertical wheel shift per degree for driven steer axles. It stays 0 for other driven
            // types, so their wheels rotate but do not move up.
            double cx = 0;

            // Angles are clamped to ±11 degrees. An input of 25 draws as 11, so every offset below
            // stays within 11 times its factor.
            if (leftWheelAngle > 11)
                leftWheelAngle = 11;

            if (leftWheelAngle < -11)
                leftWheelAngle = -11;

            if (rightWheelAngle > 11)
                rightWheelAngle = 11;

            if (rightWheelAngle < -11)
                rightWheelAngle = -11;

            // Driven non-tag wheels rotate about their center inside the original bitmap size. The
            // rest use RotateImage, whose larger canvas moves the image's corner, and the else
            // branch below then shifts those wheels left and up. Rotation happens here, before any
            // angle is made positive further down, so the sign still sets the turn direction.
            if (isIndependent == false)
            {
                if (driven != false && type != AxleTypes.FiveWheelTag_Class)
                {
                    leftWheelImage = SimpleRotateImage(leftWheelImage, leftWheelAngle);
                    rightWheelImage = SimpleRotateImage(rightWheelImage, rightWheelAngle);
                }
                else
                {
                    leftWheelImage = RotateImage(leftWheelImage, leftWheelAngle);
                    rightWheelImage = RotateImage(rightWheelImage, rightWheelAngle);
                }
            }

            //Uses spacial points to move images at non-linear angles.
            if (isIndependent == false)
            {
                if (driven != false && type != AxleTypes.FiveWheelTag_Class)
                {
                    if (type == AxleTypes.SteeringA)
                    {
                        cx = 0.75;
                    }

                    if (type == AxleTypes.SteeringB)
                    {
                        cx = 0.55;
                    }

                    // The left stage always moves left and the left wheel always moves up,
                    // whatever the sign. For +10 on SteeringA, the stage moves
                    // Convert.ToInt32(6.5) = 6 and the wheel Convert.ToInt32(7.5) = 8, since
                    // Convert rounds halves to even. For -10, the negative products give the same
                    // shifts.
                    if (leftWheelAngle > 0)
                    {
                        tLeftStagePos = new System.Drawing.Point(leftStagePos.X - Convert.ToInt32(leftWheelAngle * 0.65), leftStagePos.Y);
                        leftWheelPos = new System.Drawing.Point(leftWheelPos.X, leftWheelPos.Y - Convert.ToInt32(leftWheelAngle * cx));
                    }
                    else
                    {
                        tLeftStagePos = new System.Drawing.Point(leftStagePos.X + Convert.ToInt32(leftWheelAngle * 0.65), leftStagePos.Y);
                        leftWheelPos = new System.Drawing.Point(leftWheelPos.X, leftWheelPos.Y + Convert.ToInt32(leftWheelAngle * cx));
                    }

                    // The right stage always moves right by 0.75 per degree, and the right wheel
                    // moves up by cx per degree, for either sign.
                    if (rightWheelAngle > 0)
                    {
                        tRightStagePos = new System.Drawing.Point(rightStagePos.X + Convert.ToInt32(rightWheelAngle * 0.75), rightStagePos.Y);
                        rightWheelPos = new System.Drawing.Point(rightWheelPos.X, rightWheelPos.Y - Convert.ToInt32(rightWheelAngle * cx));
                    }
                    else
                    {
                        tRightStagePos = new System.Drawing.Point(rightStagePos.X - Convert.ToInt32(rightWheelAngle * 0.75), tRightStagePos.Y);
                        rightWheelPos = new System.Drawing.Point(rightWheelPos.X, rightWheelPos.Y + Convert.ToInt32(rightWheelAngle * cx));
                    }
                }
                else
                {
                    // For wheels drawn through RotateImage, the right wheel shifts left and up. It
                    // moves more per degree for negative angles (2.5 and 1.0) than for positive
                    // ones (1.8 and 0.1). For -5 that is Convert.ToInt32(12.5) = 12 left and 5 up.
                    // For +10 it is 18 left and 1 up.
                    if (rightWheelAngle >= 0)
                    {
                        rightWheelPos = new System.Drawing.Point(rightWheelPos.X - Convert.ToInt32(rightWheelAngle * 1.8), rightWheelPos.Y - Convert.ToInt32(rightWheelAngle * 0.1));
                        // The tag stage moves opposite to the other layouts. Here it goes right
                        // 0.8 per degree, while the others go left by the same amount.
                        if (type == AxleTypes.FiveWheelTag_Class)
                        {
                            tRightStagePos = new System.Drawing.Point(rightStagePos.X + Convert.ToInt32(rightWheelAngle * 0.8), rightStagePos.Y);
                        }
                        else
                        {
                            tRightStagePos = new System.Drawing.Point(rightStagePos.X - Convert.ToInt32(rightWheelAngle * 0.8), rightStagePos.Y);
                        }
                    }
                    else
                    {
                        // The angle is made positive so the factors below subtract. The wheel
                        // bitmaps were already rotated with the signed value, so this changes only
                        // the offsets.
                        rightWheelAngle = System.Math.Abs(rightWheelAngle);
                        rightWheelPos = new System.Drawing.Point(rightWheelPos.X - Convert.ToInt32(rightWheelAngle * 2.5), rightWheelPos.Y - Convert.ToInt32(rightWheelAngle * 1.0));
                        if (type == AxleTypes.FiveWheelTag_Class)
                        {
                            // For negative angles, the tag stage moves left 0.7 per degree and the
                            // other layouts move right 0.55 per degree.
                            tRightStagePos = new System.Drawing.Point(rightStagePos.X - Convert.ToInt32(rightWheelAngle * 0.7), rightStagePos.Y);
                        }
                        else
                        {
                            tRightStagePos = new System.Drawing.Point(rightStagePos.X + Convert.ToInt32(rightWheelAngle * 0.55), rightStagePos.Y);
                        }
                    }

                    // The left wheel moves 1.4 left and 0.8 up per degree for positive angles, and
                    // 2.0 left and 0.1 up for negative ones. For +10 that is 14 left and 8 up.
                    if (leftWheelAngle >= 0)
                    {
                        leftWheelPos = new System.Drawing.Point(leftWheelPos.X - Convert.ToInt32(leftWheelAngle * 1.4), leftWheelPos.Y - Convert.ToInt32(leftWheelAngle * 0.8));
                        // The tag stage moves right 0.8 per degree and the other layouts move left
                        // 0.55. For +10 the latter is Convert.ToInt32(5.5) = 6 pixels.
                        if (type == AxleTypes.FiveWheelTag_Class)
                        {
                            tLeftStagePos = new System.Drawing.Point(leftStagePos.X + Convert.ToInt32(leftWheelAngle * 0.8), leftStagePos.Y);
                        }
                        else
                        {
                            tLeftStagePos = new System.Drawing.Point(leftStagePos.X - Convert.ToInt32(leftWheelAngle * 0.55), leftStagePos.Y);
                        }
                    }
                    else
                    {
                        leftWheelAngle = System.Math.Abs(leftWheelAngle);
                        leftWheelPos = new System.Drawing.Point(leftWheelPos.X - Convert.ToInt32(leftWheelAngle * 2.0), leftWheelPos.Y - Convert.ToInt32(leftWheelAngle * 0.1));
                        // For negative angles, the tag stage moves left 0.8 per degree and the
                        // other layouts move right 1.0 per degree.
                        if (type == AxleTypes.FiveWheelTag_Class)
                        {
                            tLeftStagePos = new System.Drawing.Point(leftStagePos.X - Convert.ToInt32(leftWheelAngle * 0.8), leftStagePos.Y);
                        }
                        else
                        {
                            tLeftStagePos = new System.Drawing.Point(leftStagePos.X + Convert.ToInt32(leftWheelAngle * 1.0), leftStagePos.Y);
                        }
                    }
                }
            }
            else
            {
                // Moves both stored stage positions inward by a quarter pixel per degree, for
                // either sign: the left stage right and the right stage left. For ±8 that is 2
                // pixels.
                if (leftWheelAngle > 0)
                {
                    leftStagePos = new System.Drawing.Point(leftStagePos.X + Convert.ToInt32(leftWheelAngle * 0.25), leftStagePos.Y);
                }
                else
                {
                    leftStagePos = new System.Drawing.Point(leftStagePos.X - Convert.ToInt32(leftWheelAngle * 0.25), leftStagePos.Y);
                }

                if (rightWheelAngle > 0)
                {
                    rightStagePos = new System.Drawing.Point(rightStagePos.X - Convert.ToInt32(rightWheelAngle * 0.25), rightStagePos.Y);
                }
                else
                {
                    rightStagePos = new System.Drawing.Point(rightStagePos.X + Convert.ToInt32(rightWheelAngle * 0.25), rightStagePos.Y);
                }
            }

            // Independent wheels turn about their own centers at their original size. The knobs
            // turn about their bottom center, each by its own side's angle.
            if (isIndependent)
            {
                leftWheelImage = SimpleRotateImage(leftWheelImage, leftWheelAngle);
                rightWheelImage = SimpleRotateImage(rightWheelImage, rightWheelAngle);
                leftKnobImage = RotateKnobImage(leftKnobImage, leftWheelAngle);
                rightKnobImage = RotateKnobImage(rightKnobImage, rightWheelAngle);
            }

            // The stage positions passed here are the working copies. MergeImages reads the knob
            // positions from the fields.
            return MergeImages(frameImage, leftWheelImage, rightWheelImage, leftStageImage, rightStageImage, leftWheelPos, rightWheelPos, tLeftStagePos, tRightStagePos, framePos);
        }

        /// <summary>
        /// Handles the single wheel steers only. Uses a RotateImage function built into this class.
        /// </summary>
        public System.Drawing.Image RotatedImage(AxleTypes axleType, int angle)
        {
            //The truck is merged then rotated by the wheel angle.
            if (angle > 11)
                angle = 11;

            if (angle < -11)
                angle = -11;

            // Unlike the four-argument overload, this does not reset driven, isIndependent or
            // drawKnob, so they keep whatever the last call left in them.
            Type = axleType;
            System.Drawing.Image renderImage = null;
            // The stage positions are passed as the origin. The whole composite, not each wheel,
            // is then rotated by RotateImage, so the result is wider than 548 pixels for any angle
            // other than 0.
            renderImage = MergeImages(frameImage, leftWheelImage, rightWheelImage, leftStageImage, rightStageImage, leftWheelPos, rightWheelPos, new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 0), framePos);
            renderImage = RotateImage(renderImage, angle);
            return renderImage;
        }

        /// <summary>
        /// Only clamps the angle to ±11 and calls RotateImage. No instance state is read or
        /// changed.
        /// </summary>
        public System.Drawing.Image RotatedImage(System.Drawing.Image image, int angle)
        {
            if (angle > 11)
                angle = 11;

            if (angle < -11)
                angle = -11;

            System.Drawing.Image returnImage = image;
            returnImage = RotateImage(returnImage, angle);
            return returnImage;
        }

        /// <summary>
        /// Merges all images together into 1 single bitmap
        /// </summary>
        private System.Drawing.Image MergeImages(System.Drawing.Bitmap frameImage, System.Drawing.Bitmap leftWheelImage, System.Drawing.Bitmap rightWheelImage, System.Drawing.Bitmap leftStageImage, System.Drawing.Bitmap rightStageImage, System.Drawing.Point leftWheelPos, System.Drawing.Point rightWheelPos, System.Drawing.Point stageLeftPos, System.Drawing.Point stageRightPos, System.Drawing.Point framePos)
        {
            // Draw order sets the stacking: frame, then wheels, then stages, then knobs, so later
            // layers cover earlier ones where they overlap. The knob positions and the drawStage,
            // drawKnob and isIndependent flags come from the fields, not the parameters.
            System.Drawing.Bitmap bmap;
            if (isIndependent == false)  //This is total height.
                bmap = new System.Drawing.Bitmap(548, 290);
            else
                bmap = new System.Drawing.Bitmap(548, 337);

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmap))
            {
                g.DrawImage(frameImage, new System.Drawing.Point(framePos.X, framePos.Y));
                g.DrawImage(leftWheelImage, leftWheelPos);
                g.DrawImage(rightWheelImage, rightWheelPos);

                //Only use the stage images if it is not a non-steer
                if (drawStage)
                {
                    g.DrawImage(leftStageImage, stageLeftPos);
                    g.DrawImage(rightStageImage, stageRightPos);
                }

                if (drawKnob)
                {
                    g.DrawImage(leftKnobImage, leftKnobPos);
                    g.DrawImage(rightKnobImage, rightKnobPos);
                }

                g.Save();
            }

            return bmap;
        }

        /// <summary>
        /// Rotates b by angle degrees about its center into a new bitmap of the same size. Corners
        /// that swing outside are cut off, and the image's place on the canvas does not change. The
        /// translate, rotate and translate-back sequence makes the center the pivot.
        /// </summary>
        public System.Drawing.Bitmap SimpleRotateImage(Bitmap b, float angle)
        {
            System.Drawing.Bitmap returnBitmap = null;
            returnBitmap = new System.Drawing.Bitmap(b.Width, b.Height);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(returnBitmap);
            g.TranslateTransform(((float)b.Width / 2), ((float)b.Height) / 2);
            g.RotateTransform(angle);
            g.TranslateTransform(-((float)b.Width / 2), -((float)b.Height / 2));
            g.DrawImage(b, new System.Drawing.Point(0, 0));

            return returnBitmap;
        }

        /// <summary>
        /// Same as SimpleRotateImage, but the pivot is the bottom center of b, so the knob swings
        /// about its base.
        /// </summary>
        public System.Drawing.Bitmap RotateKnobImage(Bitmap b, float angle)
        {
            System.Drawing.Bitmap returnBitmap = null;
            returnBitmap = new System.Drawing.Bitmap(b.Width, b.Height);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(returnBitmap);
            g.TranslateTransform(((float)b.Width / 2), ((float)b.Height));
            g.RotateTransform(angle);
            g.TranslateTransform(-((float)b.Width / 2), -((float)b.Height));
            g.DrawImage(b, new System.Drawing.Point(0, 0));

            return returnBitmap;
        }

        /// <summary>
        /// Encodes the image as PNG in memory and copies the whole stream into a new array. It
        /// rewinds to position 0 first because Save leaves the position at the end.
        /// </summary>
        public byte[] ImageAsByteArray(System.Drawing.Image image)  //Returns a byte array.
        {
            byte[] bytes;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Flush();
                stream.Position = 0;
                bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);
                stream.Close();
            }

            return bytes;
        }

        /// <summary>
        /// Reads the file into an array sized from the file length. The file is opened read-only
        /// and other readers may keep it open. A missing path throws FileNotFoundException from the
        /// FileStream constructor.
        /// </summary>
        public byte[] FilePathToArray(string path)
        {
            byte[] ad;
            using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                ad = new byte[fs.Length];
                fs.Read(ad, 0, (int)fs.Length);
            }

            return ad;
        }

        /// <summary>
        /// Draws one 33-pixel row per axle kept from measuredAxles, on an 80-pixel-wide white
        /// bitmap, and returns it as PNG bytes. Each row shows a neutral, left or right square
        /// based on that axle's OutOfSquare, and the row matching axle gets the arrow. Three kept
        /// axles give an 80x99 image. If none are kept the height is 0, which the Bitmap
        /// constructor rejects with an ArgumentException.
        /// </summary>
        public byte[] GetParallelismImage(CALVENIA.HomeBase.cs.Axle axle, CALVENIA.HomeBase.cs.Axle[] measuredAxles, CALVENIA.HomeBase.cs.Axle[] adjustedAxles)
        {
            SortedList oldAxlesList = new SortedList();
            SortedList newAxlesList = new SortedList();

            //Generate List Of All The Non Steeering Only
            oldAxlesList = SortNonSteeringOnly(measuredAxles);
            newAxlesList = SortNonSteeringOnly(adjustedAxles);

            System.Drawing.Bitmap bm = new System.Drawing.Bitmap(80, (33 * oldAxlesList.Count));

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bm))
            {
                g.Clear(System.Drawing.Color.White);
                int rowTop = 0;
                CALVENIA.HomeBase.cs.Axle tempAxle = null;
                // SortedList enumerates by key, so rows run in ascending axle number.
                foreach (CALVENIA.HomeBase.cs.Axle oldAxle in oldAxlesList.Values)
                {
                    tempAxle = oldAxle;
                    // The adjusted axle with the same number replaces the measured one, unless its
                    // OutOfSquare holds -100000.0, in which case the measured reading is shown.
                    // Axles found only in adjustedAxles never get a row.
                    foreach (CALVENIA.HomeBase.cs.Axle newAxle in newAxlesList.Values)
                    {
                        if (oldAxle.AxleNumber == newAxle.AxleNumber)
                        {
                            if (newAxle.OutOfSquare != -100000.0)
                            {
                                tempAxle = newAxle;
                            }
                        }
                    }

                    // Readings from -2.0 to 2.0 inclusive draw the neutral square, 2 pixels lower
                    // than the others. A reading of -3.5 draws squareRight, and 2.5 draws
                    // squareLeft.
                    if (tempAxle.OutOfSquare >= -2.0 && tempAxle.OutOfSquare <= 2.0)
                    {
                        g.DrawImage(squareNeutral, 20, rowTop + 2, squareNeutral.Width, squareNeutral.Height);
                    }
                    else
                    {
                        if (tempAxle.OutOfSquare < -2.0)
                        {
                            g.DrawImage(squareRight, 20, rowTop, squareRight.Width, squareRight.Height);
                        }
                        else
                        {
                            g.DrawImage(squareLeft, 20, rowTop, squareLeft.Width, squareLeft.Height);
                        }
                    }

                    // The arrow sits at the left edge, 9 pixels into the row, beside the square of
                    // the axle passed in.
                    if (tempAxle.AxleNumber == axle.AxleNumber)
                    {
                        g.DrawImage(arrow, 0, rowTop + 9, arrow.Width, arrow.Height);
                    }

                    // Matches the per-row height used to size the bitmap.
                    rowTop += 33;
                }

                g.Save();
                g.Dispose();
            }
            return ImageAsByteArray(bm);
        }

        /// <summary>
        /// Returns a SortedList keyed by AxleNumber that holds only axles whose AxleType is 2, 3,
        /// 6, 7, 8 or 10. A null array gives an empty list. For a repeated AxleNumber, only the
        /// first axle in array order is kept, because ContainsKey is checked before Add, which
        /// would throw on a duplicate key.
        /// </summary>
        private System.Collections.SortedList SortNonSteeringOnly(CALVENIA.HomeBase.cs.Axle[] axles)
        {
            System.Collections.SortedList tempList = new System.Collections.SortedList();
            if (axles != null)
            {
                foreach (CALVENIA.HomeBase.cs.Axle axle in axles)
                {
                    if (!tempList.ContainsKey(axle.AxleNumber))
                    {
                        if (axle.AxleType == 6 ||
                            axle.AxleType == 2 ||
                            axle.AxleType == 3 ||
                            axle.AxleType == 7 ||
                            axle.AxleType == 8 ||
                            axle.AxleType == 10)
                        {
                            tempList.Add(axle.AxleNumber, axle);
                        }
                    }
                }
            }

            return tempList;
        }

        /// <summary>
        /// Loads the four icons GetParallelismImage draws. Both constructors call this, so the
        /// fields are set before any parallelism image is built.
        /// </summary>
        private void InitializeParallelismImages()
        {
            squareNeutral = Resource1.jNSA_NoToe_Screen;
            squareLeft = Resource1.jNSA_SquareLeft_Screen2;
            squareRight = Resource1.jNSA_SquareRight_Screen2;
            arrow = Resource1.Arrow;
        }
    }
}
