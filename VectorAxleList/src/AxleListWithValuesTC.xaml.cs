/*
 * Shows one TCValues row per axle in a stacked panel and keeps their selection, visibility flags
 * and sizes in step. Each Add call gives a row the next 0-based index, shades every other row,
 * applies the stored Show flags and click handler, and then calls Scale to resize all rows to the
 * control. A click on a row makes it the only selected row by position and passes it on through
 * ChangeSelectedAxle. The Show methods hide or show the header label and box at once, and store
 * the flag for rows added afterwards. Clear empties the panel and restarts the index count at
 * zero.
 */
using CALVENIA.HomeBase.cs;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace VectorAxleList
{
    /// <summary>
    /// Interaction logic for AxleListWithValuesTC.xaml
    /// </summary>
    public partial class AxleListWithValuesTC : UserControl
    {
        #region Events

        /// <summary>
        /// Raised after a row click has updated the selection; the argument is the clicked TCValues
        /// row itself.
        /// </summary>
        public event EventHandler<TCValues> ChangeSelectedAxle;

        #endregion Events

        #region Properties

        /// <summary>
        /// Returns the last value set, even if no row held that position when it was set.
        /// </summary>
        public int SelectedAxleIndex
        {
            get
            {
                return _SelectedAxleIndex;
            }
            set
            {

                // Matches rows by position in the panel, not by their AxleIndex; the two agree
                // because Add numbers rows in adding order and Clear restarts the count. A value
                // of -1, or any value past the last row, leaves every row unselected.
                int i = 0;
                foreach (TCValues axle in listPanel.Children)
                {
                    if (i == value)
                    {
                        axle.Selected = true;
                    }
                    else
                    {
                        axle.Selected = false;
                    }

                    i++;
                }

                _SelectedAxleIndex = value;
            }
        }
        /// <summary>
        /// -1 means no axle is selected.
        /// </summary>
        private int _SelectedAxleIndex = -1;

        #endregion Properties

        #region Fields

        /// <summary>
        /// Next AxleIndex to hand out; it equals the number of rows added since the last Clear.
        /// </summary>
        private int axleCount;
        private bool _ShowOffset = true;
        private bool _ShowTwinSteer = true;
        private bool _ShowCrossCamber = false;

        #endregion Fields

        #region Constructor

        public AxleListWithValuesTC()
        {
            // Set before InitializeComponent so the XAML bindings resolve against this control
            // from the start.
            this.DataContext = this;
            InitializeComponent();
            // Needs InitializeComponent to have run, because Clear uses listPanel.
            Clear();
        }

        #endregion Constructor

        #region CrossCamber

        /// <summary>
        /// Only fills the header texts; the rows themselves are not touched.
        /// </summary>
        public void SetTexts(string offset, string leftCamber, string leftToe, string totalToe, string rightToe, string rightCamber, string OOS, string parallelism, string twinsteer, string steeringbox, string crossCamber)
        {
            OffsetText.Text = offset;
            LeftCamberText.Text = leftCamber;
            LeftToeText.Text = leftToe;
            TotaltoeText.Text = totalToe;
            RightToeText.Text = rightToe;
            RightCamberText.Text = rightCamber;
            OOSText.Text = OOS;
            ParallelismText.Text = parallelism;
            TwinSteerText.Text = twinsteer;
            SteeringBoxText.Text = steeringbox;
            CrossCamberText.Text = crossCamber;

        }

        /// <summary>
        /// Hidden rather than Collapsed, so the header keeps its space and columns stay aligned
        /// with the rows.
        /// </summary>
        public void ShowCrossCamber(bool show)
        {
            if (show == true)
            {
                CrossCamberBox.Visibility = Visibility.Visible;
                CrossCamberText.Visibility = Visibility.Visible;
            }
            else
            {
                CrossCamberBox.Visibility = Visibility.Hidden;
                CrossCamberText.Visibility = Visibility.Hidden;
            }

            // Only Add(TCValues) reads this flag, so it affects rows added after this call, not
            // existing ones.
            _ShowCrossCamber = show;
        }

        #endregion CrossCamber

        #region Offset

        /// <summary>
        /// Like ShowCrossCamber; rows added later copy the stored flag into their own ShowOffset.
        /// </summary>
        public void ShowOffset(bool show)
        {
            if (show == true)
            {
                OffsetBox.Visibility = Visibility.Visible;
                OffsetText.Visibility = Visibility.Visible;
            }
            else
            {
                OffsetBox.Visibility = Visibility.Hidden;
                OffsetText.Visibility = Visibility.Hidden;
            }

            _ShowOffset = show;
        }

        #endregion Offset

        #region TwinSteer

        /// <summary>
        /// Show TwinSteer Information
        /// </summary>
        /// <param name="show"></param>
        public void ShowTwinSteer(bool show)
        {
            if (show == true)
            {
                TwinSteerBox.Visibility = Visibility.Visible;
                TwinSteerText.Visibility = Visibility.Visible;
            }
            else
            {
                TwinSteerBox.Visibility = Visibility.Hidden;
                TwinSteerText.Visibility = Visibility.Hidden;
            }

            _ShowTwinSteer = show;
        }

        /// <summary>
        /// Checks the axle type and returns true if it is a twin steer
        /// </summary>
        /// <param name="axleType"></param>
        /// <returns></returns>
        private bool IsTwinSteerType(AxleTypes axleType)
        {
            // Five types count as twin steer; every other AxleTypes value returns false.
            if (axleType == AxleTypes.Primary)
                return true;
            else if (axleType == AxleTypes.Driver)
                return true;
            else if (axleType == AxleTypes.Secondary)
                return true;
            else if (axleType == AxleTypes.Trailer1Steer)
                return true;
            else if (axleType == AxleTypes.Trailer2Steer)
                return true;

            return false;
        }

        #endregion TwinSteer

        #region SteerBox

        /// <summary>
        /// Unlike the other Show methods, this stores no flag; the steering box on each row follows
        /// its axle type instead.
        /// </summary>
        public void ShowSteerBoxBox(bool show)
        {
            if (show == true)
            {
                SteeringBoxBox.Visibility = Visibility.Visible;
                SteeringBoxText.Visibility = Visibility.Visible;
            }
            else
            {
                SteeringBoxBox.Visibility = Visibility.Hidden;
                SteeringBoxText.Visibility = Visibility.Hidden;
            }
        }

        #endregion SteerBox

        #region Methods

        /// <summary>
        /// Retrieve all the axles so they can be saved
        /// </summary>
        /// <returns></returns>
        public List<TCValues> GetAxles()
        {
            // The list is new, but its items are the live row controls, so changes to them show on
            // screen.
            List<TCValues> axles = new List<TCValues>();
            foreach (UIElement child in listPanel.Children)
            {
                axles.Add((TCValues)child);
            }

            return axles;
        }

        #region Management

        /// <summary>
        /// Remove all the axles
        /// </summary>
        public void Clear()
        {
            listPanel.Children.Clear();
            // Runs after the children are removed, so the setter's loop has no rows to visit.
            SelectedAxleIndex = -1;
            axleCount = 0;
        }

        #endregion Management

        #region Add Axle

        /// <summary>
        /// Add an axle
        /// </summary>
        /// <param name="type">The axle type</param>
        /// <param name="driven">If the axle is driven</param>
        public void Add(AxleTypes type, bool driven, bool rightSteer)
        {
            // AxleIndex is taken before axleCount is incremented, so the first row gets 0, the
            // second 1, and so on.
            TCValues axle = new TCValues()
            {
                Driven = driven,
                AxleType = (int)type,
                RightSteer = rightSteer,
                AxleIndex = axleCount,
            };

            int check;
            // The remainder is 1 for odd indices; for example the second row (axleCount 1) gets
            // the alternate background and the third (axleCount 2) keeps the default, which gives
            // striped rows.
            Math.DivRem(axleCount, 2, out check);
            if (check > 0)
            {
                axle.SetBackground();
            }

            axle.ShowOffset = _ShowOffset;

            // Both must hold: the global twin-steer flag is on and the type is one of the five
            // twin-steer types.
            axle.ShowTwinSteer = _ShowTwinSteer && IsTwinSteerType(type);

            // Here the steering box follows only the Steer and Steering types; the TCValues
            // overload decides with AxleTypeCategorization instead.
            axle.ShowSteeringBox = type == AxleTypes.Steer || type == AxleTypes.Steering;

            axle.Click += Axle_Click;
            listPanel.Children.Add(axle);
            // Incremented before Scale so the count and the new row agree when sizes are worked
            // out.
            axleCount++;
            Scale();
        }

        /// <summary>
        /// Add an axle gien a TCValues object. This cantains all relevant information.
        /// propagate values to AxleListWithValuesTC control
        /// </summary>
        /// <param name="tcValues">TCValues object</param>
        public void Add(TCValues tcValues)
        {
            // Any AxleIndex already on the passed object is overwritten with the next position.
            tcValues.AxleIndex = axleCount;
            // Only this overload copies the cross-camber flag onto the row.
            tcValues.ShowCrossCamber = _ShowCrossCamber;


            int check;
            Math.DivRem(axleCount, 2, out check);
            if (check > 0)
            {
                tcValues.SetBackground();
            }

            tcValues.ShowOffset = _ShowOffset;

            tcValues.ShowTwinSteer = _ShowTwinSteer && IsTwinSteerType((AxleTypes)tcValues.AxleType);

            bool steeringAxle = false;
            // Steering box visibility depends on the shared categorization, not on the two types
            // used by the other Add.
            if (AxleTypeCategorization.IsPrimarySteeringAxle((AxleTypes)tcValues.AxleType))
            {
                steeringAxle = true;
            }

            tcValues.ShowSteeringBox = steeringAxle;

            tcValues.Click += Axle_Click;
            listPanel.Children.Add(tcValues);
            axleCount++;
            Scale();
        }

        private void Axle_Click(object sender, EventArgs e)
        {
            TCValues tcAxle = (TCValues)sender;
            // Turns the clicked row's stored index into a selection, which updates the Selected
            // state of every row before listeners are told.
            SelectedAxleIndex = tcAxle.AxleIndex;
            ChangeSelectedAxle?.Invoke(this, tcAxle);
        }

        /// <summary>
        /// Scale the size of the elements, always keep the minimum size
        /// </summary>
        private void Scale()
        {
            // With no rows there is nothing to size.
            if (listPanel.Children.Count <= 0)
                return;

            var rows = MainGrid.RowDefinitions;
            List<TCValues> items = new List<TCValues>();
            double height;
            double wideshrink = 0;
            // The usable height is ActualHeight minus twice the first grid row's height, and the
            // divisor is clamped to the range 4..6. Example: ActualHeight 430 and row height 15
            // give 400; 2 rows are 100 each, 5 rows are 80 each, and 8 rows are 66.7 each.
            if (listPanel.Children.Count < 4)
            {
                height = (ActualHeight - (rows[0].ActualHeight + rows[0].ActualHeight)) / 4;
            }
            else if (listPanel.Children.Count < 7)
            {
                height = (ActualHeight - (rows[0].ActualHeight + rows[0].ActualHeight)) / listPanel.Children.Count;
            }
            else
            {
                // From 7 rows on, each row keeps a sixth of the height, so the rows overflow and
                // need scrolling.
                height = (ActualHeight - (rows[0].ActualHeight + rows[0].ActualHeight)) / 6;

                // Scroll Bar Width
                wideshrink = 30;
            }

            foreach (UIElement child in listPanel.Children)
            {
                TCValues p = (TCValues)child;
                items.Add(p);
            }

            // The rows are taken out and added back in the same order, so their indices and
            // stripes do not change.
            listPanel.Children.Clear();

            foreach (TCValues item in items)
            {
                // Clamped at zero because the subtraction turns negative when the control is
                // shorter than the header rows, for example before layout when ActualHeight is 0.
                item.Height = Math.Max(0, height);

                // Only widths above 35 are reduced by the scroll-bar allowance, so a narrow
                // control never gets a negative width.
                if (ActualWidth > 35)
                {
                    item.Width = ActualWidth - wideshrink;
                }
                else
                {
                    item.Width = ActualWidth;
                }

                listPanel.Children.Add(item);
            }
        }

        #endregion Add Axle

        #endregion Methods

        #region Events

        #region Size Changed

        /// <summary>
        /// When the size of the UserControl is changed, we have to also change the size of the containing axles
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Row sizes are fixed values taken from ActualHeight and ActualWidth, so each resize
            // has to work them out again.
            Scale();
        }

        #endregion Size Changed

        #endregion Events
    }
}
