/*
 * Gives lazy access to this library's localized strings. Each property asks one shared
 * ResourceManager for its key in Culture, and ResourceHelper reads the same manager through
 * ResourceManager.
 */
namespace Garletor.Desktop.Common.MultilingualResources
{
	/// <summary>
	/// The localized strings of this library, looked up in the current user interface culture.
	/// </summary>
	internal class StringResources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// The manager is built on first use and then reused for every lookup.
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("Garletor.Desktop.Common.MultilingualResources.StringResources", typeof(StringResources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Null unless set, so lookups follow the calling thread's CurrentUICulture.
		/// </summary>
		internal static global::System.Globalization.CultureInfo Culture { get; set; }

		internal static string BlankSettingsPageControl_SelectOneOfTheFollowingSettings
		{
			get { return ResourceManager.GetString("BlankSettingsPageControl_SelectOneOfTheFollowingSettings", Culture); }
		}

		internal static string BlankSettingsPageControl_ThereAreNoSettingsToChangeInThisCategory
		{
			get { return ResourceManager.GetString("BlankSettingsPageControl_ThereAreNoSettingsToChangeInThisCategory", Culture); }
		}
	}
}
