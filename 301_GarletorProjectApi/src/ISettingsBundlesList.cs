/*
 * Declares a guid-keyed list of settings bundles with add, import, remove and containment checks,
 * retrieval under a parent bundle, and saving. Copy takes the guids to copy plus a guid mapping,
 * and DiscardCachedSettingsBundle and SaveAndClearCache act on cached bundles.
 */
using System;
using Garletor.Core.Settings;
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
	public interface ISettingsBundlesList
	{
		void AddSettingsBundle(Guid guid, ISettingsBundle settingsBundle);
		bool ContainsSettingsBundle(Guid guid);
		ISettingsBundlesList Copy(List<Guid> settingsBundleGuids, Dictionary<Guid, Guid> mappedGuids);
		void DiscardCachedSettingsBundle(Guid guid);
		ISettingsBundle GetSettingsBundle(Guid guid, ISettingsBundle parent);
		void ImportSettingsBundle(Guid guid, ISettingsBundle settingsBundle);
		void RemoveSettingsBundle(Guid guid);
		void Save();
		void SaveAndClearCache();
	}
}
