/*
 * Base contract of the converter plugin interfaces. PluginManager.Dispose calls Dispose on each
 * loaded plugin.
 */
using System;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Plugins {

	/// <summary>
	/// Basic plugin interface for the converter.
	/// </summary>
	public interface IPlugin {

		void Init();

		void Dispose();

		/// <summary>
		/// PluginCollection's string indexer returns the first plugin whose Name matches, or null
		/// if none does.
		/// </summary>
		string Name {
			get;
		}

		string Description {
			get;
		}

		Guid UniqueId {
			get;
		}

		void Save(DataHelper dataHelper);

		void Load(DataHelper dataHelper);

		void Cancel(bool performCancel);

		void Rollback();

	}
}
