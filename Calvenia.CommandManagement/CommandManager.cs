using System.Collections.Generic;

namespace Calvenia.CommandManagement
{
    /// <summary>
    /// Holds the commands of a program, looked up by their tag.
    /// </summary>
    public class CommandManager
    {
        public CommandManager()
        {
            Commands = new CommandCollection(this);
        }

        public CommandCollection Commands { get; }
    }

    /// <summary>
    /// The commands in the order they were added; the indexer finds one by its tag.
    /// </summary>
    public class CommandCollection : List<Command>
    {
        internal CommandCollection(CommandManager manager)
        {
            Manager = manager;
        }

        public CommandManager Manager { get; }

        public Command this[string tag] => Find(c => c.Tag == tag);

        public new void Add(Command command)
        {
            command.Manager = Manager;
            base.Add(command);
        }
    }
}
