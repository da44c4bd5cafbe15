/*
 * Translates segments for one language pair by sending them as a batch job to the remote service
 * through `RestApi`. It then polls the job until it reaches a terminal state or times out,
 * downloads a TMX file, and parses it into translation units. Each unit is paired with its input
 * segment by position. `SearchSingleSegmentInternal` wraps one segment in a list and reuses the
 * batch path. `RestApi` is created lazily on the first search. For tagged input, the returned tags
 * are relinked and given the document's tag IDs and text equivalents before search results are
 * built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Garletor.LanguagePlatform.BeGlobalCommunity;
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.IO.TMX;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity
{
    /// <summary>
    /// One instance serves one language pair; `TranslationProvider` caches and reuses these
    /// instances per compatible pair.
    /// </summary>
    class LanguageDirection:
        AbstractMachineTranslationProviderLanguageDirection
    {
        /// <summary>
        /// Never null after construction, because the constructor rejects null.
        /// </summary>
        private readonly Settings _settings;

        /// <summary>
        /// Created by `Initialize` on the first search and reused for every later search on this
        /// instance.
        /// </summary>
        private RestApi _restApi;
        private bool _isInitialized;

        public LanguageDirection(
            TranslationProvider owner,
            Settings settings,
            LanguagePair languageDirection) :
                base(owner, languageDirection)
        {
            if (settings == null)
            {
                throw new ArgumentNullException();
            }

            _settings = settings;
            _isInitialized = false;
        }

        /// <summary>
        /// The constructor only accepts a `TranslationProvider` as owner, so this cast matches the
        /// object passed to the base constructor.
        /// </summary>
        private TranslationProvider Owner { get { return (TranslationProvider)(object)base.TranslationProvider; } }

        /// <summary>
        /// Called at the start of both search methods, so the first search of either kind creates
        /// `_restApi`; later calls only repeat the null checks.
        /// </summary>
        private void Initialize()
        {
            if (_settings == null || LanguageDirection == null)
            {
                throw new Exception(StringResources.EMSG_Uninitialized);
            }

            if (!_isInitialized)
            {
                _restApi = new RestApi(_settings);
                _isInitialized = true;
            }
        }

        protected override SearchResults SearchSingleSegmentInternal(
            SearchSettings settings,
            Segment segment)
        {
            // Runs before the null check, so an instance missing its settings or pair throws even
            // when `segment` is null.
            Initialize();

            if (segment == null)
            {
                return null;
            }

            List<Segment> segments = new List<Segment>();
            segments.Add(segment);
            var response = SearchMultipleSegmentsInternal(settings, segments);

            // A count other than one yields no result instead of an exception, although
            // `GetResults` already throws when counts differ.
            if (response == null || response.Count != 1)
            {
                return null;
            }

            return response[0];
        }

        protected override IList<SearchResults> SearchMultipleSegmentsInternal(
            SearchSettings settings,
            IList<Segment> segments)
        {
            Initialize();

            // The clock starts before the job is created, so the timeout below covers job
            // creation, the initial sleep and all polling.
            var start = DateTime.Now;
            if (segments == null || segments.Count == 0)
            {
                return new List<SearchResults>();
            }

            // Maps the core language pair to the service's own pair id using the owner's cached
            // pair list; that property throws if the list cannot be loaded.
            string beglobalLanguagePairId = Owner.SupportedBeglobalLanguageDirections.GetLanguagePairId(LanguageDirection);
            // Create the job.
            JobDescriptor jobDesc = _restApi.CreateJob(beglobalLanguagePairId, Utils.GetTMXData(segments, false));

            // Wait some on segments translation, because of performance issues:
            if (Constants.InitialWaitTimeBeforeJobStatusQueryPerSegment > 0)
            {
                // The initial wait grows with the batch; for example, four segments sleep four
                // times the per-segment constant before the first status query.
                Thread.Sleep(Constants.InitialWaitTimeBeforeJobStatusQueryPerSegment * segments.Count);
            }

            // The timeout also scales with the batch; three segments allow three times the
            // per-segment timeout, measured from `start`.
            int timeoutMs = Constants.DefaultSegmentTranslationTimeout * segments.Count;
            TimeSpan elapsedTime;
            JobStatus jobStatus;
            do
            {
                // Get the job status.
                jobStatus = _restApi.GetJobStatus(jobDesc);

                // The deadline is checked only while the job is not terminal, so a job that
                // finishes after the deadline is still downloaded.
                elapsedTime = DateTime.Now - start;
                if (!jobStatus.IsTerminalState)
                {
                    // Delete the job when the timeout is reached
                    if (elapsedTime.TotalMilliseconds > timeoutMs)
                    {
                        // The job is deleted before throwing, and the message carries the last
                        // state seen.
                        _restApi.DeleteJob(jobDesc, beglobalLanguagePairId);
                        throw new TimeoutException(string.Format(StringResources.EMSG_TimeoutOrError, jobStatus.State.ToString()));
                    }

                    // Wait some before requesting the job status again.
                    Thread.Sleep(Constants.DefaultWaitTimeBetweenJobStatusQueries);
                }
            } while (!jobStatus.IsTerminalState);

            // Download the translations.
            if (jobStatus.State != JobState.Done)
            {
                // A terminal state other than Done is a failure; nothing is downloaded.
                throw new Exception(string.Format(StringResources.EMSG_TimeoutOrError, jobStatus.State.ToString()));
            }

            // The download address comes from the final status, so this runs only after the loop
            // has seen `Done`.
            byte[] result = _restApi.GetTranslatedFile(jobStatus.DownloadUri);
            List<TranslationUnit> response = ReadTUs(result);

            return GetResults(segments, response);
        }

        /// <summary>
        /// Parses the downloaded bytes as UTF-8 TMX and keeps the translation units in stream
        /// order. Any other event besides start, TU or end of input is rejected. Every exception,
        /// including the invalid-TMX one thrown inside, is rewrapped with `EMSG_ErrorInResponse`
        /// and kept as the inner exception.
        /// </summary>
        private List<TranslationUnit> ReadTUs(byte[] response)
        {
            List<TranslationUnit> translationUnits = new List<TranslationUnit>();

            // Read the response and convert it into a translation unit list.
            try
            {
                using (MemoryStream stream = new MemoryStream(response, false))
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, false))
                {
                    // Both cultures are invariant, so the reader is not bound to the job's
                    // language pair.
                    TUStreamContext context = new TUStreamContext(CultureInfo.InvariantCulture, CultureInfo.InvariantCulture);
                    TMXReaderSettings settings = new TMXReaderSettings(context, false, true, false);
                    settings.CleanupMode = TranslationMemory.ImportSettings.ImportTUProcessingMode.ProcessRawTUOnly;

                    using (TMXReader tmxReader = new TMXReader(reader, settings))
                    {
                        Event ev;
                        // `Read` returns null once input is exhausted, which ends the loop.
                        while ((ev = tmxReader.Read()) != null)
                        {
                            // Get the next translation unit from the stream.
                            if (ev is TMXStartOfInputEvent)
                            {
                                continue;
                            }
                            else if (ev is TUEvent)
                            {
                                TranslationUnit tu = (ev as TUEvent).TranslationUnit;
                                translationUnits.Add(tu);
                            }
                            else if (!(ev is EndOfInputEvent))
                            {
                                throw new Exception(StringResources.EMSG_InvalidTMX);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception(string.Format(StringResources.EMSG_ErrorInResponse, exception.Message), exception);
            }

            return translationUnits;
        }

        /// <summary>
        /// Pairs results with inputs purely by index, so the service must return units in the order
        /// sent; a count mismatch throws before any result is built.
        /// </summary>
        private List<SearchResults> GetResults(IList<Segment> segments, IList<TranslationUnit> response)
        {
            if (segments.Count != response.Count)
            {
                throw new Exception(StringResources.EMSG_InvalidTranslationCount);
            }

            List<SearchResults> searchResults = new List<SearchResults>();
            for (int i = 0; i < response.Count; ++i)
            {
                Segment segment = segments[i];
                TranslationUnit request = response[i];

                // Only segments that contain tags get their returned tags realigned; untagged
                // segments pass straight through.
                if (segment.HasTags)
                {
                    AdjustTags(segment, request);
                }

                // Only the unit's target segment becomes the translation, built against the
                // original input segment.
                SearchResults result = CreateSearchResultFromTranslation(segment, request.TargetSegment);
                searchResults.Add(result);
            }

            return searchResults;
        }

        /// <summary>
        /// Alignment anchors are linked first, then the unit's source and target tags are both
        /// matched against the document's source segment.
        /// </summary>
        private void AdjustTags(Segment docSrcSegment, TranslationUnit translation)
        {
            AdjustAlignmentAnchors(translation);
            AdjustTags(docSrcSegment, translation.SourceSegment);
            AdjustTags(docSrcSegment, translation.TargetSegment);
        }

        /// <summary>
        /// For each source tag that has a target tag of the same type and anchor, both tags get the
        /// source anchor as alignment anchor, which links the pair. Tags without a counterpart are
        /// left unchanged.
        /// </summary>
        private void AdjustAlignmentAnchors(TranslationUnit translation)
        {
            foreach (SegmentElement element in translation.SourceSegment.Elements)
            {
                Tag sourceTag = element as Tag;
                if (sourceTag != null)
                {
                    var targetTag = translation.TargetSegment.FindTag(sourceTag.Type, sourceTag.Anchor);
                    if (targetTag != null)
                    {
                        sourceTag.AlignmentAnchor = sourceTag.Anchor;
                        targetTag.AlignmentAnchor = sourceTag.Anchor;
                    }
                }
            }
        }

        /// <summary>
        /// Each tag in `memSegment` that has a tag of the same type and anchor in `docSegment`
        /// takes that tag's `TagID` and `TextEquivalent`. Tags with no match keep their returned
        /// values.
        /// </summary>
        private void AdjustTags(Segment docSegment, Segment memSegment)
        {
            foreach (SegmentElement element in memSegment.Elements)
            {
                // If the TU source/target has the tag that is missing in the input text, update the TagID and
                // TextEquivalent information from the Source/Target of the input text segment.
                Tag tag = element as Tag;
                if (tag != null)
                {
                    Tag matchingTag = docSegment.FindTag(tag.Type, tag.Anchor);
                    if (matchingTag != null)
                    {
                        if (tag.TagID != matchingTag.TagID)
                        {
                            tag.TagID = matchingTag.TagID;
                        }
                        if (tag.TextEquivalent != matchingTag.TextEquivalent)
                        {
                            tag.TextEquivalent = matchingTag.TextEquivalent;
                        }
                    }
                }
            }
        }
    }
}
