/*
 * Hands out IPluginManager instances through an abstract factory. One subclass gives every caller
 * the same lazily created PluginManager, and the other builds a new one on each call.
 */
using System;

namespace CALVENIA.Plugins
{
	public abstract class FactoryAbstractPluginManager
	{		
		public abstract IPluginManager GetPluginManager();
	}

	[Serializable]
	public class FactorySingleInstancePluginManager : FactoryAbstractPluginManager
	{
		/// <summary>
		/// Static, so every FactorySingleInstancePluginManager object shares this one manager and
		/// its loaded assemblies.
		/// </summary>
		private static IPluginManager _pluginManager;

		public FactorySingleInstancePluginManager()
		{}

		public override IPluginManager GetPluginManager()
		{
			if(_pluginManager == null) 
			{
				_pluginManager = new PluginManager();
			}
			
			return _pluginManager;
		}
	}

	[Serializable]
	public class FactoryPluginManager : FactoryAbstractPluginManager
	{
		public FactoryPluginManager()
		{}

		public override IPluginManager GetPluginManager()
		{
			// Each manager starts with its own empty assembly list, so loads made through one are
			// not visible through another.
			return new PluginManager();
		}
	}
}
