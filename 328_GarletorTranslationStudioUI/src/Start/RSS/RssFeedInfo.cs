/*
 * Supplies the two feed locations the start page reads: an online feed address chosen by the UI
 * language, and the path to a local static XML feed used when offline. The local path is worked
 * out on first use and then cached.
 */
using System.IO;
using System.Reflection;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.TranslationStudio.UI.Start.RSS
{
	public class RssFeedInfo : IRssFeedInfo
	{
		private const string RssFeedUrlBase = "https://www.vendor.example{0}/blog/rss-studio.rss";
		private readonly IResourceService _resourceService;
		private string _disconnectedRssFeedFallbackUrl;

		public string RssFeedUrl
		{
			get
			{
				string languageCode = _resourceService.UILanguage?.TwoLetterISOLanguageName;
				// Only seven languages get a path segment: fr, de, it and es keep their code,
				// while zh becomes cn, ja becomes jp and ko becomes kr. Any other language, or a
				// null UI language, gets the base address with no segment. For example, ja fills
				// the placeholder with "/jp".
				switch (languageCode)
				{
					case "fr":
						languageCode = "fr";
						break;
					case "de":
						languageCode = "de";
						break;
					case "it":
						languageCode = "it";
						break;
					case "es":
						languageCode = "es";
						break;
					case "zh":
						languageCode = "cn";
						break;
					case "ja":
						languageCode = "jp";
						break;
					case "ko":
						languageCode = "kr";
						break;

					default:
						return string.Format(RssFeedUrlBase, string.Empty);
				}
				return string.Format(RssFeedUrlBase, "/" + languageCode);
			}
		}

		public string DisconnectedRssFeedFallbackUrl
		{
			get
			{
				// The path is computed on the first read and kept for later reads.
				if (string.IsNullOrEmpty(_disconnectedRssFeedFallbackUrl))
				{
					var assembly = Assembly.GetEntryAssembly();
					// With no entry assembly, the directory falls back to a single backslash.
					var binDir = assembly != null ? Path.GetDirectoryName(assembly.CodeBase) : @"\";
					_disconnectedRssFeedFallbackUrl = Path.Combine(binDir, @"RSS\StaticRSSFeed.xml");
				}
				return _disconnectedRssFeedFallbackUrl;
			}
		}

		public RssFeedInfo(IResourceService resourceService)
		{
			_resourceService = resourceService;
		}
	}
}
