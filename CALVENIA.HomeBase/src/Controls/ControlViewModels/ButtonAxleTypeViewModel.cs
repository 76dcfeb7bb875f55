/*
 * Supplies a button with the add-axle command, built from the caller's action, and optionally the
 * axle type it stands for. The second constructor leaves AxleType null.
 */
using System;

using CALVENIA.HomeBase.Data;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    class ButtonAxleTypeViewModel
    {
        public ButtonAxleTypeViewModel(Action<object[]> commandAction, AxleType axleType)
        {
            CommandAddAxleToFrame = new Command(commandAction, true);
            AxleType = axleType;
        }

        public ButtonAxleTypeViewModel(Action<object[]> commandAction)
        {
            CommandAddAxleToFrame = new Command(commandAction, true);
        }

        public AxleType AxleType { get; set; }

        public Command CommandAddAxleToFrame { get; private set; }
    }
}
