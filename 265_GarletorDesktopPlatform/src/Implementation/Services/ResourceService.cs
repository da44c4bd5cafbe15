/*
 * Reads and writes the UI language through the shared UserInterfaceOptions, and maps a UI culture
 * name to a documentation language, falling back to "en-US" when the documentation list lacks it.
 */
using System.Collections.Generic;
using System.Globalization;

using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// Internal implementation of IResourceService
	/// </summary>
	internal class ResourceService : IResourceService
	{
		#region IResourceService members

		/// <summary>
		/// Gets or sets the UI language.
		/// </summary>
		/// <value>The UI language.</value>
		public CultureInfo UILanguage
		{
			get { return UserInterfaceOptions.UILanguage; }
			set { UserInterfaceOptions.UILanguage = value; }
		}

		public IList<string> SupportedLanguages
		{
			get
			{
				// Each read builds a new list, so a caller's edits never carry over to later
				// reads.
				return new List<string>
				{
					"en-US",
					"fr-FR",
					"de-DE",
					"es-ES",
					"it-IT",
					"ja-JP",
					"zh-CN",
					"ko-KR",
					"ru-RU"
				};
			}
		}

		public IList<string> SupportedDocsLanguages
		{
			get
			{
				return new List<string>
				{
					"fr-FR",
					"de-DE",
					"es-ES",
					"ja-JP",
					"zh-CN"
				};
			}
		}

		public string GetMappedUiToDocsLanguage(string language)
		{
			const string defaultLanguage = "en-US";
			// The match is exact and case-sensitive, so "it-IT" or "fr-fr" maps to "en-US", while
			// "fr-FR" is kept.
			return !SupportedDocsLanguages.Contains(language) ? defaultLanguage : language;
		}

		#endregion IResourceService members
	}
}
