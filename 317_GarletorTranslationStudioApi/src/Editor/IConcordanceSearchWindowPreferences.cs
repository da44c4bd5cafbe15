using Garletor.Core.Settings;
using System.Drawing;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// The user preferences for concordance search.
	/// </summary>
	public interface IConcordanceSearchWindowPreferences : ISettingsGroup, ITranslationMemorySearchResultsPreferences
	{
		/// <summary>
		/// Gets or sets whether to start a concordance search automatically when no
		/// results are found on a segment search.
		/// </summary>
        bool StartConcordanceOnNoSegmentMatch { get; set; }

		/// <summary>
		/// Gets or sets the search terms highlighting color to use in the concordance search window.
		/// </summary>
        Color SearchTermsHighlightingColor { get; set; }
	}
}
