/*
 * Backs a view of an axle with two tires on each side, letting one of the four be chosen and
 * shown. The outer pair is handed to the base constructor, while the inner pair is wrapped in
 * TireWrapper objects and kept here. Each of the four selection methods stores the chosen wrapper
 * in SelectedTire and writes opacity and visibility for all four positions so only that one shows.
 * The two commands built here call the inner-tire selection methods, and every setter raises a
 * change notification for bound views.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.TireManagment.Models;
using CALVENIA.WPFUtilities;
using System.Windows.Input;
using Tire = CALVENIA.HomeBase.cs.Tire;

namespace CALVENIA.TireManagment
{
    public class DoubleMountedDrivenModel : AxleViewModelBase
    {
        /// <summary>
        /// Only the two outer tires reach the base class; the inner tires exist only in this class,
        /// wrapped before the commands that select them are built.
        /// </summary>
        public DoubleMountedDrivenModel(Tire leftOuterTire, Tire leftInnerTire, Tire rightInnerTire, Tire rightOuterTire) : base(leftOuterTire, rightOuterTire)
        {
            this.leftInnerTire = new TireWrapper(leftInnerTire);
            this.rightInnerTire = new TireWrapper(rightInnerTire);
            RightInnerTireSelectedCommand = new Command(SelectedRightInnerTire, true);
            LeftInnerTireSelectedCommand = new Command(SelectedLeftInnerTire, true);
        }

        /// <summary>
        /// Shows the left inner tire with opacity 1 and visible true and hides the other three with
        /// 0 and false. All eight values are written on every call, so a previous highlight is
        /// cleared without tracking which tire it was.
        /// </summary>
        internal override void SelectedLeftInnerTire()
        {
            SelectedTire = LeftInnerTire;
            LeftOuterOpacity = 0;
            LeftOuterVisible = false;
            LeftInnerOpacity = 1;
            LeftInnerVisible = true;
            RightOuterOpacity = 0;
            RightOuterVisible = false;
            RightInnerOpacity = 0;
            RightInnerVisible = false;
        }

        /// <summary>
        /// Same pattern as the left inner case, leaving RightInnerOpacity 1 and RightInnerVisible
        /// true as the only shown pair.
        /// </summary>
        internal override void SelectedRightInnerTire()
        {
            SelectedTire = RightInnerTire;
            LeftOuterOpacity = 0;
            LeftOuterVisible = false;
            LeftInnerOpacity = 0;
            LeftInnerVisible = false;
            RightOuterOpacity = 0;
            RightOuterVisible = false;
            RightInnerOpacity = 1;
            RightInnerVisible = true;
        }

        /// <summary>
        /// The outer selections must also clear both inner positions declared in this class, so
        /// after any of the four selection calls exactly one position is shown.
        /// </summary>
        internal override void SelectedLeftOuterTire()
        {
            SelectedTire = LeftOuterTire;
            LeftOuterOpacity = 1;
            LeftOuterVisible = true;
            LeftInnerOpacity = 0;
            LeftInnerVisible = false;
            RightOuterOpacity = 0;
            RightOuterVisible = false;
            RightInnerOpacity = 0;
            RightInnerVisible = false;
        }

        internal override void SelectedRightOuterTire()
        {
            SelectedTire = RightOuterTire;
            LeftOuterOpacity = 0;
            LeftOuterVisible = false;
            LeftInnerOpacity = 0;
            LeftInnerVisible = false;
            RightOuterOpacity = 1;
            RightOuterVisible = true;
            RightInnerOpacity = 0;
            RightInnerVisible = false;
        }

        /// <summary>
        /// Opacity is an int that the selection methods set only to 0 or 1. The setter does not
        /// compare with the old value, so it notifies on every assignment, even an unchanged one.
        /// </summary>
        private int leftInnerOpacity;
        public int LeftInnerOpacity
        {
            get { return leftInnerOpacity; }
            set
            {
                leftInnerOpacity = value;
                OnPropertyChanged("LeftInnerOpacity");
            }
        }

        private int rightInnerOpacity;
        public int RightInnerOpacity
        {
            get { return rightInnerOpacity; }
            set
            {
                rightInnerOpacity = value;
                OnPropertyChanged("RightInnerOpacity");
            }
        }

        private bool leftInnerVisible;
        public bool LeftInnerVisible
        {
            get { return leftInnerVisible; }
            set
            {
                leftInnerVisible = value;
                OnPropertyChanged("LeftInnerVisible");
            }
        }

        private bool rightInnerVisible;
        public bool RightInnerVisible
        {
            get { return rightInnerVisible; }
            set
            {
                rightInnerVisible = value;
                OnPropertyChanged("RightInnerVisible");
            }
        }

        /// <summary>
        /// The notification names the property by string, so renaming a property means changing its
        /// literal as well.
        /// </summary>
        private TireWrapper leftInnerTire;
        public TireWrapper LeftInnerTire
        {
            get => leftInnerTire;
            set
            {
                leftInnerTire = value;
                OnPropertyChanged("LeftInnerTire");
            }
        }

        private TireWrapper rightInnerTire;
        public TireWrapper RightInnerTire
        {
            get => rightInnerTire;
            set
            {
                rightInnerTire = value;
                OnPropertyChanged("RightInnerTire");
            }
        }
        /// <summary>
        /// Built in the constructor over the matching selection method, for the view to bind to.
        /// </summary>
        public ICommand RightInnerTireSelectedCommand { get; internal set; }
        public ICommand LeftInnerTireSelectedCommand { get; internal set; }
    }
}
