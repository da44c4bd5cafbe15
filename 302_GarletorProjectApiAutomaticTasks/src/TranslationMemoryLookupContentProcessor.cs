/*
 * Looks up the segments of each non-structure paragraph unit in a filtered copy of the project's
 * cascade as units pass along the chain of bilingual processors, and stores one search entry per
 * segment pair, found later by paragraph unit id and segment id. Initialize must run for each
 * document before any unit: it clears earlier results and messages, fixes the machine translation
 * mode and builds the search cascade and the tokenizer that LookUp needs. LookUp turns each source
 * into a search segment through ToLinguaSegment and AddElements, searches all searched segments of
 * the unit in one batch, and can search sources with tracked changes again with the changes
 * rejected. Later processors read the entries through GetSearchResults, and through
 * GetBestTranslation, which builds a document segment from the top result on first use and keeps
 * it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// Looks up the segments of each paragraph unit in the project's cascade before the processors
    /// after it see the unit, and keeps the results for them (<see cref="ITranslationMemoryLookup"/>).
    /// </summary>
    /// <remarks>
    /// Perfect matches (from the previous version of the document) are only searched when
    /// <see cref="PerformSearchOnDocumentMatchSegments"/> is set, and machine translation providers only
    /// when <see cref="UseMachineTranslation"/> is; their segments get empty results. The source is
    /// searched with its tracked changes accepted; with <see cref="UseExactMatchFromTrackChangeRejected"/>,
    /// a source with tracked changes that has no exact match is searched again with them rejected, and
    /// an exact match found that way is used. Every segment's results carry the word counts of its
    /// source (with its tracked changes accepted).
    /// </remarks>
    public class TranslationMemoryLookupContentProcessor : AbstractBilingualContentProcessor, ITranslationMemoryLookupContentProcessor, ITranslationMemoryLookup
    {
        /// <summary>
        /// Segments whose translation origin has this type are skipped by the search unless
        /// PerformSearchOnDocumentMatchSegments is set.
        /// </summary>
        private const string DocumentMatchOrigin = "document-match";

        private readonly SearchSettings _searchSettings;
        /// <summary>
        /// Gets an entry for every segment pair of every non-structure unit since the last
        /// Initialize, including pairs that are not searched, so lookups for those find an entry
        /// with empty results.
        /// </summary>
        private readonly TaskSegmentSearchDataList _searchData = new TaskSegmentSearchDataList();
        private readonly List<CascadeMessage> _messages = new List<CascadeMessage>();
        /// <summary>
        /// Null until Initialize runs, so LookUp and GetTranslationProviderName depend on
        /// Initialize having been called.
        /// </summary>
        private ProjectCascade _searchCascade;
        private Tokenizer _tokenizer;

        public TranslationMemoryLookupContentProcessor(ProjectCascadeFactory cascadeFactory, ProjectCascade cascade, SearchSettings searchSettings)
        {
            CascadeFactory = cascadeFactory;
            Cascade = cascade;
            _searchSettings = searchSettings;
            // Keeps the mode given in the settings, because Initialize overwrites the mode in the
            // settings with None whenever UseMachineTranslation is off.
            MachineTranslationLookup = searchSettings.MachineTranslationLookup;
        }

        public ProjectCascadeFactory CascadeFactory { get; private set; }

        public ProjectCascade Cascade { get; private set; }

        public ITranslationMemoryLookup TranslationMemoryLookup
        {
            get { return this; }
        }

        public IDocumentProperties DocumentProperties { get; set; }

        public ITaskSegmentSearchDataList TaskSearchData
        {
            get { return _searchData; }
        }

        /// <summary>
        /// What the providers of the cascade reported while the segments were searched.
        /// </summary>
        public IEnumerable<CascadeMessage> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// The lowest score of the results kept.
        /// </summary>
        public int MinimumMatchValue
        {
            get { return _searchSettings.MinScore; }
            // This changes the SearchSettings object passed to the constructor, so anything else
            // holding that object sees the new minimum too.
            set { _searchSettings.MinScore = value; }
        }

        /// <summary>
        /// Whether the machine translation providers of the cascade are searched too.
        /// </summary>
        public bool UseMachineTranslation { get; set; }

        /// <summary>
        /// When the machine translation providers are asked, if <see cref="UseMachineTranslation"/> is set.
        /// </summary>
        public MachineTranslationLookupMode MachineTranslationLookup { get; set; }

        public bool PerformSearchOnDocumentMatchSegments { get; set; }

        public bool UseExactMatchFromTrackChangeRejected { get; set; }

        public override void Initialize(IDocumentProperties documentInfo)
        {
            DocumentProperties = documentInfo;
            // Clearing for each document keeps the results of an earlier document from being found
            // by its ids.
            _searchData.Clear();
            _messages.Clear();
            _searchSettings.MachineTranslationLookup = UseMachineTranslation ? MachineTranslationLookup : MachineTranslationLookupMode.None;
            // Result indices refer to this filtered list, which is why GetTranslationProviderName
            // reads _searchCascade and not Cascade.
            _searchCascade = new ProjectCascade(Cascade.CascadeEntries.Where(IsSearched), Cascade.StopSearchingWhenResultsFound,
                Cascade.BestMatchesOnly, Cascade.SourceLanguage, Cascade.TargetLanguage);
            // Gives the word counts that every entry carries, whether or not its segment is
            // searched.
            _tokenizer = TokenizerProvider.GetTokenizer(Cascade.SourceLanguage);
            base.Initialize(documentInfo);
        }

        private bool IsSearched(ProjectCascadeEntry entry)
        {
            return entry.ProjectCascadeEntryData.ProjectCascadeEntryItem.PerformNormalSearch
                && (UseMachineTranslation || entry.TranslationProviderLanguageDirection.TranslationProvider.TranslationMethod != TranslationMethod.MachineTranslation);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Structure units get no entries, so GetSearchResults returns null for their segments.
            if (!paragraphUnit.IsStructure)
            {
                LookUp(paragraphUnit);
            }
            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void LookUp(IParagraphUnit paragraphUnit)
        {
            var searched = new List<TaskSegmentSearchData>();
            foreach (ISegmentPair segmentPair in paragraphUnit.SegmentPairs)
            {
                Segment source = ToLinguaSegment(segmentPair.Source, false);
                // Each entry starts with empty results that hold only the source and its word
                // counts; a search may replace them later.
                var data = new TaskSegmentSearchData(paragraphUnit.Properties.ParagraphUnitId, segmentPair)
                {
                    SearchResults = new SearchResults { SourceSegment = source, SourceWordCounts = new WordCounts(_tokenizer.Tokenize(source)) }
                };
                _searchData.Add(data);
                ITranslationOrigin origin = segmentPair.Properties.TranslationOrigin;
                // Segments with no origin, or with any origin other than a document match, are
                // always searched.
                if (PerformSearchOnDocumentMatchSegments || origin == null || origin.OriginType != DocumentMatchOrigin)
                {
                    searched.Add(data);
                }
            }
            // When nothing is searched, the entries keep their empty results with word counts.
            if (searched.Count == 0 || _searchCascade.CascadeEntries.Count == 0)
            {
                return;
            }

            // The results line up by index with searched; a null result leaves that entry's empty
            // results in place.
            SearchResultsMerged[] results = Search(searched.Select(data => data.SearchResults.SourceSegment));
            for (int i = 0; i < searched.Count; i++)
            {
                if (results[i] != null)
                {
                    searched[i].SearchResults = WithSourceWordCounts(results[i], searched[i].SearchResults);
                }
            }

            if (UseExactMatchFromTrackChangeRejected)
            {
                // Only segments whose first result is still not exact and whose source holds a
                // revision marker at any depth are searched again.
                List<TaskSegmentSearchData> withChanges = searched
                    .Where(data => !HasExactMatch(data.SearchResults) && data.SegmentPair.Source.AllSubItems.OfType<IRevisionMarker>().Any())
                    .ToList();
                if (withChanges.Count > 0)
                {
                    SearchResultsMerged[] rejected = Search(withChanges.Select(data => ToLinguaSegment(data.SegmentPair.Source, true)));
                    for (int i = 0; i < withChanges.Count; i++)
                    {
                        // A fuzzy result from the rejected version is ignored, so the results of
                        // the accepted version stay in place.
                        if (HasExactMatch(rejected[i]))
                        {
                            withChanges[i].SearchResults = WithSourceWordCounts(rejected[i], withChanges[i].SearchResults);
                            // GetSearchResults reports this flag to its callers through its out
                            // parameter.
                            withChanges[i].FromRejectedVersion = true;
                        }
                    }
                }
            }
        }

        private SearchResultsMerged[] Search(IEnumerable<Segment> segments)
        {
            // Each source is paired with an empty target in the target language, since the cascade
            // searches translation units.
            TranslationUnit[] units = segments.Select(segment => new TranslationUnit(segment, new Segment(Cascade.TargetLanguage))).ToArray();
            IEnumerable<CascadeMessage> messages;
            SearchResultsMerged[] results = _searchCascade.SearchTranslationUnitsMasked(_searchSettings, units, null, out messages);
            // Messages add up over all units of the document until the next Initialize.
            _messages.AddRange(messages);
            return results;
        }

        /// <summary>
        /// The results, with the counts of the document's source where the providers gave none.
        /// </summary>
        private static SearchResults WithSourceWordCounts(SearchResults results, SearchResults documentSource)
        {
            // Counts that a provider gives are kept; only missing counts are taken from the
            // document's source.
            if (results.SourceWordCounts == null)
            {
                results.SourceWordCounts = documentSource.SourceWordCounts;
            }
            return results;
        }

        private static bool HasExactMatch(SearchResults results)
        {
            // Only the first result is checked, so an exact match further down the list does not
            // count.
            return results != null && results.Count > 0 && results[0].ScoringResult.IsExactMatch;
        }

        public SearchResults GetSearchResults(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
        {
            bool fromRejectedVersion;
            return GetSearchResults(paragraphUnitId, segmentId, out fromRejectedVersion);
        }

        public SearchResults GetSearchResults(ParagraphUnitId paragraphUnitId, SegmentId segmentId, out bool fromRejectedVersion)
        {
            TaskSegmentSearchData data = _searchData.Find(paragraphUnitId, segmentId);
            // False when no entry exists for the ids.
            fromRejectedVersion = data != null && data.FromRejectedVersion;
            return data == null ? null : data.SearchResults;
        }

        public SearchResults GetAnalysisSearchResults(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
        {
            return GetSearchResults(paragraphUnitId, segmentId);
        }

        public ISegment GetBestTranslation(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
        {
            TaskSegmentSearchData data = _searchData.Find(paragraphUnitId, segmentId);
            // Returns null for unknown ids, and for segments with no results, such as unsearched
            // document-match segments.
            if (data == null || data.SearchResults.Count == 0)
            {
                return null;
            }
            // The first call builds the segment and later calls return the same instance.
            if (data.TranslationSegment == null)
            {
                SearchResult best = data.SearchResults[0];
                // Uses the target of the translation proposal when there is one, else that of the
                // memory's translation unit.
                data.TranslationSegment = ToDocumentSegment((best.TranslationProposal ?? best.MemoryTranslationUnit).TargetSegment, data.SegmentPair);
            }
            return data.TranslationSegment;
        }

        /// <summary>
        /// The name the provider's factory gives the provider of the result's cascade entry, else
        /// the provider's own name.
        /// </summary>
        public string GetTranslationProviderName(SearchResult searchResult)
        {
            // CascadeEntryIndex refers to the filtered search cascade built by Initialize.
            ProjectCascadeEntry entry = _searchCascade.CascadeEntries[searchResult.CascadeEntryIndex];
            return LanguageDirectionHelper.GetTranslationProviderName(entry.ProjectCascadeEntryData.TranslationProviderItem)
                ?? entry.TranslationProviderLanguageDirection.TranslationProvider.Name;
        }

        /// <summary>
        /// The text and tags of the segment, with its tracked changes accepted (or rejected); the
        /// content of locked content is kept as a placeholder.
        /// </summary>
        private Segment ToLinguaSegment(ISegment segment, bool rejectChanges)
        {
            var result = new Segment(Cascade.SourceLanguage);
            // One counter runs through the whole recursion, so each tag gets its own anchor,
            // counted from 1 in document order; for example a pair holding a placeholder gives
            // start 1, placeholder 2, end 1.
            int anchor = 0;
            AddElements(result, segment, rejectChanges, ref anchor);
            return result;
        }

        private static void AddElements(Segment result, IEnumerable<IAbstractMarkupData> items, bool rejectChanges, ref int anchor)
        {
            foreach (IAbstractMarkupData item in items)
            {
                var text = item as IText;
                var tagPair = item as ITagPair;
                var placeholder = item as IPlaceholderTag;
                var revision = item as IRevisionMarker;
                if (text != null)
                {
                    result.Add(text.Properties.Text);
                }
                else if (tagPair != null)
                {
                    // The anchor is taken before recursing, so the start and end tags share it
                    // while tags nested inside get higher numbers.
                    int pairAnchor = ++anchor;
                    result.Add(new Tag(TagType.Start, tagPair.StartTagProperties.TagId.Id, pairAnchor));
                    AddElements(result, tagPair, rejectChanges, ref anchor);
                    result.Add(new Tag(TagType.End, tagPair.StartTagProperties.TagId.Id, pairAnchor));
                }
                else if (placeholder != null)
                {
                    // A placeholder with a text equivalent becomes a text placeholder carrying
                    // that text; any other becomes a standalone tag.
                    result.Add(new Tag(placeholder.Properties.HasTextEquivalent ? TagType.TextPlaceholder : TagType.Standalone,
                        placeholder.Properties.TagId.Id, ++anchor, 0, placeholder.Properties.TextEquivalent));
                }
                else if (item is ILockedContent)
                {
                    // Locked content becomes one tag with no id, so its text takes no part in the
                    // search.
                    result.Add(new Tag(TagType.LockedContent, null, ++anchor));
                }
                else if (revision != null)
                {
                    RevisionType type = revision.Properties.RevisionType;
                    // With changes accepted, unchanged and inserted content is kept and deleted
                    // content dropped; with them rejected, insertions are dropped and deletions
                    // kept; any other revision type is left out with all its content.
                    if (type == RevisionType.Unchanged || type == (rejectChanges ? RevisionType.Delete : RevisionType.Insert))
                    {
                        AddElements(result, revision, rejectChanges, ref anchor);
                    }
                }
                else if (item is IAbstractMarkupDataContainer)
                {
                    // Other containers add their content without a tag of their own.
                    AddElements(result, (IAbstractMarkupDataContainer)item, rejectChanges, ref anchor);
                }
            }
        }

        /// <summary>
        /// The target of a result as a segment of the document: its text, with the tags of the
        /// source that have the same ids; tags the source does not have are left out.
        /// </summary>
        private ISegment ToDocumentSegment(Segment target, ISegmentPair segmentPair)
        {
            // The properties are cloned so that the new segment does not share one properties
            // object with the source pair.
            ISegment segment = ItemFactory.CreateSegment((ISegmentPairProperties)segmentPair.Properties.Clone());
            // When several source tags share an id, the first one is used; tags without an id can
            // never be matched.
            Dictionary<string, IAbstractTag> sourceTags = segmentPair.Source.AllSubItems.OfType<IAbstractTag>()
                .Where(tag => tag.TagProperties.TagId.Id != null)
                .GroupBy(tag => tag.TagProperties.TagId.Id)
                .ToDictionary(group => group.Key, group => group.First());
            // Holds the open tag pairs, with the segment itself at the bottom; text and tags go
            // into the pair on top.
            var containers = new Stack<IAbstractMarkupDataContainer>();
            containers.Push(segment);
            foreach (SegmentElement element in target.Elements)
            {
                var text = element as Text;
                var tag = element as Tag;
                IAbstractTag sourceTag;
                if (text != null)
                {
                    containers.Peek().Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(text.Value)));
                }
                else if (tag != null && tag.Type == TagType.End)
                {
                    // The count check keeps a stray end tag from popping the segment itself.
                    if (containers.Count > 1)
                    {
                        containers.Pop();
                    }
                }
                else if (tag != null && tag.TagID != null && sourceTags.TryGetValue(tag.TagID, out sourceTag))
                {
                    var pair = sourceTag as ITagPair;
                    if (pair != null && tag.Type == TagType.Start)
                    {
                        // The new pair takes the start and end properties of the source's pair,
                        // while its content comes from the target.
                        ITagPair copy = ItemFactory.CreateTagPair(pair.StartTagProperties, pair.EndTagProperties);
                        containers.Peek().Add(copy);
                        containers.Push(copy);
                    }
                    else if (pair == null)
                    {
                        // Source placeholders are added as clones; a source pair matched by a
                        // target tag that is not a start tag adds nothing.
                        containers.Peek().Add((IAbstractMarkupData)sourceTag.Clone());
                    }
                }
            }
            return segment;
        }
    }
}
