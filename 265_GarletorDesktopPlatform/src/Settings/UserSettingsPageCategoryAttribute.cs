using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Settings
{
	/// <summary>
	/// The UserSettingsPageCategoryAttribute can be used to define the custom setting pages categories which can be used by your own custom setting pages.
	/// Each custom setting page is linked to only one setting page category through the <see cref="SettingsPageCategoryAttribute"/>.
	/// </summary>
	[ExtensionPointInfo("User settings categories", ExtensionPointBehavior.Static)]
	[AttributeUsage(AttributeTargets.Class)]
	public class UserSettingsPageCategoryAttribute : SettingsPageCategoryAttribute
	{
		/// <summary>
        /// Initializes a new instance of the <see cref="UserSettingsPageCategoryAttribute"/> class.
        /// </summary>
		public UserSettingsPageCategoryAttribute()
		{
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="UserSettingsPageCategoryAttribute"/> class.
        /// </summary>
		public UserSettingsPageCategoryAttribute(string id, string name, string description)
			: base(id, name, description)
		{
		}
	}
}
