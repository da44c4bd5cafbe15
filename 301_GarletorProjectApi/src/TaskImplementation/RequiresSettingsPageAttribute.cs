/*
 * A class attribute that records one settings page id. It can be repeated on a class, so several
 * required pages take several attributes.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.ProjectApi.TaskImplementation
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequiresSettingsPageAttribute : AuxiliaryExtensionAttribute
	{
		/// <summary>
		/// Leaves SettingsPageId null until the setter is used.
		/// </summary>
		public RequiresSettingsPageAttribute()
		{
		}

		public RequiresSettingsPageAttribute(string settingsPageId)
		{
			_settingsPageId = settingsPageId;
		}

		public string SettingsPageId
		{
			get { return _settingsPageId; }
			set { _settingsPageId = value; }
		}

		private string _settingsPageId;
	}
}
