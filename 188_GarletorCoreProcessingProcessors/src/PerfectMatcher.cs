using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Processing.Processors.PerfectMatch.MatchTools;
using Garletor.Core.Processing.Processors.Storage;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch
{
    /// <summary>
    /// The perfect match processor of the file type framework: it holds back the paragraph units of each file of the
    /// new document, aligns them with the original document's (same source in the same context), carries the
    /// original translations over to the matched segments and then hands the units on. Strategies run in a fixed
    /// order on the two matching data, as in <see cref="PerfectMatcherBcm"/>.
    /// </summary>
    public class PerfectMatcher : AbstractBilingualContentProcessor
    {
        private readonly ParagraphUnitStore _originalParagraphs;
        private readonly PerfectMatchSettings _settings;
        private readonly List<string> _allowedQuickInsertIds;
        private readonly BufferedBilingualContentHandler _newParagraphs = new BufferedBilingualContentHandler();

        /// <summary>
        /// Passed to the transfer and replaced with the id it reports as next, so each file continues the numbering.
        /// </summary>
        private long _segmentIdToStartFrom = 1;

        public event ValidateSegmentOverwriteDelegate OnValidateSegmentOverwrite;

        /// <summary>
        ///     Number of translations transferred with perfect match.
        /// </summary>
        public int TransferredSegments { get; private set; }

        /// <summary>
        ///     Total number of segments of the new document.
        /// </summary>
        public int TotalSegments { get; private set; }

        public PerfectMatcher(ParagraphUnitStore originalParagraphs, PerfectMatchSettings settings, List<string> allowedQuickInsertIds)
        {
            _originalParagraphs = originalParagraphs ?? throw new ArgumentNullException(nameof(originalParagraphs));
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _allowedQuickInsertIds = allowedQuickInsertIds ?? new List<string>();
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _newParagraphs.ProcessParagraphUnit(paragraphUnit);
            if (!paragraphUnit.IsStructure)
            {
                TotalSegments += paragraphUnit.SegmentPairs.Count();
            }
        }

        public override void FileComplete()
        {
            RunPerfectMatch();
            _newParagraphs.FlushTo(Output);
            base.FileComplete();
        }

        private void RunPerfectMatch()
        {
            var originalContent = new MatchingData(_settings);
            foreach (var paragraphUnit in _originalParagraphs.ParagraphUnits)
            {
                originalContent.AddParagraphUnit(paragraphUnit);
            }
            var newContent = new MatchingData(_settings);
            foreach (var paragraphUnit in _newParagraphs.BufferedParagraphUnits)
            {
                newContent.AddParagraphUnit(paragraphUnit);
            }

            if (originalContent.Matchables.Count == 0 || newContent.Matchables.Count == 0)
            {
                return;
            }

            var matchedTotal = 0;
            var matchedAtCurrentIteration = 0;
            var currentCount = new AnchorPointStrategy(originalContent, newContent).FindMatches();
            if (currentCount == 0)
            {
                // LCS is only a fallback, used when anchor points found nothing at all.
                currentCount = new LcsStrategy(originalContent, newContent).FindMatches();
            }
            matchedAtCurrentIteration += currentCount;
            matchedTotal += currentCount;
            Apply(new ExpansionStrategy(originalContent, newContent, false, _settings.StrictDuplicateMatching), ref matchedTotal, ref matchedAtCurrentIteration);
            ApplyMerging(new MergingStrategy(originalContent, newContent, _settings.MergingDepth), ref matchedTotal, ref matchedAtCurrentIteration);

            if (matchedAtCurrentIteration == 0)
            {
                return;
            }

            Apply(new ExpansionStrategy(originalContent, newContent, true, _settings.StrictDuplicateMatching), ref matchedTotal, ref matchedAtCurrentIteration);

            // Repeats rounds until every new matchable is matched or a whole round adds no match.
            while (matchedTotal < newContent.Matchables.Count)
            {
                matchedAtCurrentIteration = 0;
                Apply(new AnchorPointStrategy(originalContent, newContent), ref matchedTotal, ref matchedAtCurrentIteration);
                Apply(new ExpansionStrategy(originalContent, newContent, true, _settings.StrictDuplicateMatching), ref matchedTotal, ref matchedAtCurrentIteration);
                ApplyMerging(new MergingStrategy(originalContent, newContent, _settings.MergingDepth), ref matchedTotal, ref matchedAtCurrentIteration);
                if (matchedAtCurrentIteration == 0)
                {
                    break;
                }
            }

            Apply(new ContextMatchStrategy(originalContent, newContent, _settings.StrictDuplicateMatching), ref matchedTotal, ref matchedAtCurrentIteration);
            ApplyMerging(new BruteForceMergingStrategy(originalContent, newContent, _settings.MergingDepth), ref matchedTotal, ref matchedAtCurrentIteration);

            if (matchedTotal <= 0)
            {
                return;
            }

            var dataTransfer = new MarkupData.Transfer(originalContent.Matchables, newContent.Matchables, _originalParagraphs,
                _newParagraphs, _settings, _segmentIdToStartFrom, _allowedQuickInsertIds);
            dataTransfer.ItemFactory = ItemFactory;
            dataTransfer.OnValidateSegmentOverwrite += OnValidateSegmentOverwrite;
            dataTransfer.DoTransfer();

            TransferredSegments += dataTransfer.TransferredSegments;
            _segmentIdToStartFrom = dataTransfer.NextSegmentIdToUse;
        }

        /// <summary>
        /// A merging depth of zero or less turns merging (and brute-force merging) off.
        /// </summary>
        private void ApplyMerging(MatchingStrategy strategy, ref int matchedTotal, ref int matchedInCurrentIteration)
        {
            if (_settings.MergingDepth <= 0)
            {
                return;
            }

            Apply(strategy, ref matchedTotal, ref matchedInCurrentIteration);
        }

        private static void Apply(MatchingStrategy strategy, ref int matchedTotal, ref int matchedInCurrentIteration)
        {
            var currentCount = strategy.FindMatches();
            if (currentCount <= 0)
            {
                return;
            }

            matchedInCurrentIteration += currentCount;
            matchedTotal += currentCount;
        }
    }
}
