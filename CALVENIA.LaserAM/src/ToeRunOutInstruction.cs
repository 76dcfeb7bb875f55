using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using CALVENIA.LaserAM.Resources;

namespace CALVENIA.LaserAM
{    
    public partial class ToeRunOutInstruction : UserControl
    {
        /// <summary>
        /// The list holds nine images for steps 1 to 9, and there is no toeRunOutStep6 resource, so
        /// MovePosition indexes it by step minus one. Adding or removing an image shifts every
        /// later step's picture.
        /// </summary>
        private List<Image> imageList = new List<Image>()
        {
            Properties.Resources.toeRunOutStep0,
            Properties.Resources.toeRunOutStep1,
            Properties.Resources.toeRunOutStep2,
            Properties.Resources.toeRunOutStep3,
            Properties.Resources.toeRunOutStep4,
            Properties.Resources.toeRunOutStep5,
            Properties.Resources.toeRunOutStep7,
            Properties.Resources.toeRunOutStep8,
            Properties.Resources.toeRunOutStep9,
        };

        private int position;
        /// <summary>
        /// -100000 marks a reading the operator has not entered yet. Steps 2 and 4, EnlargeScale
        /// and Restart all compare against this exact number, so change it everywhere at once.
        /// </summary>
        private int firstRotationValue = -100000;
        private int secondRotationValue = -100000;
        private int currentRotationValue = -100000;
        private bool valid;
        private int TargetValue { get; set; }
        bool mouseDown;
        /// <summary>
        /// The one step value, stepLength
        /// </summary>
        double one_step = 1.52;
        bool rightSideChoosen;
        double scale_Value;

        ToolTip toolTipExit = new ToolTip();
        ToolTip toolTipPrevious = new ToolTip();
        ToolTip toolTipNext = new ToolTip();
        ToolTip toolTipRestart = new ToolTip();
       
        //vertical cordinate of the dot on scales
        int DotBoardYValue = 70;
        int DotScaleXCordinate { get; set; }

        /// <summary>
        /// axleType is cast straight to HomeBase.cs.AxleTypes, and any value without a case keeps
        /// the designer's default first-steering left image.
        /// </summary>
        public ToeRunOutInstruction(int axleType, bool driven, bool rightHandDrive)
        {
            InitializeComponent();
            panelBorder.BackColor = Color.Transparent;
             //we are going to hide the large scale to start with.
            pbLargeScale.Visible = false;
            //set valid to equal true so it can later be updated
            Valid = true;
            //ALWAYS START ON THE STEP 0
            MovePosition(0);
            //just set the label large target to display false
            labelLargeTargetValue.Visible = false;
            //we set in this function the main image depending on the type of axle
            //we are using.
            SetMainAxlePicture((CALVENIA.HomeBase.cs.AxleTypes)axleType, driven, rightHandDrive);
            //we hide both the left and right buttons that can move forwards and backwards
            HideNextPreviousButtons();
            //since we are in step 0 we need to set again visible true for panelChoosaScale
            panelChooseScale.Visible = true;
            //we assign the value of the numericUpDown control to something which is not NULL
            nudInput.Controls[1].Text = string.Empty;
            //we bring to front the labelLargeTargetValue
            labelLargeTargetValue.BringToFront();

            toolTipExit.SetToolTip(buttonExit, Strings.Exit);
            toolTipNext.SetToolTip(btnNext, Strings.Next);
            toolTipPrevious.SetToolTip(btnPrevious, Strings.Previous);
            toolTipRestart.SetToolTip(buttonRestart, Strings.Restart);
        }

        /// <summary>
        /// Will set the large axle picture depending on
        /// what type of axle we have as input
        /// </summary>
        /// <param name="axleType"></param>
        private void SetMainAxlePicture(CALVENIA.HomeBase.cs.AxleTypes axleType,
                                        bool driven, bool rightHandDrive)
        {
            switch (axleType)
            {
                case CALVENIA.HomeBase.cs.AxleTypes.FirstSteering: //type 0
                    if (rightHandDrive)
                    {
                        pictureBoxAxle.Image = Properties.Resources.FirstSteeringNdRight;
                    }
                    else
                    {
                        pictureBoxAxle.Image = Properties.Resources.FirstSteeringNdLeft;
                    }
                    break;

                case CALVENIA.HomeBase.cs.AxleTypes.OtherSteering: //type 1
                    pictureBoxAxle.Image = Properties.Resources.OtherSteeringNd;
                    break;

                case CALVENIA.HomeBase.cs.AxleTypes.NonSteering: //type 2
                    if (driven)
                    {
                        pictureBoxAxle.Image = Properties.Resources.NonSteeringDrDM;
                    }
                    else
                    {
                        pictureBoxAxle.Image = Properties.Resources.NonSteeringNdDM;
                    }

                    break;
                case CALVENIA.HomeBase.cs.AxleTypes.TagAaxle: // tag axle

                    pictureBoxAxle.Image = Properties.Resources.TagNd;

                    break;

                // Value 8 has no named member here, but it shares the driven non-steering picture.
                case (CALVENIA.HomeBase.cs.AxleTypes)8:
                    pictureBoxAxle.Image = Properties.Resources.NonSteeringDrDM;
                    break;

                default://just left it on the FIRST ST picture
                    break;
            }
        }
        #region Navigation buttons

        private void btnNext_Click(object sender, EventArgs e)
        {
            EvaluateInput();
            if (Valid)
            {
                // Position can go past 9 only if Next is pressed while at step 9, but
                // HideNextPreviousButtons hides Next there, so 9 is the last step the buttons
                // reach.
                if (position <= 9) { position++; HideNextPreviousButtons(); HideLargeScale();}
                MovePosition(position);
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // HideLargeScale must run on every move so a scale that was enlarged on one input step
            // does not stay open over the next step's image.
            if (position > 0) { position--; HideNextPreviousButtons(); HideLargeScale(); }
            MovePosition(position);
        }

        /// <summary>
        /// We hide the next and previous button
        /// depending on our position
        /// </summary>
        private void HideNextPreviousButtons()
        {
            //if we are at step 0 we make sure the previous and next buttons
            //are NOT visible!!!
            if (position == 0)
            {
                // At step 0 the operator moves on by clicking a wheel, so neither navigation
                // button is shown.
                btnPrevious.Hide();
                btnNext.Hide();
                visualExtender1.GetShadow(btnPrevious).Visible = false;
                visualExtender1.GetShadow(btnNext).Visible = false;

            }
            else if (position == 9)
            {
                btnPrevious.Show();
                btnNext.Hide();
                visualExtender1.GetShadow(btnPrevious).Visible = true;
            }
            else
            {
                btnNext.Show();
                btnPrevious.Show();
                visualExtender1.GetShadow(btnPrevious).Visible = true;
                visualExtender1.GetShadow(btnNext).Visible = true;
            }
        }
        #endregion
        private void MovePosition(int index)
        {
            string result = string.Empty;
            switch (index)
            {
                case 0:
                    HideControls();
                    panelChooseScale.Enabled = true;
                    panelChooseScale.Visible = true;
                    pictureBoxLeftArrow.Visible = false;
                    pictureBoxRightArrow.Visible = false;
                    panelChooseScale.Size = new Size(797, 429);
                    labelChooseSide.Text = Strings.ClickWheel;
                    
                    labelStep.Text = Strings.Step + ": " + (index + 1);
                break;
            //Step 1
                case 1:
                    //we set this here since we dont want the scale above the wheel at the beginning
                    SetScaleImage();
                    panelChooseScale.Visible = false;               
                    panelChooseScale.Enabled = false;
                    ShowControls();
                    pbInstructionImage.Size = new Size(797, 317);
                    pbInstructionImage.Image = imageList[0];
                    lblInfo.Text = Strings.AdjustLaserPictureLeft;
                    nudInput.Visible = false;
                    panelBorder.Visible = false;
                    labelStep.Text = Strings.Step + ": " + (index + 1);
                    break;

            //Step 2
                case 2:
                    nudInput.Focus();
                    panelBorder.Visible = true;
                    // When the operator returns to step 2, the stored first reading is shown
                    // again. If there is none yet, the text box is cleared instead, so
                    // EvaluateInput sees empty text and blocks Next.
                    if (firstRotationValue != -100000)
                    {
                        nudInput.Value = firstRotationValue;
                        currentRotationValue = firstRotationValue;
                    }
                    else
                    {
                        nudInput.Controls[1].Text = "";
                    }
                    DotScaleXCordinate = firstRotationValue;
                    pbInstructionImage.Size = new Size(797, 260);
                    pbInstructionImage.Image = imageList[1];
                    lblInfo.Text = Strings.WriteValueBlankSpace;
                    nudInput.Visible = true;
                    labelStep.Text = Strings.Step + ": " + (index + 1);
                break;

            //step 3
                case 3:
                    errorProvider1.Clear();                  
                    // Resetting Value fires ValueChanged, but position is already 3 here, so the
                    // stored rotation readings are left alone.
                    nudInput.Value = 0;
                    panelBorder.Visible = false;
                    pbInstructionImage.Size = new Size(760, 317);
                    pbInstructionImage.Image = imageList[2];
                    lblInfo.Text = Strings.AdjustLaserToPicture;
                    nudInput.Visible = false;
                    labelStep.Text = Strings.Step + ": " + (index + 1);
                    break;

            //step 4
                case 4:                  
                    nudInput.Focus();
                    panelBorder.Visible = true;
                    if (secondRotationValue != -100000)
                    {
                        nudInput.Value = secondRotationValue;
                        currentRotationValue = secondRotationValue;
                    }
                    else
                    {
                        nudInput.Controls[1].Text = "";
                    }
                    DotScaleXCordinate = secondRotationValue;
                    pbInstructionImage.Size = new Size(797, 260);
                    pbInstructionImage.Image = imageList[3];
                    lblInfo.Text = Strings.WriteValueBlankSpace;
                    nudInput.Visible = true;
                    labelLargeTargetValue.Visible = false;
                    labelStep.Text = Strings.Step + ": " + (index + 1);
                break;
                case 5:
                    errorProvider1.Clear();
                    //at this step we write the target and tell the user to rotate
                    //the white knob until it reaches "target" value
                    CalculateTargetValue();
                    panelBorder.Visible = false;
                    nudInput.Visible = false;
                    pbInstructionImage.Size = new Size(797, 302);
                    pbInstructionImage.Image = imageList[4];
                    result = string.Format(Strings.RotateWhiteKnob, TargetValue.ToString());
                    lblInfo.Text = result;
                    labelLargeTargetValue.Text = TargetValue.ToString();
                    labelLargeTargetValue.Visible = true;
                    labelStep.Text = Strings.Step + ": " + (index + 1);

                    break;
                case 6:
                    pbInstructionImage.Image = imageList[5];
                    pbInstructionImage.Size = new Size(760, 317);
                    lblInfo.Text = Strings.AdjustLaserToPicture;
                    nudInput.Visible = false;
                    labelLargeTargetValue.Visible = false;
                    labelStep.Text = Strings.Step + ": " + (index + 1);
                    break;

                case 7:
                    pbInstructionImage.Size = new Size(797, 260);
                    pbInstructionImage.Image = imageList[6];
                    result = string.Format(Strings.RotateBlackKnob, TargetValue.ToString());
                    lblInfo.Text = result;
                    labelLargeTargetValue.Text = TargetValue.ToString();
                    labelLargeTargetValue.Visible = true;
                    labelStep.Text = Strings.Step + ": " + (index + 1);
                    break;

                case 8:
                    pbInstructionImage.Size = new Size(797, 260);
                    pbInstructionImage.Image = imageList[7];
                    result = string.Format(Strings.RotateWithoutMoving, TargetValue.ToString());
                    lblInfo.Text = result;
                    labelLargeTargetValue.Show();
                    labelStep.Text = Strings.Step + ": " + (index + 1);
                    // Going back from step 9 to step 8 hides the Restart button that step 9
                    // showed.
                    if (buttonRestart.Visible)
                    {
                        HideRestartButton();
                    }
                    break;

                case 9:
                    //when we do this step we look at the white
                    //and black c-clips and see wether they are close
                    //to the target value
                    pbInstructionImage.Size = new Size(570, 316);
                    pbInstructionImage.Image = imageList[8];
                    labelLargeTargetValue.Hide();
                    lblInfo.Text = Strings.LowerAxle;
                    labelStep.Text = Strings.Step + ": " + (index + 1);
                    ShowRestartButton();
                    break;
            }
            
        }

        private void SetScaleImage()
        {
            //here we set the scales depending on weater we choose the right side
            //or the left side, (basically we change from Right side to left side
            //depending on what side we chose
            if (!rightSideChoosen)
            {
                pbLargeScale.Image = Properties.Resources.Scale_RF_LR;
                pbSmallScale.Image = Properties.Resources.Scale_RF_LR_Small;
            }
            if (rightSideChoosen)
            {
                pbLargeScale.Image = Properties.Resources.Scale_RR_LF;
                pbSmallScale.Image = Properties.Resources.Scale_RR_LF_Small;
            }
        }

        /// <summary>
        /// We use this when we are in step 0, since
        /// we are only choosing the side while on zero
        /// the rest is shown as false
        /// </summary>
        private void ShowControls()
        {
            pbInstructionImage.Visible = true;
            lblInfo.Visible = true;
            nudInput.Visible = true;
            panelBorder.Visible = true;
            pbSmallScale.Visible = true;
        }

        /// <summary>
        /// When we are in step 0 we do not need this controls visible
        /// we only have tell him what side he/she is choosing.
        /// </summary>
        private void HideControls()
        {
            pbInstructionImage.Visible = false;
            lblInfo.Visible = false;
            nudInput.Visible = false;
            panelBorder.Visible = false;
            pbLargeScale.Visible = false;
            pbSmallScale.Visible = false;
            buttonRestart.Visible = false;
            buttonRestart.Enabled = false;
            visualExtender1.GetShadow(buttonRestart).Visible = false;
            labelLargeTargetValue.Visible = false;
        }

        private void ShowRestartButton()
        {
            buttonRestart.Visible = true;
            buttonRestart.Enabled = true;
            visualExtender1.GetShadow(buttonRestart).Visible = true;
        }

        private void HideRestartButton()
        {
            buttonRestart.Visible = false;
            buttonRestart.Enabled = false;
            visualExtender1.GetShadow(buttonRestart).Visible = false;
        }
        /// <summary>
        /// We just calculated the target dot so we can paint
        /// on the images
        /// </summary>
        private void CalculateTargetValue()
        {
            // Max and Min make the target independent of which rotation read higher. It reaches
            // here only after steps 2 and 4 have accepted values, so neither reading is still at
            // its -100000 marker.
            int maxNum = System.Math.Max(firstRotationValue, secondRotationValue);
            int minNum = System.Math.Min(firstRotationValue, secondRotationValue);
            // Integer division before the cast to double, so an odd spread rounds down: with
            // readings 37 and 12, (37 - 12) / 2 = 12, and the target becomes 12 + 12 = 24.
            double restNum = (maxNum - minNum) / 2;
            TargetValue = minNum + Convert.ToInt32(restNum);
            
        }

        private bool Valid
        {
            get { return valid; }
            set { valid = value; }
        }
        private bool LargeScaleClicked { get; set; }
        private void EvaluateInput()
        {

            Valid = true;
            try
            {
                if (position == 2)
                {
                    // An empty text box means no entry, because NumericUpDown.Value alone would
                    // always hold a number. Controls[1] is taken as the inner text box of the
                    // NumericUpDown.
                    if (string.IsNullOrEmpty(nudInput.Controls[1].Text))
                    {
                        Valid = false;
                        errorProvider1.SetError(nudInput, Strings.NotValidNumber);
                        errorProvider1.SetIconAlignment(nudInput, ErrorIconAlignment.MiddleRight);
                        errorProvider1.SetIconPadding(nudInput, 3);
                    }
                    else
                    {
                        firstRotationValue = Convert.ToInt32(nudInput.Value);
                    }
                }
                if (position == 4)
                {                    
                    if (string.IsNullOrEmpty(nudInput.Controls[1].Text))
                    {
                        Valid = false;
                        errorProvider1.SetError(nudInput, Strings.NotValidNumber);
                        errorProvider1.SetIconAlignment(nudInput, ErrorIconAlignment.MiddleRight);
                        errorProvider1.SetIconPadding(nudInput, 3);
                    }
                    else
                    {
                        secondRotationValue = Convert.ToInt32(nudInput.Value);
                    }
                    
                }
            }
            catch (FormatException)
            {
                errorProvider1.SetError(nudInput, Strings.NotValidNumber);
                errorProvider1.SetIconAlignment(nudInput, ErrorIconAlignment.MiddleRight);
                errorProvider1.SetIconPadding(nudInput, 3);
                Valid = false;
            }
            // Step 0 has no Next button, so this check matters only if EvaluateInput is called at
            // step 0 by some other route.
            if (position == 0 && !sideChoosen)
            {
                MessageBox.Show(Strings.MustChooseSide, Strings.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Valid = false;
            }
        }

        /// <summary>
        /// We just do this fancy little thing with the scales
        /// when we click on the small scale
        /// </summary>
        private void EnlargeScale()
        {
            double x_coordinateOfScale = pbLargeScale.Location.X;
            double y_coordinateOfScale = pbLargeScale.Location.Y;
            
            pbLargeScale.BringToFront();
            // The dot is repositioned only once the current step has a stored reading. Otherwise
            // it stays where it was, at DotScaleXCordinate.
            if (currentRotationValue != -100000)
            {
                currentRotationValue = Convert.ToInt32(nudInput.Value);
                if (rightSideChoosen)
                {
                    // Maps a scale reading to a pixel on the enlarged scale. The right-side scale
                    // runs from 607 down, the left one from 29 up, both at one_step pixels per
                    // unit. For example, a reading of 100 on the right side gives 607 - 152 = 455.
                    DotScaleXCordinate = Convert.ToInt32(607 - (currentRotationValue * one_step));
                }
                else
                {
                    DotScaleXCordinate = Convert.ToInt32(29 + (currentRotationValue * one_step));
                }
            }
            // The loop counter goes up by 6 each pass (5 here plus the i++), so the animation
            // takes about 75 frames. Each frame widens the scale by 6 px and moves it up and left,
            // blocking the UI thread through Thread.Sleep for the whole run.
            for (int i = 0; i < 449; i++)
            {
                i += 5;
                Thread.Sleep(1);
                pbLargeScale.Width = 192 + i;
                pbLargeScale.Height = 45 + (i/4);
                x_coordinateOfScale -= 2.95;
                y_coordinateOfScale -= 3.87;
                pbLargeScale.Location = new Point((int)x_coordinateOfScale, (int)y_coordinateOfScale);
                pbLargeScale.Refresh();
            }
        }
        private void pbScaleSmall_Click(object sender, EventArgs e)
        {
            
            if (!LargeScaleClicked)
            {
                LargeScaleClicked = true;
                pbLargeScale.Visible = true;
                panelBorder.BackColor = Color.Transparent;              
                EnlargeScale();                
            }
        }

        private void pbScaleSmall_MouseEnter(object sender, EventArgs e)
        {           
                panelBorder.BackColor = Color.Red;
        }

        private void pbScaleSmall_MouseLeave(object sender, EventArgs e)
        {
            panelBorder.BackColor = Color.Transparent;
        }

        private double X_CoordinateScale { get; set; }
        /// <summary>
        /// We assign the value depending on the side we choose.
        /// if we choosed the right side we have one value, if
        /// we choosed the left we have a different value
        /// </summary>
        private double CalculateValueDependingOnSide
        {
            get 
            {
                if (rightSideChoosen)
                {
                    // This is the inverse of the mapping in EnlargeScale, with 608 and -30 as the
                    // edge offsets. For example, a click at x = 456 on the right side gives (608 -
                    // 456) / 1.52 = 100.
                    scale_Value = (System.Math.Abs(-1) * 608 - X_CoordinateScale) / one_step;
                }
                else
                {
                    scale_Value = (-30 + X_CoordinateScale) / one_step;
                }
                return scale_Value;
            }
            set
            {
               // This setter assigns only to its own parameter, so setting the property changes no
               // state.
               value = scale_Value;
            }
        }

        private void HideLargeScale()
        {
            pbLargeScale.Visible = false;
            pbLargeScale.Location = new Point(298, 447);
            LargeScaleClicked = false;
        }
        

        private void pbLargeScale_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
        }
        /// <summary>
        /// everytime the user is pressing down while over the pbScaleLarge
        /// we are changing the value in the numeric control
        /// </summary>
        private void pbLargeScale_MouseMove(object sender, MouseEventArgs e)
        {           
            if (mouseDown)
            {
                X_CoordinateScale = e.X;
                // Setting Text rather than Value lets the NumericUpDown parse the dragged number
                // itself. Value is then clamped to the designer range of 0 to 400.
                nudInput.Text = Convert.ToInt32(CalculateValueDependingOnSide).ToString();
            }
        }
        private void pbLargeScale_MouseEnter(object sender, EventArgs e)
        {
            Cursor = new Cursor(Properties.Resources.dot.GetHicon());
        }

        private void pbLargeScale_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;            
            // Leaving the enlarged scale always collapses it back to the small scale's home spot,
            // (298, 447), so a drag has to stay inside the scale.
            HideLargeScale();
            LargeScaleClicked = false;
        }

        private void pbLargeScale_MouseClick(object sender, MouseEventArgs e)
        {
            X_CoordinateScale = e.X;
            nudInput.Text = Convert.ToInt32(CalculateValueDependingOnSide).ToString();
            DotScaleXCordinate = e.X;  
            pbLargeScale.Refresh();          
            // Every click adds another Paint handler and none is ever removed, so after several
            // clicks DrawDotLargeScale runs once per click on every repaint.
            pbLargeScale.Paint += new PaintEventHandler(DrawDotLargeScale);
            this.Refresh();
        }

        private void DrawDotLargeScale(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // The dot is 10 px wide and offset by 4, so it sits nearly centred on
            // DotScaleXCordinate at the fixed height DotBoardYValue.
            Rectangle rectangleCircle = new Rectangle((DotScaleXCordinate - 4), DotBoardYValue, 10, 10);
            graphics.FillEllipse(Brushes.Red, rectangleCircle); 
        }

        private void pbLargeScale_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        public bool IsValid()
        {
            if (!sideChoosen)
            {
                MessageBox.Show(Strings.MustChooseSide, Strings.Warning,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        private void buttonExit_Click(object sender, EventArgs e)
        {
            if (closeToeInstruction != null)
            {
                closeToeInstruction(this, new EventArgs());
            }
        }
        public event EventHandler closeToeInstruction;

        bool sideChoosen;

        private void pictureBoxAxle_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the left half of the axle picture selects the left wheel. The midpoint is
            // the control's width, not the image content.
            if (e.Location.X <= (pictureBoxAxle.Width / 2))
            {
                pictureBoxLeftArrow.Visible = true;
                pictureBoxRightArrow.Visible = false;
                rightSideChoosen = false;
                sideChoosen = true;
            }
            else
            {
                pictureBoxLeftArrow.Visible = false;
                pictureBoxRightArrow.Visible = true;
                rightSideChoosen = true;
                sideChoosen = true;
            }
            // Picking the side moves straight to step 1, the same as pressing Next would, so
            // position has to move forward here together with the MovePosition call.
            position++;
            HideNextPreviousButtons();
            MovePosition(1);
        }

        /// <summary>
        /// Both readings go back to the unset marker so that steps 2 and 4 start empty again on the
        /// next pass.
        /// </summary>
        private void buttonRestart_Click(object sender, EventArgs e)
        {
            position = 0;
            firstRotationValue = -100000;
            secondRotationValue = -100000;
            nudInput.Controls[1].Text = string.Empty;
            HideNextPreviousButtons();
            MovePosition(0);
        }

        private void panelChooseScale_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// SPECIAL NOTE### since the two events of the right and left arrow are basicly
        /// the same, we could have put them on one key, but the reason why we did not
        /// do it is because there is 50% chance the user click on the wrong arrow
        /// and does not notice it, so by making it 2 keys he will notice it because
        /// is unaware of what key should be pressed.
        /// </summary>
        private void pictureBoxRightArrow_Click(object sender, EventArgs e)
        {
            // Unlike the axle-picture click, this does not increment position, so it leaves
            // position where it was.
            sideChoosen = true;
            rightSideChoosen = true;            
            MovePosition(1);
        }

        private void pictureBoxLeftArrow_Click(object sender, EventArgs e)
        {
            sideChoosen = true;
            rightSideChoosen = false;
            MovePosition(1);
        }

        private void nudInput_ValueChanged(object sender, EventArgs e)
        {
            // Readings are stored as soon as they are typed or spun, so leaving with Previous
            // keeps the value even without the check in EvaluateInput.
            if (position == 2)
            {
                firstRotationValue = Convert.ToInt32(nudInput.Value);
            }
            if (position == 4)
            {
                secondRotationValue = Convert.ToInt32(nudInput.Value);
            }
        }
               
       
    }
}
