/*
 * Produces an AI translation for one segment pair and packages it as a single-file document.
 * SearchAsync extracts source and target content and skips locked targets, and translated ones
 * when configured. It then gathers terminology and builds a translation context. An explicit
 * search goes straight to the model; any other trigger first tries the shared translation cache
 * and calls the model only when auto-translate is on and the cache gave nothing. Each model or
 * cached result passes through a segment state builder and comparer, gets an origin and an
 * optional comment, and is appended to the file as a paragraph unit; fresh results go to telemetry
 * and the cache.
 */
using OpenAI.Provider.Interfaces;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;
using MideLix.BcmLite;
using LiteFragment = MideLix.BcmLite.DocumentFragment;
using LiteDocument = MideLix.BcmLite.Document;
using ConfirmationLevel = Garletor.Core.Globalization.ConfirmationLevel;
using MideLix.BcmLite.Skeleton;
using System;
using System.Linq;
using System.Threading.Tasks;
using Drarovex.Terminology.API;
using Drarovex.Terminology.API.Model;
using System.Collections.Generic;
using OpenAI.Provider.Model;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.API;
using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.TranslationProvider.ViewModel;
using OpenAI.Provider.TranslationProvider.View;
using MideLix.BcmLite.Annotations;

namespace OpenAI.Provider.Services
{
    public class AIAssistantSearchService : IAIAssistantSearchService
    {
        private readonly IConfigurationManager _configurationManager;
        private readonly LiteSegmentExtractorService _segmentExtractor;
        private readonly LiteSegmentVisitor _segmentVisitor;
        private readonly TranslationContextBuilder _contextBuilder;
        /// <summary>
        /// Only AutoTranslateEnabled is read from these settings, and only on the non-explicit
        /// search path.
        /// </summary>
        private readonly AISettings _aiSettings;

        public AIAssistantSearchService(IConfigurationManager configurationManager,
            AISettings aiSettings)
        {
            _configurationManager = configurationManager;
            // The visitor is kept for the service's lifetime and handed to every new state
            // builder; the extractor and context builder are also reused across searches.
            _segmentExtractor = new LiteSegmentExtractorService();
            _segmentVisitor = new LiteSegmentVisitor();
            _contextBuilder = new TranslationContextBuilder();
            _aiSettings = aiSettings;
        }

        public async Task<AISearchResult> SearchAsync(AISearchParams searchParams)
        {
            LiteFragment segmentPair = searchParams.SegmentPair;
            // Prompt and connection are looked up by id in the configuration, so the stored
            // definitions are used rather than the objects passed in.
            ModelPrompt currentPrompt = _configurationManager.GetPrompt(searchParams.Prompt.Id);
            ModelConnection currentConnection = _configurationManager.GetConnection(searchParams.Connection.Id);
            // Both sides are extracted with the same IncludeTags flag, so the later comparison
            // works on like-for-like content.
            SegmentExtractionResult sourceExtracted = _segmentExtractor
                .Extract(segmentPair.SourceContent, _configurationManager.AIProviderSettings.IncludeTags);
            SegmentExtractionResult targetExtracted = _segmentExtractor
                .Extract(segmentPair.TargetContent, _configurationManager.AIProviderSettings.IncludeTags);
            // The file carries the pair's skeleton; AddComment later registers comment definitions
            // on this skeleton.
            File file = new() { Skeleton = searchParams.SegmentPair.Skeleton };
            // Result returned by the early exits; every document built here gets a fresh Guid as
            // its id.
            AISearchResult output = new()
            {
                Result = new LiteDocument(Guid.NewGuid().ToString(), segmentPair.SourceLanguageCode, file)
            };

            // Locked targets, and translated targets when IgnoreTranslated is set, get no term
            // lookup and no model call.
            if (!ShouldTranslate(targetExtracted))
            {
                return output;
            }

            // Terms are matched against the extracted source text; an empty list comes back when
            // terminology is disabled.
            List<TermEntry> termEntries = await GetTerms(segmentPair, sourceExtracted.Text);
            ITranslationContext translationContext = _contextBuilder
                .Build(segmentPair, sourceExtracted, targetExtracted, currentPrompt, currentConnection, termEntries, _configurationManager.AIProviderSettings.IncludeTranslation);

            // Build may return null, in which case nothing is translated.
            if (translationContext is null)
            {
                return output;
            }

            // An explicit search always calls the model, bypassing both the cache lookup and the
            // auto-translate setting, and then stores its result in the cache.
            if (searchParams.TriggerSource == SearchTriggerSource.SearchForTranslation)
            {
                ITranslationResponse searchResponse = await GetTranslationAsync(currentConnection, translationContext);

                // Null here means the model returned no metadata items (see GetTranslationAsync).
                if (searchResponse is null)
                {
                    return output;
                }

                List<TranslationItemResult> searchTranslatedSegments = CreateAndAssignTranslatedSegments(sourceExtracted, targetExtracted, termEntries, file, searchResponse);

                // The reported count is the number of items that survived comparison, not the
                // number of metadata items the model returned.
                ApplicationInstance
                    .TelemetryService.TrackAIPromptUsed(translationContext.SourceLanguage, translationContext.TargetLanguage, translationContext.PromptName,
                        translationContext.PromptModel, translationContext.IncludeComment, searchTranslatedSegments.Count);

                TranslationCacheManager.Instance.AddTranslation(translationContext, searchTranslatedSegments);

                return new AISearchResult()
                {
                    Result = new LiteDocument(Guid.NewGuid().ToString(), segmentPair.SourceLanguageCode, file)
                };
            }

            // Cached units are added to the file before the auto-translate check, so a cache hit
            // is applied even when auto-translate is off.
            bool hasCache = TryGetAndAssignCacheTranslation(file, translationContext, sourceExtracted, targetExtracted);
            
            if (!_aiSettings.AutoTranslateEnabled)
            {
                return output;
            }
            
            // hasCache is true whenever the file holds any paragraph unit, so a hit means the
            // model is not called.
            if (hasCache)
            {
                return output;
            }
            
            ITranslationResponse response = await GetTranslationAsync(currentConnection, translationContext);
            
            if (response is null)
            {
                return output;
            }
            
            List<TranslationItemResult> translatedSegments = CreateAndAssignTranslatedSegments(sourceExtracted, targetExtracted, termEntries, file, response);

            ApplicationInstance
                .TelemetryService.TrackAIPromptUsed(translationContext.SourceLanguage, translationContext.TargetLanguage,
                translationContext.PromptName, translationContext.PromptModel, translationContext.IncludeComment, translatedSegments.Count);

            TranslationCacheManager.Instance.AddTranslation(translationContext, translatedSegments);

            return new AISearchResult()
            {
                Result = new LiteDocument(Guid.NewGuid().ToString(), segmentPair.SourceLanguageCode, file)
            };
        }

        /// <summary>
        /// Turns each metadata item of a response into a target segment. UpdateSegment loads
        /// source, target and returned text into the shared state builder, whose original and
        /// updated elements and tag mappings BuildComparedSegment then reads, so the two calls must
        /// stay in this order for each item. Items whose update or comparison yields null are
        /// dropped and not returned, so they never reach the cache.
        /// </summary>
        private List<TranslationItemResult> CreateAndAssignTranslatedSegments(
            SegmentExtractionResult sourceExtracted,
            SegmentExtractionResult targetExtracted,
            List<TermEntry> termEntries,
            File file,
            ITranslationResponse response)
        {
            List<TranslationItemResult> output = new List<TranslationItemResult>();
            Paragraph sourceParagraph = new Paragraph(sourceExtracted.Segment);
            LiteSegmentStateBuilder segmentStateBuilder = new LiteSegmentStateBuilder(_segmentVisitor);
            LiteSegmentComparerService segmentComparer = new LiteSegmentComparerService();
            LiteSegmentProcessorService segmentProcessor = new LiteSegmentProcessorService();

            foreach (MetaDataItem metaData in response.MetaData)
            {
                TranslationItemResult translatedItem = new TranslationItemResult();
                Segment updatedSegment = segmentStateBuilder.UpdateSegment(sourceExtracted.Segment, targetExtracted.Segment, metaData.Value);

                // The item keeps the updated segment, not the compared one; the cache path
                // rebuilds the comparison from it against the current target.
                translatedItem.Segment = updatedSegment;

                if (updatedSegment is null)
                {
                    continue;
                }

                Segment comparedSegment = BuildComparedSegment(segmentStateBuilder, segmentComparer, segmentProcessor, sourceExtracted.Segment.SegmentNumber, termEntries);

                if (comparedSegment is null)
                {
                    continue;
                }

                // AddComment returns null for an empty comment, so the item then carries no
                // comment.
                string comment = AddComment(comparedSegment, metaData.Comment, file.Skeleton);
                translatedItem.Comment = comment;

                output.Add(translatedItem);

                // Origin is copied from the current target segment onto the compared one before it
                // is added to the file.
                AddSegmentOrigin(targetExtracted.Segment, comparedSegment);

                if (comparedSegment is not null)
                {
                    file.ParagraphUnits.Add(new ParagraphUnit(sourceParagraph, new Paragraph(comparedSegment)));
                }
            }

            return output;
        }

        /// <summary>
        /// Adds cached translations for this context to the file when UseCachedResults is on. Each
        /// cached segment is reloaded with BuildSegmentState against the current target and
        /// compared again, so tag mappings reflect the segment being searched now. Comments are
        /// attached only if the context includes them. Returns true when the file ends up with any
        /// paragraph unit, so for a fresh file, when at least one cached item survived comparison.
        /// </summary>
        private bool TryGetAndAssignCacheTranslation(File liteFile, ITranslationContext translationContext, SegmentExtractionResult sourceExtracted, SegmentExtractionResult targetExtracted)
        {
            // Add translation from cache if exist
            Paragraph sourceParagraph = new Paragraph(sourceExtracted.Segment);
            if (_configurationManager.AIProviderSettings.UseCachedResults && TranslationCacheManager.Instance.HasTranslation(translationContext, out List<TranslationItemResult> translatedSegments))
            {
                LiteSegmentStateBuilder segmentStateBuilder = new LiteSegmentStateBuilder(_segmentVisitor);
                LiteSegmentComparerService segmentComparer = new LiteSegmentComparerService();
                LiteSegmentProcessorService segmentProcessor = new LiteSegmentProcessorService();

                foreach (TranslationItemResult item in translatedSegments)
                {
                    segmentStateBuilder.BuildSegmentState(targetExtracted.Segment, item.Segment);
                    Segment comparedSegment = BuildComparedSegment(segmentStateBuilder, segmentComparer, segmentProcessor, sourceExtracted.Segment.SegmentNumber, translationContext.TermEntries);

                    if (comparedSegment is null)
                        continue;

                    if (translationContext.IncludeComment)
                        AddComment(comparedSegment, item.Comment, liteFile.Skeleton);

                    AddSegmentOrigin(targetExtracted.Segment, comparedSegment);

                    if (comparedSegment is not null)
                    {
                        liteFile.ParagraphUnits.Add(new ParagraphUnit(sourceParagraph, new Paragraph(comparedSegment)));
                    }
                }
            }
            return liteFile.ParagraphUnits.Any();
        }

        /// <summary>
        /// Compares the builder's original and updated elements, honouring IncludeTags, and lets
        /// the processor build a segment numbered like the source, applying terms and the builder's
        /// tag mappings; callers skip the item when this returns null.
        /// </summary>
        private Segment BuildComparedSegment(
            LiteSegmentStateBuilder segmentStateBuilder,
            LiteSegmentComparerService comparer,
            LiteSegmentProcessorService segmentProcessor,
            string segmentNumber,
            List<TermEntry> termEntries)
        {
            SegmentComparer.Structure.ComparisonResult comparisonResult = comparer.GetComparisonResult(segmentStateBuilder.OriginalElements, segmentStateBuilder.UpdatedElements, _configurationManager.AIProviderSettings.IncludeTags);
            
            return segmentProcessor.ProcessSegment(comparisonResult, segmentNumber, termEntries, segmentStateBuilder.TagMappings);
        }

        /// <summary>
        /// Attaches a comment by adding a definition to the skeleton and a container that refers to
        /// it by id; returns the text, or null when there is nothing to add.
        /// </summary>
        private string AddComment(Segment comparedSegment, string comment, FileSkeleton skeleton)
        {
            if (string.IsNullOrEmpty(comment))
            {
                return null;
            }

            // Picks the lowest unused id counting from 1; with ids 1, 2 and 4 already present it
            // tries 1, then 2, and settles on 3.
            int commentDefitinitionId = 1;
            while (skeleton.CommentDefinitions.Any(commendDefinition => commendDefinition.Id == commentDefitinitionId))
                commentDefitinitionId++;

            CommentDefinition commentDefinition = new CommentDefinition(commentDefitinitionId) { Text = comment };
            CommentContainer commentContainer = new CommentContainer(commentDefitinitionId);
            comparedSegment.Add(commentContainer);
            // Registering the definition right away keeps the next comment in the same skeleton
            // from reusing this id.
            skeleton.CommentDefinitions.Add(commentDefinition);

            return comment;
        }

        private async Task<ITranslationResponse> GetTranslationAsync(ModelConnection currentConnection, ITranslationContext translationContext)
        {
            // A new provider is created per call from the given connection.
            AIProvider aiProvider = new AIProvider(currentConnection);
            ITranslationResponse translationResponse = await aiProvider.GetTranslationResponse(translationContext);

            // An empty MetaData list is reported as null, the same as a missing response, so
            // callers need only a null check.
            if (translationResponse?.MetaData?.Count == 0)
                return null; // No translation found

            return translationResponse;
        }

        /// <summary>
        /// Marks the new segment as machine translated, with the match percent taken from
        /// TranslationMatchValue and the plugin name as origin system. When the original already
        /// has an origin, that same object is modified and also attached to the new segment.
        /// </summary>
        private void AddSegmentOrigin(Segment original, Segment updated)
        {
            TranslationOrigin translationOrigin = original.TranslationOrigin ?? new TranslationOrigin();
            translationOrigin.MatchPercent = _configurationManager.AIProviderSettings.TranslationMatchValue;

            translationOrigin.OriginType = "nmt";
            translationOrigin.OriginSystem = PluginResources.OpenAProvider_Name;
            updated.TranslationOrigin = translationOrigin;
        }

        private async Task<List<TermEntry>> GetTerms(LiteFragment fragment, string text)
        {
            // When terminology is disabled an empty list is returned, never null.
            if (!_configurationManager.AIProviderSettings.UseTerminologyProvider)
            {
                return new List<TermEntry>();
            }

            // A terminology provider and service are created for each call.
            var terminologyProvider = new TerminologyProvider();
            TerminologyService terminologyService = new TerminologyService(terminologyProvider);
            return await terminologyService.GetTermEntries(fragment, text);
        }

        /// <summary>
        /// Only the target segment's state decides; the source is not checked.
        /// </summary>
        private bool ShouldTranslate(SegmentExtractionResult extractedSegment)
        {
            if (_configurationManager.AIProviderSettings.IgnoreTranslated && extractedSegment.Segment.ConfirmationLevel == ConfirmationLevel.Translated)
            {
                return false;
            }

            if (extractedSegment.Segment.IsLocked)
            {
                return false;
            }

            return true;
        }
    }

}
