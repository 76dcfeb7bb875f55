/*
 * Wraps one AxleType as an entry in an axle list, turning actions supplied by the owning list into
 * commands for moving, removing, copying, pasting and pasting defaults. The full constructor also
 * fixes the vehicle type and steering side, which have no setters; the shorter one sets only the
 * copy, paste and default commands.
 */
using System;
using System.IO.Pipes;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal class AxleTypeListItemViewModel : ViewModelBase
    {
        #region Constructors
        //This constructor is for Rightsteer. 
        public AxleTypeListItemViewModel(Action<object> moveUp, Action<object> moveDown, Action<object> remove, 
            VehicleTypes vehicleType, 
            bool isRightSteered,
            Action<object> copy, Action<object> paste, Action<object> defaultPaste)
        {
            this.CommandMoveDown = new Command(moveDown, true);
            this.CommandMoveUp = new Command(moveUp, true);
            this.CommandRemove = new Command(remove, true);
            this.VehicleType = vehicleType;
            this.IsRightSteered = isRightSteered;
            this.CommandCopy = new Command(copy, true);
            this.CommandPaste = new Command(paste, true);
            this.CommandDefault = new Command(defaultPaste, true);
        }
        /// <summary>
        /// Leaves CommandMoveUp, CommandMoveDown and CommandRemove null, VehicleType at its default
        /// value and IsRightSteered false.
        /// </summary>
        public AxleTypeListItemViewModel(Action<object> copy, Action<object> paste, Action<object> defaultPaste) 
        {
            CommandCopy = new Command(copy, true);
            CommandPaste = new Command(paste, true);
            CommandDefault = new Command(defaultPaste, true);
        }
        #endregion

        #region Fields

        private bool _selected;

        public bool IsRightSteered { get; }

        public VehicleTypes VehicleType { get; }

        /// <summary>
        /// Set after construction; ToString reads it and handles null.
        /// </summary>
        public AxleType AxleType { get; set; }

        public string SpecTypeToolTip { get; set; }

        #endregion //Fields

        #region Commands

        public Command CommandMoveUp { get; private set; }

        public Command CommandMoveDown { get; private set; }

        public Command CommandRemove { get; private set; }

        public Command CommandCopy { get; private set; }
        public Command CommandPaste { get; private set; }
        public Command CommandDefault { get; private set; }

        #endregion //Commands

        /// <summary>
        /// For example, an AxleType whose Type casts to an AxleTypes member gives "Axletype is "
        /// followed by that member's name; a number with no matching member gives the number
        /// itself.
        /// </summary>
        public override string ToString()
        {
            if (AxleType != null)
                return "Axletype is " + ((AxleTypes)AxleType.Type).ToString();
            else
                return "No axle type.";
        }
    }
}
