using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The results of several providers of a cascade, merged into one list. Each provider tokenizes the
	/// searched segment and finds its placeables in its own way: those of each provider are kept under the
	/// index of its cascade entry (<see cref="SearchResult.CascadeEntryIndex"/>).
	/// </summary>
	public class SearchResultsMerged : SearchResults
	{
		public SearchResultsMerged()
		{
			DocumentDetails = new Dictionary<int, SearchResultsMerged>();
		}

		/// <summary>
		/// The placeables of the searched segment.
		/// </summary>
		public List<Placeable> DocumentPlaceables { get; set; }

		/// <summary>
		/// The searched segment and its placeables as each cascade entry made them, by cascade entry index.
		/// </summary>
		public Dictionary<int, SearchResultsMerged> DocumentDetails { get; }
	}
}
