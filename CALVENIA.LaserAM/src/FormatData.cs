/*
 * Turns measurement values into display text and colours, and builds bitmaps of axles and a dolly
 * trailer from fixed layout numbers and embedded image resources. FormatData keeps no state
 * between calls, so its methods can be called in any order. The two text helpers share one rule: a
 * value beyond ±1570 is shown as "---", and parentheses wrap the finished text. BuildTrailer first
 * asks SizeOfImage for the canvas width, then paints frame pieces and wheels left to right with a
 * running x offset. It picks each wheel picture through ReturnAxleImage, and fades frame two's
 * wheels when selectedFrame is 1 and frame one's wheels otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;
using CALVENIA.LaserAM.Properties;
using System.Collections;

namespace CALVENIA.LaserAM
{
    class FormatData
    {
        /// <summary>
        /// Values beyond ±1570 become "---"; otherwise unit picks the formatter. Only
        /// MetricDegreesToTenth formats the raw number itself. Every other case first reads value
        /// as millimetres per metre through Angle.FromMillimetersPerMeter and lets the Angle type
        /// write the text, with InchDecimal and the default case both using ToStringDm.
        /// </summary>
        public string FormatAngleText(Double value, Boolean showParantheses, AngleUnit unit, Double diameter)
        {
            String text;
            Double angle = 0;

            if (value < -1570 || value > 1570)
            {
                text = "---";
            }
            else
            {
                switch (unit)
                {
                    case AngleUnit.MetricDegreesToTenth:
                        // Both format sections are signed with one decimal, so 12.34 gives "+12.3"
                        // and -5 gives "-5.0".
                        text = string.Format("{0:+##0.0;-##0.0}", value);
                        break;
                    case AngleUnit.InchDecimal:
                        text = CALVENIA.Math.Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                    case AngleUnit.ArcMinute:
                        // Rounds the converted angle's Degrees to one decimal and appends a degree
                        // sign; ToString() uses the current culture's decimal separator.
                        angle = System.Math.Round(CALVENIA.Math.Angle.FromMillimetersPerMeter(value).Degrees, 1);
                        text = angle.ToString() + "°";
                        break;
                    case AngleUnit.InchDiameter:
                        text = CALVENIA.Math.Angle.FromMillimetersPerMeter(value).ToStringInchFractions(Lenght.FromMeter(1.016));
                        break;
                    case AngleUnit.DecimalDegrees:
                        text = CALVENIA.Math.Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                        break;
                    default:
                        text = CALVENIA.Math.Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                }
            }
            // Wrapping runs after either branch, so an out-of-range value comes back as "(---)".
            if (showParantheses)
            {
                text = "(" + text + ")";
            }
            return text;
        }

        /// <summary>
        /// Uses the same ±1570 guard and parentheses rule as FormatAngleText, but shows the number
        /// as it is, with one decimal and no plus sign: 7.04 gives "7.0" and -3.5 gives "-3.5".
        /// </summary>
        public string FormatParallellismText(double value, bool showParantheses, double diameter)
        {
            string text;
            if (value < -1570 || value > 1570)
            {
                text = "---";
            }
            else
            {
                text = string.Format("{0:##0.0}", value);
            }
            if (showParantheses)
            {
                text = "(" + text + ")";
            }
            return text;
        }

        /// <summary>
        /// All three values are rounded to two decimals first, so values near a limit are judged on
        /// their rounded form. With max 1.00, data 1.004 rounds to 1.00 and stays Lime, while 1.006
        /// rounds to 1.01 and turns Red.
        /// </summary>
        public Color GetDataColor(Double data, Double min, Double max)
        {
            
            min = System.Math.Round(min, 2);
            max = System.Math.Round(max,2);
            data = System.Math.Round(data, 2);

            // -100000 in any of the three values is tested before the range and gives Black. The
            // range test is inclusive, so data equal to min or max is Lime.
            if (min == -100000 || max == -100000 || data == -100000 || Convert.IsDBNull(data))
            {
                return Color.Black;
            }
            else if (data < min || data > max) 
            {
                return Color.Red;
            }
            
            return Color.Lime;
        }

        /// <summary>
        /// Only axle types 2, 3, 6, 7, 8 and 10 are drawn, with a duplicate AxleNumber kept once.
        /// There is one 33 px row per axle, ordered by AxleNumber. With a null or fully filtered
        /// array the bitmap is 1 px high.
        /// </summary>
        public Image GetParallelismImage(AxleCriteria[] axles)
        {
            SortedList axleData = new SortedList();
            
            Image currentImage = Properties.Resources.jNSA_NoToe_Screen;

            Bitmap finalImage;

            if (axles != null)
            {
                foreach (AxleCriteria axle in axles)
                {
                    // The key check is needed because SortedList.Add throws on a key already
                    // present; the first axle seen for a number is the one kept.
                    if (!axleData.ContainsKey(axle.AxleNumber))
                    {
                        if (axle.AxleType == 6 || axle.AxleType == 2 || axle.AxleType == 3 || axle.AxleType == 7 || axle.AxleType == 8 || axle.AxleType == 10)
                        {
                            axleData.Add(axle.AxleNumber, axle);
                        }
                    }
                }
            }

            finalImage = new Bitmap(80, System.Math.Max(1, 33 * axleData.Count));

            using (Graphics g = Graphics.FromImage(finalImage))
            {
                g.Clear(Color.White);
                Int32 currentY = 0;

                foreach (AxleCriteria axle in axleData.Values)
                {
                    // Every row paints the same resource picture at x 20, two pixels below the row
                    // top. An axle's own fields do not change what is drawn, only how many rows
                    // there are.
                    g.DrawImage(currentImage, 20, currentY + 2, currentImage.Width, currentImage.Height);
                    currentY = currentY + 33;
                }

                g.Save();
                g.Dispose();
            }

            return finalImage;
        }

        /// <summary>
        /// Counts axles of types 2, 3, 6, 7 and 8, with type 10 not counted, and does not check for
        /// repeated axle numbers. The bitmap gets 33 px of height per counted axle, or 1 px when
        /// none match.
        /// </summary>
        public Image GetParallelismImage(Axle[] axles)
        {
            Int32 numOfAxle = 0;

            Image currentImage = Properties.Resources.jNSA_NoToe_Screen;

            Bitmap finalImage;

            if (axles != null)
            {
                foreach (Axle axle in axles)
                {
                    if (axle.AxleType == 6 || axle.AxleType == 2 || axle.AxleType == 3 || axle.AxleType == 7 || axle.AxleType == 8)
                    {
                        numOfAxle++;
                    }
                }
            }
            finalImage = new Bitmap(80, System.Math.Max(1, 33 * numOfAxle));

            using (Graphics g = Graphics.FromImage(finalImage))
            {
                g.Clear(Color.White);
                Int32 currentY = 0;

                for(Int32 i = 0; i <= numOfAxle; i++)
                {
                  

                    g.DrawImage(currentImage, 20, currentY + 2, currentImage.Width, currentImage.Height);
                    currentY = currentY + 33;
                }
                
                g.Save();
                g.Dispose();
            }
            
            return finalImage;
        }
        
        /// <summary>
        /// Builds a 2 px red pen whose dash pattern holds length / 5 entries of 2, using integer
        /// division, so length 23 gives 4 entries. Dash pattern entries are multiples of the pen
        /// width, so each entry spans 4 px.
        /// </summary>
        public Pen DottedPen(Int32 length)
        {
            List<Single> array = new List<Single>();
            for (Int32 i = 0; i < length / 5; i++)
            {
                array.Add(2f);   
            }
            float[] dashValues = array.ToArray();
            Pen aPen = new Pen(Color.Red, 2);
            aPen.DashPattern = dashValues;
            return aPen;
        }

        /// <summary>
        /// Gives the two ends of a vertical line from the laser picture to the scale picture. Both
        /// points share one x: 11 px in from the laser's right edge when rightHandDrive is set, and
        /// from its left edge otherwise. The line starts at the laser's bottom edge, except in the
        /// left-hand AgainstFront case where it starts at the laser's top. It ends at the scale's
        /// bottom edge when AgainstFront is set and at its top edge otherwise.
        /// </summary>
        public void LineBetweenLaserAndScale(Point laserLocation, Size laserImageSize, Point scaleLocation, Size scaleImageSize,
                                             Boolean rightHandDrive, Boolean AgainstFront, out Point firstLocation, out Point secondLocation)
        {
            if (rightHandDrive)
            {
                if (AgainstFront)
                {
                    firstLocation = new Point(laserLocation.X + laserImageSize.Width - 11, laserLocation.Y + laserImageSize.Height);
                    secondLocation = new Point(laserLocation.X + laserImageSize.Width - 11, scaleLocation.Y + scaleImageSize.Height);
                }
                else
                {
                    firstLocation = new Point(laserLocation.X + laserImageSize.Width - 11, laserLocation.Y + laserImageSize.Height);
                    secondLocation = new Point(laserLocation.X + laserImageSize.Width - 11, scaleLocation.Y);
                }
            }
            else
            {
                if (AgainstFront)
                {
                    firstLocation = new Point(laserLocation.X + 11, laserLocation.Y);
                    secondLocation = new Point(laserLocation.X + 11, scaleLocation.Y + scaleImageSize.Height);
                }
                else
                {
                    firstLocation = new Point(laserLocation.X + 11, laserLocation.Y + laserImageSize.Height);
                    secondLocation = new Point(laserLocation.X + 11, scaleLocation.Y);
                }
            }
        }

        /// <summary>
        /// Paints a side view of two frames in one pass: frame one's front, its tiled body and
        /// wheels, a joint, then frame two's tiled body, wheels and rear. currentX is the running
        /// left edge of the next piece, and each wheel loop uses its own cursor, starting where
        /// that frame's wheel area begins. selectedFrame 1 picks the solid front pieces and puts
        /// the scales around frame one; any other value picks the dashed pieces, and the scales go
        /// around frame two only for 2.
        /// </summary>
        internal Bitmap BuildTrailer(FrameCriteria[] frameCriteriaCollection, AxleCriteria[] arrayAxleCriteriaFrameOne, AxleCriteria[] arrayAxleCriteriaFrameTwo, Int32 selectedFrame)
        {
            // Layout numbers in pixels: each axle slot is 149 wide and wheels are 20 apart. Frame
            // one gets 50 extra after its last wheel, the 223 only widens the canvas through
            // SizeOfImage, and the canvas height is 579 whatever the picture heights.
            Int32 widthAxle = 149;
            Int32 heightImage = 579;
            Int32 pixelSpaceBetweenWheels = 20;
            Int32 extraSpaceAfterLastWheelFirstFrame = 50;
            Int32 extraSpaceFirstFrameSecondFrameFirstWheel = 223;
            // The canvas width comes from the axle count of both frames together; SizeOfImage does
            // the sum.
            Size sizeofImage = SizeOfImage(frameCriteriaCollection, arrayAxleCriteriaFrameOne.Length + arrayAxleCriteriaFrameTwo.Length,
                widthAxle, pixelSpaceBetweenWheels, heightImage,
                extraSpaceAfterLastWheelFirstFrame,extraSpaceFirstFrameSecondFrameFirstWheel);

            Int32 currentX = 0;
            Int32 currentY = 0;
            Int32 slopeFrontX = 0;
            Bitmap finalImage = new Bitmap(sizeofImage.Width, heightImage);


            Bitmap FrameEndRear = Properties.Resources._96dpi_dolly_trailer_frame_member_rear;
            Bitmap FrameRear = Properties.Resources._96dpi_dolly_trailer_frame_rear;

            Bitmap ScalesFront = Properties.Resources._96dpi_dolly_trailer_SCALES_front;
            Bitmap ScalesRear = Properties.Resources._96dpi_dolly_trailer_SCALES_rear;
            
            Bitmap FrameEndX = null;
            Bitmap FrameFront = null;
            Bitmap FrameFrontEnd = null;

            // A colour matrix whose Matrix33 is 0.5 halves each pixel's alpha, so wheels drawn
            // with these attributes appear faded while their colours stay as they are.
            System.Drawing.Imaging.ColorMatrix m = new System.Drawing.Imaging.ColorMatrix();
            m.Matrix33 = 0.5f;

            System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();
            attributes.SetColorMatrix(m);

          

            if (selectedFrame == 1)
            {
                FrameFront = Properties.Resources._96dpi_dolly_trailer_frame_front_solid;
                FrameEndX = Properties.Resources._96dpi_dolly_trailer_solid_frame_member_front;
                FrameFrontEnd = Properties.Resources._96dpi_dolly__trailer_frame_front_end_solid;   
            }
            else
            {
                FrameFront = Properties.Resources._96dpi_dolly_trailer_frame_front_dashed;
                FrameEndX = Properties.Resources._96dpi_dolly_trailer_dashed_frame_member_front;
                FrameFrontEnd = Properties.Resources._96dpi_dolly__trailer_frame_front_end_dashed;   
            }

            using (Graphics g = Graphics.FromImage(finalImage))
            { 
                // Start to draw image
                if (selectedFrame == 1)
                {
                    g.DrawImage(ScalesFront, new Point(currentX, currentY));                    
                }

                g.DrawImage(FrameFront, new Point(currentX, currentY));
                currentX += FrameFront.Width;

                // Frame one's body width is each axle slot plus its gap, then the 50 px tail: two
                // axles give (149 + 20) * 2 + 50 = 388.
                Int32 widthOfFrameOneSum = (widthAxle + pixelSpaceBetweenWheels) * arrayAxleCriteriaFrameOne.Length + extraSpaceAfterLastWheelFirstFrame;
                

                Int32 currentWidth = 0;
                
                Boolean wheelsFrameOne = true;

                // Tiles FrameEndRear and FrameEndX every FrameEndX.Width pixels across that width.
                // When one more FrameFrontEnd would pass the end, closing pieces are drawn flush
                // with the right end and the loop stops. The body runs at least once, so a tile is
                // drawn even with no axles.
                while (wheelsFrameOne)
                {
                    g.DrawImage(FrameEndRear, new Point(currentX + currentWidth, currentY));
                    g.DrawImage(FrameEndX, new Point(currentX + currentWidth, currentY));


                    if ((currentWidth) + FrameFrontEnd.Width > widthOfFrameOneSum)
                    {
                        g.DrawImage(FrameEndRear, new Point(currentX + widthOfFrameOneSum - FrameEndRear.Width, currentY));
                        g.DrawImage(FrameEndX, new Point(currentX + widthOfFrameOneSum - FrameEndX.Width - (FrameEndX.Width - FrameFrontEnd.Width), currentY));
                        g.DrawImage(FrameFrontEnd, new Point(currentX + widthOfFrameOneSum - FrameFrontEnd.Width));
                        wheelsFrameOne = false;
                    }

                    currentWidth += FrameEndX.Width;
                }

                
                // Wheels start at the left of frame one's body, and each one is placed one wheel
                // width plus 20 px after the previous one.
                Int32 currentWheelPosition = currentX;
                
                foreach (AxleCriteria item in arrayAxleCriteriaFrameOne)
                {
                    Bitmap wheel = ReturnAxleImage((AxleTypes)item.AxleType);

                    // When frame one is selected its wheels are drawn opaque and shifted 20 px
                    // right; otherwise they are drawn faded at the cursor with no shift.
                    if (selectedFrame == 1)
                    {
                        g.DrawImage(wheel, new Point(currentWheelPosition + pixelSpaceBetweenWheels, currentY));

                    }
                    else
                    {
                        g.DrawImage(wheel, new Rectangle(new Point(currentWheelPosition, currentY)
                                                            , new Size(wheel.Width, wheel.Height))
                                                   , 0, 0, wheel.Width, wheel.Height, GraphicsUnit.Pixel, attributes);
                    }

                    currentWheelPosition += wheel.Width + pixelSpaceBetweenWheels;
                }

                // currentX moves by the computed body width, not by the tiles or wheels actually
                // drawn.
                currentX += widthOfFrameOneSum;


                g.DrawImage(FrameEndRear, new Point(currentX, currentY));
                currentX += FrameEndRear.Width;

                // slopeFrontX is the left edge of the FrameEndRear just drawn. Frame one's rear
                // scale ends there, and frame two's front scale starts there.
                slopeFrontX = currentX - FrameEndRear.Width;
                
                if (selectedFrame == 1)
                {
                    g.DrawImage(ScalesRear, new Point(slopeFrontX - ScalesRear.Width, currentY));
                }


                // A second FrameEndRear overlaps the first by half its width, and currentX
                // advances by only half a width, so frame two starts at this second piece's right
                // edge.
                g.DrawImage(FrameEndRear, new Point(currentX - (FrameEndRear.Width / 2), currentY));
                currentX += FrameEndRear.Width / 2; 



                if (selectedFrame == 2)
                {
                    g.DrawImage(ScalesFront, new Point(slopeFrontX, currentY));
                }

                // Frame two's body width has no tail, only axle slots and gaps, so three axles
                // give 169 * 3 = 507.
                widthOfFrameOneSum = (widthAxle + pixelSpaceBetweenWheels) * arrayAxleCriteriaFrameTwo.Length;
                currentWidth = 0;
                wheelsFrameOne = true;

                // Uses the same tiling as frame one but with FrameEndRear alone. The last tile is
                // pulled left so that it ends exactly at the body width.
                while (wheelsFrameOne)
                {
                    if ((currentWidth) + FrameEndRear.Width > widthOfFrameOneSum)
                    {
                        g.DrawImage(FrameEndRear, new Point(currentX + widthOfFrameOneSum - FrameEndRear.Width, currentY));
                        wheelsFrameOne = false;
                    }
                    else
                    {
                        g.DrawImage(FrameEndRear, new Point(currentX + currentWidth, currentY));
                    }

                    currentWidth += FrameEndRear.Width ;
                }

                currentWheelPosition = currentX;

                foreach (AxleCriteria item in arrayAxleCriteriaFrameTwo)
                {
                    Bitmap wheel = ReturnAxleImage((AxleTypes)item.AxleType);

                    // Frame two's wheels are drawn the other way round from frame one's: faded
                    // when frame one is selected, opaque otherwise, and never shifted.
                    if (selectedFrame == 1)
                    {
                        g.DrawImage(wheel, new Rectangle(new Point(currentWheelPosition, currentY)
                                                           , new Size(wheel.Width, wheel.Height))
                                                   , 0, 0, wheel.Width, wheel.Height, GraphicsUnit.Pixel, attributes);
                    }
                    else
                    {
                        g.DrawImage(wheel, currentWheelPosition, currentY, wheel.Width, wheel.Height);  
                    }

                    currentWheelPosition += wheel.Width + pixelSpaceBetweenWheels;
                }

                currentX += widthOfFrameOneSum;

                // The rear piece, and for selectedFrame 2 the rear scale, start 20 px left of the
                // body end, over the last wheel gap.
                g.DrawImage(FrameRear, new Point(currentX - pixelSpaceBetweenWheels, currentY));

                if (selectedFrame == 2)
                {
                    g.DrawImage(ScalesRear, new Point(currentX - pixelSpaceBetweenWheels, currentY));
                }
                

                
                g.Save();
            }

            return finalImage;
        }

        /// <summary>
        /// Maps each push-pull axle type to one of two wheel pictures. The DM picture is used for
        /// FRONT_DOLLY_DRIVE, FRONT_DOLLY_DUAL and FRONT_DOLLY_PUSH_PULL, and the SM picture for
        /// the other listed types. A type not listed returns null.
        /// </summary>
        private Bitmap ReturnAxleImage(AxleTypes axleType)
        {

            Bitmap item = null; // if not found error will occure!!!!
            switch (axleType)
            {
                case AxleTypes.PUSH_PULL_FRONT_DOLLY_STEERING:
                    item = Properties.Resources._96dpi_dolly_trailer_SM_axle;
                    break;
                case AxleTypes.PUSH_PULL_REAR_DOLLY_STEERING:
                    item = Properties.Resources._96dpi_dolly_trailer_SM_axle;
                    break;
                case AxleTypes.PUSH_PULL_FRONT_DOLLY_DRIVE:
                    item = Properties.Resources._96dpi_dolly_trailer_DM_axle;
                    break;
                case AxleTypes.PUSH_PULL_REAR_DOLLY_DRIVE:
                    item = Properties.Resources._96dpi_dolly_trailer_SM_axle;
                    break;
                case AxleTypes.PUSH_PULL_FRONT_DOLLY_LIFT:
                    item = Properties.Resources._96dpi_dolly_trailer_SM_axle;
                    break;
                case AxleTypes.PUSH_PULL_REAR_DOLLY_LIFT:
                    item = Properties.Resources._96dpi_dolly_trailer_SM_axle;
                    break;
                case AxleTypes.PUSH_PULL_FRONT_DOLLY_DUAL:
                    item = Properties.Resources._96dpi_dolly_trailer_DM_axle;
                    break;
                case AxleTypes.PUSH_PULL_REAR_DOLLY_DUAL:
                    item = Properties.Resources._96dpi_dolly_trailer_SM_axle;
                    break;
                case AxleTypes.PUSH_PULL_FRONT_DOLLY_PUSH_PULL:
                    item = Properties.Resources._96dpi_dolly_trailer_DM_axle;
                    break;
                case AxleTypes.LEAD_TRAIL_AXLE:
                    item = Properties.Resources._96dpi_dolly_trailer_SM_axle;
                    break;
                default:
                    break;
            }  
            return item;
        }

        /// <summary>
        /// Sums the canvas width: the solid front-end piece, one extra axle slot, 149 + 20 per
        /// axle, 50 and 223 of fixed spacing, and the rear piece. With three axles that is front
        /// end + 149 + 507 + 273 + rear width. heightImage is passed through unchanged as the
        /// height.
        /// </summary>
        private Size SizeOfImage(FrameCriteria[] frameCriteriaCollection, double numberOfAxels, Int32 widthAxle, Int32 pixelSpaceBetweenWheels, 
            Int32 heightImage, Int32 extraSpaceAfterLastWheelFirstFrame, Int32 extraSpaceFirstFrameSecondFrameFirstWheel)
        {
            Int32 totalWidth = 0;
            //  Sizeof FrameFront
            totalWidth += CALVENIA.LaserAM.Properties.Resources._96dpi_dolly__trailer_frame_front_end_solid.Width;
            //  Sizeof the first axle
            totalWidth += widthAxle;

            for (Int32 i = 0; i < numberOfAxels; i++)	
            {
                totalWidth += widthAxle;

                totalWidth += pixelSpaceBetweenWheels;
            }
            totalWidth += extraSpaceAfterLastWheelFirstFrame;
            totalWidth += extraSpaceFirstFrameSecondFrameFirstWheel;
            totalWidth += CALVENIA.LaserAM.Properties.Resources._96dpi_dolly_trailer_frame_rear.Width;

            return new Size(totalWidth, heightImage);
        }
    }
}
