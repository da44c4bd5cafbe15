using Garletor.ProjectApi.Translation.Api;
using System;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides a bridge between MideLix and your translation system.
	/// </summary>
	/// <seealso cref="Garletor.ProjectApi.Translation.Api.ITranslationProvider">Garletor.ProjectApi.Translation.Api.ITranslationProvider</seealso>
	public interface IEditorTranslationProvider : ITranslationProvider
	{
		/// <summary>
		/// Indicates whether concordance search in source is available for this <see cref="IEditorTranslationProvider"/>.
		/// </summary>
		bool CanConcordanceSearchSource { get; }

		/// <summary>
		/// Indicates whether concordance search in target is available for this <see cref="IEditorTranslationProvider"/>.
		/// </summary>
		bool CanConcordanceSearchTarget { get; }

		/// <summary>
		/// Gets the <see cref="IDocument"/> this translation provider is associated with.
		/// </summary>
		ITranslatableDocument Document { get; }

        /// <summary>
        /// Gets the <see cref="IConcordanceSearchHistory"/> for this translation provider.
        /// </summary>
	    IConcordanceSearchHistory ConcordanceSearchHistory { get; }

	    /// <summary>
	    /// Occurs when translation starts.
	    /// </summary>
	    event TranslationResultsEventHandler TranslationStarted;

	    /// <summary>
	    /// Occurs when translation finishes.
	    /// </summary>
        event TranslationResultsEventHandler TranslationFinished;

        /// <summary>
        /// Occurs when a concordance search starts.
        /// </summary>
        event ConcordanceSearchEventHandler ConcordanceSearchStarted;

        /// <summary>
        /// Occurs when a concordance search finishes.
        /// </summary>
        event ConcordanceSearchEventHandler ConcordanceSearchFinished;

        /// <summary>
        /// Occurs when the cascade of translation memories attached to this provider changes.
        /// </summary>
        event EventHandler CascadesChanged;

		/// <summary>
		/// Translates a translation request.
		/// </summary>
		/// <param name="request">The translation request to perform.</param>
		/// <param name="translatorFactory">The translator factory.</param>
		/// <returns>The translation results.</returns>
	    IEditorTranslationResults Translate(ITranslationRequest request, ITranslatorFactory translatorFactory);

		/// <summary>
		/// Updates a translation provider with a translation update request.
		/// </summary>
		/// <param name="request">The request that contains information about the translation.</param>
		/// <returns>A translation update or a null value.</returns>
		ITranslationUpdate Update(ITranslationUpdateRequest request);

		/// <summary>
		/// Performs a concordance search.
		/// </summary>
		/// <param name="searchText">The text to search for.</param>
		/// <param name="mode">The search mode to use.</param>
		/// <returns>The concordance search results.</returns>
		IConcordanceSearchResults ConcordanceSearch(string searchText, ConcordanceSearchMode mode);

		/// <summary>
		/// Performs a concordance search based on the provided segment.
		/// </summary>
		/// <param name="segment">The segment to search for.</param>
		/// <param name="mode">The search mode to use.</param>
		/// <returns>The concordance search results.</returns>
		IConcordanceSearchResults ConcordanceSearch(Garletor.FileTypeSupport.Framework.BilingualApi.ISegment segment, ConcordanceSearchMode mode);

		/// <summary>
		/// Validates this translation provider; call it before Translate, Update or
		/// ConcordanceSearch so that problems with its resources surface first.
		/// </summary>
		void Validate();
		
		/// <summary>
		/// Resets the translation memories used by this provider; results already held in
		/// ConcordanceSearchHistory are not part of this contract and may still refer to the old
		/// memories.
		/// </summary>
		void ResetTranslationMemories();

		/// <summary>
		/// Returns the names of the translation providers behind this editor provider, formatted as
		/// the given TranslationProviderNamesFormat requests.
		/// </summary>
		string GetTranslationProviderNames(TranslationProviderNamesFormat format);
	}
}
