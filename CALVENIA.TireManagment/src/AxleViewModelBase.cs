/*
 * Holds the bindable state of an axle's two outer tires for WPF views. The constructor wraps each
 * Tire in a TireWrapper. Two commands route clicks to virtual selection methods, which set
 * SelectedTire and show the chosen side while hiding the other. Every property setter raises
 * PropertyChanged so bound views refresh. ResetTires forces those refreshes on demand, and
 * HasError is reported outward through ErrorInControlChanged instead of PropertyChanged.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.TireManagment.Models;
using System;
using CALVENIA.WPFUtilities;
using System.ComponentModel;
using System.Windows.Input;

namespace CALVENIA.TireManagment
{
    public class AxleViewModelBase : INotifyPropertyChanged
    {
        private TireWrapper leftOuterTire;
        private TireWrapper rightOuterTire;
        /// <summary>
        /// Points at one of the wrappers held in leftOuterTire or rightOuterTire; it stays null
        /// until a selection method runs.
        /// </summary>
        private TireWrapper selectedTire;
        private bool leftOuterVisible;
        private bool rightOuterVisible;
        private bool _leftSteeringAndSteeringBoxVisible;
        private bool _rightSteeringAndSteeringBoxVisible;
        /// <summary>
        /// Each tire gets a new wrapper here, so the public tire properties expose these wrappers
        /// and never the raw Tire objects. Each command calls the matching virtual method, so an
        /// override in a subclass changes what the command does.
        /// </summary>
        public AxleViewModelBase(Tire leftOuterTire,
                                 Tire rightOuterTire)
        {
            this.leftOuterTire = new TireWrapper(leftOuterTire);
            this.rightOuterTire = new TireWrapper(rightOuterTire);
            LeftOuterTireSelectedCommand = new Command(new Action(SelectedLeftOuterTire), true);
            RightOuterTireSelectedCommand = new Command(new Action(SelectedRightOuterTire), true);
        }

        public ICommand RightOuterTireSelectedCommand { get; internal set; }
        public ICommand LeftOuterTireSelectedCommand { get; internal set; }

        /// <summary>
        /// These inner-tire hooks do nothing here, and no command in this class invokes them;
        /// subclasses may override them.
        /// </summary>
        internal virtual void SelectedLeftInnerTire()
        {

        }
        internal virtual void SelectedRightInnerTire()
        {
        }
        /// <summary>
        /// SelectedTire is assigned first, so its change notification fires before the visibility
        /// changes. The left side ends at opacity 1 and visible, and the right side at opacity 0
        /// and hidden.
        /// </summary>
        internal virtual void SelectedLeftOuterTire()
        {
            SelectedTire            = LeftOuterTire;
            LeftOuterOpacity        = 1;
            LeftOuterVisible        = true;

            RightOuterOpacity       = 0;
            RightOuterVisible       = false;
        }


        internal virtual void SelectedRightOuterTire()
        {
            SelectedTire            = RightOuterTire;

            LeftOuterOpacity        = 0;
            LeftOuterVisible        = false;

            RightOuterOpacity       = 1;
            RightOuterVisible       = true;
        }

        /// <summary>
        /// Setting each property to null and then back to the same wrapper raises two
        /// PropertyChanged notifications. Bindings therefore re-read the value even though the
        /// reference ends up unchanged. The double-mounted types also get the same treatment for
        /// their inner tires, and DoubleMountedDrivenModel is tested first.
        /// </summary>
        public void ResetTires()
        {
            var rightOuterTire  = RightOuterTire;
            RightOuterTire      = null;
            RightOuterTire      = rightOuterTire;

            var leftOuterTire   = LeftOuterTire;
            LeftOuterTire       = null;
            LeftOuterTire       = leftOuterTire;

            if (this is DoubleMountedDrivenModel doubleMounedDrivenModel)
            {
                var rightInnerTire      = doubleMounedDrivenModel.RightInnerTire;
                doubleMounedDrivenModel.RightInnerTire      = null;
                doubleMounedDrivenModel.RightInnerTire      = rightInnerTire;

                var leftInnerTire       = doubleMounedDrivenModel.LeftInnerTire;
                doubleMounedDrivenModel.LeftInnerTire       = null;
                doubleMounedDrivenModel.LeftInnerTire       = leftInnerTire;
            }
            else if (this is DoubleMountedModel doubleMountedModel)
            {
                var rightInnerTire = doubleMountedModel.RightInnerTire;
                doubleMountedModel.RightInnerTire = null;
                doubleMountedModel.RightInnerTire = rightInnerTire;

                var leftInnerTire = doubleMountedModel.LeftInnerTire;
                doubleMountedModel.LeftInnerTire = null;
                doubleMountedModel.LeftInnerTire = leftInnerTire;
            }
        }

        #region Opacity
        /// <summary>
        /// Only 0 and 1 are assigned to the opacity values in this class.
        /// </summary>
        private int leftOuterOpacity;
        public int LeftOuterOpacity
        {
            get { return leftOuterOpacity; }
            set
            {
                leftOuterOpacity = value;
                OnPropertyChanged(nameof(LeftOuterOpacity));
            }
        }

        private int rightOuterOpacity;
        public int RightOuterOpacity
        {
            get { return rightOuterOpacity; }
            set
            {
                rightOuterOpacity = value;
                OnPropertyChanged(nameof(RightOuterOpacity));
            }
        }
        #endregion
        #region Tire Visibility
        public bool LeftOuterVisible
        {
            get { return leftOuterVisible; }
            set
            {
                leftOuterVisible = value;
                OnPropertyChanged(nameof(LeftOuterVisible));
            }
        }

        public bool RightOuterVisible
        {
            get { return rightOuterVisible; }
            set
            {
                rightOuterVisible = value;
                OnPropertyChanged(nameof(RightOuterVisible));
            }
        }
        #endregion

        public TireWrapper LeftOuterTire
        {
            get
            {
                return leftOuterTire;
            }
            set
            {
                leftOuterTire = value;
                OnPropertyChanged(nameof(LeftOuterTire));
            }
        }

        public TireWrapper RightOuterTire
        {
            get
            {
                return rightOuterTire;
            }
            set
            {
                rightOuterTire = value;
                OnPropertyChanged(nameof(RightOuterTire));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate into a local before the null check keeps a handler that is removed
        /// between the check and the call from causing a null invocation.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public TireWrapper SelectedTire
        {
            get
            {
                return selectedTire;
            }
            set
            {
                selectedTire = value;
                OnPropertyChanged(nameof(SelectedTire));
            }
        }

        /// <summary>
        /// The setter raises ErrorInControlChanged with the new value on every set, even when the
        /// value is unchanged, and it never raises PropertyChanged.
        /// </summary>
        bool hasError = false;
        public bool HasError
        {
            get { return hasError; }
            set
            {
                hasError = value;
                if (ErrorInControlChanged != null)
                {
                    ErrorInControlChanged(this, hasError);
                }
            }
        }
        public event EventHandler<bool> ErrorInControlChanged;

        /// <summary>
        /// Nothing in this class sets the steering flags, so they stay false unless a caller sets
        /// them.
        /// </summary>
        public bool LeftSteeringAndSteeringBoxVisible
        {
            get { return _leftSteeringAndSteeringBoxVisible; }
            set { _leftSteeringAndSteeringBoxVisible = value; OnPropertyChanged(nameof(LeftSteeringAndSteeringBoxVisible)); }
        }
        public bool RightSteeringAndSteeringBoxVisible
        {
            get { return _rightSteeringAndSteeringBoxVisible; }
            set { _rightSteeringAndSteeringBoxVisible = value; OnPropertyChanged(nameof(RightSteeringAndSteeringBoxVisible)); }
        }
    }
}
