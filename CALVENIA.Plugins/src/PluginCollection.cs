/*
 * Holds plugin instances in an ArrayList behind ICollection. Only code in this assembly can add or
 * remove entries, and removing an entry disposes plugins that implement IDisposable.
 * PluginAssembly fills one collection per load, and PluginManager builds others to return query
 * results.
 */
using System;
using System.Collections;

namespace CALVENIA.Plugins
{
	[Serializable]
	public class PluginCollection : ICollection
	{
		#region Local Fields 
		private readonly ArrayList	_plugins;
		#endregion

		#region Public Constructor(s)

		public PluginCollection()
		{
			this._plugins = new ArrayList();
		}

		#endregion

		#region Internal Methods

		internal void Add(object plugin)
		{
			this._plugins.Add(plugin);
		}

		internal void Clear()
		{
			// Goes through Remove rather than ArrayList.Clear so that each plugin is disposed.
			// With 3 plugins, Count falls 3, 2, 1, 0.
			while(this.Count > 0)
				RemoveAt(0);
		}

		internal void Remove(object plugin)
		{
			this._plugins.Remove(plugin);

			// cast the plugin object as IDisposable
			// if the cast is successful we call 
			// Dispose()
			try
			{
				// Exceptions from Dispose are swallowed so that Clear carries on with the
				// remaining plugins.
				if(plugin is IDisposable disposePlugin) disposePlugin.Dispose();
			}
			catch { }
		}

		internal void RemoveAt(int index)
		{
			object plugin = this[index];
			this.Remove(plugin);
		}

		#endregion

        #region Public Methods

		/// <summary>
		/// Appends rather than overwrites. This lets PluginManager.LoadedPlugins gather plugins
		/// from several assemblies into one list.
		/// </summary>
		public void CopyTo(System.Collections.IList array)
		{
			if (array == null) 
				throw new System.ArgumentNullException("array");
        
			foreach(object plugin in this._plugins)
			{
				array.Add(plugin);
			}

		}

		#endregion

		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			this._plugins.CopyTo(array, index);
		}

		public int Count
		{
			get{ return this._plugins.Count; }
		}

		/// <summary>
		/// Enumerates the live list, so it must not be changed (for example by Clear) during
		/// enumeration.
		/// </summary>
		public System.Collections.IEnumerator	GetEnumerator() { return this._plugins.GetEnumerator(); }

		public bool IsSynchronized
		{
			get{ return this._plugins.IsSynchronized; }
		}

		public object this[int index]
		{
			get{ return this._plugins[index]; }
		}

		public object SyncRoot
		{
			get{ return this._plugins.SyncRoot; }
		}
		#endregion
	}
}
