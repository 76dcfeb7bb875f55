using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace CALVENIA.Plugins
{
	/// <summary>
	/// Summary description for PluginManager , A plugin is any type that:
	///		- is non-abstract
	///		- is public
	///		- is a class with a public, parameterless constructor (required for XmlSerialization)
	///		- implements an interface you specify
	///		- has no specific target framework, only referencing the System.dll.
	/// </summary>
	/// 
	public sealed class PluginManager : IPluginManager
	{
		#region Local Variable(s)
		private readonly ArrayList _assemblies;
		#endregion
		#region Public Constructor(s)
		public PluginManager()
		{
			this._assemblies = new ArrayList();
		}
		#endregion

		#region IPluginManager Members

		public IPluginAssembly FindAssembly(string FriendlyName)
		{
			if(FriendlyName == null)
				throw new ArgumentNullException("FriendlyName");

			if(FriendlyName.Length != 0)
				foreach(IPluginAssembly asm in this._assemblies)
				{
					// Names are compared case-insensitively; an empty name always gives null, and
					// the first match wins when names repeat.
					if(asm.FriendlyName.ToLower() == FriendlyName.ToLower())
						return asm;
				}

			return null;
		}

		public PluginCollection GetPluginsOfType(System.Type PluginType, bool ExactTypeOnly)
		{
			PluginCollection foundPlugins = new PluginCollection();

			foreach(object o in this.LoadedPlugins)
			{				
				//	If ExactTypeOnly is true, then we compare types on the exact type, otherwise we
				//  use the Type.IsAssignableFrom(Type T). Type.IsAssignableFrom(Type T) will return
				//  true if T and PluginType are the same class and also if PluginType is a base class
				//  of T. This way, if T is a derived class of PluginType, it will be returned if the
				//  ExactTypeOnly parameter is false
				if(ExactTypeOnly)
				{
					// With exact matching only the concrete type counts, so subclasses of
					// PluginType are left out.
					if(o.GetType().Equals(PluginType))
						foundPlugins.Add(o);	
				}
				else
				{
					if(PluginType.IsAssignableFrom(o.GetType()))
						foundPlugins.Add(o);					
				}
			}
			
			return foundPlugins;
		}
		
		public IPluginAssembly LoadFromFile(string AssemblyPath, Type PluginInterfaceType)
		{
			return LoadFromFile(AssemblyPath, PluginInterfaceType, false, false);
		}	

		public IPluginAssembly LoadFromFile(string AssemblyPath, Type PluginInterfaceType, bool ShadowCopy)
		{
			return LoadFromFile(AssemblyPath, PluginInterfaceType, ShadowCopy, false);
		}

		public IPluginAssembly LoadFromFile(string AssemblyPath, Type PluginInterfaceType, bool ShadowCopy, bool LoadInNewAppDomain)
		{			
			// The friendly name defaults to the file name without extension, so two files with the
			// same name in different folders get the same friendly name.
			return LoadFromFile(AssemblyPath, Path.GetFileNameWithoutExtension(AssemblyPath),
                PluginInterfaceType, ShadowCopy, LoadInNewAppDomain);
		}

        public IPluginAssembly LoadFromFile(string AssemblyPath, string FriendlyName, Type PluginInterfaceType, bool ShadowCopy, bool LoadInNewAppDomain)
        {
            // Arguments are checked before anything is created, so a bad call leaves the manager's
            // list unchanged.
            if (FriendlyName == null || FriendlyName.Trim().Length == 0)
                throw new ArgumentException("FriendlyName cannot be null or an empty string", "FriendlyName");

			if(PluginInterfaceType == null)
				throw new ArgumentNullException("PluginInterfaceType","PluginInterfaceType cannot be null");

			if(!File.Exists(AssemblyPath))
				throw new FileNotFoundException("Assembly not found: " + AssemblyPath, AssemblyPath);

			IPluginAssembly asm;
			
			if(LoadInNewAppDomain)
			{
				asm = new PluginDomain(this)
					{
						ShadowCopy = ShadowCopy
					};
                ((PluginDomain)asm).LoadAssembly(AssemblyPath, PluginInterfaceType);
			}
			else
			{
				asm = new PluginAssembly(this)
					{
						ShadowCopy = ShadowCopy
					};
                ((PluginAssembly)asm).LoadAssembly(AssemblyPath, PluginInterfaceType);
			}

			// The friendly name is set after loading, because LoadAssembly overwrites it with the
			// file name.
			asm.FriendlyName = FriendlyName;

            
			// The assembly is added even when it yields no plugins; callers like LoadFromFolder
			// must unload those themselves.
			this._assemblies.Add(asm);
			return asm;
		}

		public void LoadFromFolder(string FolderPath, string SearchPattern, 
			Type PluginInterfaceType, bool ShadowCopy, bool LoadInNewAppDomain, bool IncludeSubFolders)
		{
            foreach (string file in Directory.GetFiles(FolderPath, SearchPattern))
            {
                IPluginAssembly assembly = this.LoadFromFile(file, PluginInterfaceType, ShadowCopy, LoadInNewAppDomain);
				// Files that yield no plugins are unloaded, which also removes them from the list,
				// so only useful assemblies stay registered.
				if (assembly.Plugins.Count == 0)
					assembly.Unload();
            }

			if(IncludeSubFolders)
				foreach(string folder in Directory.GetDirectories(FolderPath))
				{
					this.LoadFromFolder(folder, SearchPattern, PluginInterfaceType, ShadowCopy, LoadInNewAppDomain, IncludeSubFolders);
				}
		}

		internal void RemoveAssemblyFromList(IPluginAssembly Assembly)
		{
			this._assemblies.Remove(Assembly);
		}

		public void Unload(IPluginAssembly assembly)
		{
			// The list entry is removed here first, and the assembly's own Unload removes it
			// again, which is harmless.
			this.RemoveAssemblyFromList(assembly);
			assembly.Unload();
		}

		public void Unload(string FriendlyName)
		{
			IPluginAssembly assembly = this.FindAssembly(FriendlyName);
			if(assembly != null)
				assembly.Unload();
		}
		public void UnloadAll()
		{
			// A copy is iterated because each Unload removes the entry from the live list.
			foreach(IPluginAssembly assembly in (ArrayList)this._assemblies.Clone())
			{
				this.Unload(assembly);
			}
		}

        /// <summary>
        /// This returns the live list, so callers see later loads and unloads as they happen.
        /// </summary>
        public ICollection LoadedAssemblies => this._assemblies;

        public ICollection LoadedPlugins
        {
            get
            {
                // A new list is built on each read; it is a snapshot, so later loads do not change
                // it.
                ArrayList plugins = new ArrayList();
                foreach (object o in this._assemblies)
                {
                    ((IPluginAssembly)o).Plugins.CopyTo(plugins);
                }
                return plugins;
            }
        }
        #endregion
	}
}
