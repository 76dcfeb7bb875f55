/*
 * A WPF user control that shows minimum and maximum angle ranges as label and value pairs spread
 * over three pages. The Left and Right click handlers move _page around 0..2, wrapping at both
 * ends, and then call UpdatePage, which works out the visibility of every paged pair from _page
 * alone. The SteeringBox and OutOfSq flags decide whether their optional pairs may appear at all,
 * and UpdatePage reads both flags on every page turn. The Set methods pass each range to its
 * matching child control and never change visibility.
 */
using CALVENIA.Math;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VectorAxle
{
    /// <summary>
    /// Interaction logic for Limit.xaml
    /// </summary>
    public partial class Limit : UserControl
    {
        /// <summary>
        /// Current page index, kept in 0..2 by the two click handlers; it starts at 0.
        /// </summary>
        private int _page;
        /// <summary>
        /// Whether the optional steering-box pair may be shown; UpdatePage reads it on every page
        /// turn.
        /// </summary>
        private bool _steeringBox;
        /// <summary>
        /// Whether the optional out-of-square pair may be shown; UpdatePage reads it on every page
        /// turn.
        /// </summary>
        private bool _outOfSq;

        public Limit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Steps one page back and wraps from 0 to 2, so clicks starting at page 0 visit 2, then 1,
        /// then 0.
        /// </summary>
        private void Left_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_page == 0)
            {
                _page = 2;
            }
            else
            {
                _page--;
            }

            UpdatePage();
        }

        /// <summary>
        /// Write-only flag: the setter shows or hides the steering-box label and value at once
        /// without checking _page, and the next UpdatePage limits them to page 0.
        /// </summary>
        public bool SteeringBox
        {
            set
            {
                _steeringBox = value;
                if (_steeringBox)
                {
                    labelSteeringBox.Visibility = Visibility.Visible;
                    limitSteeringBox.Visibility = Visibility.Visible;
                }
                else
                {
                    labelSteeringBox.Visibility = Visibility.Hidden;
                    limitSteeringBox.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Write-only flag: only a true value changes the Left and Right elements, hiding them so
        /// no page turns come through them; the out-of-square pair is shown or hidden at once
        /// whatever the current page is.
        /// </summary>
        public bool OutOfSq
        {
            set
            {
                _outOfSq = value;

                if (_outOfSq)
                {
                    Left.Visibility = Visibility.Hidden;
                    Right.Visibility = Visibility.Hidden;
                }

                if (_outOfSq)
                {
                    labelOutOfSq.Visibility = Visibility.Visible;
                    limitOutOfSq.Visibility = Visibility.Visible;
                }
                else
                {
                    labelOutOfSq.Visibility = Visibility.Hidden;
                    limitOutOfSq.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Steps one page forward and wraps from 2 to 0, so clicks starting at page 0 visit 1, then
        /// 2, then 0.
        /// </summary>
        private void Right_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_page == 2)
            {
                _page = 0;
            }
            else
            {
                _page++;
            }

            UpdatePage();
        }

        /// <summary>
        /// Turns _page into three Visibility values, each Visible on exactly one page, and gives
        /// every paged label and value pair the value for its page.
        /// </summary>
        private void UpdatePage()
        {
            Visibility visibilityPage, visibilityTurning, visibilityTOEAndKPI;

            switch (_page)
            {
                case 0:
                    {
                        visibilityPage = Visibility.Visible;
                        visibilityTurning = Visibility.Hidden;
                        visibilityTOEAndKPI = Visibility.Hidden;
                    }
                    break;
                case 1:
                    {
                        visibilityPage = Visibility.Hidden;
                        visibilityTurning = Visibility.Visible;
                        visibilityTOEAndKPI = Visibility.Hidden;
                    }
                    break;
                case 2:
                    {
                        visibilityPage = Visibility.Hidden;
                        visibilityTurning = Visibility.Hidden;
                        visibilityTOEAndKPI = Visibility.Visible;
                    }
                    break;
                // Reached only if _page is outside 0..2; it uses the same layout as page 0.
                default:
                    {
                        visibilityPage = Visibility.Visible;
                        visibilityTurning = Visibility.Hidden;
                        visibilityTOEAndKPI = Visibility.Hidden;
                    }
                    break;
            }

            labelTotalToe.Visibility = visibilityPage;
            labelLeftCamber.Visibility = visibilityPage;
            labelRightCamber.Visibility = visibilityPage;

            // An optional pair follows page 0 only while its flag is set and otherwise stays
            // hidden, so it is visible only when its flag is true and _page is 0.
            if (_outOfSq)
            {
                labelOutOfSq.Visibility = visibilityPage;
            }
            else
            {
                labelOutOfSq.Visibility = Visibility.Hidden;
            }

            if (_steeringBox)
            {
                labelSteeringBox.Visibility = visibilityPage;
            }
            else
            {
                labelSteeringBox.Visibility = Visibility.Hidden;
            }

            limitTotalToe.Visibility = visibilityPage;
            limitLeftCamber.Visibility = visibilityPage;
            limitRightCamber.Visibility = visibilityPage;

            if (_outOfSq)
            {
                limitOutOfSq.Visibility = visibilityPage;
            }
            else
            {
                limitOutOfSq.Visibility = Visibility.Hidden;
            }

            if (_steeringBox)
            {
                limitSteeringBox.Visibility = visibilityPage;
            }
            else
            {
                limitSteeringBox.Visibility = Visibility.Hidden;
            }

            // Page 1 holds the caster and max-turn pairs for both sides.
            labelLeftCaster.Visibility = visibilityTurning;
            labelRightCaster.Visibility = visibilityTurning;
            labelLeftMaxTurn.Visibility = visibilityTurning;
            labelRightMaxTurn.Visibility = visibilityTurning;

            limitLeftCaster.Visibility = visibilityTurning;
            limitRightCaster.Visibility = visibilityTurning;
            limitLeftMaxTurn.Visibility = visibilityTurning;
            limitRightMaxTurn.Visibility = visibilityTurning;

            // Page 2 holds the TOOT and KPI pairs for both sides.
            labelLeftTOOT.Visibility = visibilityTOEAndKPI;
            labelRightTOOT.Visibility = visibilityTOEAndKPI;
            labelLeftKPI.Visibility = visibilityTOEAndKPI;
            labelRightKPI.Visibility = visibilityTOEAndKPI;

            limitLeftTOOT.Visibility = visibilityTOEAndKPI;
            limitRightTOOT.Visibility = visibilityTOEAndKPI;
            limitLeftKPI.Visibility = visibilityTOEAndKPI;
            limitRightKPI.Visibility = visibilityTOEAndKPI;
        }

        /// <summary>
        /// Each setter passes its range and unit (degrees by default) to the child control's
        /// SetValue and changes no visibility, so it works the same whichever page is shown.
        /// </summary>
        public void SetTotalToe(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitTotalToe.SetValue(min, max, unit);
        }

        public void SetOutOfSq(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitOutOfSq.SetValue(min, max, unit);
        }

        public void SetSteeringBox(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitSteeringBox.SetValue(min, max, unit);
        }

        /// <summary>
        /// UpdatePage never sets limitParallelism's visibility, so this range has no part in
        /// paging.
        /// </summary>
        public void SetParallelism(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitParallelism.SetValue(min, max, unit);
        }

        public void SetLeftCamber(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitLeftCamber.SetValue(min, max, unit);
        }

        public void SetRightCamber(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitRightCamber.SetValue(min, max, unit);
        }

        public void SetLeftCaster(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitLeftCaster.SetValue(min, max, unit);
        }

        public void SetRightCaster(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitRightCaster.SetValue(min, max, unit);
        }

        public void SetLeftKPI(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitLeftKPI.SetValue(min, max, unit);
        }

        public void SetRightKPI(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitRightKPI.SetValue(min, max, unit);
        }

        public void SetLeftMaxTurn(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitLeftMaxTurn.SetValue(min, max, unit);
        }

        public void SetRightMaxTurn(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitRightMaxTurn.SetValue(min, max, unit);
        }

        public void SetLeftTOOT(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitLeftTOOT.SetValue(min, max, unit);
        }

        public void SetRightTOOT(double min, double max, AngleUnit unit = AngleUnit.Degree)
        {
            limitRightTOOT.SetValue(min, max, unit);
        }
    }
}
