using System.Collections;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// A history of concordance searches for a given <see cref="IEditorTranslationProvider"/>. 
	/// </summary>
	public interface IConcordanceSearchHistory : IEnumerable<IConcordanceSearchResults>
	{
        /// <summary>
        /// Returns the editor translation provider associated with this concordance search history.
        /// </summary>
        IEditorTranslationProvider TranslationProvider { get; }

		/// <summary>
		/// Clears the search history.
		/// </summary>
		void Clear();

		/// <summary>
		/// Gets the number of results in this <see cref="IConcordanceSearchHistory"/>.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Gets the concordance search results at the specified index in this search history.
		/// </summary>
		IConcordanceSearchResults this[int index] { get; }

		/// <summary>
		/// Occurs when the <see cref="IConcordanceSearchHistory"/> is cleared.
		/// </summary>
		event System.EventHandler SearchHistoryCleared;
	}
}
