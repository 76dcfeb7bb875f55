/*
 * Contract for one loaded plugin assembly, whether it is loaded into the current domain or into a
 * dedicated one.
 */
using System;
using System.IO;

namespace CALVENIA.Plugins
{
	public interface IPluginAssembly : IDisposable
	{
		void Unload();
		event FileSystemEventHandler AssemblyFileChanged;
		string AssemblyFile { get; }
		string AssemblyLocation { get; }
		string FriendlyName { get; set; }
		PluginCollection Plugins { get; }
		bool ShadowCopy { get; set; }
	}
}
