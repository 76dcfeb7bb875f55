using System.Threading;
using System.Collections;
using System.Windows.Forms;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using ICommand = CALVENIA.HomeBase.Interfaces.ICommand;

namespace CALVENIA.HomeBase.Services.Command
{
	/// <summary>
	/// Commands can be added from any thread. Run executes them on a single worker thread.
	/// </summary>
	public class CommandQueue
	{
		readonly AutoResetEvent					_newCommandsEvent = new AutoResetEvent(false);
		readonly Queue							_commandQueue;
		readonly object							_lockObject = new object();
		readonly CommandService				    _commandService;
		readonly ManualResetEvent				_shutdownEvent = new ManualResetEvent(false);
		public object							Parameter;

		public CommandQueue(CommandService commandService)
		{
			_commandQueue = new Queue();
			_commandService = commandService;
			Parameter = null;
		}

		public void StopQue()
		{
			_shutdownEvent.Set();
		}

		public WaitHandle NewCommandWaitHandle => _newCommandsEvent;


		public void Add(ICommand command)
		{
			lock (_lockObject)
			{
				_commandQueue.Enqueue(command);
			}
			// Set outside the lock. An AutoResetEvent merges several signals into one wake-up,
			// which is why Run drains the whole queue each time.
			_newCommandsEvent.Set();
		}

		public void Run()
		{
			var waitHandles = 
				new WaitHandle[] { _shutdownEvent, _newCommandsEvent };
			// WaitAny returns the lowest signalled index, so shutdown (index 0) wins over pending
			// commands. Commands still queued at that point are never run.
			while(WaitHandle.WaitAny(waitHandles) != 0)
			{
				while (TryGetNextCommand(out var command))
				{
					try
					{
						// Parameter is shared by the whole queue. It is set before each command
						// runs because the command receives this queue as its argument.
						Parameter = command.Tag;

						// With no main window, the command is dequeued and dropped.
						if (_commandService.MainWindow != null)
						{
							if (_commandService.MainWindow.InvokeRequired)
							{
								// Invoke blocks the worker until the UI thread has finished, so
								// commands run one at a time in queue order.
								_commandService.MainWindow.Invoke(
									new CommandExecuteHandler(command.Execute),
									this);
							}
							else
							{
								command.Execute(this);
							}
						}

					}
					catch { } // Ignore Exceptions for now.
				}
			}
		}

		private bool TryGetNextCommand(out ICommand command)
		{
			command = null;

			lock (_lockObject)
			{
				if (_commandQueue.Count > 0)
				{
					command = (ICommand) _commandQueue.Dequeue();
				}
			}

			// A queued null ends this drain pass. Commands behind it wait for the next signal.
			return command != null;
		}
	}

	/// <summary>
	/// Manages commands and executes them as needed.
	/// </summary>
    public class CommandService : AbstractService, ICommandService
    {
		private readonly CommandQueue						_commandQueue;
		
		/// <summary> Constructor </summary>
		public CommandService()
		{
			_commandQueue = new CommandQueue(this);
			// A background thread, so it does not keep the process alive.
			var t = new Thread(_commandQueue.Run)
			{
				Name = "CALVENIA.HomeBase.Services.Command CommandQueue",
				IsBackground = true
			};

			t.Start();
		}

		private IOrderSubject			_orderSubject;
		private Control				    _parent;

		/// <summary> Gets the Main Window of the program. </summary>
		public Control MainWindow => _parent;

		/// <summary> Gets or Sets the Instance of an <SPAN class="keyword">OrderSubject</SPAN> </summary>
		public IOrderSubject OrderSubject
        {
			get => _orderSubject;
	        set
	        {
		        _orderSubject = value;
		        // The value must be a non-null OrderSubject. Any other implementation throws
		        // InvalidCastException, and null throws when Parent is read.
		        _parent = ((OrderSubject) _orderSubject).Parent;
	        }
        }

		/// <summary> Gets the Command Maanger. </summary>
		public ICommandManager CmdMgr => OrderSubject.CmdMgr;

		public override void UnloadService()
		{
			// Only signals the worker. It does not wait for the worker to exit.
			_commandQueue.StopQue();
			base.UnloadService();
		}

	    /// <summary>
	    /// Quries the current commands to check status.
	    /// </summary>
	    /// <param name="command"> Name of Command. </param>
		public bool CanExecute(string command)
		{
            return true;
		}

		/// <summary>
		/// Executes command
		/// </summary>
		/// <param name="command"> Command to Execute </param>
		public void Execute(string command)
		{
            if (_orderSubject == null)
                return;

			var os = _orderSubject as OrderSubject;
			var cmd = os?.CmdMgr.CmdGet(command);

			_commandQueue.Add(cmd);
		}

	    /// <summary>
	    /// Executes command
	    /// </summary>
	    /// <param name="command"> Command to Execute </param>
	    /// <param name="parameter"> Paremter for Command </param>
	    public void Execute(string command, object parameter)
	    {
            if (_orderSubject == null)
                return;

		    var os = _orderSubject as OrderSubject;
		    var cmd = os?.CmdMgr.CmdGet(command);
		    cmd.Tag = parameter;

		    _commandQueue.Add(cmd);
	    }

		/// <summary> Returns the list of commands avaiable. </summary> 
	    public string[] GetCommandNames()
	    {
            // Returns null, not an empty array, until OrderSubject is set.
            if (_orderSubject == null)
                return null;

		    return (_orderSubject as OrderSubject)?.CmdMgr.CmdGetNames();
	    }
    }
}
