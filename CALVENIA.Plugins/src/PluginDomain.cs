using System;
using System.Reflection;
using System.Security.Policy;

namespace CALVENIA.Plugins
{	
	internal class PluginDomain : IPluginAssembly 
	{
		#region Local Field(s)

		private readonly PluginManager	_pluginManager;
		private PluginAssembly		_assembly;
		private System.AppDomain	_domain;
		#endregion

		#region Public Constructor(s)
		public PluginDomain(PluginManager manager)
		{
			_pluginManager = manager;
		}
		#endregion

		#region IPluginAssembly Members

		public event System.IO.FileSystemEventHandler AssemblyFileChanged;

		void Assembly_AssemblyFileChanged(object sender, System.IO.FileSystemEventArgs e)
		{
			AssemblyFileChanged?.Invoke(this, e);
		}

		public void Dispose()
		{
			Unload();
		}

		public void LoadAssembly(string assemblyFile, Type pluginInterfaceType)
		{
			// The file check comes before Unload, so a missing file leaves any earlier domain
			// loaded.
			if(!System.IO.File.Exists(assemblyFile)) throw new System.IO.FileNotFoundException("Assembly not found: " + assemblyFile, assemblyFile);
			Unload();

			// set up the app domain
			AppDomainSetup setup	= new AppDomainSetup
			{                                
				ApplicationName = "CALVENIA.Plugins",
				ApplicationBase = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetCallingAssembly().Location)
			};
            // Private probing points at the folder of the calling assembly.
            setup.PrivateBinPath	= setup.ApplicationBase;
			setup.PrivateBinPathProbe = setup.ApplicationBase;

			// create a new unique domain to be loaded into			
			Guid uniqueIdentifier = Guid.NewGuid();
			// The dashes are removed from a fresh GUID to give each domain a name that never
			// clashes, for example "PluginManager.3f2a...".
			string uniqueName = "PluginManager." + uniqueIdentifier.ToString().Replace("-","");

			// the assemblies are self contained no special evidence needed
			Evidence evidence = System.AppDomain.CurrentDomain.Evidence;

			// create the domain
			_domain = System.AppDomain.CreateDomain(uniqueName, evidence, setup);
			// The PluginAssembly stays here and is given the new domain below, so the plugin
			// assembly is loaded and its plugins are created in that domain.
			_assembly = new PluginAssembly(_pluginManager);
			
			// set the domain and shadow copy values
			_assembly.Domain = this._domain;
			_assembly.ShadowCopy = this.ShadowCopy;
			
			//  load the assembly
			_assembly.LoadAssembly(assemblyFile, pluginInterfaceType);            			
			_assembly.AssemblyFileChanged +=new System.IO.FileSystemEventHandler(Assembly_AssemblyFileChanged);
		}        

		public void Unload()
		{
			_pluginManager.RemoveAssemblyFromList(this);
			if (_domain != null)
			{
				//  make sure the assembly is unloaded first
				this._assembly.Unload();

				AppDomain.Unload(_domain);
				_domain = null;
				_assembly = null;
			}
		}

		#endregion

		#region Public Properties
		public string AssemblyFile
		{
			get
			{
				if(this._assembly == null)
				{
					// These members throw when nothing is loaded, unlike AssemblyLocation, which
					// returns an empty string.
					throw new System.NullReferenceException("No _assembly is currently loaded");
				}
				return this._assembly.AssemblyFile;
			}
		}
		public string AssemblyLocation
		{
			get
			{
				if(this._assembly == null)
					return "";
				else
					return this._assembly.AssemblyLocation;
			}
		}
		public string FriendlyName
		{
			// This has no null check, so it throws once Unload has run.
			get{ return this._assembly.FriendlyName; }
			set{ this._assembly.FriendlyName = value; }
		}
        
		public PluginCollection Plugins
		{
			get
			{
				if(this._assembly == null)
				{
					throw new System.NullReferenceException("No _assembly is currently loaded");
				}
                return this._assembly.Plugins; 
			}
		}

		public bool ShadowCopy { get; set; }

		#endregion
	}
}
