/*
 * Builds paths under the "StudioTips" folder beside the assembly that holds this class. One method
 * returns a per-language tips folder, falling back to English, and the other returns the
 * stylesheet, which sits in the shared folder.
 */
using System.IO;
using System.Reflection;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.RalbeTia.Services
{
	public static class PathService
	{
		private const string TipsPath = "StudioTips";
		private const string StyleFileForTips = "TipsStyle.css";
		public static string GetLanguageSpecificTipsPath(IResourceService resourceService)
		{
			if (resourceService.UILanguage == null)
			{
				return string.Empty;
			}

			var localizedTipsPath = Path.Combine(GetExecutingDirectoryName(), TipsPath, resourceService.UILanguage.TwoLetterISOLanguageName);
			// A language with no folder of its own, for example "ja", gets the "en" folder, which
			// is returned without checking that it exists.
			if (!Directory.Exists(localizedTipsPath))
			{
				localizedTipsPath = Path.Combine(GetExecutingDirectoryName(), TipsPath, "en");
			}

			return localizedTipsPath;
		}

		public static string GetCssFilePath()
		{
			return Path.Combine(GetExecutingDirectoryName(), TipsPath, StyleFileForTips);
		}

		static string GetExecutingDirectoryName()
		{
			return Path.GetDirectoryName(typeof(PathService).Assembly.Location);
		}
	}
}
