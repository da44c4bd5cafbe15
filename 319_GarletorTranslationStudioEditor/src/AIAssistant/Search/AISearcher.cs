/*
 * Runs an AI search for the segment active in the editor and turns the reply into search results.
 * It builds a translation request for the active target segment and its context, then converts the
 * request to BCM through the converter. Next it calls the companion and draws each returned
 * segment pair as a SearchResult. Every result is paired by index with the bilingual target
 * segment converted from the revision-free result, and with the source segment of the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.AICompanion;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.AIAssistant.BCM;
using Garletor.TranslationStudio.Editor.AIAssistant.Models;
using Garletor.LanguagePlatform.TranslationMemory;
using SearchResult = Garletor.TranslationStudio.Editor.AIAssistant.Models.SearchResult;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Search
{
    public class AISearcher : IAISearcher
    {
        private readonly IEditorService _editorService;
        private readonly IBcmConverterAsync _bcmConverter;
        private readonly ISearchResultsDrawer _searchResultsDrawer;

        public AISearcher(IEditorService editorService, IBcmConverterAsync bcmConverter, ISearchResultsDrawer searchResultsProcessor)
        {
            _editorService = editorService;
            _bcmConverter = bcmConverter;
            _searchResultsDrawer = searchResultsProcessor;
        }

        /// <summary>
        /// The companion's own MaxContextSegments setting limits how many neighbouring segments are
        /// sent as context.
        /// </summary>
        public async Task<List<SearchResult>> SearchActiveSegmentAsync(Prompt prompt, Connection connection, IAICompanion companion, SearchTriggerSource triggerSource)
        {
            var (aiParams, sourceSegment) = await BuildAISearchParamsAsync(prompt, connection, triggerSource, companion.Settings.MaxContextSegments);
            
            var aiSearchResult = await companion.SearchAsync(aiParams);

            // A null reply from the companion gives an empty list instead of an exception.
            if (aiSearchResult is null)
            {
                return []; 
            }

            return await BuildSearchResultsAsync(aiSearchResult, sourceSegment);
        }

        private async Task<List<SearchResult>> BuildSearchResultsAsync(AISearchResult aiSearchResult, ISegment sourceSegment)
        {
            // Only the first file of each result is read. When the revised result has no segment
            // pairs, an empty list is returned before any conversion runs.
            var paragraphUnitsWithRevisions = aiSearchResult.ResultWithRevisions.Files[0].ParagraphUnits;
            if (paragraphUnitsWithRevisions == null || paragraphUnitsWithRevisions.AllSegmentPairs.Count() == 0) return [];
            var paragraphUnitsWithoutRevisions = aiSearchResult.ResultWithoutRevisions.Files[0].ParagraphUnits;

            // Target segments are converted from the revision-free result. They must be as many as
            // the revised segment pairs, because the loop below pairs them by index. A mismatch
            // throws rather than attaching the wrong target to a result.
            var bilingualSegments = await _bcmConverter.ConvertToBilingualAsync(aiSearchResult.ResultWithoutRevisions);
            if (bilingualSegments.Length != paragraphUnitsWithRevisions.AllSegmentPairs.Count())
            {
                throw new Exception("The number of segments in the BCM file does not match the number of segments converted to Lingua.");
            }

            var searchResults = _searchResultsDrawer.DrawSearchResults(paragraphUnitsWithRevisions, paragraphUnitsWithoutRevisions);

            // The drawer yields one result per revised segment pair, so after the count check
            // every index i is valid in bilingualSegments. For example, 3 pairs give 3 results
            // mapped to bilingualSegments[0] through bilingualSegments[2].
            for (var i = 0; i < searchResults.Count; i++)
            {
                searchResults[i].TargetSegment = bilingualSegments[i];
                searchResults[i].SourceSegment = sourceSegment;
            }
            return searchResults;
        }

        private async Task<(AISearchParams AiParams, ISegment SourceSegment)> BuildAISearchParamsAsync(Prompt prompt, Connection connection, SearchTriggerSource triggerSource, int maxContextSegments)
        {
            // Expects the active document to be an ITranslatableDocument, because the request is
            // generated from its active target segment.
            var docControl = _editorService.ActiveDocument as ITranslatableDocument;
            var activeView = docControl.ActiveView;

            var activeTargetSegment = activeView.ActiveTargetSegment;

            var translationRequest = docControl.GenerateTranslationRequest(activeTargetSegment, maxContextSegments);

            var translationUnit = new TranslationUnit
            {
                DocumentProperties = translationRequest.DocumentProperties,
                DocumentSegmentPair = translationRequest.DocumentSegments
            };

            // Each context segment pair becomes its own translation unit and shares the document
            // properties of the main request.
            var contextSegments = translationRequest.ContextDocumentSegments.Select(item => new TranslationUnit
            {
                DocumentProperties = translationRequest.DocumentProperties,
                DocumentSegmentPair = item
            }).ToArray();

            var aiParams = new AISearchParams
            {
               SegmentPair = await _bcmConverter.ConvertToFragmentAsync(translationUnit),
               ContextSegmentPairs = await _bcmConverter.ConvertToDocumentAsync(contextSegments),
               Connection = connection,
               Prompt = prompt,
               TriggerSource = triggerSource,
               
            };
            // Returns the source side of the requested pair so the caller can attach it to every
            // result.
            return (aiParams, translationRequest.DocumentSegments.Source);
        }
    }
}
