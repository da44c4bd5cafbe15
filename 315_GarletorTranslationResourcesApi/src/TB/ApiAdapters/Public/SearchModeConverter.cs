using System;
using PublicSearchModes = MideLix.API.TranslationResources.Terminology.Search.SearchMode;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Public
{
	/// <summary>
	/// Public API class that provides search mode conversion methods.
	/// </summary>
	internal static class SearchModeConverter
	{
		/// <summary>
		/// Converts an Internal termbase search mode to a Public API search mode.
		/// </summary>
		/// <param name="searchMode">The internal termbase search mode.</param>
		/// <returns>The Public API termbase search mode.</returns>
		public static PublicSearchModes ConvertToPublicSearchMode(SearchMode searchMode)
		{
			// Each internal mode maps to the public mode of the same name; an unlisted value
			// throws ArgumentOutOfRangeException.
			switch (searchMode)
			{
				case SearchMode.Normal:
					return PublicSearchModes.Normal;
				case SearchMode.Fuzzy:
					return PublicSearchModes.Fuzzy;
				case SearchMode.FullText:
					return PublicSearchModes.FullText;
				default:
					throw new ArgumentOutOfRangeException(nameof(searchMode));
			}
		}
	}
}
