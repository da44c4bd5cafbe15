using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.MultiTerm.Client.TerminologySearch;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationStudio.Api.Implementation.Editor;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Indicates the status of the termbase provider: whether terminology features are available.
	/// </summary>
	public enum TermbaseProviderStatus
	{
		/// <summary>
		/// There are no termbases, or the user has not chosen to use terminology features.
		/// </summary>
		NoTermbase,
		/// <summary>
		/// Terminology features are currently disabled while the active termbases are being loaded.
		/// </summary>
		Loading,
		/// <summary>
		/// Termbases are loaded and should be available.
		/// </summary>
		Loaded,
		/// <summary>
		/// Term recognition is currently being performed asynchronously.
		/// </summary>
		Recognizing,
		/// <summary>
		/// Termbase search is currently being performed asynchronously.
		/// </summary>
		Searching,
		/// <summary>
		/// Termbase search is finished and results are available.
		/// </summary>
		SearchingResults,
		/// <summary>
		/// Termbase search is finished but there are no Search Results in the current selection.
		/// </summary>
		SearchingNoResults,
		/// <summary>
		/// Term recognition is finished and results are available.
		/// </summary>
		RecognitionResults,
		/// <summary>
		/// Term recognition is finished but there are no Search Results in the current selection.
		/// </summary>
		RecognitionNoResults,
	}

	/// <summary>
	/// Provides terminology features for the editor.
	/// 
	/// You should dispose it when you are done (which involves unhooking event handlers):
	///     termbaseProvider.Dispose();
	/// </summary>
	public interface ITermbaseProvider : IDisposable
	{
		/// <summary>
		/// A new set of termbases has been set.
		/// </summary>
		event EventHandler TermbasesChanged;
		/// <summary>
		/// Raised when the recognition hits for the current segment change, as held in
		/// TermRecognitionHits.
		/// </summary>
		event EventHandler TermRecognitionHitsChanged;
		/// <summary>
		/// The current selection in the Terminology suggestions list in the editor has changed.
		/// </summary>
		event EventHandler SelectedTermbaseSuggestionChanged;
		/// <summary>
		/// Carries the new status value, so handlers need not read Status again.
		/// </summary>
		event Action<TermbaseProviderStatus> StatusChanged;

		/// <summary>
		/// Returns the current status of this termbase provider.
		/// </summary>
		TermbaseProviderStatus Status { get; }

		/// <summary>
		/// True if we are connected to a back end, so that requests can be made.
		/// </summary>
		bool IsConnected { get; }

		/// <summary>
		/// If this is true, terminology features are available.
		///
		/// This affects search and recognition requests and results, settings to be used when requests are made
		/// and editor decorations.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Recognise terms in segments.
		/// </summary>
		/// <param name="node">The update gives the text of the segment(s) to recognise in.</param>
		/// <returns>List of recognition hits.</returns>
		IList<TermRecognitionHitInfo> RecogniseTerms(ISegmentContainerNode node);

		/// <summary>
		/// Get the list of active termbases.
		/// </summary>
		/// <returns>List of termbases.</returns>
		IList<ITermbase> GetTermbases();

		/// <summary>
		/// Set (replace) the list of active termbases.
		/// </summary>
		/// <param name="termbases">List of termbases.</param>
		void SetTermbases(IList<ITermbase> termbases);

		/// <summary>
		/// Called to start termbase search.
		/// </summary>
		TermLookup GetTermLookup();

		/// <summary>
		/// Called to start term verification.
		/// </summary>
		TermbaseRecognitionEngine GetTermVerifier();

		/// <summary>
		/// Called to perform term recognition for a segment.
		/// </summary>
		void RunTermRecognition();

		/// <summary>
		/// Called to clear the marked-up text decorations on a segment.
		/// </summary>
		void ClearTextMarks();

		/// <summary>
		/// Gets the currently active termbase.
		/// </summary>
		ITermbase ActiveTermbase { get; }

		/// <summary>
		/// Get the "source" (search/verify/filter) index being used to perform searches.
		/// </summary>
		string SourceIndex { get; }

		/// <summary>
		/// Get the "target" (autofill) index being used to perform searches.
		/// </summary>
		string TargetIndex { get; }

		/// <summary>
		/// Get the target locale being used to perform searches.
		/// </summary>
		string TargetLocale { get; }

		/// <summary>
		/// Gets or sets the selected result in the "Term match" column in the terminology search and recognition results.
		/// </summary>
		ITermHit SelectedTerm { get; set; }

		/// <summary>
		/// Gets or sets currently selected terminology suggestion.
		/// </summary>
		ITermbaseSuggestionData SelectedTermbaseSuggestion { get; set; }

		/// <summary>
		/// Gets or sets the ordered list of term recognition hits in the current segment for use in the editor.
		/// </summary>
		IList<TermRecognitionHitInfo> TermRecognitionHits { get; set; }

		/// <summary>
		/// Gets or sets the position at which term recognition autosuggest should start. 
		/// </summary>
		int TermRecognitionAutoSuggestPosition { get; set; }

		/// <summary>
		/// Gets or sets the term hits from the last terminology search. Will be null if no such search was done.
		/// </summary>
		TermHitList SearchHits { get; set; }

		/// <summary>
		/// Gets the search order being used by searches.
		/// </summary>
		SearchOrder SearchOrder { get; }

		/// <summary>
		/// Set the status to Loading: we are connected to the DB; termbases are loading.
		/// The client should not attempt to use the termbase provider while the showState is Loading.
		/// This also sets IsConnected to true; this means that the UI for displaying termbase search results can be set up.
		/// </summary>
		void SetTermbasesLoading();

		/// <summary>
		/// Set the status to Searching: A search request has been made.
		/// The client should not attempt to use the termbase provider while the showState is Searching.
		/// This sets IsConnected to true; this means that the UI for displaying termbase search results can be set up.
		/// </summary>
		void SetTermbasesSearching();
	}

	/// <summary>
	/// Data for one entry in the terminology suggestions list: the text offered and the recognition
	/// hit with its range that it came from.
	/// </summary>
	public interface ITermbaseSuggestionData
	{
		/// <summary>
		/// The suggestion text as offered in the list.
		/// </summary>
		string Text { get; set; }
		/// <summary>
		/// Links the suggestion back to its hit and content range in the segment.
		/// </summary>
		TermRecognitionHitInfo TermRecognitionHitInfo { get; set; }
	}
}
