using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using CALVENIA.HomeBase.Data;
using CALVENIA.WPFUtilities;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using CALVENIA.HomeBase.cs;
using FrameType = CALVENIA.HomeBase.cs.FrameType;
using MessageBox = CALVENIA.WPFUtilities.MessageBox;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    /// <summary>
    /// Handles visually representing and saving frame 
    /// configurations with draggable axles 
    /// </summary>
    public class FrameConfigurationViewModel : ViewModelBase
    {
        private DragObject _selectedDragAxle;
        IEnumerable<Point> _pathPoints;
        FrameConfiguration _frameConfiguration;

        #region Language
        /// <summary>
        /// Gets translated string based on set language
        /// </summary>
        public dynamic Language => _languageService.Translate;

        private Interfaces.ILanguageService _languageService = Services.ServiceManager.Services.Service<Interfaces.ILanguageService>();
        #endregion

        public FrameConfigurationViewModel()
        {
            FrameStrokeThickness = 7.5;
            // Must come before the member and axle below, which take this scale when they are
            // constructed.
            MeterInPixel = 100;
            FrameMembers.Add(new DragFrameMember(MeterInPixel)
            {
                YOffset = 200
            });

            Axles.Add(new DragAxle(MeterInPixel, 100)
            {
                AxleType = new AxleType()
                {
                    AxleNo = 1,
                    Driven = false,
                    FrameNumber = 1,
                    Type = 1
                },
                YOffset = 450
            });

            TotalLengthText = "5";
            CabTowerLengthText = 1.ToString();
            ThroatLengthText = 1.ToString();

            //Initial frame type...
            FrameType = cs.FrameType.Combined;
            ShowDistanceLines = true;

            CommandSetCombinedFrame = new Command(() => FrameType = cs.FrameType.Combined);
            CommandSetYShapedFrame = new Command(() => FrameType = cs.FrameType.YShaped);
            CommandSetStraightFrame = new Command(() => FrameType = cs.FrameType.Straight);
            CommandRemoveFrameMember = new Command(RemoveFrameMember);
            CommandAddFrameMember = new Command(AddFrameMember);

        }

        /// <summary>
        /// Gets or sets the height of the text blocks that 
        /// represent the size of each section
        /// </summary>
        public double TextBlockHeight { get; set; } = 75;

        /// <summary>
        /// Gets or sets the handle to the parent window.
        /// This access is required to upate possible warning
        /// windows to the appropriate parent instead of always
        /// using desktop as their parent.
        /// </summary>
        public IntPtr WarningHandle { get; set; } = IntPtr.Zero;

        #region Total Length
        string _oldTotalLengthText = string.Empty;
        string totalLengthText = string.Empty;
        /// <summary>
        /// Handles text changes with validation
        /// </summary>
        public string TotalLengthText
        {
            get { return totalLengthText; }
            set
            {
                Boolean shouldMoveOn = true;
                // The current text is captured before it is overwritten, so the warning dialog can
                // restore it.
                _oldTotalLengthText = TotalLengthText;
                totalLengthText = value;
                if (Double.TryParse(value, out double result))
                {
                    //If frame configuration has valid values then validation is not needed.
                    if (isAssigningFrameConfiguration == false)
                    {
                        // These checks run only for user edits. While a configuration is loading,
                        // its stored lengths are applied without dialogs.
                        shouldMoveOn = DoesTotalLengthFitCabThroat(result);
                        shouldMoveOn = shouldMoveOn && IsFrameMemberOrAxleOutsideNewLength(result);
                    }
                    ValidateNewLength(result);

                    //Check for blank or invalid
                    RemoveError("TotalLengthText", Language.NotAValidNumber);
                }
                else
                {
                    AddError("TotalLengthText", Language.NotAValidNumber);
                    shouldMoveOn = false;
                }

                if (shouldMoveOn)
                {
                    TotalLength = result;
                }
                OnPropertyChanged("TotalLengthText");
            }
        }
        /// <summary>
        /// Checks all frame members and axles to see if they fall outside the new length.
        /// </summary>
        /// <param name="total"></param>
        /// <returns>
        /// True to continue.
        /// False to stop due to a problem
        /// </returns>
        private bool IsFrameMemberOrAxleOutsideNewLength(double total)
        {
            //All frame members outside new length.
            IEnumerable<DragFrameMember> resultFrameMembers = FrameMembers.Where(f => f.Distance > total).OrderBy(m => m.Distance);
            //All axles outside new length.
            IEnumerable<DragAxle> resultAxles = Axles.Where(a => a.Distance > total);

            StringBuilder stringBuilder = new StringBuilder();
            // Members are listed in ascending distance. The last one ends with a period and the
            // others with a comma.
            if (resultFrameMembers != null && resultFrameMembers.Any())
            {
                stringBuilder.AppendLine(Language.Dialog_FrameMembersOutsideNewLength);
                stringBuilder.Append(Language.Dialog_FrameMemberAtDistance);
                foreach (DragFrameMember item in resultFrameMembers)
                {
                    // Last() walks the ordered query again on each pass, so the marker is chosen
                    // by value.
                    if (resultFrameMembers.Last() == item)
                    {
                        stringBuilder.Append($"{item.Distance:f1}.");
                    }
                    else
                    {
                        stringBuilder.Append($"{item.Distance:F1}, ");
                    }
                }
            }

            if (resultAxles != null && resultAxles.Any())
            {
                // Separates the axle list from the frame member list with a blank line when both
                // appear.
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.AppendLine();
                }

                stringBuilder.AppendLine(Language.Dialog_FollowingAxlesOutsideNewLength);
                foreach (DragAxle item in resultAxles)
                {
                    stringBuilder.AppendLine(string.Format(Language.Dialog_AxleAtDistance, item.Distance));
                }
            }

            MessageBox messageBox = null;
            // The dialog appears only if something lies beyond the new length. If nothing does,
            // the method reports success without asking.
            if (stringBuilder.Length > 0)
            {
                stringBuilder.AppendLine();
                stringBuilder.AppendLine(string.Format(Language.Dialog_DoYouWantToMoveMemebersToNearestDistance, total));

                messageBox = new MessageBox((string)Language.Warning, stringBuilder.ToString(), (string)Language.Move, (string)Language.Dialog_VehicleEditButtonCancel);
                messageBox.ShowModalDialog(WarningHandle);
                // If user selects no, then reset TotalLengthText to what is was.
                if (messageBox.Result == System.Windows.MessageBoxResult.No)
                {
                    TotalLengthText = _oldTotalLengthText;
                }

                //Move frame member to point
                if (messageBox.Result == MessageBoxResult.Yes)
                {
                    foreach (DragFrameMember member in resultFrameMembers)
                    {
                        // Inverse of the conversion in SelectedDragAxleDistance. With total 4 and
                        // MeterInPixel 100, the offset is 400 - 50 = 350, which maps back to (350
                        // + 50) / 100 = 4 m, the end of the frame.
                        member.YOffset = (total * MeterInPixel) - (MeterInPixel / 2.0);
                    }
                    foreach (DragAxle axle in resultAxles.ToList())
                    {
                        axle.YOffset = (total * MeterInPixel) - (MeterInPixel / 2.0);
                    }
                }
            }

            // return true if no message was needed or the user chose to move
            return messageBox == null || messageBox.Result == MessageBoxResult.Yes;            
        }

        /// <summary>
        /// Validates the text in <see cref="TotalLengthText"/>
        /// if the new total does not fit into the length of the cab and throat then
        /// a message displays informing the user.  
        /// </summary>
        /// <param name="total">The new length of the frame.</param>
        /// <returns>
        /// True to continue.  False to cancel continuation or an error has occurred.
        /// </returns>
        private bool DoesTotalLengthFitCabThroat(double total)
        {
            //No need to do any validation if it is a straight frame.
            if(FrameType != FrameType.Straight)
            {
                //Add cab tower length if it is a combined frame...
                double cabThroat = ThroatLength;
                // The combined frame needs room for both the cab tower and the throat. The
                // Y-shaped frame needs room for the throat only.
                if(FrameType == FrameType.Combined)
                {
                    cabThroat += CabTowerLength; 
                }

                if (total < cabThroat)
                {
                    AddError("TotalLengthText", string.Format(Language.Dialog_LengthForACanNotBeLessThan, cabThroat));
                    return false;
                }
                else
                {
                    RemoveError("TotalLengthText", string.Format(Language.Dialog_LengthForACanNotBeLessThan, cabThroat));
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Handles general validation when setting total length.
        /// </summary>
        /// <param name="total"></param>
        private void ValidateNewLength(double total)
        {
        }

        #endregion

        #region Cab Tower Length
        string cabTowerLengthText = string.Empty;
        public string CabTowerLengthText
        {
            get { return cabTowerLengthText; }
            set
            {
                cabTowerLengthText = value;
                Boolean shouldMoveOn = true;
                if (Double.TryParse(value, out double result))
                {
                    // An exact parse of -100000 keeps the text but skips validation, the length
                    // update and the change notification.
                    if (result == -100000)
                    {
                        return;
                    }
                    shouldMoveOn = IsInputLessThanOne(result);
                    shouldMoveOn &= DoesCabTowerFit(result);

                    //Check for blank or invalid
                    RemoveError(nameof(CabTowerLengthText), Language.NotAValidNumber);
                }
                else
                {
                    AddError(nameof(CabTowerLengthText), Language.NotAValidNumber);
                    shouldMoveOn = false;
                }

                if (shouldMoveOn)
                {
                    CabTowerLength = result;
                }
                OnPropertyChanged(nameof(CabTowerLengthText));
            }
        }
        /// <summary>
        /// Checks if input is less than one.
        /// </summary>
        /// <param name="length"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private bool IsInputLessThanOne(double length, [CallerMemberName] string propertyName = "")
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                if (length < 1)
                {
                    AddError(propertyName, Language.Dialog_ValueCanNotBeLessThan);

                    return false;
                }
                else
                {
                    RemoveError(propertyName, Language.Dialog_ValueCanNotBeLessThan);

                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Checks if the new length of the cab tower will fit.
        /// </summary>
        /// <param name="cabTower"></param>
        /// <returns>
        /// True if it does fit.  False if error has occurred.
        /// </returns>
        private Boolean DoesCabTowerFit(double cabTower)
        {
            // The cab tower may use only what the total leaves after the throat. For example, a
            // total of 5 with throat 1 allows at most 4.
            if (cabTower > TotalLength - ThroatLength)
            {
                AddError(nameof(CabTowerLengthText), string.Format(Language.Dialog_LengthForBCanNotBeLessThan, TotalLength + ThroatLength));

                return false;
            }
            else
            {
                RemoveError(nameof(CabTowerLengthText), string.Format(Language.Dialog_LengthForBCanNotBeLessThan, TotalLength + ThroatLength));
                return true;
            }
        }
        #endregion
        #region Throat Length
        string throatLengthText = string.Empty;
        /// <summary>
        /// Changes the length of the throat
        /// </summary>
        public string ThroatLengthText
        {
            get { return throatLengthText; }
            set
            {
                throatLengthText = value;
                Boolean shouldMoveOn = true;
                if (Double.TryParse(value, out double result))
                {
                    if (result == -100000)
                    {
                        return;
                    }
                    shouldMoveOn = IsInputLessThanOne(result, nameof(ThroatLengthText));
                    shouldMoveOn &= DoesThroatFit(result);

                    //Check for blank or invalid
                    RemoveError(nameof(ThroatLengthText), Language.NotAValidNumber);
                }
                else
                {
                    AddError(nameof(ThroatLengthText), Language.NotAValidNumber);
                    shouldMoveOn = false;
                }

                if (shouldMoveOn)
                {
                    ThroatLength = result;
                }
                OnPropertyChanged(nameof(ThroatLengthText));
            }
        }
        /// <summary>
        /// Checks if the new length of the throat will fit.
        /// </summary>
        /// <param name="total"></param>
        /// <returns>
        /// True if it does.  False if error occurred.
        /// </returns>
        private Boolean DoesThroatFit(double total)
        {
            // The throat may use only what the total leaves after the cab tower. For example, a
            // total of 5 with cab tower 1 allows at most 4.
            if (total > TotalLength - CabTowerLength)
            {
                AddError(nameof(ThroatLengthText), string.Format(Language.Dialog_LengthForCCanNotBeLessThan, TotalLength + CabTowerLength));

                return false;
            }
            else
            {
                RemoveError(nameof(ThroatLengthText), string.Format(Language.Dialog_LengthForCCanNotBeLessThan, TotalLength + CabTowerLength));

                return true;
            }
        }
        #endregion

        public IEnumerable<Point> PathPoints
        {
            get => _pathPoints;
            set
            {
                _pathPoints = value;
                OnPropertyChanged(nameof(PathPoints));
            }
        }

        double totalLength = 1;
        public double TotalLength
        {
            get { return totalLength; }
            set
            {
                totalLength = value;

                TotalLengthChanged();

                //Create the new name of the design
                OnPropertyChanged("TotalLength");
                CreateName();
            }
        }

        /// <summary>
        /// When the total length has been changed, this method is applied.
        /// </summary>
        private void TotalLengthChanged()
        {
            //Testing Vector Axle Borders
            double vectorAxleRatio = 2.25;
            NewWidth = MeterInPixel * vectorAxleRatio;
            
            // With MeterInPixel 100, NewWidth is 225. That gives a margin of (225 - 2) / 3 ≈ 74.33
            // on each side of a 75-pixel frame.
            FrameMargin = (NewWidth - 2.0) / 3.0;
            ThroatHeight = MeterInPixel * ThroatLength;

            //Width...NewWidth / 3.0
            FrameWidth = NewWidth / 3.0;
            // Pixel height of the frame at 100 pixels per meter, e.g. 5 m gives 500 px. The
            // centred total-length text below depends on this value.
            FrameHeight = TotalLength * 100;

            TotalLengthLineMargin = FrameMargin / 2.0; // Spans the 1/2 the space between the two sides
            // The text block is one meter of pixels wide and is centred on the total-length line.
            TotalLengthTextBlockLeft = TotalLengthLineMargin - (MeterInPixel / 2.0);
            TotalLengthTextBlockTop = (FrameHeight / 2.0) - (TextBlockHeight / 2.0); // 1/2 the frame height minus 1/2 text height

            // Centres the cab tower and throat dimension line in the right-hand margin, past the
            // frame.
            CabTowerThroatLineMargin = FrameMargin + FrameWidth + (FrameMargin / 2.0);
            CabTowerThroatBoxMargin = CabTowerThroatLineMargin - (MeterInPixel / 2.0);
            FrameMemberWidth = NewWidth;
            UpdatePath(FrameType);
            HasAxles = true;
        }

        /// <summary>
        /// Updates path of frame if one of the attributes has changed
        /// </summary>
        private void UpdatePath(FrameType useFrameType)
        {
            List<Point> points = new List<Point>();
            // The frame is split into thirds: width is FrameWidth / 3, and space is whatever is
            // left on each side of the two middle widths. With FrameWidth 75, width is 25 and
            // space is (75 - 50) / 2 = 12.5.
            double width = FrameWidth / 3.0;
            double space = ((FrameWidth - width * 2) / 2.0);
            switch (useFrameType)
            {
                case FrameType.Combined:
                    //Point A
                    points.Add(new Point(FrameMargin, FrameStrokeThickness / 2.0));
                    //Point B
                    points.Add(new Point(FrameMargin, MeterInPixel * CabTowerLength));
                    //Point C - Calculation for the two different distances based on whether or not the throat connects to the bottom.
                    points.Add(new Point(FrameMargin + space, (CabTowerLength + ThroatLength) == TotalLength ? (MeterInPixel * (CabTowerLength + ThroatLength)) - (FrameStrokeThickness / 2.0) : (MeterInPixel * (CabTowerLength + ThroatLength))));
                    //Point D
                    points.Add(new Point(FrameMargin + space, FrameHeight - (FrameStrokeThickness / 2.0)));
                    //Point E
                    points.Add(new Point(FrameMargin + space + (width * 2.0), FrameHeight - (FrameStrokeThickness / 2.0)));
                    //Point F - Calculation for the two different distances based on whether or not the throat connects to the bottom.
                    points.Add(new Point(FrameMargin + space + (width * 2), (CabTowerLength + ThroatLength) == TotalLength ? (MeterInPixel * (CabTowerLength + ThroatLength)) - (FrameStrokeThickness / 2.0) : (MeterInPixel * (CabTowerLength + ThroatLength))));
                    //Point G
                    points.Add(new Point(FrameMargin + space + (width * 2) + space, (MeterInPixel) * (CabTowerLength)));
                    //Point H
                    points.Add(new Point(FrameMargin + space + (width * 2) + space, FrameStrokeThickness / 2.0));
                    break;
                case FrameType.Straight:
                    points.Add(new Point(FrameMargin + space, FrameStrokeThickness / 2.0));
                    points.Add(new Point(FrameMargin + space, FrameHeight - ((FrameStrokeThickness / 2f))));

                    points.Add(new Point(FrameMargin + space + (width * 2), FrameHeight - ((FrameStrokeThickness / 2f))));
                    points.Add(new Point(FrameMargin + space + (width * 2), FrameStrokeThickness / 2.0));
                    break;
                case FrameType.YShaped:

                    //Point A
                    points.Add(new Point(FrameMargin, FrameStrokeThickness / 2.0));
                    //Point B
                    points.Add(new Point(FrameMargin + space, (MeterInPixel * ThroatLength)));
                    //Point C
                    points.Add(new Point(FrameMargin + space, FrameHeight - (FrameStrokeThickness / 2.0)));
                    //Point D
                    points.Add(new Point(FrameMargin + space + (width * 2.0), FrameHeight - (FrameStrokeThickness / 2.0)));
                    //Point E
                    points.Add(new Point(FrameMargin + space + (width * 2), (MeterInPixel * ThroatLength)));
                    //Point F
                    points.Add(new Point(FrameMargin + space + (width * 2) + space, FrameStrokeThickness / 2.0));
                    break;
            }

            PathPoints = points;
        }  

        double _cabTowerLength = 1;

        double totalLengthLineMargin;
        /// <summary>
        /// Left margin distance for the line spanning the total distance
        /// </summary>
        public double TotalLengthLineMargin
        {
            get { return totalLengthLineMargin; }
            set
            {
                totalLengthLineMargin = value;
                OnPropertyChanged(nameof(TotalLengthLineMargin));
            }
        }

        double totalLengthTextBlockLeft;
        /// <summary>
        /// Left margin distance for the text for total length
        /// </summary>
        public double TotalLengthTextBlockLeft
        {
            get { return totalLengthTextBlockLeft; }
            set
            {
                totalLengthTextBlockLeft = value;
                OnPropertyChanged(nameof(TotalLengthTextBlockLeft));
            }
        }

        double totalLengthTextBlockTop;
        /// <summary>
        /// Total length top margin distance for the text.
        /// </summary>
        public double TotalLengthTextBlockTop
        {
            get { return totalLengthTextBlockTop; }
            set
            {
                totalLengthTextBlockTop = value;
                OnPropertyChanged(nameof(TotalLengthTextBlockTop));
            }
        }

        double cabTowerThroatLineMargin;
        /// <summary>
        /// Distance from the left side that the throat/cab tower line should be 
        /// </summary>
        public double CabTowerThroatLineMargin
        {
            get { return cabTowerThroatLineMargin; }
            set
            {
                cabTowerThroatLineMargin = value;
                OnPropertyChanged(nameof(CabTowerThroatLineMargin));
            }
        }

        double cabTowerThroatBoxMargin;
        /// <summary>
        /// Distance from the left side that the throat/cab tower text block should be 
        /// </summary>
        public double CabTowerThroatBoxMargin
        {
            get { return cabTowerThroatBoxMargin; }
            set
            {
                cabTowerThroatBoxMargin = value;
                OnPropertyChanged(nameof(CabTowerThroatBoxMargin));
            }
        }

        double cabTowerTextBlockTop;
        /// <summary>
        /// Margin distance from the top for the cab tower length text box
        /// </summary>
        public double CabTowerTextBlockTop
        {
            get { return cabTowerTextBlockTop; }
            set
            {
                cabTowerTextBlockTop = value;
                OnPropertyChanged(nameof(CabTowerTextBlockTop));
            }
        }

        double throatTextBlockTop;
        /// <summary>
        /// Distance from the top for the throat text box
        /// </summary>
        public double ThroatTextBlockTop
        {
            get { return throatTextBlockTop; }
            set
            {
                throatTextBlockTop = value;
                OnPropertyChanged(nameof(ThroatTextBlockTop));
            }
        }

        double frameMargin;
        /// <summary>
        /// Distance from line A to line B or line G to line F
        /// </summary>
        public double FrameMargin
        {
            get { return frameMargin; }
            set
            {
                frameMargin = value;
                OnPropertyChanged(nameof(FrameMargin));
            }
        }
        double frameHeight;

        double cabTowerHeight;
        double throatHeight;
        double throatLineTop;
        /// <summary>
        /// Height of the frame in pixels
        /// </summary> 
        public double FrameHeight
        {
            get { return frameHeight; }
            set
            {
                frameHeight = value;
                OnPropertyChanged(nameof(FrameHeight));
            }
        }

        /// <summary>
        /// Bi-Directional data binding.  Actual distance of cab on front of vehicle in meters
        /// </summary>
        public double CabTowerLength
        {
            get => _cabTowerLength;
            set
            {
                _cabTowerLength = value;
                CabTowerHeight = value * MeterInPixel;
                UpdatePath(FrameType);

                OnPropertyChanged(nameof(CabTowerLength));
                CreateName();
            }
        }
        /// <summary>
        /// Height of the cab tower in pixels.
        /// </summary>
        public double CabTowerHeight
        {
            get { return cabTowerHeight; }
            set
            {
                cabTowerHeight = value;

                // Centres the text in the cab tower, e.g. a 100 px tower with 75 px text gives a
                // top of 12.5.
                CabTowerTextBlockTop = (value / 2.0) - (TextBlockHeight / 2.0); // 1/2 the cab tower height minus 1/2 text height

                OnPropertyChanged(nameof(CabTowerHeight));
                // The throat's position depends on the cab tower height, so it is recomputed
                // whenever that height changes.
                ThroatHeight = ThroatLength * MeterInPixel;
            }
        }

        double _throatLength = 1;
        /// <summary>
        /// Actual distance of throat
        /// </summary>
        public double ThroatLength
        {
            get => _throatLength;
            set
            {
                _throatLength = value;
                ThroatHeight = value * MeterInPixel;
                UpdatePath(FrameType);

                OnPropertyChanged(nameof(ThroatLength));
                CreateName();
            }
        }
        /// <summary>
        /// Height of the throat in pixels.
        /// </summary>
        public double ThroatHeight
        {
            get { return throatHeight; }
            set
            {
                throatHeight = value;
                // The throat text is centred within the throat section, which starts below the cab
                // tower.
                ThroatTextBlockTop = CabTowerHeight + ((value / 2.0) - (TextBlockHeight / 2.0));
                ThroatLineTop = CabTowerHeight;
                OnPropertyChanged(nameof(ThroatHeight));
            }
        }

        /// <summary>
        /// The top location or where the throat starts
        /// </summary>
        public double ThroatLineTop
        {
            get { return throatLineTop; }
            set
            {
                throatLineTop = value;
                OnPropertyChanged(nameof(ThroatLineTop));
            }
        }
        /// <summary>
        /// How many render pixels represent a meter
        /// </summary>
        public double MeterInPixel
        {
            get { return _meterInPixel; }
            private set
            {
                // Zero is ignored because pixel-to-meter conversions divide by this value.
                if (value != 0)
                {
                    _meterInPixel = value;
                    OnPropertyChanged(nameof(MeterInPixel));
                }
            }
        }

        double frameStrokeThickness;
        /// <summary>
        /// Together with FrameMargin, the thickness of the stroke
        /// determines the sizes horizontally
        /// </summary>
        public double FrameStrokeThickness
        {
            get { return frameStrokeThickness; }
            set
            {
                frameStrokeThickness = value;
                OnPropertyChanged(nameof(FrameStrokeThickness));
            }
        }

        double frameWidth;

        /// <summary>
        /// Width of each member | Divide by 3
        /// </summary>
        public double FrameWidth
        {
            get { return frameWidth; }
            set
            {
                frameWidth = value;
                OnPropertyChanged(nameof(FrameWidth));
            }
        }

        double frameMemberWidth;
        public double FrameMemberWidth
        {
            get { return frameMemberWidth; }
            set
            {
                frameMemberWidth = value;
                OnPropertyChanged(nameof(FrameMemberWidth));
            }
        }

        double _newWidth = 220.113;
        /// <summary>
        /// Starts at zero, so the constructor must set MeterInPixel before it creates any frame
        /// member or axle.
        /// </summary>
        double _meterInPixel = 0;

        /// <summary>
        /// Gets or sets the width of the desgin render
        /// </summary>
        public double NewWidth
        {
            get { return _newWidth; }
            set
            {
                _newWidth = value;
                OnPropertyChanged(nameof(NewWidth));
            }
        }

        ObservableCollection<DragAxle> _axles = new ObservableCollection<DragAxle>();
        public ObservableCollection<DragAxle> Axles
        {
            get => _axles;
            set
            {
                _axles = value;
                OnPropertyChanged(nameof(Axles));
            }
        }

        /// <summary>
        /// Gets or sets the selected draggable object
        /// </summary>
        public DragObject SelectedDragAxle
        {
            get => _selectedDragAxle;
            set
            {
                if (_selectedDragAxle != value)
                {
                    _selectedDragAxle = value;
                    OnPropertyChanged(nameof(SelectedDragAxle));
                }
            }
        }

        double _selectedDragAxleDistance = 0;
        public double SelectedDragAxleDistance
        {
            get => _selectedDragAxleDistance;
            set
            {
                // Converts a pixel offset into meters, adding half a meter so the value matches
                // the centre of the dragged item. For example, with MeterInPixel 100, an offset of
                // 150 gives (150 + 50) / 100 = 2.0 m. MeterInPixel must not be zero here, which
                // its setter guarantees.
                _selectedDragAxleDistance = (value + (MeterInPixel / 2.0)) / MeterInPixel;
                CheckSelectedDragFrameMemberInsideThroat(value);
                CheckSelectedDragFrameMemberWidth(value);

                OnPropertyChanged(nameof(SelectedDragAxleDistance));
            }
        }

        double DragFrameMemberActualDistance { get; set; }

        private void CheckSelectedDragFrameMemberInsideThroat(double value)
        {
            if (SelectedDragAxle is DragFrameMember && (FrameType == FrameType.Combined || FrameType == FrameType.YShaped))
            {
                if (DragObjectMovingDown)
                {
                    // Shifts the measured position 4 pixels in the direction of travel. This makes
                    // the throat check react slightly before the member's centre crosses a section
                    // boundary. Moving down at offset 96 gives (96 + 4 + 50) / 100 = 1.5 m.
                    DragFrameMemberActualDistance = (value + 4 + (MeterInPixel / 2.0)) / MeterInPixel;
                }
                else
                {
                    DragFrameMemberActualDistance = (value - 4 + (MeterInPixel / 2.0)) / MeterInPixel;
                }

                if (FrameType == FrameType.Combined)
                {
                    // On a combined frame, the throat spans from the cab tower end to the cab
                    // tower plus throat, both ends included.
                    if (DragFrameMemberActualDistance >= CabTowerLength && DragFrameMemberActualDistance <= (CabTowerLength + ThroatLength))
                    {
                        IsOverThroat = true;
                    }
                    else
                    {
                        IsOverThroat = false;
                    }
                }
                if (FrameType == FrameType.YShaped)
                {
                    if (DragFrameMemberActualDistance <= ThroatLength)
                    {
                        IsOverThroat = true;
                    }
                    else
                    {
                        IsOverThroat = false;
                    }
                }
            }
            else
            {
                IsOverThroat = false;
            }
        }

        private void CheckSelectedDragFrameMemberWidth(double value)
        {
            if (FrameType != FrameType.Straight)
            {
                if (SelectedDragAxle is DragFrameMember)
                {
                    DragFrameMember frameMember = SelectedDragAxle as DragFrameMember;
                    if (FrameType == FrameType.Combined)
                    {
                        // Narrow only past the throat end. Before that, the member spans the wider
                        // front section.
                        frameMember.IsSmal = DragFrameMemberActualDistance > CabTowerLength + ThroatLength;
                    }
                    if (FrameType == FrameType.YShaped)
                    {
                        frameMember.IsSmal = DragFrameMemberActualDistance > ThroatLength;
                    }
                }
            }
        }

        bool _hasAxles = false;

        public bool HasAxles
        {
            get => _hasAxles;
            set
            {
                _hasAxles = value;
                OnPropertyChanged(nameof(HasAxles));
            }
        }

        ObservableCollection<DragFrameMember> _frameMembers = new ObservableCollection<DragFrameMember>();
        public ObservableCollection<DragFrameMember> FrameMembers
        {
            get => _frameMembers;
            set
            {
                _frameMembers = value;
                OnPropertyChanged(nameof(FrameMembers));
            }
        }

        bool _isOverThroat = false;

        public bool IsOverThroat
        {
            get { return _isOverThroat; }
            set
            {
                if (_isOverThroat != value)
                {
                    _isOverThroat = value;
                    OnPropertyChanged(nameof(IsOverThroat));
                }
            }
        }
        /// <summary>
        /// The drag object is moving down the frame so it is a positive integer
        /// </summary>
        public Boolean DragObjectMovingDown { get; set; }

        FrameType frameType = FrameType.Combined;
        /// <summary>
        /// Handles movments an resizing based off the type of frame requested
        /// </summary>
        public FrameType FrameType
        {
            get { return frameType; }
            set
            {
                frameType = value;

                if (frameType == FrameType.Combined)
                {
                    ShowBInfo = true;
                    ShowCInfo = true;
                    // Pixel heights are recomputed for the new type. The Y-shaped frame sets the
                    // cab tower height to 0, so the throat line and text start at the top.
                    CabTowerHeight = CabTowerLength * MeterInPixel;
                    ThroatHeight = ThroatLength * MeterInPixel;
                }
                if (frameType == FrameType.YShaped)
                {
                    ShowBInfo = false;
                    ShowCInfo = true;
                    CabTowerHeight = 0;
                    ThroatHeight = ThroatLength * MeterInPixel;
                }
                if (frameType == FrameType.Straight)
                {
                    ShowBInfo = false;
                    ShowCInfo = false;
                }
                //Validate all frame members
                foreach (DragFrameMember item in FrameMembers)
                {
                    // Every existing member gets the narrow or wide width for the new type, and
                    // IsOverThroat is updated to match.
                    ValidateFrameMemberInFrameType(item);
                }
                UpdatePath(value);


                CreateName();
            }
        }

        /// <summary>
        /// Resets member to width and location based on new FrameType.
        /// </summary>
        /// <param name="frameMember"></param>
        private void ValidateFrameMemberInFrameType(DragFrameMember frameMember)
        {
            // Cleared first, so only the member last checked decides the flag.
            IsOverThroat = false;
            switch (FrameType)
            {
                case FrameType.None:
                    break;
                case FrameType.Straight:
                    frameMember.IsSmal = true;
                    break;
                case FrameType.YShaped:
                    frameMember.IsSmal = true;
                    //Member is in the Width of the truck
                    if (frameMember.Distance < ThroatLength)
                    {
                        IsOverThroat = true;
                    }
                    break;
                case FrameType.Combined:
                    // On a combined frame, members within the cab tower are wide and members past
                    // the throat are narrow. Members inside the throat keep their width and set
                    // IsOverThroat.
                    if (frameMember.Distance <= CabTowerLength)
                    {
                        frameMember.IsSmal = false;
                    }
                    if (frameMember.Distance >= (CabTowerLength + ThroatLength))
                    {
                        frameMember.IsSmal = true;
                    }
                    //Member is in the Width of the truck
                    if (frameMember.Distance > CabTowerLength && frameMember.Distance < (CabTowerLength + ThroatLength))
                    {
                        IsOverThroat = true;
                    }
                    break;
                default:
                    break;
            }
        }

        bool showBInfo;
        public bool ShowBInfo
        {
            get { return showBInfo; }
            set
            {
                if (showBInfo != value)
                {
                    showBInfo = value;
                    OnPropertyChanged(nameof(ShowBInfo));
                }
            }
        }

        bool showCInfo;
        public bool ShowCInfo
        {
            get { return showCInfo; }
            set
            {
                if (showCInfo != value)
                {
                    showCInfo = value;
                    OnPropertyChanged(nameof(ShowCInfo));
                }
            }
        }

        bool showDistanceLines;
        /// <summary>
        /// Gets or sets if the distance lines should be shown
        /// </summary>
        public bool ShowDistanceLines
        {
            get { return showDistanceLines; }
            set
            {
                if (showDistanceLines != value)
                {
                    showDistanceLines = value;
                    OnPropertyChanged(nameof(ShowDistanceLines));
                }
            }
        }

        String _fileName = String.Empty;
        /// <summary>
        /// Gets or sets the file name of the frame configuration.
        /// </summary>
        public string FileName
        {
            get => _fileName;
            set
            {
                if (_fileName != value)
                {
                    _fileName = value;

                    if (String.IsNullOrWhiteSpace(_fileName))
                    {
                        AddError("FileName", Language.WarningEmptyValue);
                    }
                    else
                    {
                        RemoveError("FileName", Language.WarningEmptyValue);
                    }

                    OnPropertyChanged(nameof(FileName));
                }
            }
        }

        bool isAssigningFrameConfiguration = false;
        string frameConfigurationName = string.Empty;
        /// <summary>
        /// Bidirectional data binding for the frame configuration.  Used for changing and updating.
        /// </summary>
        public FrameConfiguration FrameConfiguration
        {
            get
            {
                if (_frameConfiguration == null)
                {
                    // Created on first read with a 3 m combined frame and 1 m cab tower and
                    // throat. Every read outside loading then overwrites these values from the
                    // editor.
                    _frameConfiguration = new FrameConfiguration(3, 1, 1, FrameType.Combined, new List<VehicleFrameComponentHelper>());
                }

                //Ignore because values are new.
                if (isAssigningFrameConfiguration == false)
                {
                    _frameConfiguration.CabTowerLength = CabTowerLength;
                    _frameConfiguration.ThroatLength = ThroatLength;
                    _frameConfiguration.FrameLength = TotalLength;
                    _frameConfiguration.FrameType = FrameType;
                    _frameConfiguration.FrameComponents = FrameMembers.Select(f => new VehicleFrameComponentHelper
                    {
                        IsAxle = false,
                        Distance = f.Distance
                    }).ToList();
                    _frameConfiguration.FileName = FileName;
                }

                return _frameConfiguration;
            }
            set
            {
                _frameConfiguration = value;
                if (_frameConfiguration != null)
                {
                    // Set while loading. It stops the total-length dialogs and prevents the getter
                    // from copying the half-applied editor state back into the configuration.
                    isAssigningFrameConfiguration = true;
                    //Remove all frame members
                    FrameMembers.Clear();

                    FileName = _frameConfiguration.FileName;
                    IsOverThroat = false;
                    // The total is applied before the throat and cab tower, so their fit checks
                    // compare against the loaded total.
                    TotalLengthText = _frameConfiguration.FrameLength.ToString();
                    CabTowerLength = _frameConfiguration.CabTowerLength;
                    ThroatLengthText = _frameConfiguration.ThroatLength.ToString();
                    CabTowerLengthText = _frameConfiguration.CabTowerLength.ToString();
                    // Set after the lengths so heights and the path are built from the loaded
                    // values.
                    FrameType = _frameConfiguration.FrameType;
                    //Then add all frame members
                    FrameMembers = new ObservableCollection<DragFrameMember>(
                        _frameConfiguration.FrameComponents
                        .Where(f => f.IsAxle == false)
                        .Select(f => new DragFrameMember(MeterInPixel)
                        {
                            YOffset = (f.Distance * MeterInPixel) - (MeterInPixel / 2.0)
                        }).ToList());

                    //Change member width
                    foreach (DragFrameMember item in FrameMembers)
                    {
                        ValidateFrameMemberInFrameType(item);
                    }

                    // Validate axles
                    foreach (var item in Axles)
                    {
                        if (item.Distance > TotalLength)
                            item.YOffset = TotalLength * MeterInPixel - MeterInPixel / 2;
                    }

                    // Cleared only after members and axles are restored. After this point, reading
                    // FrameConfiguration copies the editor state into it again.
                    isAssigningFrameConfiguration = false;
                }
            }
        }
        /// <summary>
        /// Creates the name of the frame configuration file
        /// </summary>
        private void CreateName()
        {
            // Reading the property copies the current lengths, type and members into the
            // configuration, so the name reflects the latest edit.
            if (FrameConfiguration != null)
            {
                // The name is regenerated only when there is no file name or the file name is
                // still the last generated one. A name the user typed is kept.
                if (String.IsNullOrWhiteSpace(_frameConfiguration.FileName) || frameConfigurationName == FileName)
                {
                    // For example, a 5 m combined frame with 1 m cab tower, 1 m throat and one
                    // member gives "Combined-A5-B1-C1-X1".
                    frameConfigurationName = $"{_frameConfiguration.FrameType.ToString()}-A{_frameConfiguration.FrameLength.ToString()}";

                    if (_frameConfiguration.FrameType == FrameType.Combined)
                    {
                        frameConfigurationName += $"-B{_frameConfiguration.CabTowerLength.ToString()}-C{_frameConfiguration.ThroatLength.ToString()}";
                    }
                    if (_frameConfiguration.FrameType == FrameType.YShaped)
                    {
                        frameConfigurationName += $"-C{_frameConfiguration.ThroatLength.ToString()}";
                    }
                    if (FrameMembers.Count > 0)
                    {
                        frameConfigurationName += $"-X{FrameMembers.Count.ToString()}";
                    }

                    FileName = frameConfigurationName;
                }
            }
        }

        AxleConfiguration axleConfiguration;
        /// <summary>
        /// Set AxleConfiguration to add it to the draggable items
        /// </summary>
        public AxleConfiguration AxleConfiguration
        {
            get { return axleConfiguration; }
            set
            {
                axleConfiguration = value;
                if (axleConfiguration != null)
                {
                    if (axleConfiguration.Frames != null)
                    {
                        // Each axle is placed half a meter after the previous one: 0.5, 1.0, 1.5
                        // and so on. Frames without axles are skipped.
                        double distance = 0.0;
                        Axles = new ObservableCollection<DragAxle>(
                             axleConfiguration.Frames
                            .Where(f => f.Axles.Count() > 0)
                            .SelectMany(f => f.Axles, (f, a) => new DragAxle(MeterInPixel, 100)
                            {
                                AxleType = a,
                                Distance = distance += 0.5
                            }).ToList());
                    }
                }
            }
        }

        #region Commands
        public Command CommandSetCombinedFrame { get; private set; }
        public Command CommandSetYShapedFrame { get; private set; }
        public Command CommandSetStraightFrame { get; private set; }
        public Command CommandRemoveFrameMember { get; private set; }
        public Command CommandAddFrameMember { get; private set; }

        /// <summary>
        /// Removes selected frame member only
        /// </summary>
        private void RemoveFrameMember()
        {
            if (SelectedDragAxle != null)
            {
                if (SelectedDragAxle is DragFrameMember)
                {
                    // Only frame members can be removed. A selected axle is left in place.
                    FrameMembers.Remove((SelectedDragAxle as DragFrameMember));
                    SelectedDragAxle = null;

                    CreateName();
                }
            }
        }

        /// <summary>
        /// Adds a frame member to the center of the frame
        /// </summary>
        private void AddFrameMember()
        {
            DragFrameMember add = new DragFrameMember(MeterInPixel)
            {
                YOffset = 50
            };

            if (FrameType == FrameType.Straight)
            {
                add.IsSmal = true;
            }
            if (FrameType == FrameType.YShaped)
            {
                // A Y-shaped frame puts the new member at the throat's end, in the narrow section.
                add.YOffset = ThroatHeight;
                add.IsSmal = true;
            }
            if (FrameType == FrameType.Combined)
            {
                // Compared in pixels: 100 px is one meter at the default scale. A cab tower
                // shorter than that places the new member below the throat, narrowed.
                if (CabTowerHeight >= 100)
                {
                    add.YOffset = 50;
                }
                else
                {
                    add.YOffset = CabTowerHeight + ThroatHeight;
                    add.IsSmal = true;
                }
            }

            FrameMembers.Add(add);

            CreateName();
        }
        #endregion



    }
}
