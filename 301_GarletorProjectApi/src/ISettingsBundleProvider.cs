/*
 * Declares how a settings bundle is obtained for a guid under a given parent bundle.
 */
using System;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi
{
	public interface ISettingsBundleProvider
	{
		ISettingsBundle GetSettingsBundle(Guid guid, ISettingsBundle parent);
	}
}
