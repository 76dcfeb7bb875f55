using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    /// <summary>
    /// This is a group of methods that are shared across different view models
    /// </summary>
    public class ViewWPFBase : ViewModelBase
    {
        //Used throughout the class as the primary tool
        protected Data.OrderSubject orderSubject;

        /// <summary>
        /// Starts false, so IsAdmin reports no admin rights until UpdateCommandsBasedOnLoggedInEmployee
        /// sees an employee who is one.
        /// </summary>
        protected bool isAdmin = false;

        /// <summary>
        /// The subject may be null; UpdateCommandsBasedOnLoggedInEmployee then returns without
        /// changing anything.
        /// </summary>
        public ViewWPFBase(Data.OrderSubject orderSubject) : base()
        {
            this.orderSubject = orderSubject;
        }

        #region Common Methods

        /// <summary>
        /// Updates the state of commands based on which 
        /// employee is logged in and what permissions they 
        /// have access to. This is common across specific orders
        /// and is shared among all derived classes.
        /// </summary>
        protected void UpdateCommandsBasedOnLoggedInEmployee()
        {
            // With no subject or no signed-in employee, IsAdmin and the command states are left
            // exactly as they were.
            if (orderSubject?.CurrentLoggedInEmployee == null)
                return;

            // Edit and delete follow the employee's admin flag in both directions; CommandNew is
            // never touched here.
            if (!orderSubject.CurrentLoggedInEmployee.IsAdmin)
            {
                // Set through the property rather than the field, so the change goes through one
                // path.
                IsAdmin = false;

                //only admins can edit
                if (CommandEdit != null)
                    CommandEdit.IsEnabled = false;

                //only admins can delete
                if (CommandDelete != null)
                    CommandDelete.IsEnabled = false;
            }
            else
            {
                IsAdmin = true;

                //only admins can edit
                if (CommandEdit != null)
                    CommandEdit.IsEnabled = true;

                //only admins can delete
                if (CommandDelete != null)
                    CommandDelete.IsEnabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Represents whether the logged in 
        /// employee is an admin
        /// </summary>
        public bool IsAdmin
        {
            get { return isAdmin; }
            // No change notification is raised here, so a bound view reads the value it finds when
            // it next binds.
            private set { isAdmin = value; }
        }

        /// <summary>
        /// A command that opens the edits selected item
        /// </summary>
        public Command CommandEdit { get; internal set; }

        /// <summary>
        /// A command that deletes the selected item
        /// </summary>
        public Command CommandDelete { get; internal set; }

        /// <summary>
        /// A command that creates a new item
        /// </summary>
        public Command CommandNew { get; internal set; }
    }
}
