using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.TB
{
	/// <summary>
	/// Used to expose an additional map to the core TerminologyProvider
	/// that supports both Search and Markup operations.
	/// </summary>
	/// <remarks>
	/// This interface is present as a forward compatible solution.
	/// </remarks>
	public interface ITerminologyMarkupProvider : ITerminologyProvider
	{
		/// <summary>
		/// Searches for this string in the current provider.
		/// </summary>
		/// <param name="text">
		/// Name of the string to search for.
		/// </param>
		/// <param name="source">
		/// Source language name.
		/// </param>
		/// <param name="destination">
		/// target language name.
		/// </param>
		/// <param name="maxResultsCount">
		/// Max number of result to return.
		/// </param>
		/// <returns>
		/// A <see cref="IList{T}"/> containing search results.
		/// <see cref="SearchMarkupResult"/> 
		/// </returns>
		///  <remarks>
		/// If source is null, it will search in all languages.
		/// </remarks>
		IList<SearchMarkupResult> SearchAndMarkup(string text, ILanguage source, ILanguage destination, int maxResultsCount, SearchMode mode, bool targetRequired);
	}
}
