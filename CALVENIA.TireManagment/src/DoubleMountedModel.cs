/*
 * Holds the selection state for an axle with two tires mounted on each side and exposes it to a
 * bound view. The outer tires go to the base class and the inner ones are wrapped here in
 * TireWrapper objects. Selecting a tire sets SelectedTire to that wrapper and turns its opacity
 * and visibility on while turning the other three off. Commands for the two inner tires route to
 * the inner selection methods, and each property setter raises a change notification.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;
using System.Windows.Input;
using CALVENIA.TireManagment.Models;

using Tire = CALVENIA.HomeBase.cs.Tire;

namespace CALVENIA.TireManagment
{
    public class DoubleMountedModel : AxleViewModelBase
    {
        /// <summary>
        /// The inner tires are wrapped here and never passed to the base; the outer pair is passed
        /// to the base constructor.
        /// </summary>
        public DoubleMountedModel(Tire leftOuterTire, Tire leftInnerTire, Tire rightInnerTire, Tire rightOuterTire) :base(leftOuterTire,rightOuterTire)
        {
            this.leftInnerTire = new TireWrapper(leftInnerTire);
            this.rightInnerTire = new TireWrapper(rightInnerTire);
            RightInnerTireSelectedCommand = new Command(SelectedRightInnerTire, true);
            LeftInnerTireSelectedCommand = new Command(SelectedLeftInnerTire, true);
        }

        /// <summary>
        /// Writes all four opacity and visibility pairs each time rather than only the changed
        /// ones, so the result does not depend on what was selected before. Here only the left
        /// inner pair ends as 1 and true.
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
        /// Mirror of the left inner case: only RightInnerOpacity and RightInnerVisible end as 1 and
        /// true.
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
        /// Resets the inner flags declared in this class as well as both outer flags, keeping a
        /// single shown position after this call.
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
        /// Replacing a wrapper notifies bound views, but SelectedTire keeps pointing at the old
        /// wrapper until a selection method runs again.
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
        /// Used as 0 or 1 by the selection methods; the setter notifies on every assignment,
        /// changed or not.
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
            set {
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
        /// Set in the constructor and invoked by the view to select the right or left inner tire.
        /// </summary>
        public ICommand RightInnerTireSelectedCommand { get; internal set; }
        public ICommand LeftInnerTireSelectedCommand { get; internal set; }
    }
}
