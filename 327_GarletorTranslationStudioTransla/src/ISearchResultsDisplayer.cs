using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// The searcher hands it every page of translation units it finds, and every exception raised
	/// while searching the TM.
	/// </summary>
	internal interface ISearchResultsDisplayer
	{
		/// <summary>
		/// Displays current results.
		/// </summary>
		/// <param name="tus">Results to display</param>
		/// <param name="isInitialSearch">If search has to open new search tab with results</param>
		/// <returns>Boolean value, which defines if tu in results set can be marked for deletion</returns>
		bool DisplaySearchResults(TranslationUnit[] tus, bool isInitialSearch);

		/// <summary>
		/// Displays information about TM/TM Search exceptions
		/// </summary>
		/// <param name="exception">Exception that needs to be displayed</param>
		void ShowError(Exception exception);
	}
}
