/*
 * Loads an assembly file into a held AppDomain and creates, in that domain, an instance of each
 * class that is assignable to the given plugin interface. The domain is the current one unless it
 * is replaced through Domain. LoadAssembly first calls Unload, which drops this object from the
 * owning PluginManager's list; the manager adds it back after the load returns. Errors from the
 * load and from each instance creation are swallowed, so a failed load leaves Plugins empty.
 */
using System;
using System.IO;
using System.Reflection;

namespace CALVENIA.Plugins
{
	/// <summary>
	/// PluginDomain creates one and hands it a separate domain through Domain, so the plugins
	/// are created in that domain.
	/// </summary>
	[Serializable]
	internal class PluginAssembly : IPluginAssembly
	{
		#region Local Field(s)

		/// <summary>
		/// Unload calls back into this owner to remove the object from its assembly list.
		/// </summary>
		private readonly PluginManager _pluginManager;
		private					Assembly			_assembly;
		private					string				_assemblyPath;
		private					AppDomain			_domain;
		private readonly		PluginCollection	_plugins;
		private					bool				_useShadowCopy;		
		#endregion

		#region Public Constructor(s)

		public PluginAssembly(PluginManager manager)
		{
			_pluginManager	= manager;
			_assemblyPath	= "";
			_plugins		= new PluginCollection();
			_domain			= AppDomain.CurrentDomain;
		}
		#endregion

		#region Local Variable(s)

		readonly AppDomainSetup _domainSetup = new AppDomainSetup();		

		#endregion

		#region IPluginAssembly Members

		public event FileSystemEventHandler AssemblyFileChanged;

		public void Dispose()
		{
			Unload();
		}

		public void LoadAssembly(string AssemblyFile, Type PluginInterfaceType)
		{
			// Clears any earlier load first, so each object holds plugins from one file at a time.
			Unload();

			//  jump out if the assembly file is not there
			if(!System.IO.File.Exists(AssemblyFile)) throw new System.IO.FileNotFoundException("Assembly not found: " + AssemblyFile, AssemblyFile);
			
			this._assemblyPath = AssemblyFile;
			// For example, "C:\p\Foo.dll" gives "Foo". PluginManager.LoadFromFile overwrites this
			// name afterwards.
			this.FriendlyName = System.IO.Path.GetFileNameWithoutExtension(AssemblyFile);

			// The name, base and probing path are filled in only when ApplicationName is null or
			// empty. They use the folder of the executing plugin library.
			if( (_domain.SetupInformation.ApplicationName!=null && _domain.SetupInformation.ApplicationName.Length == 0) || _domain.SetupInformation.ApplicationName == null)
			{
				_domain.SetupInformation.ApplicationName = @"CALVENIA.Plugins";
				_domain.SetupInformation.ApplicationBase = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				_domain.SetupInformation.PrivateBinPath = _domain.SetupInformation.ApplicationBase;
			}			
			// Read only at this point, so ShadowCopy must be set before LoadAssembly is called.
			if(_useShadowCopy)
			{
				_domainSetup.ShadowCopyDirectories = System.IO.Path.GetDirectoryName(AssemblyFile);
				_domain.SetShadowCopyFiles();
				_domain.SetShadowCopyPath(_domainSetup.ShadowCopyDirectories);
			}
			_domainSetup.PrivateBinPath = System.IO.Path.GetDirectoryName(AssemblyFile);
			_domain.AppendPrivatePath(_domainSetup.PrivateBinPath);
			
			try
			{
				// Only the simple name is passed, for example "Foo", so the load relies on the
				// probing paths set above to resolve the file.
				_assembly = _domain.Load(System.IO.Path.GetFileNameWithoutExtension(AssemblyFile));
				foreach(Type type in _assembly.GetTypes())
				{
					// IsClass also admits abstract classes and classes without a usable
					// constructor. Creating those throws, and the empty catch skips them so the
					// remaining types are still tried.
					if((type.IsClass == true)  && (PluginInterfaceType.IsAssignableFrom(type) == true))
					{					
						try
						{
							object plugin =  _domain.CreateInstanceFromAndUnwrap(AssemblyFile, type.ToString());

							_plugins.Add(plugin);
						}
						catch
						{}
					}
				}				
			}
			catch(Exception)
			{
			}				
			
		}

		public void Unload()
		{
			_pluginManager.RemoveAssemblyFromList(this);

			//  if the plugin is loaded then unload it
            if (_plugins != null)
			{
				this._assembly = null;				
				// Clear disposes each plugin that implements IDisposable. Dropping _assembly only
				// releases the reference; the assembly stays in the domain until the domain itself
				// is unloaded.
				_plugins.Clear();
				this._assemblyPath = "";
			}
		}

		private void Watcher_FileChanged(object sender, FileSystemEventArgs e)
		{
			AssemblyFileChanged?.Invoke(this, e);
		}

		#endregion

		#region Public Properties

		public string AssemblyFile
		{ get { return this._assemblyPath; } }

		public string AssemblyLocation
		{
			get
			{
				// Empty until a load succeeds, and again after Unload.
				if(this._assembly == null)
					return "";
				else
					return this._assembly.Location;
			}
		}

		public AppDomain Domain
		{
			get{ return this._domain; }
			// Unloads before switching, so plugins created in the old domain do not remain listed
			// under the new one. PluginDomain sets this before calling LoadAssembly.
			set
			{ 
				// if we are changing domains, be sure to unload
				// any existing assembly that is loaded and set
				// the new domain
				this.Unload();
			
				this._domain = value;
			}
		}

		public string FriendlyName { get; set; }

		public PluginCollection Plugins
		{
			get{ return this._plugins; }
		}

		public bool ShadowCopy
		{ 
			get{ return _useShadowCopy; }
			set{ _useShadowCopy = value; }
		}
		#endregion
	}
}
