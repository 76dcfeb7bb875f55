using System;
using System.Collections;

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
	public interface IPluginManager
	{
		/// <summary>
		/// Looks up by name ignoring case; an empty name gives null and a null name throws.
		/// </summary>
		IPluginAssembly FindAssembly(string FriendlyName);		
		/// <summary>
		/// When ExactTypeOnly is false, subclasses and implementers of PluginType also count.
		/// </summary>
		PluginCollection GetPluginsOfType(System.Type PluginType, bool ExactTypeOnly);
		IPluginAssembly LoadFromFile(string AssemblyPath, System.Type PluginInterfaceType);
		IPluginAssembly LoadFromFile(string AssemblyPath, System.Type PluginInterfaceType, bool ShadowCopy);
		/// <summary>
		/// With LoadInNewAppDomain the plugins are created in their own domain, and unloading them
		/// unloads that domain.
		/// </summary>
		IPluginAssembly LoadFromFile(string AssemblyPath, System.Type PluginInterfaceType, bool ShadowCopy, bool LoadInNewAppDomain);
		IPluginAssembly LoadFromFile(string AssemblyPath, string FriendlyName, System.Type PluginInterfaceType, bool ShadowCopy, bool LoadInNewAppDomain);		
		/// <summary>
		/// Every matching file is loaded, and files without plugins are unloaded again at once.
		/// </summary>
		void LoadFromFolder(string FolderPath, string SearchPattern, Type PluginInterfaceType, bool ShadowCopy, bool LoadInNewAppDomain, bool IncludeSubFolders);
		void Unload(IPluginAssembly assembly);
		void Unload(string FriendlyName);
		void UnloadAll();

		/// <summary>
		/// This is the manager's own live list, not a copy.
		/// </summary>
		ICollection LoadedAssemblies { get; }
		ICollection LoadedPlugins { get; }
    }
}
