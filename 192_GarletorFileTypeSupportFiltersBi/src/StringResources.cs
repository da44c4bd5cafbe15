/*
 * Gives the control's Add, Edit and Remove texts, each looked up by key in the embedded resources
 * for the culture held in Culture.
 */
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI
{
	/// <summary>
	/// The texts of the non-translatable styles control, from StringResources.resx.
	/// </summary>
	internal static class StringResources
	{
		private static ResourceManager _resourceManager;

		/// <summary>
		/// Made on first use and then kept for every later lookup.
		/// </summary>
		internal static ResourceManager ResourceManager =>
			_resourceManager ?? (_resourceManager = new ResourceManager("Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI.StringResources", typeof(StringResources).Assembly));

		/// <summary>
		/// While null, each lookup uses the current UI culture of the thread.
		/// </summary>
		internal static CultureInfo Culture { get; set; }

		internal static string Add => ResourceManager.GetString("Add", Culture);

		internal static string Edit => ResourceManager.GetString("Edit", Culture);

		internal static string Remove => ResourceManager.GetString("Remove", Culture);
	}
}
