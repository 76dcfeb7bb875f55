/*
 * Draws axle diagrams and an axle-icon strip as images. Assigning Type loads the frame, wheel,
 * stage and knob bitmaps and their pixel positions for one kind of axle. RotatedImage then turns
 * the wheels by clamped angles, shifts the pieces, and MergeImages composites them onto a fixed
 * 548×290 canvas. GetParallelismImage separately draws one square icon per selected axle, marks
 * the current axle with an arrow, and returns PNG bytes. The Type setter reads driven and
 * rightSteered, so those must be set before Type; each RotatedImage overload that takes an axle
 * type assigns Type first, so rotated bitmaps from an earlier call are replaced rather than
 * rotated again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.cs;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Collections;
using CALVENIA.WindowsWheelAligmentReportSplit;

namespace CALVENIA.WindowsWheelAligmentReportSplit
{
    using Math = System.Math; // Math here is System.Math: inside CALVENIA the name would mean the CALVENIA.Math namespace

    class Utilities
    {
        #region Private Variables

        /// <summary>
        /// Bitmaps for the current diagram. The Type setter replaces them from Resource1, and
        /// RotatedImage overwrites the wheel and knob ones with rotated copies until the next Type
        /// assignment.
        /// </summary>
        Bitmap leftWheelImage;
        Bitmap rightWheelImage;
        Bitmap leftStageImage;
        Bitmap rightStageImage;
        Bitmap frameImage;

        Bitmap leftKnobImage;
        Bitmap rightKnobImage;

        AxleTypes type;
        /// <summary>
        /// Each Type branch sets this. When it is false, MergeImages skips the stage bitmaps, so
        /// the non-steering cases can leave stage images and positions as an earlier type set them.
        /// </summary>
        bool drawStage;

        /// <summary>
        /// Top-left corners, in pixels of the 548×290 canvas built by MergeImages, where each piece
        /// is drawn.
        /// </summary>
        Point leftWheelPos;
        Point rightWheelPos;

        Point leftStagePos;
        Point rightStagePos;

        Point framePos;

        /// <summary>
        /// Selects the right-steered frame art and layout in the Type setter. Only the second
        /// constructor sets it; otherwise it stays false.
        /// </summary>
        bool rightSteered;

        /// <summary>
        /// Icons for GetParallelismImage, loaded by InitializeParallelismImages from both
        /// constructors.
        /// </summary>
        Bitmap squareNeutral;
        Bitmap squareLeft;
        Bitmap squareRight;
        Bitmap arrow;

        Point leftKnobPos;
        Point rightKnobPos;

        /// <summary>
        /// Only the IndependentSteering case of the Type setter sets this to true. RotatedImage
        /// uses it to choose its rotation and positioning paths.
        /// </summary>
        bool isIndependent;

        /// <summary>
        /// RotatedImage copies its argument here before assigning Type, because the setter reads
        /// it. The two-argument RotatedImage overload keeps whatever value the last four-argument
        /// call left.
        /// </summary>
        bool driven;

        #endregion
        #region Constructors

        public Utilities()
        {
            InitializeParallelismImages();
        }

        public Utilities(bool rightSteered)
        {
            this.rightSteered = rightSteered;
            InitializeParallelismImages();
        }

        #endregion
        #region Public Methods

        # region RotateImage
        /// <summary>
        /// Rotates the image clockwise by angle degrees onto a new bitmap just large enough for the
        /// turned rectangle. The GDI+ three-point DrawImage maps the source's upper-left,
        /// upper-right and lower-left corners to the points chosen below.
        /// </summary>
        public Bitmap RotateImage(Image image, double angle)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            //convert the angle to radian
            double rad = angle * Math.PI / 180.0;
            // For a negative angle, r becomes 2π plus its magnitude; for example, -10° gives about
            // 6.457 rad. That value fails the first two range tests below, so the else branches
            // lay the image out as a 10° counterclockwise turn.
            double r = rad;

            //change to positive degrees
            if (r < 0)
                r = 2 * Math.PI - rad;

            //width
            double width = image.Width;

            //Height
            double height = image.Height;

            // Projections of the image edges onto the axes. Because sin and cos are taken as
            // absolute values, the total size comes out the same in every quadrant. Example,
            // 100×50 at 10°: cos≈0.985 and sin≈0.174 give 98.5, 17.4, 49.2 and 8.7.
            double topAdjacent;
            double topOpposite;
            double bottomAdjacent;
            double bottomOpposite;

            if ((r >= 0 && r < Math.PI / 2.0) || (r >= Math.PI && r < (3 * Math.PI) / 2.0))
            {
                topAdjacent = Math.Abs(Math.Cos(r)) * width;
                topOpposite = Math.Abs(Math.Sin(r)) * width;
                bottomAdjacent = Math.Abs(Math.Cos(r)) * height;
                bottomOpposite = Math.Abs(Math.Sin(r)) * height;
            }
            else
            {
                topAdjacent = Math.Abs(Math.Sin(r)) * height;
                topOpposite = Math.Abs(Math.Cos(r)) * height;
                bottomAdjacent = Math.Abs(Math.Sin(r)) * width;
                bottomOpposite = Math.Abs(Math.Cos(r)) * width;
            }
            // Bounding box for the example: 98.5+8.7≈107.2 wide and 49.2+17.4≈66.6 high. The
            // Ceiling calls round these up to 108×67 so no pixel is cut off.
            double rotatedImageWidth = topAdjacent + bottomOpposite;
            double rotatedImageHeight = bottomAdjacent + topOpposite;

            int newWidth = (int)Math.Ceiling(rotatedImageWidth);
            int newHeight = (int)Math.Ceiling(rotatedImageHeight);

            //create a new empty bitmap to hold rotated image
            Bitmap returnBitmap = new Bitmap(newWidth, newHeight);

            //make a graphics object from the empty bitmap
            using (Graphics graphics = Graphics.FromImage(returnBitmap))
            {
                // Each range places the source corners on different edges of the box; casting to
                // int truncates fractions. For +10° the points are (8,0), (108,17) and (0,49), so
                // the top edge falls to the right.
                Point[] corners;
                if (r >= 0 && r < Math.PI / 2)
                {
                    corners = new Point[] {
                (new Point((int)bottomOpposite, 0)),
                (new Point(newWidth, (int)topOpposite)),
                (new Point(0, (int)bottomAdjacent))
            };

                }
                else if (r >= Math.PI / 2 && r < Math.PI)
                {
                    corners = new Point[]{
                (new Point(newWidth, (int)topOpposite)),
                (new Point((int)topAdjacent, newHeight)),
                (new Point((int)bottomOpposite, 0))
            };
                }
                else if (r >= Math.PI && r < Math.PI * (3.0 / 2.0))
                {
                    corners = new Point[]{
                (new Point((int)topAdjacent, newHeight)),
                (new Point(0, (int)bottomAdjacent)),
                (new Point(newWidth, (int)topOpposite))
            };
                }
                else
                {
                    // -10° lands here: the points are (0,17), (98,0) and (8,67), so the top edge
                    // rises to the right.
                    corners = new Point[]{
                (new Point(0, (int)bottomAdjacent)),
                (new Point((int)bottomOpposite, 0)),
                (new Point((int)topAdjacent, newHeight))
            };
                }

                graphics.DrawImage(image, corners);
            }

            return returnBitmap;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Assigning Type loads the art and canvas positions for that axle kind. Within a case, the
        /// choice also depends on driven and rightSteered, which must already hold their intended
        /// values.
        /// </summary>
        public AxleTypes Type
        {
            get { return type; }
            set
            {
                type = value;
                isIndependent = false;
                

                switch (type)
                {
                    case AxleTypes.IndependentSteering:
                        // Shifts the independent layout by 20 px: right-steered moves every piece
                        // left and left-steered moves it right. For example, framePos becomes
                        // (103,29) or (144,29).
                        int indent = 20;

                        if (rightSteered)
                        {

                            frameImage = Properties.Resource1.IndependentRightBody;
                            framePos = new Point(123 - indent, 29);

                            leftStagePos = new Point(146 - indent, 195);

                            rightStagePos = new Point(365 - indent, 195);

                            leftKnobPos = new Point(126 - indent, 191);
                            rightKnobPos = new Point(382 - indent, 192);

                            leftWheelPos = new Point(8 - indent, 148);
                            rightWheelPos = new Point(347 - indent, 148);
                        }
                        else
                        {
                            frameImage = Properties.Resource1.IndependentLeftBody;

                            leftStagePos = new Point(149 + indent, 195);

                            rightStagePos = new Point(367 + indent, 195);

                            rightKnobPos = new Point(385 + indent, 192);
                            leftKnobPos = new Point(129 + indent, 191);

                            framePos = new Point(124 + indent, 29);

                            leftWheelPos = new Point(8 + indent, 148);
                            rightWheelPos = new Point(347 + indent, 148);
                        }


                        drawStage = true;
                        // isIndependent is cleared at the start of every Type change and set to
                        // true here, so it reflects only the current axle type.
                        isIndependent = true;

                        // Knob bitmaps are assigned only in this case. RotatedImage rotates them
                        // only while isIndependent is true.
                        rightKnobImage = Properties.Resource1.IndependentRightKnob;
                        leftKnobImage = Properties.Resource1.IndependentLeftKnob;

                        leftWheelImage = Properties.Resource1.IndependentWheel;
                        rightWheelImage = Properties.Resource1.IndependentWheel;

                        leftStageImage = Properties.Resource1.IndependentLeftStage;
                        rightStageImage = Properties.Resource1.IndependentRightStage;
                        break;
                    case AxleTypes.Steering:

                        // Driven steering uses separate body, wheel and stage art and builds new
                        // Points. The non-driven branch edits X and Y of the existing Point
                        // fields; since Point is a struct, that changes the stored values
                        // directly.
                        if (driven)
                        {
                            if (rightSteered)
                            {
                                frameImage = Properties.Resource1.RightSteeringDrBody;
                                framePos = new Point(128, 42);

                                leftStagePos = new Point(140, 221);

                                rightStagePos = new Point(329, 222);


                                leftWheelPos = new Point(23, 96);
                                rightWheelPos = new Point(338, 96);
                            }
                            else
                            {
                                frameImage = Properties.Resource1.LeftSteeringDrBody;
                                framePos = new Point(139, 42);

                                leftStagePos = new Point(146, 221);

                                rightStagePos = new Point(328, 222);

                                leftWheelPos = new Point(28, 96);
                                rightWheelPos = new Point(336, 96);
                            }
                            leftStageImage = Properties.Resource1.LeftStageDriven;
                            rightStageImage = Properties.Resource1.RightStageDriven;

                            leftWheelImage = Properties.Resource1.SteeringLeftDrWheel;
                            rightWheelImage = Properties.Resource1.SteeringRightDrWheel;

                        }
                        else
                        {

                            if (rightSteered)
                            {
                                frameImage = Properties.Resource1.FirstSteeringRight;

                            }
                            else
                            {
                                frameImage = Properties.Resource1.FirstSteering2;
                            }

                            leftWheelImage = Properties.Resource1.SteeringWheelLeft;
                            rightWheelImage = Properties.Resource1.SteeringWheelRight;

                            leftStageImage = Properties.Resource1.LeftStage;
                            rightStageImage = Properties.Resource1.RightStage;

                            leftWheelPos.X = 74; leftWheelPos.Y = 29;
                            rightWheelPos.X = 404; rightWheelPos.Y = 29;

                            leftStagePos.X = 140; leftStagePos.Y = 194;
                            rightStagePos.X = 304; rightStagePos.Y = 194;

                            framePos.X = 143; framePos.Y = 29;
                        }

                        drawStage = true;
                        break;
                    // Has the same driven/non-driven split as Steering but does not consult
                    // rightSteered.
                    case AxleTypes.SecondarySteering:
                        if (driven)
                        {
                            frameImage = Properties.Resource1.SecondarySteeringDrBody;

                            leftStageImage = Properties.Resource1.LeftStageDriven;
                            rightStageImage = Properties.Resource1.RightStageDriven;

                            leftWheelImage = Properties.Resource1.SteeringLeftDrWheel;
                            rightWheelImage = Properties.Resource1.SteeringRightDrWheel;

                            framePos = new Point(133, 30);

                            leftStagePos = new Point(142, 208);

                            rightStagePos = new Point(328, 209);

                            leftWheelPos = new Point(25, 81);
                            rightWheelPos = new Point(336, 80);
                        }
                        else
                        {
                            frameImage = Properties.Resource1.OtherSteering;

                            leftWheelImage = Properties.Resource1.SteeringWheelLeft;
                            rightWheelImage = Properties.Resource1.SteeringWheelRight;

                            leftStageImage = Properties.Resource1.LeftStage;
                            rightStageImage = Properties.Resource1.RightStage;

                            leftStagePos.X = 140;
                            leftStagePos.Y = 166;

                            rightStagePos.X = 304;
                            rightStagePos.Y = 166;

                            leftWheelPos.X = 74;
                            leftWheelPos.Y = 1;
                            rightWheelPos.X = 406;
                            rightWheelPos.Y = 1;

                            framePos.X = 143;
                            framePos.Y = 1;
                        }

                        drawStage = true;

                        break;
                    // Tag uses the same wheel and stage images and positions whether driven or
                    // not; only the frame bitmap differs.
                    case AxleTypes.Tag:
                        if (driven)
                        {
                            frameImage = Properties.Resource1.TagDriven;
                        }
                        else
                        {
                            frameImage = Properties.Resource1.Tag;
                        }

                        leftWheelImage = Properties.Resource1.TagLeftWheel;
                        rightWheelImage = Properties.Resource1.TagRightWheel;

                        leftStageImage = Properties.Resource1.LeftStageTag;
                        rightStageImage = Properties.Resource1.RightStageTag;

                        drawStage = true;

                        leftStagePos.X = 142;
                        leftStagePos.Y = 81;

                        rightStagePos.X = 323;
                        rightStagePos.Y = 83;

                        leftWheelPos.X = 74;
                        leftWheelPos.Y = 3;
                        rightWheelPos.X = 406;
                        rightWheelPos.Y = 3;

                        framePos.X = 140;
                        framePos.Y = 1;

                        break;
                    // Stages are not drawn for this and the following non-steering cases. Stage
                    // images and positions therefore keep whatever an earlier type set.
                    case AxleTypes.NonSteering:
                        if (driven)
                        {
                            frameImage = Properties.Resource1.NonSteeringDriven;
                        }
                        else
                        {
                            frameImage = Properties.Resource1.NonSteering;
                        }
                        leftWheelImage = Properties.Resource1.NonSteeringDMWheelLeft;
                        rightWheelImage = Properties.Resource1.NonSteeringDMWheelRight;
                        drawStage = false;
                        leftWheelPos.X = 78;
                        leftWheelPos.Y = 33;
                        rightWheelPos.X = 356;
                        rightWheelPos.Y = 33;

                        framePos.X = 192;
                        framePos.Y = 39;
                        break;
                    // Same layout as NonSteering, but this case always uses the driven frame and
                    // does not read the driven flag.
                    case AxleTypes.NonSteeringDM:
                        frameImage = Properties.Resource1.NonSteeringDriven;
                        leftWheelImage = Properties.Resource1.NonSteeringDMWheelLeft;
                        rightWheelImage = Properties.Resource1.NonSteeringDMWheelRight;
                        drawStage = false;

                        leftWheelPos.X = 78;
                        leftWheelPos.Y = 33;
                        rightWheelPos.X = 356;
                        rightWheelPos.Y = 33;

                        framePos.X = 192;
                        framePos.Y = 39;

                        break;
                    // isIndependent stays false here, so RotatedImage handles this axle like the
                    // non-independent types.
                    case AxleTypes.IndependentNonSteering:
                        frameImage = Properties.Resource1.IndependentNonSteeringBody;

                        leftWheelImage = Properties.Resource1.IndependentWheel;
                        rightWheelImage = Properties.Resource1.IndependentWheel;


                        drawStage = false;

                        leftWheelPos = new Point(8, 64);
                        rightWheelPos = new Point(346, 64);
                        framePos = new Point(126, 113);

                        break;

                    case AxleTypes.SingleNonSteering:
                        if (driven)
                        {
                            frameImage = Properties.Resource1.NonSteeringSingleDrBody;
                            leftWheelImage = Properties.Resource1.IndependentWheel;
                            rightWheelImage = Properties.Resource1.IndependentWheel;
                            drawStage = false;
                            framePos = new Point(136, 130);
                            leftWheelPos = new Point(26, 64);
                            rightWheelPos = new Point(354, 64);
                            isIndependent = false;
                        }
                        else
                        {
                            frameImage = Properties.Resource1.NonSteeringSingleNDrBody;
                            leftWheelImage = Properties.Resource1.SingleNonSteeringNDrWheel;
                            rightWheelImage = Properties.Resource1.SingleNonSteeringNDrWheel;
                            drawStage = false;
                            framePos = new Point(153, 144);
                            leftWheelPos = new Point(30, 64);
                            rightWheelPos = new Point(352, 64);
                            isIndependent = false;
                        }
                        break;
                    // Any other AxleTypes value gets the non-driven, left-steered steering art
                    // with its own stage and wheel offsets.
                    default:
                        frameImage = Properties.Resource1.FirstSteering2;

                        leftWheelImage = Properties.Resource1.SteeringWheelLeft;
                        rightWheelImage = Properties.Resource1.SteeringWheelRight;

                        leftStageImage = Properties.Resource1.LeftStage;
                        rightStageImage = Properties.Resource1.RightStage;

                        drawStage = true;

                        leftStagePos.X = 140;
                        leftStagePos.Y = 196;

                        rightStagePos.X = 304;
                        rightStagePos.Y = 196;

                        leftWheelPos.X = 74;
                        leftWheelPos.Y = 33;
                        rightWheelPos.X = 406;
                        rightWheelPos.Y = 33;

                        break;
                }

                leftWheelPos = new Point(leftWheelPos.X, leftWheelPos.Y);
                rightWheelPos = new Point(rightWheelPos.X, rightWheelPos.Y);

                leftStagePos = new Point(leftStagePos.X, leftStagePos.Y);
                rightStagePos = new Point(rightStagePos.X, rightStagePos.Y);

            }
        }
        #endregion
        
        #region RotatedImage
        /// <summary>
        /// Builds one axle picture. The steps are: set driven, then set Type to reload fresh
        /// bitmaps; clamp both angles to -11..11 degrees; rotate the wheels; shift wheels and
        /// stages by amounts proportional to the angles; composite everything with MergeImages.
        /// </summary>
        public Image RotatedImage(AxleTypes type, int leftWheelAngle, int rightWheelAngle, bool driven)
        {
            this.driven = driven;

            Type = type;

            // Stage draw points start as copies of the layout positions and are adjusted in the
            // non-independent paths below, leaving the stored stage positions unchanged there.
            Point leftStagePoint = new Point(leftStagePos.X,leftStagePos.Y);
            Point rightStagePoint = new Point(rightStagePos.X,rightStagePos.Y);

            double rotY = 0;

            // Clamping keeps every angle within ±11°; for example, 15 becomes 11 and -20 becomes
            // -11.
            if (leftWheelAngle > 11)
                leftWheelAngle = 11;
            if (leftWheelAngle < -11)
                leftWheelAngle = -11;
            if (rightWheelAngle > 11)
                rightWheelAngle = 11;
            if (rightWheelAngle < -11)
                rightWheelAngle = -11;

            // Independent axles skip this step; their wheels are rotated after positioning, near
            // the end.
            if (!isIndependent)
            {
                // Driven wheels other than Tag are turned in place on a same-size canvas, so their
                // corners clip. All others go through RotateImage, whose output grows with the
                // angle.
                if (driven && type != AxleTypes.Tag)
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

            // Rotation has already happened above, so taking absolute values of the angles below
            // does not change which way the wheels were turned.
            if (!isIndependent)
            {
                //Driven Middle Axles and primary drivens
                if (driven && type != AxleTypes.Tag)
                {

                    // rotY scales the vertical lift per degree. It stays 0 for other driven types,
                    // so those wheels do not move vertically.
                    if (type == AxleTypes.Steering)
                    {
                        rotY = .75;
                    }
                    if (type == AxleTypes.SecondarySteering)
                    {
                        rotY = .55;
                    }

                    //Left and rightStageXY for driven drop
                    if (leftWheelAngle > 0)
                    {
                        // These offsets depend only on the angle's magnitude. For ±8°, the left
                        // stage moves 5 px left (8×0.65=5.2) and a Steering wheel rises 6 px
                        // (8×0.75). Convert.ToInt32 rounds halves to even, so 10×0.65=6.5 becomes
                        // 6.
                        leftStagePoint = new Point(leftStagePos.X - Convert.ToInt32(leftWheelAngle * .65), leftStagePos.Y);
                        
                        leftWheelPos = new Point(leftWheelPos.X, leftWheelPos.Y - Convert.ToInt32(leftWheelAngle * rotY));
                    }
                    else
                    {
                        leftStagePoint = new Point(leftStagePos.X + Convert.ToInt32(leftWheelAngle * .65), leftStagePos.Y);

                        leftWheelPos = new Point(leftWheelPos.X, leftWheelPos.Y + Convert.ToInt32(leftWheelAngle * rotY));
                    }
                    if (rightWheelAngle > 0)
                    {
                        // The right stage moves right by 0.75 px per degree in either direction,
                        // mirroring the left stage.
                        rightStagePoint = new Point(rightStagePos.X + Convert.ToInt32(rightWheelAngle * .75), rightStagePos.Y);
                        rightWheelPos = new Point(rightWheelPos.X, rightWheelPos.Y - Convert.ToInt32(rightWheelAngle * rotY));
                    }
                    else
                    {
                        rightStagePoint = new Point(rightStagePos.X - Convert.ToInt32(rightWheelAngle * .75), rightStagePoint.Y);

                        rightWheelPos = new Point(rightWheelPos.X, rightWheelPos.Y + Convert.ToInt32(rightWheelAngle * rotY));

                    }


                }
                //Non-drivens and Primary un-driven
                else
                {

                    //for rightStageXY

                    if (rightWheelAngle >= 0)
                    {
                        // Non-driven wheels shift left and up by amounts that differ for positive
                        // and negative turns. At +10° the right wheel moves 18 px left and 1 px
                        // up; at -10° it moves 25 px left and 10 px up.
                        rightWheelPos = new Point(rightWheelPos.X - Convert.ToInt32(rightWheelAngle * 1.8), rightWheelPos.Y - Convert.ToInt32(rightWheelAngle * .1));


                        // Tag stages move the opposite way from the other types: at +10° the right
                        // stage moves 8 px right for Tag and 8 px left otherwise.
                        if(type == AxleTypes.Tag)
                            rightStagePoint = new Point(rightStagePos.X + Convert.ToInt32(rightWheelAngle * .8), rightStagePos.Y);
                        else
                            rightStagePoint = new Point(rightStagePos.X - Convert.ToInt32(rightWheelAngle * .8), rightStagePos.Y);

                    }
                    else
                    {
                        rightWheelAngle = Math.Abs(rightWheelAngle);
                        rightWheelPos = new Point(rightWheelPos.X - Convert.ToInt32(rightWheelAngle * 2.5), rightWheelPos.Y - Convert.ToInt32(rightWheelAngle * 1));
                        if (type == AxleTypes.Tag)
                            rightStagePoint = new Point(rightStagePos.X - Convert.ToInt32(rightWheelAngle * .7), rightStagePos.Y);
                        else
                            rightStagePoint = new Point(rightStagePos.X + Convert.ToInt32(rightWheelAngle * .55), rightStagePos.Y);

                    }


                    //for leftStageXY
                    if (leftWheelAngle >= 0)
                    {
                        // At +10° the left wheel moves 14 px left and 8 px up; at -10° (below) it
                        // moves 20 px left and 1 px up.
                        leftWheelPos = new Point(leftWheelPos.X - Convert.ToInt32(leftWheelAngle * 1.4), leftWheelPos.Y - Convert.ToInt32(leftWheelAngle * .8));

                        if (type == AxleTypes.Tag)
                            leftStagePoint = new Point(leftStagePos.X + Convert.ToInt32(leftWheelAngle*.8), leftStagePos.Y);
                        else
                            leftStagePoint = new Point(leftStagePos.X - Convert.ToInt32(leftWheelAngle * .55), leftStagePos.Y);

                    }
                    else
                    {
                        leftWheelAngle = Math.Abs(leftWheelAngle);
                        leftWheelPos = new Point(leftWheelPos.X - Convert.ToInt32(leftWheelAngle * 2.0), leftWheelPos.Y - Convert.ToInt32(leftWheelAngle * .1));

                        if (type == AxleTypes.Tag)
                            leftStagePoint = new Point(leftStagePos.X - Convert.ToInt32(leftWheelAngle * .8), leftStagePos.Y);
                        else
                            leftStagePoint = new Point(leftStagePos.X + Convert.ToInt32(leftWheelAngle), leftStagePos.Y);
                    }
                }
            }
            else
            {//if independent

                // These shifts pull both stored stage positions toward the centre: ±8° moves the
                // left stage 2 px right and the right stage 2 px left. The Type setter rebuilds
                // these fields on every call, so the shifts do not add up across calls.
                if (leftWheelAngle > 0)
                {
                    leftStagePos = new Point(leftStagePos.X + Convert.ToInt32(leftWheelAngle * .25), leftStagePos.Y);
                }
                else
                {
                    leftStagePos = new Point(leftStagePos.X - Convert.ToInt32(leftWheelAngle * .25), leftStagePos.Y);
                }

                if (rightWheelAngle > 0)
                {
                    rightStagePos = new Point(rightStagePos.X - Convert.ToInt32(rightWheelAngle * .25), rightStagePos.Y);
                }
                else
                {
                    rightStagePos = new Point(rightStagePos.X + Convert.ToInt32(rightWheelAngle * .25), rightStagePos.Y);
                }
            }

            // Independent wheels rotate about their centres on same-size canvases, and knobs
            // rotate about their bottom-centre points.
            if (isIndependent)
            {

                leftWheelImage = SimpleRotateImage(leftWheelImage, leftWheelAngle);
                rightWheelImage = SimpleRotateImage(rightWheelImage, rightWheelAngle);

                leftKnobImage = RotateKnobImage(leftKnobImage, leftWheelAngle);
                rightKnobImage = RotateKnobImage(rightKnobImage, rightWheelAngle);
            }

            return MergeImages(
                                frameImage, 
                                leftWheelImage, 
                                rightWheelImage, 
                                leftStageImage, 
                                rightStageImage, 
                                leftWheelPos,
                                rightWheelPos, 
                                leftStagePoint, 
                                rightStagePoint, 
                                framePos);
        }
        #endregion

        #region RotatedImage 2
        /// <summary>
        /// Loads the layout for axleType, composites it unrotated, then turns the whole picture by
        /// the clamped angle with RotateImage. For any non-zero angle the result is therefore
        /// larger than 548×290.
        /// </summary>
        public Image RotatedImage(AxleTypes axleType, int angle)
        {
            if (angle > 11)
                angle = 11;
            if (angle < -11)
                angle = -11;

            Type = axleType;

            Image finalImage = null;

            finalImage = MergeImages(
                                        frameImage, 
                                        leftWheelImage, 
                                        rightWheelImage, 
                                        leftStageImage, 
                                        rightStageImage, 
                                        leftWheelPos, 
                                        rightWheelPos, 
                                        new Point(0,0), 
                                        new Point(0,0), 
                                        framePos);

            finalImage = RotateImage(finalImage, angle);

            return finalImage;
        }

        #endregion
        #region RotatedImage 3

        /// <summary>
        /// Clamps the angle to ±11° and returns a new bitmap from RotateImage. The input image is
        /// only read and is not changed.
        /// </summary>
        public Image RotatedImage(Image image, int angle)
        {
            if (angle > 11)
                angle = 11;
            if (angle < -11)
                angle = -11;

            Image finalImage = image;

            finalImage = RotateImage(finalImage, angle);

            return finalImage;
        }
        #endregion
        #region MergeImages
        /// <summary>
        /// Composites onto a new 548×290 bitmap whose untouched pixels stay transparent. It draws
        /// the frame first, then the wheels, then the stages when drawStage is set, so later pieces
        /// cover earlier ones where they overlap. Each image is drawn at native size from its
        /// top-left point, and anything beyond the canvas is cut off.
        /// </summary>
        Image MergeImages(Bitmap frameImage, Bitmap leftWheelImage, Bitmap rightWheelImage, Bitmap leftStageImage, Bitmap rightStageImage, Point leftWheelPos, Point rightWheelPos, Point stageLeftPos, Point stageRightPos, Point framePos)
        {
            Bitmap bm = new Bitmap(548, 290);

            // make a graphics object from the empty bitmap
            using (Graphics g = Graphics.FromImage(bm))
            {

                g.DrawImage(frameImage, new Point(framePos.X, framePos.Y));

                g.DrawImage(leftWheelImage, leftWheelPos);

                g.DrawImage(rightWheelImage, rightWheelPos);

                if (drawStage)
                {
                    g.DrawImage(leftStageImage, stageLeftPos);
                    g.DrawImage(rightStageImage, stageRightPos);
                }

                g.Save();
            }
            return bm;

        }

        #endregion
        #region SimpleRotateImage
        /// <summary>
        /// Rotates about the image centre by moving the origin there, rotating, and moving back.
        /// The output keeps the input size, so corners turned outside it are clipped and uncovered
        /// corners stay transparent.
        /// </summary>
        public Bitmap SimpleRotateImage(Bitmap b, float angle)
        {
            Bitmap returnBitmap = new Bitmap(b.Width, b.Height);
            Graphics g = Graphics.FromImage(returnBitmap);
            g.TranslateTransform((float)b.Width / 2, (float)b.Height / 2);
            g.RotateTransform(angle);
            g.TranslateTransform(-(float)b.Width / 2, -(float)b.Height / 2);
            g.DrawImage(b, new Point(0, 0));

            return returnBitmap;

        }
        #endregion
        #region RotateKnobImage
        /// <summary>
        /// Works like SimpleRotateImage but pivots on the bottom-centre point. That point stays
        /// fixed while the top swings by angle degrees.
        /// </summary>
        public Bitmap RotateKnobImage(Bitmap b, float angle)
        {
            Bitmap returnBitmap = new Bitmap(b.Width, b.Height);
            Graphics g = Graphics.FromImage(returnBitmap);
            g.TranslateTransform((float)b.Width / 2, (float)b.Height);
            g.RotateTransform(angle);
            g.TranslateTransform((float)-b.Width / 2, -(float)b.Height);
            g.DrawImage(b, new Point(0, 0));

            return returnBitmap;

        }
        #endregion
        #region ImageAsByteArray

        /// <summary>
        /// Encodes the image as PNG in memory, rewinds the stream to the start, and copies the
        /// encoded bytes into a new array.
        /// </summary>
        public byte[] ImageAsByteArray(Image image)
        {
            byte[] returnByte;
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                ms.Flush();
                ms.Position = 0;
                returnByte = new byte[ms.Length];
                ms.Read(returnByte, 0, (int)ms.Length);
                ms.Close();
            }

            return returnByte;
        }

        #endregion
        #region FilePathToArray
        /// <summary>
        /// Opens the file read-only while letting others read it, and reads its contents into an
        /// array sized from the stream length.
        /// </summary>
        public byte[] FilePathToArray(string path)
        {
            byte[] retVal;
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                retVal = new byte[fs.Length];
                fs.Read(retVal, 0, (int)fs.Length);
            }
            return retVal;

        }
        #endregion
        #region GetParallelismImage

        /// <summary>
        /// Builds an 80 px wide strip with one 33 px row per selected axle. Each row shows a square
        /// icon chosen from OutOfSquare; the row whose number matches axle also gets an arrow on
        /// the left. The strip is returned as PNG bytes.
        /// </summary>
        public byte[] GetParallelismImage(CALVENIA.HomeBase.cs.Axle axle, CALVENIA.HomeBase.cs.Axle[] axles)
        {
            // Sorted list of the axles to draw, keyed by axle number
            SortedList recArray = new SortedList();

            Bitmap parAreaBitmap;

            if (axles != null)
            {
                foreach (Axle x in axles)
                {
                    // Duplicate axle numbers are dropped, keeping the first, and only AxleType
                    // codes 6, 2, 3, 7, 8 and 10 get a row. SortedList orders rows by ascending
                    // axle number: axles 3, 1, 2 are drawn top-down as 1, 2, 3 at y 0, 33 and 66.
                    if (!recArray.ContainsKey(x.AxleNumber))
                    {
                        if (x.AxleType == 6 || x.AxleType == 2 || x.AxleType == 3 || x.AxleType == 7 || x.AxleType == 8 || x.AxleType == 10)
                        {
                            recArray.Add(x.AxleNumber, x);
                        }
                    }
                }
            }

            // Math.Max keeps the height at least 1, because creating a Bitmap with zero height
            // throws. With no qualifying axles the result is a blank white 80×1 image; three rows
            // give a height of 99.
            parAreaBitmap = new Bitmap(80, Math.Max(1, 33 * recArray.Count)); //width, height

            using (Graphics g = Graphics.FromImage(parAreaBitmap))
            {

                g.Clear(Color.White);

                int rowTop = 0;

                foreach (Axle rowAxle in recArray.Values)
                {
                    // IF the axle is a neutral axle draw the neutral square
                    if ((rowAxle.OutOfSquare >= -2) && (rowAxle.OutOfSquare <= 2))
                    {
                        // OutOfSquare from -2 to 2 inclusive counts as neutral, and that icon sits
                        // 2 px lower than the others. Values below -2 use squareRight and values
                        // above 2 use squareLeft.
                        g.DrawImage(squareNeutral, 20, rowTop + 2, squareNeutral.Width, squareNeutral.Height);
                    }
                    else if (rowAxle.OutOfSquare < -2)
                    {
                        g.DrawImage(squareRight, 20, rowTop, squareRight.Width, squareRight.Height);
                    }
                    else
                    {
                        g.DrawImage(squareLeft, 20, rowTop, squareLeft.Width, squareLeft.Height);
                    }

                    // If no row matches axle's number, no arrow is drawn.
                    if (rowAxle.AxleNumber == axle.AxleNumber)
                    {
                        g.DrawImage(arrow, 0, rowTop + 9, arrow.Width, arrow.Height);
                    }

                    // Rows are a fixed 33 px apart regardless of icon height.
                    rowTop += 33;
                }
                g.Save();
                g.Dispose();
            }
            return ImageAsByteArray(parAreaBitmap);
        }

        #endregion

        #endregion
        #region Private Methods

        #region InitializeParallelismImages
        /// <summary>
        /// Loads the four icon bitmaps that GetParallelismImage draws. Both constructors call it,
        /// so the icons exist before any strip is built.
        /// </summary>
        private void InitializeParallelismImages()
        {
            squareNeutral = Properties.Resource1.jNSA_NoToe_Screen;
            squareLeft = Properties.Resource1.jNSA_SquareLeft_Screen2;
            squareRight = Properties.Resource1.jNSA_SquareRight_Screen2;
            arrow = Properties.Resource1.Arrow;
        }
        #endregion
        #endregion
    }
}
