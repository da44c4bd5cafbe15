/*
 * A settings page category attribute, allowed only on classes, that adds a
 * ProjectConfigurationMode to the id, name and description the base attribute takes.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.ProjectApi.Settings
{
	[ExtensionPointInfo("Project configuration settings categories", ExtensionPointBehavior.Normal)]
	[AttributeUsage(AttributeTargets.Class)]
	public class ProjectConfigurationSettingsPageCategoryAttribute : SettingsPageCategoryAttribute
	{
		/// <summary>
		/// Leaves Mode at 0, which matches none of the named flags.
		/// </summary>
		public ProjectConfigurationSettingsPageCategoryAttribute()
		{
		}

		public ProjectConfigurationSettingsPageCategoryAttribute(
			string id, string name, string description, ProjectConfigurationMode mode) :
			base(id, name, description)
		{
			Mode = mode;
		}

		/// <summary>
		/// Can hold several flags, e.g. Project | ProjectTemplate gives 0x03.
		/// </summary>
		public ProjectConfigurationMode Mode { get; set; }
	}
}
