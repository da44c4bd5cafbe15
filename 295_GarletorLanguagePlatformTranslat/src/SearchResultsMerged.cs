using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The results of several providers of a cascade, merged into one list. Each provider tokenizes the
	/// searched segment in its own way: the segment of each provider is kept under the index of its cascade
	/// entry (<see cref="SearchResult.CascadeEntryIndex"/>).
	/// </summary>
	public class SearchResultsMerged : SearchResults
	{
		public SearchResultsMerged()
		{
			DocumentDetails = new Dictionary<int, SearchResultsMerged>();
		}

		/// <summary>
		/// The searched segment as each cascade entry made it, by cascade entry index.
		/// </summary>
		public Dictionary<int, SearchResultsMerged> DocumentDetails { get; }
	}
}
