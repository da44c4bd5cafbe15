/*
 * Converts a project language direction into the service's LanguagePair model, copying the display
 * name and ISO code of both languages.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	public static class LanguageDirectionExtensions
	{
		/// <summary>
		/// The direction's languages as the service reports them, shown as "Source->Target".
		/// </summary>
		public static LanguagePair GetLanguagePair(this ILanguageDirection languageDirection)
		{
			var source = languageDirection.SourceLanguage;
			var target = languageDirection.TargetLanguage;
			// The pair's display name joins the languages' display names, not their codes, e.g.
			// "English->German" for those display names.
			return new LanguagePair
			{
				Source = new LanguageInfo { DisplayName = source.DisplayName, LanguageCode = source.IsoAbbreviation },
				Target = new LanguageInfo { DisplayName = target.DisplayName, LanguageCode = target.IsoAbbreviation },
				DisplayName = $"{source.DisplayName}->{target.DisplayName}"
			};
		}
	}
}
