using System;

namespace Calvenia.CommandManagement
{
    /// <summary>
    /// A named action with a caption, a status and an enabled state that its attached instances
    /// (buttons) follow; clicking an instance executes the command.
    /// </summary>
    public class Command
    {
        public delegate void ExecuteHandler(Command cmd);
        public delegate void UpdateHandler(Command cmd);

        private readonly ExecuteHandler _execute;
        private bool _enabled = true;

        /// <param name="update">Not called by this library; every caller passes null.</param>
        public Command(string tag, ExecuteHandler execute, UpdateHandler update, string caption)
        {
            Tag = tag;
            Caption = caption;
            _execute = execute;
            CommandInstances = new CommandInstances(this);
        }

        public string Tag { get; }
        public string Caption { get; }
        public CommandStatus Status { get; set; }
        public CommandManager Manager { get; internal set; }
        public CommandInstances CommandInstances { get; }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                CommandInstances.Enable(value);
            }
        }

        /// <summary>
        /// Runs the handler; a handler that throws leaves the status ExecuteFailed and the
        /// exception goes on to the caller.
        /// </summary>
        public void Execute()
        {
            try
            {
                _execute?.Invoke(this);
            }
            catch (Exception)
            {
                Status = CommandStatus.ExecuteFailed;
                throw;
            }
        }
    }
}
