/*
 * Lets the user enter the rear width, the front width and the scale distance of the current
 * vehicle's frame, then rewrites that frame's points from these values, saves it and switches to
 * "frameMain". The page creates its view model, makes it the DataContext, draws a red
 * double-headed arrow on each of its two canvases, and passes every change of Active on to the
 * view model's ActivateAsync or DeActivateAsync. Activation resets the three text fields to
 * default values and picks up the current frame. NextCommand needs a prior activation, because
 * _frame is assigned only in Reset.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.CamAligner.Persistence.Enums;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.WPFUtilities.MVVMBase;

namespace CALVENIA.CamAligner.Pages.FramePages.FrameDimensions
{
    public partial class FrameDimensionsPage : UserControl, IPage
    {
        private readonly FrameDimensionsPage_ViewModel _viewModel;
        private bool _active;
        public bool Active
        {
            get => _active;
            set
            {
                // Every assignment raises ActiveChanged, even when the value has not changed, so
                // setting true twice runs Reset twice.
                _active = value;
                ActiveChanged?.Invoke(this, value);
            }
        }
        public event EventHandler<bool> ActiveChanged;

        public FrameDimensionsPage()
        {
            _viewModel = new FrameDimensionsPage_ViewModel();
            // The view model is in place before the XAML is loaded, so the bindings created by
            // InitializeComponent find it at once.
            DataContext = _viewModel;
            InitializeComponent();
            // This must follow InitializeComponent, because that call assigns the RearCanvas and
            // FrontCanvas fields used to draw.
            CreateArrows();
            ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// A true value activates the view model and a false value deactivates it, awaiting the
        /// returned task in each case.
        /// </summary>
        private async void OnActiveChanged(object sender, bool e)
        {
            if (e)
            {
                await _viewModel.ActivateAsync();
            }
            else
            {
                await _viewModel.DeActivateAsync();
            }
        }

        /// <summary>
        /// The getter always returns this page, and any assigned value is ignored.
        /// </summary>
        public UserControl Instance { get => this; set { /* do nothing */ } }
        
        /// <summary>
        /// Builds a one-unit red segment between two points in the coordinates of the canvas it is
        /// added to.
        /// </summary>
        private static Line CreateLine(double x1, double y1, double x2, double y2)
            => new Line
            {
                X1 = x1,
                Y1 = y1,
                X2 = x2,
                Y2 = y2,
                StrokeThickness = 1,
                Stroke = Brushes.Red
            };

        private void CreateArrows()
        {
            DrawArrowsOnCanvas(RearCanvas, true);
            DrawArrowsOnCanvas(FrontCanvas, false);
        }

        /// <summary>
        /// Draws a vertical shaft from y 44 to y 77, with two head strokes at each end. The rear
        /// arrow sits 5 units in from the right edge and the front arrow 5 in from the left. For
        /// example, a Width of 100 gives x 95, and the top head runs from (90,49) and (100,49) to
        /// the tip (95,44). This depends on an explicit canvas Width, because an unset Width is
        /// NaN.
        /// </summary>
        private void DrawArrowsOnCanvas(Canvas canvas, bool isRear)
        {
            double xCoordinate = isRear ? canvas.Width - 5 : 5;

            // The x value is the same at both ends, so despite its name this is the vertical
            // shaft.
            var horizontalLine = CreateLine(xCoordinate, 44, xCoordinate, 77);
            var topLeftLine = CreateLine(xCoordinate - 5, 49, xCoordinate, 44);
            var topRightLine = CreateLine(xCoordinate + 5, 49, xCoordinate, 44);
            var bottomLeftLine = CreateLine(xCoordinate, 77, xCoordinate - 5, 72);
            var bottomRightLine = CreateLine(xCoordinate, 77, xCoordinate + 5, 72);

            canvas.Children.Add(horizontalLine);
            canvas.Children.Add(topLeftLine);
            canvas.Children.Add(topRightLine);
            canvas.Children.Add(bottomLeftLine);
            canvas.Children.Add(bottomRightLine);
        }
    }
    
    public class FrameDimensionsPage_ViewModel : ViewModelBasePage
    {
        private IMeasureFrame _frame;
        /// <summary>
        /// Added to the entered scale distance when the frame is saved.
        /// </summary>
        private const double ScaleWidthMm = 420;
        private int _frontFrameWidth;
        private int _rearFrameWidth;
        private int _scalesDistance;
        
        public string FrontFrameWidth
        {
            get => _frontFrameWidth.ToString();
            set
            {
                // Non-numeric, zero or negative text is rejected and the last accepted value is
                // kept. The notification is still raised so the bound box shows that value again;
                // for example, typing "-3" reverts the box to "500".
                if (!int.TryParse(value, out var val) || val <= 0)
                {
                    NotifyPropertyChanged(nameof(FrontFrameWidth));
                    return;
                }
                _frontFrameWidth = val;
                NotifyPropertyChanged(nameof(FrontFrameWidth));
                NotifyPropertyChanged(nameof(IsNextEnabled));
            }
        }
        public string RearFrameWidth
        {
            get => _rearFrameWidth.ToString();
            set
            {
                if (!int.TryParse(value, out var val) || val <= 0)
                {
                    NotifyPropertyChanged(nameof(RearFrameWidth));
                    return;
                }
                _rearFrameWidth = val;
                NotifyPropertyChanged(nameof(RearFrameWidth));
                NotifyPropertyChanged(nameof(IsNextEnabled));
            }
        }
        public string ScalesDistance
        {
            get => _scalesDistance.ToString();
            set
            {
                if (!int.TryParse(value, out var val) || val <= 0)
                {
                    NotifyPropertyChanged(nameof(ScalesDistance));
                    return;
                }
                _scalesDistance = val;
                NotifyPropertyChanged(nameof(ScalesDistance));
                NotifyPropertyChanged(nameof(IsNextEnabled));
            }
        }
        /// <summary>
        /// All three fields start at 0, so Next stays disabled until Reset runs or valid input
        /// arrives in every box.
        /// </summary>
        public bool IsNextEnabled => _scalesDistance > 0 && _rearFrameWidth > 0 && _frontFrameWidth > 0;
        
        public System.Windows.Input.ICommand NextCommand { get; }

        public FrameDimensionsPage_ViewModel()
        {
            NextCommand = new AsyncCommand(OnNextAsync);
        }

        /// <summary>
        /// The defaults go through the string setters, so validation and the IsNextEnabled
        /// notifications run as for typed input.
        /// </summary>
        private void Reset()
        {
            FrontFrameWidth = "500";
            RearFrameWidth = "500";
            ScalesDistance = "2725";
            _frame = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore;
        }

        public override Task ActivateAsync()
        {
            Reset();
            return Task.CompletedTask;
        }

        public override Task DeActivateAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Replaces all frame points with ten new ones. Group 0 gets four orientations with the
        /// rear width, and group 1 gets four with the front width. Each group also gets a Reference
        /// point with scale 1.0, and every angle and distance is NoValue.
        /// </summary>
        public async void OnNextAsync()
        {
            double nv = Global.DbHandler.NoValue;
            _frame.ClearFramePoints();
            _frame.AddFramePoint(0, AngleOrientation.LeftVertical, nv, nv, _rearFrameWidth);
            _frame.AddFramePoint(0, AngleOrientation.RightVertical, nv, nv, _rearFrameWidth);
            _frame.AddFramePoint(0, AngleOrientation.LeftHorizontal, nv, nv, _rearFrameWidth);
            _frame.AddFramePoint(0, AngleOrientation.RightHorizontal, nv, nv, _rearFrameWidth);
            _frame.AddFramePoint(0, AngleOrientation.Reference, nv, nv, 1.0);
            _frame.AddFramePoint(1, AngleOrientation.LeftVertical, nv, nv, _frontFrameWidth);
            _frame.AddFramePoint(1, AngleOrientation.RightVertical, nv, nv, _frontFrameWidth);
            _frame.AddFramePoint(1, AngleOrientation.LeftHorizontal, nv, nv, _frontFrameWidth);
            _frame.AddFramePoint(1, AngleOrientation.RightHorizontal, nv, nv, _frontFrameWidth);
            _frame.AddFramePoint(1, AngleOrientation.Reference, nv, nv, 1.0);
            // Example: the default distance of 2725 is stored as 2725 + 420 = 3145.
            _frame.ScaleDist = _scalesDistance + ScaleWidthMm;
            await _frame.SaveAsync(true);
            // The page switch happens only after the save has completed.
            Switcher.Switch("frameMain");
        }
    }
}
