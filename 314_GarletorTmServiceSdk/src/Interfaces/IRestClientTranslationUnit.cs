using System;
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.TmService.Sdk.Model;
using Garletor.TmService.Sdk.Model.Search;
using Garletor.TmService.Sdk.Model.Search.Legacy;

namespace Garletor.TmService.Sdk.Interfaces
{
    /// <summary>
    /// This interface defines the functionality for searching and managing translation units.
    /// </summary>
    public interface IRestClientTranslationUnit
    {
        /// <summary>
        /// Searches a language direction of a translation memory for the specified text.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory to search.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="search">The text search request.</param>
        /// <returns>The search results.</returns>
        RestSearchResults TextSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestTextSearch search);

        /// <summary>
        /// Searches a translation memory for the segments of a document.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory to search.</param>
        /// <param name="search">The document search request.</param>
        /// <returns>The search results.</returns>
        RestSearchResults DocumentSearch(Guid tmId, RestDocumentSearch search);

        /// <summary>
        /// Searches a language direction of a translation memory for the segments of a document.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory to search.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="search">The document search request.</param>
        /// <returns>The search results for each segment.</returns>
        RestSearchResults[] DocumentSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestDocumentSearch search);

        /// <summary>
        /// Performs a concordance search on a language direction of a translation memory.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory to search.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="search">The concordance search request.</param>
        /// <returns>The search results.</returns>
        RestSearchResults ConcordanceSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestConcordanceSearch search);

        /// <summary>
        /// Performs a segment and subsegment search for the segments of a document.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory to search.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="search">The subsegment document search request.</param>
        /// <returns>The segment and subsegment search results.</returns>
        RestSegmentAndSubsegmentSearchResults[] SubsegmentDocumentSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestSubsegmentDocumentSearch search);

        /// <summary>
        /// Performs a subsegment search for a segment.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory to search.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="search">The subsegment search request.</param>
        /// <returns>The subsegment search results.</returns>
        RestSubsegmentSearchResultsCollection[] SubsegmentSegmentSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestSubsegmentSearch search);

        /// <summary>
        /// Gets a range of translation units from a language direction of a translation memory.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="startTuId">The ID of the first translation unit.</param>
        /// <param name="count">The number of translation units to get.</param>
        /// <param name="filter">The filter used to select the translation units.</param>
        /// <returns>A document containing the translation units.</returns>
        Document GetTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, int startTuId, int count, RestFilterExpression filter = null);

        /// <summary>
        /// Gets translation units from a language direction of a translation memory using an iterator.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="iterator">The iterator used to page through the translation units.</param>
        /// <returns>The iterator result.</returns>
        RestRegularIteratorResult GetTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestRegularIterator iterator);

        /// <summary>
        /// Gets duplicate translation units from a language direction of a translation memory.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="iterator">The iterator used to page through the duplicates.</param>
        /// <returns>The iterator result.</returns>
        RestDuplicateIteratorResult GetDuplicateTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestDuplicateIterator iterator);

        /// <summary>
        /// Gets the number of translation units in a language direction of a translation memory.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <returns>The number of translation units.</returns>
        int GetTuCount(Guid tmId, string sourceLanguage, string targetLanguage);

        /// <summary>
        /// Deletes the specified translation units.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="translationUnitIds">The IDs of the translation units to delete.</param>
        /// <returns>The number of deleted translation units.</returns>
        int DeleteTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, int[] translationUnitIds);

        /// <summary>
        /// Deletes a range of translation units.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="startTuId">The ID of the first translation unit.</param>
        /// <param name="count">The number of translation units to process.</param>
        /// <param name="filter">The filter used to select the translation units.</param>
        /// <returns>The number of deleted translation units.</returns>
        int DeleteTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, int startTuId, int count, RestFilterExpression filter = null);

        /// <summary>
        /// Deletes the translation units that match the specified filter.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="filter">The filter used to select the translation units.</param>
        /// <returns>The response of the TM Service.</returns>
        string DeleteTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestFilterExpression filter = null);

        /// <summary>
        /// Updates translation units identified by their IDs.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="update">The update request.</param>
        /// <returns>The results of the update.</returns>
        List<RestImportResult> UpdateTranslationUnits(Guid tmId, RestUpdateBcmTranslationUnitUsingId update);

        /// <summary>
        /// Adds translation units to a translation memory.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="data">The translation units to add.</param>
        /// <returns>The results of the import.</returns>
        List<RestImportResult> AddTranslationUnits(Guid tmId, RestBcmTranslationUnit data);

        /// <summary>
        /// Adds or updates translation units identified by their hashes.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="update">The update request.</param>
        /// <returns>The results of the update.</returns>
        List<RestImportResult> AddOrUpdateTranslationUnits(Guid tmId, RestUpdateBcmTranslationUnitUsingHash update);

        /// <summary>
        /// Edits translation units in a language direction of a translation memory.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="editTus">The edit request.</param>
        /// <returns>The number of edited translation units.</returns>
        int EditTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnits editTus);

        /// <summary>
        /// Edits translation units in a language direction of a translation memory using an iterator.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="editTus">The iterated edit request.</param>
        /// <returns>The number of edited translation units.</returns>
        int EditTranslationUnitsWithIterator(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnitsIterated editTus);

        /// <summary>
        /// Queues an edit of the translation units that match a filter.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="editTuRequest">The edit request.</param>
        /// <returns>The queued edit information.</returns>
        ResponseEditTranslationUnits QueueEditTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnitsWithFilter editTuRequest);

        /// <summary>
        /// Previews an edit of translation units.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="editTus">The preview edit request.</param>
        /// <returns>The preview of the edit.</returns>
        ResponsePreviewEditTranslationUnits EditTranslationUnitsWithPreview(Guid tmId, string sourceLanguage, string targetLanguage, RequestPreviewEditTranslationUnits editTus);

        /// <summary>
        /// Applies field values to translation units.
        /// </summary>
        /// <param name="tmId">The ID of the translation memory.</param>
        /// <param name="sourceLanguage">The source language of the language direction.</param>
        /// <param name="targetLanguage">The target language of the language direction.</param>
        /// <param name="tuApplyFields">The fields to apply.</param>
        /// <returns>The number of updated translation units.</returns>
        int ApplyFieldsToTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestTuApplyFields tuApplyFields);

        /// <summary>
        /// Performs a segment and subsegment search over multiple translation memories.
        /// </summary>
        /// <param name="search">The search request.</param>
        /// <returns>The segment and subsegment search results.</returns>
        LegacySegmentAndSubsegmentSearchResults[] SegmentAndSubsegmentMultiTmSearch(PostSegmentAndSubsegmentSearch search);
    }
}
