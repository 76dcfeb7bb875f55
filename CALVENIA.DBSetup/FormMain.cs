/*
 * Runs a Windows Forms tool that installs SQL Server with a named instance and then creates,
 * updates, backs up or restores one database on that instance. The constructor registers every
 * step as a command in a CommandManager under a string key. Each handler sets the command's
 * Status, appends text to the message box and usually adds a node to the tree view. The Install
 * and Update handlers chain other commands by key and read their Status to choose the next step.
 * State passes between handlers through fields such as _databaseVersion, _doReboot and
 * _isSQL2014Compatible, so a command that sets one of them must run before the code that reads it.
 */
namespace CALVENIA.DBSetup
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Diagnostics;
	using System.Text;
	using System.IO;
	using System.ServiceProcess;
	using System.Threading;

	using System.Data.SqlClient;
	using Calvenia.CommandManagement;
	using CALVENIA.HomeBase.cs;
    using System.Linq;

	public class FormMain : System.Windows.Forms.Form
	{
		#region private and public variables
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Holds every command registered in the constructor. Handlers look commands up by key to
		/// run them, read their Status and toggle their Enabled flag.
		/// </summary>
		private Calvenia.CommandManagement.CommandManager _cmdMgr;
		
		public string _sqlDataRootPath = string.Empty;
		private string _MSDEVersion = string.Empty;
		private System.Windows.Forms.Button buttonInstall;
		/// <summary>
		/// Set at the end of the constructor so that the static AddError can reach the live form.
		/// It stays null until then, and AddError does nothing while it is null.
		/// </summary>
		public static FormMain _formMain;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private Utils _utils;
		/// <summary>
		/// Written by the DatabaseVersion command (CommandDatabaseModuleVersion) and read and
		/// advanced by IsDatabaseUpToDate. That command must run first, or the update chain works
		/// on a stale or null value.
		/// </summary>
		private System.Version _databaseVersion;
		private int _MSDEInstallerExitCode;
		private System.Windows.Forms.Button buttonBackup;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// Starts with a capacity of 1000 and a maximum of 3000 characters. StringBuilder throws
		/// ArgumentOutOfRangeException when an append would pass the maximum, so most operations
		/// empty it before they start.
		/// </summary>
		private StringBuilder _messageText = new StringBuilder(1000, 3000);
		private System.Windows.Forms.TextBox textBoxMessage;
		private System.Windows.Forms.Button buttonRestore;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Button buttonUpdate;
		/// <summary>
		/// Set only by CommandInstallFramework4 when the installer asks for a restart.
		/// CommandInstall resets it and then uses it to skip the SQL Server install and the
		/// database steps and to offer a reboot.
		/// </summary>
		private Boolean _doReboot = false;
        /// <summary>
        /// Defaults to false and is set only by the OS check command.
        /// CommandUpgradeMSDE2000ToMSSQLExpress reads it to decide whether to request elevation.
        /// </summary>
        private bool _isSQL2014Compatible;
        /// <summary>
        /// These keys are used both to register the two framework commands and to run them from
        /// CommandInstall, so the two uses cannot drift apart.
        /// </summary>
        private const string checkFramework4 = "HomeBase.CheckFrameWork4";
        private const string installFramework4 = "HomeBase.InstallFramework4";
        private const string CalveniaInstanceName = "MSSQL$CALVENIA";

		#endregion
        #region static variables
        /// <summary>
        /// Set from the command-line switches in Main before the form exists. FormMain_Activated
        /// reads and clears them on the first activation.
        /// </summary>
        private static bool _startInstaller = false;
        private static bool _startbackup = false;
		private static bool _startRestore = false;
		private static bool _forceNewInstallation = false;
		#endregion
		
		#region CommandHandlers
		/// <summary>
		/// Runs the framework installer in passive mode and waits for it to finish while keeping
		/// the UI responsive, then maps the exit code to a status. Exit codes 1641 and 3010 count
		/// as success but set _doReboot. Every other nonzero code counts as a failure. A missing
		/// installer gives Error.
		/// </summary>
		private void CommandInstallFramework4(Command cmd)
		{			
			// This path is relative to the current working directory, not to
			// Application.StartupPath, so the result depends on where the process was started
			// from.
			string exePath = "..\\ClientTA\\DotNetFX40\\dotNetFx40_Full_x86_x64.exe";
			if (System.IO.File.Exists(exePath))
			{
				_doReboot = false;
				Process installProcess = new Process();
				installProcess.EnableRaisingEvents = false;

				// Verb "runas" only takes effect with shell execute, and it makes Windows ask for
				// elevation before the installer starts.
				installProcess.StartInfo.UseShellExecute = true;
				installProcess.StartInfo.Verb = "runas";

				installProcess.StartInfo.FileName = exePath;
				installProcess.StartInfo.Arguments = string.Format("/passive");

				AddMessage(true,"Please wait while executing .NET Framework 4 installer... This might take a while.");
				Application.DoEvents();
				installProcess.Start();

				try
				{
					// wait for the .net framework install to exit
					while(!installProcess.HasExited)
					{
						// Polls in 100 ms slices and pumps messages between them, so the form
						// keeps repainting during a long install instead of blocking on one
						// WaitForExit.
						installProcess.WaitForExit(100);
						Thread.Sleep(1);
						Application.DoEvents();
					}

					if (installProcess.ExitCode != 0)
					{
						cmd.Status = CommandStatus.ExecuteFailed;

						// Status is set to ExecuteFailed first. The restart case then changes it
						// back to Executed, so CommandInstall can treat the framework as present
						// but hold off on further steps until a reboot.
						switch(installProcess.ExitCode)
						{
							case 1641:
							case 3010:
								_doReboot = true;
								AddMessage(true,"Computer needs to restart before proceeding");
								cmd.Status = CommandStatus.Executed;
								break;
							case 5100:
								AddMessage(true, "Computer does not meet system requirements.");
								break;
							default:
								AddMessage(true, ".NET framework failed to install. Error code:" + installProcess.ExitCode.ToString());
								break;
						}
					}
					else
					{
						cmd.Status = CommandStatus.Executed;

						AddMessage(true,"Installed Microsoft MSSQL " + _utils.GetSQLSetupFileVersion() + " successfully.");
					}
				}
				catch (Exception ex)
				{
					AddMessage(false,"Error: " + ex.InnerException);
				}
			}
			else
			{
				cmd.Status = CommandStatus.Error;
				AddMessage(true,"Could not find .NET framework installation.");
			}

			TreeViewAddCommand(cmd);
		}

        /// <summary>
        /// Maps _utils.FoundFramework4 straight to Executed or ExecuteFailed. CommandInstall runs
        /// the installer only on ExecuteFailed.
        /// </summary>
        private void CommandCheckFramework4(Command cmd)
		{
            if (_utils.FoundFramework4())
                cmd.Status = CommandStatus.Executed;
            else
                cmd.Status = CommandStatus.ExecuteFailed;

			TreeViewAddCommand(cmd);
		}


        /// <summary>
        /// Lists every installed Windows service and succeeds when one matches the instance service
        /// name held in CalveniaInstanceName.
        /// </summary>
        private void CommandCheckCALVENIAInstance(Command cmd)
        {
            // The service name is compared exactly and case-sensitively against MSSQL$CALVENIA.
            var sqlService = ServiceController.GetServices().Where(instance => string.Equals(instance.ServiceName, CalveniaInstanceName)).FirstOrDefault();
            if (sqlService != null)
                cmd.Status = CommandStatus.Executed;
            else
                cmd.Status = CommandStatus.ExecuteFailed;

            TreeViewAddCommand(cmd);
        }

        /// <summary>
        /// Succeeds silently: on success it returns before adding a tree node or a message. On
        /// failure it also disables the Install command, so the Install button is greyed out once
        /// the command binding applies.
        /// </summary>
        private void CommandCheckOSqlServer2014(Command cmd)
        {
            _isSQL2014Compatible = OSVersionChecker.IsSQL2014Compatible();
            if (_isSQL2014Compatible)
            {
                cmd.Status = CommandStatus.Executed;
                return;
            }
            else
            {
                AddMessage(true, "Can't install SQL Server " + _utils.GetSQLSetupFileVersion() + " on this Windows version." + System.Environment.NewLine + "Please upgrade to Windows 7 with Service pack 1 or higher.");
                // Once disabled here, Install is not re-enabled by this handler. CommandUpdate
                // sets Install.Enabled back to true at its end.
                _cmdMgr.Commands["HomeBase.Install"].Enabled = false;
                cmd.Status = CommandStatus.Error;
            }
                
            TreeViewAddCommand(cmd);
        }

		/// <summary>
		/// Adds a free-standing status node used by AddError. Its Tag is null, so it is not tied to
		/// any Command object.
		/// </summary>
		public void TreeViewAddCommand(CommandStatus status, string message)
		{
			TreeNode node = new TreeNode();
			node.Text = message;		
			node.Tag = null;
			node.Checked = true;
			// Image indexes follow the four images in imageList1: 0 not executed, 1 executed, 2
			// failed, 3 error. An Error node is also left unchecked so it stands out in the
			// checkbox tree.
			if (status == CommandStatus.NotExecuted)
			{
				if (node.ImageIndex != 0)
				{
					node.ImageIndex = 0;
				}
			}
			else if (status == CommandStatus.Executed)
			{
				if (node.ImageIndex != 1)
				{
					node.ImageIndex = 1;
				}
			}
			else if (status == CommandStatus.ExecuteFailed)
			{
				if (node.ImageIndex != 2)
				{
					node.ImageIndex = 2;
				}
			}
			else if (status == CommandStatus.Error)
			{
				node.Checked = false;
				if (node.ImageIndex != 3)
				{
					node.ImageIndex = 3;
				}
			}
			treeView1.Nodes.Add(node);		
			Application.DoEvents();	
		}

		/// <summary>
		/// Adds one node per handler run, captioned with the command's Caption and tagged with the
		/// Command object. Running the same command twice adds two nodes.
		/// </summary>
		private void TreeViewAddCommand(Command cmd)
		{
			TreeNode node = new TreeNode();
			node.Text = cmd.Caption;		
			node.Tag = cmd;
			node.Checked = true;
			if (cmd.Status == CommandStatus.NotExecuted)
			{
				if (node.ImageIndex != 0)
				{
					node.ImageIndex = 0;
				}
			}
			else if (cmd.Status == CommandStatus.Executed)
			{
				if (node.ImageIndex != 1)
				{
					node.ImageIndex = 1;
				}
			}
			else if (cmd.Status == CommandStatus.ExecuteFailed)
			{
				if (node.ImageIndex != 2)
				{
					node.ImageIndex = 2;
				}
			}
			else if (cmd.Status == CommandStatus.Error)
			{
				// Only the Error status unchecks the box. Failed steps stay checked and are told
				// apart by their image alone.
				node.Checked = false;
				if (node.ImageIndex != 3)
				{
					node.ImageIndex = 3;
				}
			}
			treeView1.Nodes.Add(node);		
			Application.DoEvents();	
		}

		private void TreeViewChangeCommandStatus(Command cmd)
		{
			foreach(TreeNode node in treeView1.Nodes)
			{
				if (node.Tag == cmd)
				{
					if (cmd.Status == CommandStatus.NotExecuted)
					{
						if (node.ImageIndex != 0)
						{
							node.ImageIndex = 0;
						}
					}
					else if (cmd.Status == CommandStatus.Executed)
					{
						if (node.ImageIndex != 1)
						{
							node.ImageIndex = 1;
						}
					}
					else if (cmd.Status == CommandStatus.ExecuteFailed)
					{
						if (node.ImageIndex != 2)
						{
							node.ImageIndex = 2;
						}
					}
					else if (cmd.Status == CommandStatus.Error)
					{
						if (node.ImageIndex != 3)
						{
							node.ImageIndex = 3;
						}
					}
					treeView1.SelectedNode = node;
					break;
				}
			}
			Application.DoEvents();				
		}

		/// <summary>
		/// Picks a working connection string at startup without touching its own Status or the
		/// tree. First it runs ServiceExists. If the service exists and the current string cannot
		/// open a connection, it tries SimpleConnectionString, and if that fails too it falls back
		/// to ComplexConnectionString.
		/// </summary>
		private void CommandCheckPassword(Command cmd)
		{
			bool currentConnectionStringIsBad = false;
			_cmdMgr.Commands["HomeBase.ServiceExists"].Execute();
			if (_cmdMgr.Commands["HomeBase.ServiceExists"].Status == CommandStatus.Executed)
			{
				using (SqlConnection testConnection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					try
					{
						testConnection.Open();
						testConnection.Close();
					}
					catch
					{
						currentConnectionStringIsBad = true;
					}
				}

				// Nothing changes when the current string opens, or when the service does not
				// exist. The fallback only runs after a real connection failure.
				if (currentConnectionStringIsBad)
				{
					using (SqlConnection testConnection = new SqlConnection(ConnectionManager.SimpleConnectionString))
					{
						try
						{
							testConnection.Open();
							testConnection.Close();
							ConnectionManager.ConnectionString = ConnectionManager.SimpleConnectionString;
						}
						catch
						{
							// The complex string is assigned without a test connection. Later
							// operations find out whether it works.
							ConnectionManager.ConnectionString = ConnectionManager.ComplexConnectionString;
						}
					}
				}
			}
		}

		/// <summary>
		/// Throws on purpose. An exception on the UI thread reaches CustomExceptionHandler, which
		/// reports its message through AddError.
		/// </summary>
		public void CommandHandlerExit(Command cmd)
		{        
			throw(new Exception("Error"));
		}

		/// <summary>
		/// Reports the result of _utils.IsAnAdministrator. CommandInstall stops all further steps
		/// unless this returns Executed.
		/// </summary>
		private void CommandIsUserAdministrator(Command cmd)
		{			
			if (_utils.IsAnAdministrator())
			{
				AddMessage(true,"The user is a administrator on the local system");
				cmd.Status = CommandStatus.Executed;
			}
			else
			{
				AddMessage(true,"The user is not a administrator on the local system."); 
				cmd.Status = CommandStatus.ExecuteFailed;
			}
			TreeViewAddCommand(cmd);

		}

		/// <summary>
		/// Succeeds when the named instance service exists. It performs the same check as
		/// CommandServiceExists and only the wording of its messages differs.
		/// </summary>
		private void CommandMSDEIsInstalled(Command cmd)
		{					
			// Check if the MSSQL service is installed
			string serviceName = "MSSQL$CALVENIA";
			if (_utils.ServiceExists(serviceName))
			{
				cmd.Status = CommandStatus.Executed;
				AddMessage(true,"" + serviceName + " instance on MSSQL installed.");
			}
			else
			{
				cmd.Status = CommandStatus.ExecuteFailed;
				AddMessage(false,"" + serviceName + " instance in MSSQL is not installed.");
			}

			TreeViewAddCommand(cmd);
		}

		/// <summary>
		/// Stores the tab-separated version text in _MSDEVersion and shows only its first field. An
		/// empty result counts as no answer from the server.
		/// </summary>
		private void CommandMSDEVersion(Command cmd)
		{	
            _MSDEVersion = _utils.DataBaseMSDEVersion();
            if (_MSDEVersion != string.Empty)
            {
                cmd.Status = CommandStatus.Executed;
                // Split with a limit of 3: "A\tB\tC\tD" becomes "A", "B" and "C\tD", and only "A"
                // is shown.
                string[] vals = _MSDEVersion.Split("\t".ToCharArray(), 3);
                AddMessage(true, vals[0]);
            }
            else
            {
                cmd.Status = CommandStatus.ExecuteFailed;
                AddMessage(false, "MSSQL is not responding with version information.");
            }

            
			TreeViewAddCommand(cmd);

		}

		/// <summary>
		/// CommandInstall, CommandUpdate, backup, restore and the password check all read this
		/// command's Status to decide whether the instance exists at all.
		/// </summary>
		private void CommandServiceExists(Command cmd)
		{			
			string serviceName = "MSSQL$CALVENIA";

			if (_utils.ServiceExists(serviceName))
			{
				cmd.Status = CommandStatus.Executed;
				AddMessage(true,"MSSQL$CALVENIA service is installed.");
			}
			else
			{
				cmd.Status = CommandStatus.ExecuteFailed;
				AddMessage(false,"MSSQL$CALVENIA service is not installed.");
			}

			TreeViewAddCommand(cmd);
		}

		/// <summary>
		/// Reports whatever _utils.ServiceStarted returns for the instance service. Callers abort
		/// their operation on ExecuteFailed.
		/// </summary>
		public void CommandServiceStarted(Command cmd)
		{
			string serviceName = "MSSQL$CALVENIA";

			if (_utils.ServiceStarted(serviceName))
			{
				cmd.Status = CommandStatus.Executed;
				AddMessage(true, serviceName + " service is started.");
			}
			else
			{
				cmd.Status = CommandStatus.ExecuteFailed;
				AddMessage(false, serviceName + " service is not started.");
			}

			TreeViewAddCommand(cmd);
		}

		/// <summary>
		/// Checks whether the fixed database name is known to the server. CommandInstall combines
		/// this with the file check to choose between attaching, updating or creating fresh.
		/// </summary>
		public void CommandDatabaseIsInstalled(Command cmd)
		{
            string databaseName = "homebase";
			if (_utils.DatabaseIsInstalled(databaseName))
			{
				cmd.Status = CommandStatus.Executed;
				AddMessage(true, databaseName + " is installed in the SQL server.");
			}
			else
			{
				cmd.Status = CommandStatus.ExecuteFailed;
				AddMessage(false, databaseName + " are not installed in the SQL server.");
			}

			TreeViewAddCommand(cmd);		
		}

		/// <summary>
		/// Attaches existing database files found on disk. CommandInstall runs it only when the
		/// files exist but the server does not list the database.
		/// </summary>
		private void CommandDatabaseAttatch(Command cmd)
		{
            string databaseName = "homebase";
            if (_utils.DatabaseAttatch("homebase"))
			{
				cmd.Status = CommandStatus.Executed;
				AddMessage(true, databaseName + " is attatched.");
			}
			else
			{
				cmd.Status = CommandStatus.ExecuteFailed;
				AddMessage(false, databaseName + " are not attatched.");
			}

			TreeViewAddCommand(cmd);		
		}

		/// <summary>
		/// Reads the version recorded for the database module into _databaseVersion. A null result
		/// gives ExecuteFailed and leaves the field null for IsDatabaseUpToDate.
		/// </summary>
		private void	CommandDatabaseModuleVersion(Command cmd)
		{
			_databaseVersion = _utils.DatabaseModuleVersion("HOMEBASEDB");

			if (_databaseVersion != null)
			{
				cmd.Status = CommandStatus.Executed;
				AddMessage(true, "Current homebase database version is " + _databaseVersion.ToString());
			}
			else
			{
				cmd.Status = CommandStatus.ExecuteFailed;
				AddMessage(false, "Current homebase database version is unknown.");
			}

			TreeViewAddCommand(cmd);				
		}

		/// <summary>
		/// The empty second argument is passed to _utils.DatabaseFilesExists as is.
		/// </summary>
		private void	CommandDatabaseFilesExists(Command cmd)
		{	
            string databaseName = "homebase";
            if (_utils.DatabaseFilesExists(databaseName, ""))
			{
				cmd.Status = CommandStatus.Executed;
                AddMessage(true, "The database files for " + databaseName + " was found.");
			}
			else
			{
				cmd.Status = CommandStatus.ExecuteFailed;
                AddMessage(false, "The database files for " + databaseName + " was not found.");
			}

			TreeViewAddCommand(cmd);		
		}

		/// <summary>
		/// Asks for the instance's server version and treats major version 9 or higher as current.
		/// </summary>
		private void	CommandCheckIfDatabaseServerIsUpToDate(Command cmd)
		{
            Version version = _utils.GetCurrentSQLServerVersion("CALVENIA");
            if (version != null)
            {
                AddMessage(true, "MSSQL server version is: " + version.ToString());
                // For example, 8.0.x fails and is labelled as the old engine, while 9.0.x or
                // 12.0.x pass. A null version also counts as failed.
                if (version.Major >= 9)
                {
                    AddMessage(true, "MSSQL server is up to date, version:" + version.ToString());
                    cmd.Status = CommandStatus.Executed;
                }
                else
                {
                    AddMessage(true, "MSSQL server is MSDE2000, version:" + version.ToString());
                    cmd.Status = CommandStatus.ExecuteFailed;
                }
            }
			else
			{
                AddMessage(true, "MSSQL server version unknown");
                cmd.Status = CommandStatus.ExecuteFailed;
			}
			
			TreeViewAddCommand(cmd);		
		}

		/// <summary>
		/// Runs the setup in the SQL2005 folder under the startup path with an engine upgrade of
		/// the named instance and waits for it. A nonzero exit code throws, except 1602, where the
		/// user chooses whether to carry on.
		/// </summary>
		private void	CommandUpgradeMSDE2000ToMSSQLExpress(Command cmd)
		{
            Process installProcess = new Process();
            ProcessStartInfo psi = new ProcessStartInfo();
			installProcess.EnableRaisingEvents = false;

            // Both branches use the same file and arguments. Only the first one requests elevation
            // with "runas", and it depends on _isSQL2014Compatible, which stays false unless the
            // OS check command has run.
            if (_isSQL2014Compatible)
            {
                psi.UseShellExecute = true;
                psi.Verb = "runas";
                psi.FileName = Application.StartupPath + @"\SQL2005\setup.exe";
                psi.Arguments = " /qb INSTANCENAME=CALVENIA UPGRADE=SQL_Engine";
            }
            else
            {
                psi.FileName = Application.StartupPath + @"\SQL2005\setup.exe";
                psi.Arguments = " /qb INSTANCENAME=CALVENIA UPGRADE=SQL_Engine";
            }
			
			AddMessage(true,"Please wait while upgrading to Microsoft MSSQL 2005 Express...");
			AddMessage(true, "This upgrade will take a long time, please wait...");

			Application.DoEvents();
            installProcess.StartInfo = psi;
			installProcess.Start();
			// Same polling pattern as the other installers: short waits plus DoEvents keep the
			// form responsive during the upgrade.
			while (!installProcess.HasExited)
			{
				installProcess.WaitForExit(100);
				Thread.Sleep(1);
					Application.DoEvents();
			}
			if (installProcess.ExitCode != 0)
			{
				// The message box identifies 1602 as a cancel by the user. Answering Yes records
				// exit code 0 and Executed so the caller can go on without the upgrade.
				if (installProcess.ExitCode == 1602)
				{
					if (DialogResult.Yes == MessageBox.Show(this, "The MSSQL 2005 installer was canceled by the user, do you want to continue the install.", "Installer cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						cmd.Status = CommandStatus.Executed;
						_MSDEInstallerExitCode = 0;
						AddMessage(true, "Skiped upgrade of Microsoft MSSQL 2005 Express.");
					}
					else
					{
						cmd.Status = CommandStatus.ExecuteFailed;
						_MSDEInstallerExitCode = installProcess.ExitCode;
						// Throwing here skips the tree entry at the end of the method. The status
						// is still set to ExecuteFailed first, for any caller that catches the
						// exception.
						throw(new Exception("Microsoft MSSQL 2005 Express faild to install. Error code:" + installProcess.ExitCode.ToString()));
					}
				}
				else
				{
					cmd.Status = CommandStatus.ExecuteFailed;
					_MSDEInstallerExitCode = installProcess.ExitCode;
					throw(new Exception("Microsoft MSSQL 2005 Express faild to install. Error code:" + installProcess.ExitCode.ToString()));
				}
			}
			else
			{
				cmd.Status = CommandStatus.Executed;			
				_MSDEInstallerExitCode = installProcess.ExitCode;
				AddMessage(true,"Installed Microsoft MSSQL 2005 Express successfuly.");
			}
			TreeViewAddCommand(cmd);					
		}

		/// <summary>
		/// Installs the SQL Server engine as a named instance from the SQL folder under the startup
		/// path. It goes ahead only when the setup file exists and _utils.GetSQLSetupFileVersion
		/// returns 2011 or more; otherwise it reports failed or Error without running anything.
		/// </summary>
		private void CommandStartMSDEInstaller(Command cmd)
		{
			if (File.Exists(Application.StartupPath + "\\SQL\\setup.exe"))
			{
				// The setup file version is compared as a number. For example, 2014 passes and
				// 2008 is refused with a message.
				if (_utils.GetSQLSetupFileVersion() >= 2011)
				{
					Process installProcess = new Process();
					installProcess.EnableRaisingEvents = false;

					installProcess.StartInfo.UseShellExecute = true;
					installProcess.StartInfo.Verb = "runas";

					installProcess.StartInfo.FileName = @"" + Application.StartupPath + "\\SQL\\setup.exe";
					// Quiet install of the database engine only: no updates, the current user
					// added as sysadmin, mixed authentication, the engine running under its
					// per-service virtual account and the agent under Network Service. The sa
					// password is taken from _utils.ConnectionStringPassword().
					installProcess.StartInfo.Arguments = string.Format(
                        @"/QS /ACTION=Install /UPDATEENABLED=FALSE /FEATURES=SQLENGINE /INSTANCENAME=CALVENIA /ADDCURRENTUSERASSQLADMIN /SQLSVCACCOUNT={0} /SQLSVCPASSWORD=SERVICE_PASSWORD_PLACEHOLDER /AGTSVCACCOUNT={1} /IACCEPTSQLSERVERLICENSETERMS=True /SECURITYMODE=SQL /SAPWD={2}",
                        "\"NT Service\\MSSQL$CALVENIA\"",
                        "\"NT AUTHORITY\\Network Service\"",
                        _utils.ConnectionStringPassword());

					AddMessage(true,"Please wait while executing Microsoft SQL " + _utils.GetSQLSetupFileVersion() + " installer...");

					Application.DoEvents();
					installProcess.Start();
					try
					{
						// wait for the SQL Server install to exit
						while(!installProcess.HasExited)
						{
							installProcess.WaitForExit(100);
							Thread.Sleep(1);
							Application.DoEvents();
						}

						
						// Only exit code 0 counts as success. CommandInstall calls
						// UpdateServerPath only after Executed.
						if (installProcess.ExitCode != 0)
						{
							cmd.Status = CommandStatus.ExecuteFailed;
							_MSDEInstallerExitCode = installProcess.ExitCode;
							AddMessage(true, "Microsoft SQL " + _utils.GetSQLSetupFileVersion() + " failed to install. Error code:" + installProcess.ExitCode.ToString());
						}
						else
						{
							cmd.Status = CommandStatus.Executed;
							
							_MSDEInstallerExitCode = installProcess.ExitCode;
							AddMessage(true,"Installed Microsoft MSSQL " + _utils.GetSQLSetupFileVersion() + " successfully.");
						}
					}
					catch (Exception ex)
					{
						AddMessage(false,"Error: " + ex.InnerException);
					}
				}
				else
				{
					AddMessage(true,"Can't install SQL server version " + _utils.GetSQLSetupFileVersion() + ". Please use version 2012 or higher.");	
					cmd.Status = CommandStatus.ExecuteFailed;
				}
			}
			else
			{
				AddMessage(true,"Could not find installation files.");
				cmd.Status = CommandStatus.Error;
			}
			TreeViewAddCommand(cmd);				
		}

		/// <summary>
		/// Runs the setup in the msde folder relative to the working directory with the given
		/// uninstall argument. Any nonzero exit code throws before a tree node is added.
		/// </summary>
		private void CommandUninstallMSDE(Command cmd)
		{
			AddMessage(true,"Uninstalling MSDE 2000 named instance.");
			Process installProcess = new Process();
			installProcess.EnableRaisingEvents = false;
			
			installProcess.StartInfo.FileName = ".\\msde\\setup.exe";
			installProcess.StartInfo.Arguments = " /x GUID";

			installProcess.Start();
			while(!installProcess.HasExited)
			{
				installProcess.WaitForExit(100);
				Application.DoEvents();
			}
			if (installProcess.ExitCode != 0)
			{
				cmd.Status = CommandStatus.ExecuteFailed;
				throw(new Exception("MSDE failed to uninstall. Error code:" + installProcess.ExitCode.ToString()));
			}
			else
			{
				cmd.Status = CommandStatus.Executed;			
				AddMessage(true,"Uninstalled MSDE 2000 successfully.");
			}
			TreeViewAddCommand(cmd);		
		}

		/// <summary>
		/// Runs the Install.sql script through _utils. The status is set to Executed whenever that
		/// call returns; an exception from the script passes straight up to the caller.
		/// </summary>
		private void CommandCreateDatabase(Command cmd)
		{
			AddMessage(true,"Creating database...");
			_utils.DatabaseRunSqlScript("Install.sql");
			cmd.Status = CommandStatus.Executed;
			AddMessage(true,"Database created successfully.");
			TreeViewAddCommand(cmd);		
		}
		
		/// <summary>
		/// Must run after CommandCreateDatabase, because it loads Default.sql into the schema that
		/// the first script creates.
		/// </summary>
		private void CommandCreateDefaultDataInDatabase(Command cmd)
		{
			AddMessage(true,"Creating default data in database...");				
			_utils.DatabaseRunSqlScript("Default.sql");
			AddMessage(true,"Default data was created successfully.");
			cmd.Status = CommandStatus.Executed;	
			TreeViewAddCommand(cmd);					
		}

		/// <summary>
		/// Asks _utils to restart Windows. The status and tree node are written afterwards, in case
		/// the call returns before shutdown.
		/// </summary>
		private void CommandRebootComputer(Command cmd)
		{
			AddMessage(true,"Rebooting the computer...");
			_utils.RebootComputer();
			cmd.Status = CommandStatus.Executed;			
			TreeViewAddCommand(cmd);		
		}

		/// <summary>
		/// Maps the bool from _utils.DatabaseGrantAccessToCurrentUser to the status. No message is
		/// added on failure.
		/// </summary>
		private void CommandGrantAccessToCurrentUser(Command cmd)
		{			
            string databaseName = "homebase";
            AddMessage(true,"Grant access to the database.");
			if(_utils.DatabaseGrantAccessToCurrentUser(databaseName))
			{
				cmd.Status = CommandStatus.Executed;
			}
			else
			{
				cmd.Status = CommandStatus.ExecuteFailed;
			}
			TreeViewAddCommand(cmd);
		}

		/// <summary>
		/// Adds the fixed client login with its fixed password to the database. It is the last step
		/// of CommandInstall, after the schema and updates exist.
		/// </summary>
		private void	CommandDatabaseAddUser(Command cmd)
		{
			AddMessage(true,"Granting access to the database for calvenia clients.");
			if(_utils.DatabaseAddUser("homebase", "calvenia", "DB_USER_PASSWORD_PLACEHOLDER"))
			{
				cmd.Status = CommandStatus.Executed;
			}
			else
			{
				AddMessage(true,"Failed to grant access to the database for calvenia clients.");
				cmd.Status = CommandStatus.ExecuteFailed;
			}
			TreeViewAddCommand(cmd);
		}

		/// <summary>
		/// Deletes the database files through _utils and always reports success. Any exception from
		/// the delete passes to the caller instead.
		/// </summary>
		private void CommandDatabaseFilesDelete(Command cmd)
		{
			AddMessage(true,"Deleting previus used database files from disk...");
			string databaseName = "homebase";
			_utils.DatabaseFilesDelete(databaseName);
			AddMessage(true,"All previus used database files was deleted successfully.");
			cmd.Status = CommandStatus.Executed;			
			TreeViewAddCommand(cmd);					
		}

		/// <summary>
		/// Maps the bool from _utils.DatabaseDetach to the status and a message.
		/// </summary>
		private void	CommandDatabaseDetach(Command cmd)
		{
            string databaseName = "homebase";
            if (_utils.DatabaseDetach("homebase"))
			{
				cmd.Status = CommandStatus.Executed;
				AddMessage(true, databaseName + " is detached.");
			}
			else
			{
				cmd.Status = CommandStatus.ExecuteFailed;
				AddMessage(false, databaseName + " failed to detached.");
			}

			TreeViewAddCommand(cmd);				
		}
		
		/// <summary>
		/// Entry point for the Backup button. It clears the tree and messages, then runs the shared
		/// backup logic. The finally block re-enables the button even when the backup throws
		/// something other than SqlException.
		/// </summary>
		private void CommandButtonDatabaseBackup(Command cmd)
		{
			try
			{
				cmd.Enabled = false;
				treeView1.Nodes.Clear();
				textBoxMessage.Clear();
				_messageText.Remove(0, _messageText.Length);

				CommandDatabaseBackup(cmd);
			}
			finally
			{
				cmd.Enabled = true;
			}
		}

		/// <summary>
		/// Shared backup logic, also run directly by CommandInstall and by the command-line switch.
		/// It stops early when the instance service is missing or not started, then asks for
		/// confirmation and a target folder and has _utils write the backup there.
		/// </summary>
		private void CommandDatabaseBackup(Command cmd)
		{
			// Start the MSSQL$CALVENIA service
			_cmdMgr.Commands["HomeBase.ServiceExists"].Execute();
			if (_cmdMgr.Commands["HomeBase.ServiceExists"].Status == CommandStatus.ExecuteFailed)
			{
				AddMessage(true, "Database is not installed. Can't backup database.");
				return;
			}

			if (_cmdMgr.Commands["HomeBase.ServiceExists"].Status == CommandStatus.Executed)
			{
				_cmdMgr.Commands["HomeBase.ServiceStarted"].Execute();
				if (_cmdMgr.Commands["HomeBase.ServiceStarted"].Status == CommandStatus.ExecuteFailed)
				{
					AddMessage(true, "Could not start CALVENIA SQL instance. Backup operation aborted.");
					return;
				}
			}
			
			// Starts as failed, so a cancelled folder dialog leaves the tree node showing failure.
			cmd.Status = CommandStatus.ExecuteFailed;
			string backupFolder = string.Empty;
			if (DialogResult.Yes == MessageBox.Show(this, "Do you want to backup current database?","Backup", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				try
				{
                    string backupName = "homebase";

                    FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
					folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
					// The dialog opens at the root of the Windows drive: with Windows in
					// C:\Windows, backupFolder is "C:\", and the hint in the catch suggests a
					// folder such as C:\CalveniaDatabaseBackup.
					backupFolder = Directory.GetDirectoryRoot(Environment.GetFolderPath(Environment.SpecialFolder.Windows));
					folderBrowserDialog.SelectedPath = backupFolder;
					if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
					{
						AddMessage(true, "Creating backup...");
                        _utils.DatabaseBackupTo(backupName, folderBrowserDialog.SelectedPath);
                        AddMessage(true, "Backup created in " + folderBrowserDialog.SelectedPath + @"\" + backupName.ToLower() + ".mdf");
						cmd.Status = CommandStatus.Executed;
					}
				}
				catch (SqlException)
				{
					// Only SqlException is caught here. It is reported as Error with advice to
					// pick a folder directly under the drive root. Other exceptions pass up after
					// the finally block.
					AddMessage(true, "Can't backup to this folder." + System.Environment.NewLine + "Please select a folder directly under " + backupFolder + "." +System.Environment.NewLine + "For example " + backupFolder + @"CalveniaDatabaseBackup." + System.Environment.NewLine + "Backup operation failed. Please try again.");
					cmd.Status = CommandStatus.Error ;
				}
				finally
				{
					// Adds a tree node only when the user confirmed the backup. Declining adds
					// just a message.
					TreeViewAddCommand(cmd);
				}
			}
			else
			{
				AddMessage(true, "The user selected to not do a backup.");
			}			
		}

		/// <summary>
		/// Checks the instance service as the backup does, then lets the user pick a folder and has
		/// _utils restore the database from it. The success message shows the folder plus the
		/// lowercased database name with ".mdf".
		/// </summary>
		private void CommandDatabaseRestore(Command cmd)
		{
			// Start the MSSQL$CALVENIA service
			_cmdMgr.Commands["HomeBase.ServiceExists"].Execute();
			if (_cmdMgr.Commands["HomeBase.ServiceExists"].Status == CommandStatus.ExecuteFailed)
			{
				AddMessage(true, "Database is not installed. Can't restore database.");
				return;
			}

			if (_cmdMgr.Commands["HomeBase.ServiceExists"].Status == CommandStatus.Executed)
			{
				_cmdMgr.Commands["HomeBase.ServiceStarted"].Execute();
				if (_cmdMgr.Commands["HomeBase.ServiceStarted"].Status == CommandStatus.ExecuteFailed)
				{
					AddMessage(true, "Could not start CALVENIA SQL instance. Restore operation aborted.");
					return;
				}
			}            

            // Clearing happens after the service checks, so their tree nodes and messages are
            // removed again before the restore itself is shown.
            treeView1.Nodes.Clear();
			textBoxMessage.Clear();
			
			// brugeren skal selv vælge et directory hvor der ligger en .mdf fil med næivnet HomeBase
			_messageText.Remove(0, _messageText.Length);
			cmd.Enabled = false;
			// Starts as failed so that cancelling the dialog still records the restore as not
			// done. The finally block re-enables the button and adds the node in every outcome.
			cmd.Status = CommandStatus.ExecuteFailed;
			try
			{
                string restoreName = "homebase";
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					AddMessage(true, "Restoring the selected database...");
					Application.DoEvents();
                    _utils.DatabaseRestoreFrom(restoreName, folderBrowserDialog.SelectedPath);
                    AddMessage(true, "The backup was restored successfuly from " + folderBrowserDialog.SelectedPath + @"\" + restoreName.ToLower() + ".mdf");
					cmd.Status = CommandStatus.Executed;
				}
				else
				{
					AddMessage(true,  "The user selected to not do a restore.");
				}

			}
			finally
			{
				cmd.Enabled = true;
				TreeViewAddCommand(cmd);
			}
		}

		private void CommandClearGUI(Command cmd)
		{
			treeView1.Nodes.Clear();
			textBoxMessage.Clear();
			_messageText.Remove(0, _messageText.Length);
		}


		private void CommandClose(Command cmd)
		{
			Close();			
		}

 
		/// <summary>
		/// Applies pending schema updates to an existing database. It disables the main buttons,
		/// checks that the instance service exists and is started, reads the database version and
		/// runs IsDatabaseUpToDate, then re-enables the buttons. Status stays Error, with no tree
		/// node, unless both service checks pass.
		/// </summary>
		private void CommandUpdate(Command cmd)
		{
			cmd.Status = CommandStatus.Error;			
			
			Cursor.Current = Cursors.WaitCursor;

			treeView1.Nodes.Clear();
			textBoxMessage.Clear();
			_messageText.Remove(0, _messageText.Length);
			cmd.Enabled = false;
			// These are disabled so that no other operation can start while DoEvents pumps
			// messages during the checks and scripts.
			_cmdMgr.Commands.Manager.Commands["HomeBase.Install"].Enabled = false;
			_cmdMgr.Commands.Manager.Commands["HomeBase.ButtonDatabaseBackup"].Enabled = false;
			_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseRestore"].Enabled = false;
			_cmdMgr.Commands.Manager.Commands["HomeBase.Close"].Enabled = false;

			// Start the MSSQL$CALVENIA service
			_cmdMgr.Commands["HomeBase.ServiceExists"].Execute();
			if (_cmdMgr.Commands["HomeBase.ServiceExists"].Status == CommandStatus.ExecuteFailed)
			{
				AddMessage(true, "Database is not installed. Can't update the database, please press \"Install\".");
			}

			if (_cmdMgr.Commands["HomeBase.ServiceExists"].Status == CommandStatus.Executed)
			{
				_cmdMgr.Commands["HomeBase.ServiceStarted"].Execute();
				if (_cmdMgr.Commands["HomeBase.ServiceStarted"].Status == CommandStatus.ExecuteFailed)
				{
					AddMessage(true, "Could not start CALVENIA SQL instance. Update operation aborted.");
				}
			}
            // ServiceStarted is only read when ServiceExists succeeded, and in that case it was
            // just run above, so its status is current.
            if (_cmdMgr.Commands["HomeBase.ServiceExists"].Status == CommandStatus.Executed && _cmdMgr.Commands["HomeBase.ServiceStarted"].Status == CommandStatus.Executed)
			{
				_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseVersion"].Execute();
				// The DatabaseVersion command must run first, because IsDatabaseUpToDate reads the
				// _databaseVersion field that it sets.
				IsDatabaseUpToDate(_databaseVersion);

                cmd.Status = CommandStatus.Executed;
                Cursor.Current = Cursors.Default;

				TreeViewAddCommand(cmd);
			    AddMessage(true, "Update is done.");
            }
            // These lines sit outside any try/finally, so they run only when nothing above threw.
            _cmdMgr.Commands.Manager.Commands["HomeBase.ButtonDatabaseBackup"].Enabled = true;
            _cmdMgr.Commands.Manager.Commands["HomeBase.Install"].Enabled = true;
            _cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseRestore"].Enabled = true;
            _cmdMgr.Commands.Manager.Commands["HomeBase.Close"].Enabled = true;
            cmd.Enabled = true;
            
		}
		
		private bool IsDatabaseUpToDate(Version databaseVersion)
		{
            // && short-circuits, so the patch runs only when the check reports it is not applied
            // yet. The message is shown only when the patch call returns true.
            if (!_utils.DataBaseCheckIsPatched_1_0_67_to_1_0_68() && _utils.DataBaseDoPatch_1_0_67_to_1_0_68())
            {
                AddMessage(true, "Patch was applied for changes done in Homebase version 1.0.68.");
            }

            if (_databaseVersion >= new Version(6, 1, 0, 0))
            {
                AddMessage(true, "The database is up to date.");
                return true;
            }

            if (_databaseVersion == new Version(1, 0, 0, 0))
            {
                AddMessage(true, "Updating database to version 2.0.0.0");
                _utils.DatabaseRunSqlScript("Update-1-2.sql");
                AddMessage(true, "Done updating database to version 2.0.0.0");
                _databaseVersion = new Version(2, 0, 0, 0);
            }

            if (_databaseVersion == new Version(2, 0, 0, 0))
            {
                AddMessage(true, "Updating database to version 3.0.0.0");
                _utils.DatabaseRunSqlScript("Update-2-3.sql");
                AddMessage(true, "Done updating database to version 3.0.0.0");
                _databaseVersion = new Version(3, 0, 0, 0);
            }

            if (_databaseVersion == new Version(3, 0, 0, 0))
            {
                AddMessage(true, "Updating database to version 4.0.0.0");
                _utils.DatabaseRunSqlScript("Update-3-4.sql");
                AddMessage(true, "Done updating database to version 4.0.0.0");
                _databaseVersion = new Version(4, 0, 0, 0);
            }

            if (_databaseVersion == new Version(4, 0, 0, 0))
            {
                AddMessage(true, "Updating database to version 4.1.0.0");
                _utils.DatabaseRunSqlScript("Fix-4.sql");
                AddMessage(true, "Done updating database to version 4.1.0.0");
                _databaseVersion = new Version(4, 1, 0, 0);
            }

            if (_databaseVersion == new Version(4, 1, 0, 0))
            {
                AddMessage(true, "Updating database to version 5.0.0.0");
                _utils.DatabaseRunSqlScript("Update-4-5.sql");
                AddMessage(true, "Done updating database to version 5.0.0.0");
                _databaseVersion = new Version(5, 0, 0, 0);
            }
            if (_databaseVersion == new Version(5, 0, 0, 0))
            {
                AddMessage(true, "Updating database to version 6.0.0.0");
                _utils.DatabaseRunSqlScript("Update-5-6.sql");
                AddMessage(true, "Done updating database to version 6.0.0.0");
                _databaseVersion = new Version(6, 0, 0, 0);
            }
            if (_databaseVersion == new Version(6, 0, 0, 0))
            {
                AddMessage(true, "Updating database to version 6.1.0.0");
                _utils.DatabaseRunSqlScript("Update-6-1.sql");
                AddMessage(true, "Done updating database to version 6.1.0.0");
                _databaseVersion = new Version(6, 1, 0, 0);
            }
		    // Every path returns true, so callers that test the result always take the true
		    // branch.
		    return true;
		}
		
		/// <summary>
		/// Performs the full install. It checks admin rights, installs the framework and SQL Server
		/// when the instance service is missing, and offers a reboot when one is needed. With the
		/// service running, it backs up and recreates the database, or attaches existing files,
		/// then applies updates and adds the client user. The finally block re-enables the buttons
		/// and logs the outcome on every path, including the early returns.
		/// </summary>
		private void CommandInstall(Command cmd)
		{
			_doReboot = false;
			// Stays Error unless the run reaches the end or the user declines to recreate an
			// installed database.
			cmd.Status = CommandStatus.Error;			
			
			Cursor.Current = Cursors.WaitCursor;

			treeView1.Nodes.Clear();
			textBoxMessage.Clear();
			_messageText.Remove(0, _messageText.Length);
			AddMessage(true, "Installer started...");
			cmd.Enabled = false;
			_cmdMgr.Commands.Manager.Commands["HomeBase.ButtonDatabaseBackup"].Enabled = false;
			_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseRestore"].Enabled = false;
			_cmdMgr.Commands.Manager.Commands["HomeBase.Close"].Enabled = false;
			_cmdMgr.Commands.Manager.Commands["HomeBase.Update"].Enabled = false;


			try
			{
				// Nothing below runs unless this check succeeds. The finally block still
				// re-enables the buttons and reports the outcome.
				_cmdMgr.Commands.Manager.Commands["HomeBase.IsUserAdministrator"].Execute();
                if (_cmdMgr.Commands.Manager.Commands["HomeBase.IsUserAdministrator"].Status == CommandStatus.Executed)
				{
					// Only install if MSSQL$CALVENIA is not found
					_cmdMgr.Commands["HomeBase.ServiceExists"].Execute();
					// Both checks run before the condition below because it reads both of their
					// statuses. The OS check can also disable Install on failure.
					_cmdMgr.Commands["HomeBase.CheckOSSqlServer2014"].Execute();
                    // SQL Server is installed only when the OS check passed and the CALVENIA
                    // service does not exist yet. An existing instance skips straight to the
                    // database steps below.
                    if ((_cmdMgr.Commands["HomeBase.CheckOSSqlServer2014"].Status == CommandStatus.Executed) &&
                        (_cmdMgr.Commands.Manager.Commands["HomeBase.ServiceExists"].Status == CommandStatus.ExecuteFailed))
					{
                            // The framework installer runs only when the check fails. If it
                            // succeeds without asking for a restart, the check's status is set to
                            // Executed by hand so that the next condition passes without running
                            // the check again.
                            _cmdMgr.Commands[checkFramework4].Execute();
                            if (_cmdMgr.Commands[checkFramework4].Status == CommandStatus.ExecuteFailed)
                        {
                            _cmdMgr.Commands[installFramework4].Execute();
                            if (_cmdMgr.Commands[installFramework4].Status == CommandStatus.Executed && !_doReboot)
                            {
                                _cmdMgr.Commands[checkFramework4].Status = CommandStatus.Executed;
                            }
                        }

                        // SQL Server setup is skipped while a restart is pending, so it does not
                        // run on top of a framework install that is not yet complete.
                        if (_cmdMgr.Commands[checkFramework4].Status == CommandStatus.Executed && _doReboot == false)
                        {
                            _cmdMgr.Commands.Manager.Commands["HomeBase.StartMSDEInstaller"].Execute();
                            if (_cmdMgr.Commands.Manager.Commands["HomeBase.StartMSDEInstaller"].Status == CommandStatus.Executed)
                            {
                                // Runs only after the SQL Server installer returned Executed, that
                                // is, exit code 0.
                                _utils.UpdateServerPath("HOMEBASE");
                            }
                        }
					}

					// Declining the reboot still leaves _doReboot true, so the database steps
					// below are skipped in this run too.
					if ( _doReboot)
					{
						if(System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(this, "The installation need to reboot your computer." + Environment.NewLine +
							"Do you want to reboot now?", 
							"Reboot",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question,
							MessageBoxDefaultButton.Button1))
						{
							_cmdMgr.Commands.Manager.Commands["HomeBase.RebootComputer"].Execute();
						}
					}

					// Runs the check again when it failed before, because the SQL Server install
					// above may have created the service since then.
					if (_cmdMgr.Commands["HomeBase.ServiceExists"].Status != CommandStatus.Executed)
					{
						_cmdMgr.Commands.Manager.Commands["HomeBase.ServiceExists"].Execute();
					}

					// All database work needs the service to exist, no pending restart and the
					// service to be started.
					if ( (_cmdMgr.Commands.Manager.Commands["HomeBase.ServiceExists"].Status == CommandStatus.Executed) && (_doReboot == false))
					{
						_cmdMgr.Commands.Manager.Commands["HomeBase.ServiceStarted"].Execute();
						if (_cmdMgr.Commands.Manager.Commands["HomeBase.ServiceStarted"].Status == CommandStatus.Executed)
						{
							// The version message is informational only; nothing below reads
							// _MSDEVersion.
							_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseMSDEVersion"].Execute();

							_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseFilesExists"].Execute();
							_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseIsInstalled"].Execute();
						
							// Files on disk that the server does not list are attached first, so
							// that their version can be read and updated before the backup and
							// recreation.
							if (_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseFilesExists"].Status == CommandStatus.Executed && _cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseIsInstalled"].Status == CommandStatus.ExecuteFailed)
							{
								// attach database;
								_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseAttatch"].Execute();
								_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseVersion"].Execute();
								if (IsDatabaseUpToDate(_databaseVersion))
								{	
									if (_forceNewInstallation == false)
									{
										if (DialogResult.No == MessageBox.Show(this, "This computer got the latest database installed. " + System.Environment.NewLine + "Are you sure you want to recreate the database?","Warning" ,MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
										{
											// Declining leaves Status at Error. The finally block
											// still runs and logs it.
											return;
										}
									}
								}
								// The /F switch skips the backup as well as the confirmation
								// prompt.
								if (_forceNewInstallation == false)
								{
									_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseBackup"].Execute();
								}
							}
							else if (_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseFilesExists"].Status == CommandStatus.Executed && _cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseIsInstalled"].Status == CommandStatus.Executed)
							{
								// Same path as the attach branch for a database that is already
								// listed on the server. Here declining records Executed, because
								// the existing database is kept as is.
								_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseVersion"].Execute();
								if (IsDatabaseUpToDate(_databaseVersion))
								{
									if (_forceNewInstallation == false)
									{
										if (DialogResult.No == MessageBox.Show(this, "This computer got the latest database installed." + System.Environment.NewLine + "Are you sure you want to recreate the database?","Warning" ,MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
										{
											cmd.Status = CommandStatus.Executed;
											return;
										}	
									}
								}
								if (_forceNewInstallation == false)
								{
									_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseBackup"].Execute();
								}
							}
							// Create a new database
							_cmdMgr.Commands.Manager.Commands["HomeBase.CreateDatabase"].Execute();
							_cmdMgr.Commands.Manager.Commands["HomeBase.CreateDefaultDataInDatabase"].Execute();
							// The version is read again after the create scripts so that the
							// update chain starts from whatever version Install.sql and
							// Default.sql recorded.
							_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseVersion"].Execute();
							IsDatabaseUpToDate(_databaseVersion);
						
							// Read a third time so that the tree shows the version reached after
							// the update chain.
							_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseVersion"].Execute();
							_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseAddUser"].Execute();

							// Reached only after the create, update and add-user commands have
							// run.
							cmd.Status = CommandStatus.Executed;
						}
					}
				}
			}
			finally
			{
				// Runs on every path out of the try, including the early returns. Install itself
				// is enabled through cmd, which is this command.
				_cmdMgr.Commands.Manager.Commands["HomeBase.ButtonDatabaseBackup"].Enabled = true;
				_cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseRestore"].Enabled = true;
				_cmdMgr.Commands.Manager.Commands["HomeBase.Close"].Enabled = true;
				_cmdMgr.Commands.Manager.Commands["HomeBase.Update"].Enabled = true;

				cmd.Enabled = true;

				Cursor.Current = Cursors.Default;
				// The node shows Error, Executed or the status left by an early return.
				TreeViewAddCommand(cmd);
				AddMessage(true, "Installer is done.");
			}
		}

		public void CommandUninstall(Command cmd)
		{
		}
		#endregion
		#region Constructors and initializeComponent functions

		// The main entry point for the application.
		[STAThread]
		static int  Main(string[] Args)
		{
			// An auto-flushing writer keeps console output from being buffered until the process
			// exits.
			Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) {AutoFlush=true});   
			// Each switch is accepted in its long form or its one-letter form, and more than one
			// flag can be set at once. FormMain_Activated runs only one operation, in the order
			// install, backup, restore.
			Arguments CommandLine=new Arguments(Args);
			if((CommandLine["install"] != null) || (CommandLine["I"] != null))
			{
				_startInstaller=true;
			}
			if((CommandLine["backup"] != null) || (CommandLine["B"] != null))
			{
				_startbackup=true;
			}
			if((CommandLine["restore"] != null) || (CommandLine["R"] != null))
			{
				_startRestore=true;
			}
			if((CommandLine["force"] != null) || (CommandLine["F"] != null))
			{
				_forceNewInstallation=true;
			}

			// A bare "I" as the first argument also starts the installer, in addition to the forms
			// recognised by Arguments.
			if (Args.Length != 0 && Args[0] == "I")
			{
				_startInstaller=true;
			}

			// Help is shown before the form exists and the process returns 0 without running
			// anything.
			if (CommandLine["?"] != null)
			{
				MessageBox.Show("/I [Install]\n/B [backup]\n/R [restore]\n/F [force]\n");
				return 0;
			}
						
			// Unhandled exceptions on the UI thread go to CustomExceptionHandler instead of the
			// default dialog. Handlers that throw on purpose rely on this, for example
			// CommandHandlerExit and the installers.
			Application.ThreadException += new ThreadExceptionEventHandler(new CustomExceptionHandler().OnThreadException);

			Application.Run(new FormMain());
			
			return(0);
		}

		/// <summary>
		/// Reports unhandled UI-thread exceptions as messages and Error nodes. Any exception raised
		/// while reporting is swallowed, so reporting cannot throw again.
		/// </summary>
		internal class CustomExceptionHandler
		{
			public void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
			{
				try
				{
					// Only the message is reported. AddError does nothing until the form's
					// constructor has set _formMain.
					FormMain.AddError(t.Exception.Message);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Builds the controls, registers every command under its key, binds the buttons and
		/// chooses a connection string. It then sets the intro text and changes the branding when
		/// the marker file described below exists.
		/// </summary>
		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			labelVersion.Text = "Version " + Application.ProductVersion;
			
			_cmdMgr = new CommandManager();
			_utils = new Utils();

			// The string keys registered here are the ones the handlers use to look commands up.
			// Renaming a key means changing every lookup by hand; only the two framework keys are
			// shared through constants.
			_cmdMgr.Commands.Add(new Command(
				"HomeBase.Exit",
				new Command.ExecuteHandler(CommandHandlerExit),
				null,
				"&Exit"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.Install",
				new Command.ExecuteHandler(CommandInstall),
				null,
				"Database installed"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.Uninstall",
				new Command.ExecuteHandler(CommandUninstall),
				null,
				"&Uninstall"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.Update",
				new Command.ExecuteHandler(CommandUpdate),
				null,
				"Update"));

			// Clears the tree before any check runs, so the only nodes left are the ones added
			// from here on.
			treeView1.Nodes.Clear(); // clean from init message
			_cmdMgr.Commands.Add(new Command(
				"HomeBase.IsUserAdministrator",
				new Command.ExecuteHandler(CommandIsUserAdministrator),
				null,
				"Checked if user is administrator"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.ServiceExists",
				new Command.ExecuteHandler(CommandServiceExists),
				null,
				"Checked if service exists"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.ServiceStarted",
				new Command.ExecuteHandler(CommandServiceStarted),
				null,
				"Checked if service is started"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseIsInstalled",
				new Command.ExecuteHandler(CommandDatabaseIsInstalled),
				null,
				"Checked if database is installed"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseVersion",
				new Command.ExecuteHandler(CommandDatabaseModuleVersion),
				null,
				"Checked database version"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseFilesExists",
				new Command.ExecuteHandler(CommandDatabaseFilesExists),
				null,
				"Checked if database files exist"));
			
			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseMSDEIsInstalled",
				new Command.ExecuteHandler(CommandMSDEIsInstalled),
				null,
				"Checked if MSSQL is installed"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseMSDEVersion",
				new Command.ExecuteHandler(CommandMSDEVersion),
				null,
				"Checked MSSQL version"));

			
			_cmdMgr.Commands.Add(new Command(
				"HomeBase.StartMSDEInstaller",
				new Command.ExecuteHandler(CommandStartMSDEInstaller),
				null,
				"Installed MSDE"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.CreateDatabase",
				new Command.ExecuteHandler(CommandCreateDatabase),
				null,
				"Created database"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.CreateDefaultDataInDatabase",
				new Command.ExecuteHandler(CommandCreateDefaultDataInDatabase),
				null,
				"Created default data"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.RebootComputer",
				new Command.ExecuteHandler(CommandRebootComputer),
				null,
				"Reboot computer"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.UninstallMSDE",
				new Command.ExecuteHandler(CommandUninstallMSDE),
				null,
				"Uninstall database"));


			_cmdMgr.Commands.Add(new Command(
				"HomeBase.CommandGrantAccessToCurrentUser",
				new Command.ExecuteHandler(CommandGrantAccessToCurrentUser),
				null,
				"Granted access to the database"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DeleteDatabaseFiles",
				new Command.ExecuteHandler(CommandDatabaseFilesDelete),
				null,
				"Deleted database files"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseAttatch",
				new Command.ExecuteHandler(CommandDatabaseAttatch),
				null,
				"Attached database files to SQL server"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseDetach",
				new Command.ExecuteHandler(CommandDatabaseDetach),
				null,
				"Detach database files from SQL server"));

			
			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseBackup",
				new Command.ExecuteHandler(CommandDatabaseBackup),
				null,
				"Backup current database"));
			
			_cmdMgr.Commands.Add(new Command(
				"HomeBase.ButtonDatabaseBackup",
				new Command.ExecuteHandler(CommandButtonDatabaseBackup),
				null,
				"Backup current database"));

			
			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseRestore",
				new Command.ExecuteHandler(CommandDatabaseRestore),
				null,
				"Restore database"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.ClearGUI",
				new Command.ExecuteHandler(CommandClearGUI),
				null,
				"Clear"));
			
			_cmdMgr.Commands.Add(new Command(
				"HomeBase.Close",
				new Command.ExecuteHandler(CommandClose),
				null,
				"Close"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.DatabaseAddUser",
				new Command.ExecuteHandler(CommandDatabaseAddUser),
				null,
				"Added User"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.PasswordUsage",
				new Command.ExecuteHandler(CommandCheckPassword),
				null,
				"Checking password"));

            _cmdMgr.Commands.Add(new Command(
                "HomeBase.CheckOSSqlServer2014",
                new Command.ExecuteHandler(CommandCheckOSqlServer2014),
                null,
                "Check compatibility"));

            _cmdMgr.Commands.Add(new Command(
                "HomeBase.ChecMSSQLCalvenia",
                new Command.ExecuteHandler(CommandCheckCALVENIAInstance),
                null,
                "CALVENIA service exist"));

            _cmdMgr.Commands.Add(new Command(
                checkFramework4,
                new Command.ExecuteHandler(CommandCheckFramework4),
                null,
                "Check for .NET Framework 4"));

            _cmdMgr.Commands.Add(new Command(
                installFramework4,
                new Command.ExecuteHandler(CommandInstallFramework4),
                null,
                ".NET Framework 4 installed"));

            _cmdMgr.Commands.Add(new Command(
                "HomeBase.CheckIfDatabaseServerIsUpToDate",
                new Command.ExecuteHandler(CommandCheckIfDatabaseServerIsUpToDate),
                null,
                "Checked database server version"));

			_cmdMgr.Commands.Add(new Command(
				"HomeBase.UpgradeToMSSQL2005",
				new Command.ExecuteHandler(CommandUpgradeMSDE2000ToMSSQLExpress),
				null,
				"Upgraded MSDE 2000 To MSSQL 2005"));




			// Links each button to the command it triggers. The handlers toggle the command's
			// Enabled flag to disable the button while an operation runs.
			_cmdMgr.Commands["HomeBase.Install"].CommandInstances.Add(new object[] {buttonInstall});
			_cmdMgr.Commands["HomeBase.Update"].CommandInstances.Add(new object[] {buttonUpdate});
			_cmdMgr.Commands["HomeBase.ButtonDatabaseBackup"].CommandInstances.Add(new object[] {buttonBackup});
			_cmdMgr.Commands["HomeBase.DatabaseRestore"].CommandInstances.Add(new object[] {buttonRestore});
			_cmdMgr.Commands["HomeBase.Close"].CommandInstances.Add(new object[] {buttonClose});

			// Set before PasswordUsage runs, so any error raised during that check can already
			// reach the form through AddError.
			_formMain = this;

            // This runs ServiceExists, which adds a tree node and a message. The intro text below
            // is then written straight to the box and replaces that message on screen, but
            // _messageText keeps it until an operation clears the buffer.
            _cmdMgr.Commands["HomeBase.PasswordUsage"].Execute();    

			// The file is looked up in the current working directory. If it exists, the form drops
			// the CALVENIA logo, icon and title.
			if (File.Exists("AlroVan.txt"))
			{
				// AlroVan version.
				pictureBox1.Visible = false;
				// When the marker file exists in the working directory, the logo, icon and window
				// title are hidden and the heading becomes generic.
				label1.Text = "Database manager";
				this.ShowIcon = false;
				this.Text = "";
				textBoxMessage.Text = "Press button \"Install\" to install the Database for alignment system."  + System.Environment.NewLine + 
					"If you want to backup your database, press \"Backup\" " + System.Environment.NewLine +
					"If you want to restore an old database, press \"Restore" + System.Environment.NewLine +
					"If you want to update an old database, press \"Update" ;
			}
			else
			{
				// Normal version
				textBoxMessage.Text = "Press button \"Install\" to install the Database for CALVENIA alignment systems."  + System.Environment.NewLine + 
					"If you want to backup your database, press \"Backup\" " + System.Environment.NewLine +
					"If you want to restore an old database, press \"Restore" + System.Environment.NewLine +
					"If you want to update an old database, press \"Update" ;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on explicit disposal, then lets the base class
			// release the form.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		

		/// <summary>
		/// Builds the layout. The bottom panel holds the five buttons. The fill area has the tree
		/// on the left and the read-only message box on the right, split by a splitter, with a
		/// header panel on top. The tree uses imageList1, whose four images match the status
		/// indexes 0 to 3, and Activated and Load are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonUpdate = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonRestore = new System.Windows.Forms.Button();
			this.buttonBackup = new System.Windows.Forms.Button();
			this.buttonInstall = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.textBoxMessage = new System.Windows.Forms.TextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.panel5 = new System.Windows.Forms.Panel();
			this.labelVersion = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonUpdate);
			this.panel1.Controls.Add(this.buttonClose);
			this.panel1.Controls.Add(this.buttonRestore);
			this.panel1.Controls.Add(this.buttonBackup);
			this.panel1.Controls.Add(this.buttonInstall);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 501);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(853, 46);
			this.panel1.TabIndex = 2;
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonUpdate.Location = new System.Drawing.Point(476, 9);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(115, 28);
			this.buttonUpdate.TabIndex = 5;
			this.buttonUpdate.Text = "Update";
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(725, 9);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(116, 28);
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "&Close";
			// 
			// buttonRestore
			// 
			this.buttonRestore.Location = new System.Drawing.Point(134, 9);
			this.buttonRestore.Name = "buttonRestore";
			this.buttonRestore.Size = new System.Drawing.Size(116, 28);
			this.buttonRestore.TabIndex = 3;
			this.buttonRestore.Text = "Restore";
			// 
			// buttonBackup
			// 
			this.buttonBackup.Location = new System.Drawing.Point(10, 9);
			this.buttonBackup.Name = "buttonBackup";
			this.buttonBackup.Size = new System.Drawing.Size(115, 28);
			this.buttonBackup.TabIndex = 2;
			this.buttonBackup.Text = "Backup";
			// 
			// buttonInstall
			// 
			this.buttonInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonInstall.Location = new System.Drawing.Point(601, 9);
			this.buttonInstall.Name = "buttonInstall";
			this.buttonInstall.Size = new System.Drawing.Size(115, 28);
			this.buttonInstall.TabIndex = 1;
			this.buttonInstall.Text = "Install";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.panel5);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(853, 501);
			this.panel2.TabIndex = 3;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 55);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(8);
			this.panel3.Size = new System.Drawing.Size(853, 446);
			this.panel3.TabIndex = 5;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.textBoxMessage);
			this.panel4.Controls.Add(this.splitter1);
			this.panel4.Controls.Add(this.treeView1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(8, 8);
			this.panel4.Name = "panel4";
			this.panel4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.panel4.Size = new System.Drawing.Size(837, 430);
			this.panel4.TabIndex = 5;
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.AcceptsReturn = true;
			this.textBoxMessage.AcceptsTab = true;
			this.textBoxMessage.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxMessage.Location = new System.Drawing.Point(326, 0);
			this.textBoxMessage.Multiline = true;
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.ReadOnly = true;
			this.textBoxMessage.Size = new System.Drawing.Size(511, 426);
			this.textBoxMessage.TabIndex = 7;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(317, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(9, 426);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// treeView1
			// 
			this.treeView1.CheckBoxes = true;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 1;
			this.treeView1.ShowPlusMinus = false;
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(317, 426);
			this.treeView1.TabIndex = 5;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.White;
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.Add(this.labelVersion);
			this.panel5.Controls.Add(this.pictureBox1);
			this.panel5.Controls.Add(this.label1);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(853, 55);
			this.panel5.TabIndex = 6;
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(355, 18);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(154, 19);
			this.labelVersion.TabIndex = 7;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(793, 9);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(10, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(336, 28);
			this.label1.TabIndex = 6;
			this.label1.Text = "CALVENIA Database Manager";
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(853, 547);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.Text = "CALVENIA database setup";
			this.Activated += new System.EventHandler(this.FormMain_Activated);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region message functions
		/// <summary>
		/// Static so that CustomExceptionHandler can report without holding a form reference. It
		/// writes the message and adds an Error node with no Command attached.
		/// </summary>
		private static void  AddError(string message)
		{
			if (_formMain != null)
			{
				_formMain.AddMessage(false, message);
				_formMain.TreeViewAddCommand(CommandStatus.Error, message);
			}
		}
		/// <summary>
		/// The text box is null only before InitializeComponent, so early messages are dropped
		/// rather than throwing.
		/// </summary>
		public void AddMessage(bool status, string message)
		{
			if (textBoxMessage != null)
			{
				// This will add a new line to the messages. The status is not used yet
				_messageText.Append(message + System.Environment.NewLine);
				// The whole buffer is reassigned on every call, so the box always shows the full
				// log since the last clear.
				textBoxMessage.Text = _messageText.ToString();
			}
		}
		#endregion
		#region userinterface eventhandlers
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{

		}

		private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// we will always cancel this so we can't select the nodes
			e.Cancel = true;
		}

		private void FormMain_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Static, so the guard covers the whole process: the command-line operation runs on the
		/// first activation only, not each time the window regains focus.
		/// </summary>
		private static bool activatedBefore = false;
		/// <summary>
		/// Runs the operation chosen on the command line once the form is shown. DoEvents first
		/// lets the form paint before a long install starts.
		/// </summary>
		private void FormMain_Activated(object sender, System.EventArgs e)
		{
			// Check if firsttime of we have another event from windows 
			if (activatedBefore != false)
			{
				return;
			}

			activatedBefore = true;
			Application.DoEvents();

			// Each flag is cleared before its command runs, so a nested activation during the
			// operation cannot start it a second time.
			if (FormMain._startInstaller)
			{
				FormMain._startInstaller = false;
				this._cmdMgr.Commands.Manager.Commands["HomeBase.Install"].Execute();
			}
			else if(FormMain._startbackup)
			{
				FormMain._startbackup = false;				
				// Runs the shared backup logic directly rather than the Backup button command, so
				// the tree and messages are not cleared first.
				this._cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseBackup"].Execute();
			}
			else if(_startRestore)
			{
				_startRestore = false;
				this._cmdMgr.Commands.Manager.Commands["HomeBase.DatabaseRestore"].Execute();
			}

		}

		#endregion
    }
}
