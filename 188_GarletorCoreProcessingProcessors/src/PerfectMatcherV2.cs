/*
 * Reads every paragraph unit of the original and the new bilingual document through per-file
 * serializers and loads them into two MatchingDataV2 tables, OriginalContent and newContent.
 * RunPerfectMatch then runs a fixed series of strategies over these two shared tables: anchor
 * points (with LCS as a fallback), expansion, merging, repeated anchor/expansion/merging rounds,
 * context matching and brute-force merging. Each strategy records its matches in the tables and
 * returns a count, which is added to matchedTotal. TransferV2 then writes the matched content
 * through writer serializers that belong to a clone of the new document's serializer, and that
 * clone is returned. The constructor must run first, and RunPerfectMatch consumes the readers and
 * disposes them through CleanupSerializers.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmData;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmMatchTools;


namespace Garletor.Core.Processing.Processors.PerfectMatch
{
    /// <summary>
    ///     The perfect match converter.
    ///     This class looks for exact matches between the new data and the original data in a bilingual stream.
    /// </summary>
    public class PerfectMatcherV2
    {
        /// <summary>
        /// Matchables built from the new document; the strategies read them and record matches in
        /// them, and the loop in RunPerfectMatch compares matchedTotal with their count.
        /// </summary>
        internal readonly MatchingDataV2 newContent;

        /// <summary>
        /// Original document's file serializers keyed by file id; read in InitializeMatchablesOld
        /// and passed to TransferV2.
        /// </summary>
        private readonly Dictionary<string, IPartialFileSerializer> partialFileSerializerOriginalReader;

        /// <summary>
        /// New document's file serializers keyed by file id; these are the source of newContent and
        /// of TotalSegments.
        /// </summary>
        private readonly Dictionary<string, IPartialFileSerializer> partialFileSerializerNewReader;

        /// <summary>
        /// Keyed by the new reader's file ids but holding the clone's file serializers, so a file
        /// id from the new document finds its output writer.
        /// </summary>
        private readonly Dictionary<string, IPartialFileSerializer> partialFileSerializerNewWriter;

        // settings
        private readonly PerfectMatchSettingsV2 _settings;

        /// <summary>
        /// Clone of the new document's serializer; TransferV2 writes into it through
        /// partialFileSerializerNewWriter, and RunPerfectMatch returns it on every path.
        /// </summary>
        private readonly IPartialBcmSerializer updatedDocumentSerializer;

        /// <summary>
        /// Null or empty turns off both the CSV paths given to MatchingDataV2 and the step dumps
        /// written by Log.
        /// </summary>
        private string _logPath;

        /// <summary>
        /// Matchables built from the original document, shared by every strategy with newContent.
        /// </summary>
        internal MatchingDataV2 OriginalContent { get; }

        /// <summary>
        ///     Number of translations transferred with perfect match.
        /// </summary>
        public int TransferredSegments { get; private set; }

        /// <summary>
        ///     Total number of translation units.
        /// </summary>
        public int TotalSegments { get; private set; }

        /// <summary>
        /// Passed to TransferV2 and replaced afterwards by its NextSegmentIdToUse.
        /// </summary>
        private long _segmentIdToStartFrom = 1;

        /// <summary>
        /// SetupMainLogFolder has to run before the two MatchingDataV2 instances are built, because
        /// GetLogFilePath reads _logPath; without a configured folder they get an empty path.
        /// </summary>
        public PerfectMatcherV2(IPartialBcmSerializer partialBcmSerializerOriginal, IPartialBcmSerializer partialBcmSerializerNew, PerfectMatchSettingsV2 settings)
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            if (partialBcmSerializerOriginal is null)
            {
                throw new ArgumentNullException(nameof(partialBcmSerializerOriginal));
            }

            if (partialBcmSerializerNew is null)
            {
                throw new ArgumentNullException(nameof(partialBcmSerializerNew));
            }

            // The clone must exist before GetFileSerializersOverrideFileIds, which reads its file
            // ids and file serializers.
            updatedDocumentSerializer = partialBcmSerializerNew.Clone();

            partialFileSerializerOriginalReader = GetFileSerializers(partialBcmSerializerOriginal);
            partialFileSerializerNewReader = GetFileSerializers(partialBcmSerializerNew);
            partialFileSerializerNewWriter = GetFileSerializersOverrideFileIds(updatedDocumentSerializer, partialBcmSerializerNew);

            SetupMainLogFolder();
            OriginalContent = new MatchingDataV2(_settings, GetLogFilePath("old"));
            newContent = new MatchingDataV2(_settings, GetLogFilePath("new"));
        }

        /// <summary>
        /// Dictionary.Add throws if the serializer reports the same file id twice.
        /// </summary>
        private static Dictionary<string, IPartialFileSerializer> GetFileSerializers(IPartialBcmSerializer partialBcmSerializer)
        {
            // each file id should have a separate serializer
            var fileSerializers = new Dictionary<string, IPartialFileSerializer>();

            IReadOnlyList<string> fileIds = partialBcmSerializer.GetFileIds();
            foreach (string fileId in fileIds)
            {
                IPartialFileSerializer fileSerializer = partialBcmSerializer.GetFileSerializer(fileId);
                fileSerializers.Add(fileId, fileSerializer);
            }

            return fileSerializers;
        }

        /// <summary>
        /// Returns a dictionary of file serializers which is keyed on file id from partialBcmSerializerReader with file serializers from
        /// partialBcmSerializerWriter. This is used to override the file serializer, because two sides of output bilingual document
        /// have different file ids, but should share the same file serializer, because both sides contain paragraph units from both
        /// input bilingual document source and target.
        /// </summary>
        /// <param name="partialBcmSerializerWriter"></param>
        /// <param name="partialBcmSerializerReader"></param>
        /// <returns></returns>
        private static Dictionary<string, IPartialFileSerializer> GetFileSerializersOverrideFileIds(
                IPartialBcmSerializer partialBcmSerializerWriter, IPartialBcmSerializer partialBcmSerializerReader)
        {
            var fileSerializers = new Dictionary<string, IPartialFileSerializer>();

            IReadOnlyList<string> readerFileIds = partialBcmSerializerReader.GetFileIds();
            IReadOnlyList<string> writerFileIds = partialBcmSerializerWriter.GetFileIds();
            // Pairs the ids by position: with reader ids [A, B] and writer ids [X, Y], the result
            // maps A to X's serializer and B to Y's. This needs the reader to have at least as
            // many ids as the writer, or readerFileIds[i] goes out of range.
            for (int i = 0; i < writerFileIds.Count; i++)
            {
                IPartialFileSerializer fileSerializer = partialBcmSerializerWriter.GetFileSerializer(writerFileIds[i]);
                fileSerializers.Add(readerFileIds[i], fileSerializer);
            }

            return fileSerializers;
        }

        /// <summary>
        /// Flattens files into paragraph units, each paired with its own file's skeleton, and adds
        /// them in the order the dictionary yields entries; that order sets the matchable indexes
        /// the strategies compare. A missing file or skeleton gives a null skeleton.
        /// </summary>
        private void InitializeMatchablesOld(MatchingDataV2 matchblesContent, Dictionary<string, IPartialFileSerializer> bcmFileSerializer)
        {
            foreach (var paragraphAndSkeleton in bcmFileSerializer
                                                .Select(entry => new
                                                {
                                                    entry,
                                                    skeleton = entry.Value?.GetFileWithoutParagraphUnits()?.Skeleton
                                                })
                                                .SelectMany(i => i.entry.Value.GetAllParagraphUnits(),
                                                            (i, paragraph) => (skeleton: i.skeleton, paragraph)))
            {
                FileSkeleton skeleton = paragraphAndSkeleton.skeleton;
                ParagraphUnit paragraph = paragraphAndSkeleton.paragraph;
                matchblesContent.AddParagraphUnit(paragraph, skeleton);
            }
        }

        /// <summary>
        /// Same flattening as InitializeMatchablesOld, but it also adds each paragraph unit's
        /// segment pair count to TotalSegments.
        /// </summary>
        private void InitializeMatchablesNew(MatchingDataV2 matchblesContent, Dictionary<string, IPartialFileSerializer> bcmFileSerializer)
        {
            foreach (var paragraphAndSkeleton in bcmFileSerializer
                                                .Select(entry => new
                                                {
                                                    entry,
                                                    skeleton = entry.Value.GetFileWithoutParagraphUnits()?.Skeleton
                                                })
                                                .SelectMany(i => i.entry.Value.GetAllParagraphUnits(),
                                                            (i, paragraphUnit) => (skeleton: i.skeleton, paragraphUnit)))
            {
                FileSkeleton skeleton = paragraphAndSkeleton.skeleton;
                ParagraphUnit paragraphUnit = paragraphAndSkeleton.paragraphUnit;
                matchblesContent.AddParagraphUnit(paragraphUnit, skeleton);
                TotalSegments += paragraphUnit.SegmentPairs.Count();
            }
        }

        private void SetupMainLogFolder()
        {
            // The folder comes from the PerfectMatchLogsPath app setting; if it is missing or
            // empty, logging stays off.
            _logPath = ConfigurationManager.AppSettings["PerfectMatchLogsPath"];

            if (string.IsNullOrEmpty(_logPath))
            {
                return;
            }

            // The existing folder is deleted recursively, so the files Log appends to start empty
            // for this matcher.
            if (Directory.Exists(_logPath))
            {
                Directory.Delete(_logPath, true);
            }

            Directory.CreateDirectory(_logPath);
        }

        private string GetLogFilePath(string label)
        {
            if (string.IsNullOrEmpty(_logPath))
            {
                return string.Empty;
            }
            // For example, a log path "logs" and the label "old" give "logs/Hashes_old.csv" (the
            // separator depends on the platform).
            return Path.Combine(_logPath, "Hashes_" + label + ".csv");
        }

        /// <summary>
        ///     Actually performs the perfect match procedure.
        /// </summary>
        public IPartialBcmSerializer RunPerfectMatch()
        {
            // The tables must be filled before the empty check below, since that check uses their
            // counts.
            InitializeMatchablesOld(OriginalContent, partialFileSerializerOriginalReader);
            InitializeMatchablesNew(newContent, partialFileSerializerNewReader);

            // Multiple runs might be necessary, in which cases every run is applying
            // perfect match on what is still unmatched

            int matchedInCurrentIteration = 0;
            int matchedTotal = 0;
            int serializerSteps = 0;

            // no need to further process if either original or updated content is empty
            if (OriginalContent.Matchables.Count == 0 || newContent.Matchables.Count == 0)
            {
                // With either side empty nothing can match, so the clone goes back without any
                // transfer.
                CleanupSerializers();
                return updatedDocumentSerializer;
            }

            // serializerSteps numbers the dumps in order, so the files sort by step, e.g. 0_start,
            // 1_anchor, 2_expansion.
            Log("start", serializerSteps++);

            // LcsStrategy runs only when no unique anchor was found; its count takes the place of
            // the zero from the anchor pass.
            int pointMatches = new AnchorPointStrategy(OriginalContent, newContent).FindMatches();

            if (pointMatches == 0)
            {
                pointMatches = new LcsStrategy(OriginalContent, newContent).FindMatches();
            }

            matchedInCurrentIteration += pointMatches;
            matchedTotal += pointMatches;

            // This first expansion runs with expandAcrossOldSegmentContent false; later rounds
            // pass true.
            Log("anchor", serializerSteps++);

            // some segments might be perfectly matched according to anchors, but segment content might not be same in old and new content
            // -> apply expansion strategy to use anchor positions, but copy segment from old content to new content.
            ApplyExpansionStrategy(ref matchedTotal, ref matchedInCurrentIteration, false);

            Log("expansion", serializerSteps++);

            // Merging is skipped inside ApplyMergingStrategy when MergingDepth is zero or less.
            ApplyMergingStrategy(ref matchedTotal, ref matchedInCurrentIteration);

            Log("merging", serializerSteps++);

            

            // If the whole first round (anchors or LCS, expansion, merging) found nothing, the
            // later strategies are skipped and no transfer happens.
            if (matchedInCurrentIteration == 0)
            {
                CleanupSerializers();
                return updatedDocumentSerializer;
            }

            // This extra expansion pass, now across old segment content, runs only after the first
            // round found at least one match.
            ApplyExpansionStrategy(ref matchedTotal, ref matchedInCurrentIteration, true);

            Log("expansion", serializerSteps++);

            // A round repeats while fewer matches are counted than there are new matchables. For
            // example, 10 new matchables with matchedTotal 10 exit at once, and a round that adds
            // 0 exits through the break.
            while (matchedTotal < newContent.Matchables.Count)
            {
                matchedInCurrentIteration = 0;
                // Earlier anchors were marked as used, so each round can only find segments that
                // were not yet matched.
                pointMatches = new AnchorPointStrategy(OriginalContent, newContent).FindMatches();

                if (pointMatches > 0)
                {
                    // anchors found.
                    matchedInCurrentIteration += pointMatches;
                    matchedTotal += pointMatches;
                }

                Log("anchor", serializerSteps++);

                ApplyExpansionStrategy(ref matchedTotal, ref matchedInCurrentIteration, true);

                Log("expansion", serializerSteps++);

                ApplyMergingStrategy(ref matchedTotal, ref matchedInCurrentIteration);

                Log("merging", serializerSteps++);

                // this iteration did not find a single match,
                // so merging iterations can be terminated
                if (matchedInCurrentIteration == 0)
                {
                    break;
                }
            }

            // run some context matching to resolve unknown matches.
            ApplyContextMatchingStrategy(ref matchedTotal, ref matchedInCurrentIteration);

            // Context matching and brute-force merging each run once, after the repeated rounds.
            Log("contextMatching", serializerSteps++);

            ApplyBruteForceMergingStrategy(ref matchedTotal, ref matchedInCurrentIteration);
            // This is the last dump, so the counter is not incremented.
            Log("bruteForceMerging", serializerSteps);

            if (matchedTotal <= 0)
            {
                // With no matches at all, TransferV2 is not created and the clone is returned as
                // it is.
                return updatedDocumentSerializer;
            }

            // TransferV2 gets both matchable lists, the readers and the writer map keyed by the
            // new reader's file ids.
            var t = new TransferV2(OriginalContent.Matchables, newContent.Matchables, partialFileSerializerOriginalReader,
                                 partialFileSerializerNewReader, partialFileSerializerNewWriter, _settings, _segmentIdToStartFrom);
            t.DoTransfer();

            TransferredSegments += t.TransferredSegments;
            // The next segment id from this transfer is kept in _segmentIdToStartFrom for a later
            // transfer by this instance.
            _segmentIdToStartFrom = t.NextSegmentIdToUse;
            CleanupSerializers();
            return updatedDocumentSerializer;
        }

        /// <summary>
        /// Disposes every file serializer in all three maps, including the writer serializers taken
        /// from the clone.
        /// </summary>
        private void CleanupSerializers()
        {
            CleanupBcmSerializers(partialFileSerializerNewReader);
            CleanupBcmSerializers(partialFileSerializerOriginalReader);
            CleanupBcmSerializers(partialFileSerializerNewWriter);
        }

        private void CleanupBcmSerializers(Dictionary<string, IPartialFileSerializer> fileSerializers)
        {
            foreach (var fileSerializer in fileSerializers)
            {
                fileSerializer.Value.Dispose();
            }
        }

        /// <summary>
        ///     Applies merging as much as is possible/allowed
        /// </summary>
        /// <param name="matchedTotal"></param>
        /// <param name="matchedInCurrentIteration"></param>
        private void ApplyMergingStrategy(ref int matchedTotal, ref int matchedInCurrentIteration)
        {
            // A MergingDepth of zero or less turns off this merging pass.
            if (_settings.MergingDepth <= 0)
            {
                return;
            }

            // MergingDepth is passed unchanged to MergingStrategy.
            int matches = new MergingStrategy(OriginalContent, newContent, _settings.MergingDepth).FindMatches();
            if (matches <= 0)
            {
                return;
            }

            // matched? then update all stats.
            matchedInCurrentIteration += matches;
            matchedTotal += matches;
        }

        /// <summary>
        ///     Applies expansion between anchors as much as is possible.
        /// </summary>
        /// <param name="matchedTotal"></param>
        /// <param name="matchedInCurrentIteration"></param>
        /// <param name="expandAcrossOldSegmentContent"></param>
        private void ApplyExpansionStrategy(ref int matchedTotal, ref int matchedInCurrentIteration,
                                            bool expandAcrossOldSegmentContent)
        {
            // StrictDuplicateMatching from the settings is passed through, and so is the caller's
            // choice of whether expansion may cross old segment content.
            int expansionMatches =
                new ExpansionStrategy(OriginalContent, newContent, expandAcrossOldSegmentContent, _settings.StrictDuplicateMatching).FindMatches();
            if (expansionMatches <= 0)
            {
                return;
            }

            // matched? then update all stats.
            matchedInCurrentIteration += expansionMatches;
            matchedTotal += expansionMatches;
        }

        /// <summary>
        ///     Applies brute force merging
        /// </summary>
        /// <param name="matchedTotal"></param>
        /// <param name="matchedInCurrentIteration"></param>
        private void ApplyBruteForceMergingStrategy(ref int matchedTotal, ref int matchedInCurrentIteration)
        {
            // The same MergingDepth check also controls brute-force merging.
            if (_settings.MergingDepth <= 0)
            {
                return;
            }

            int mergeMatches = new BruteForceMergingStrategy(OriginalContent, newContent, _settings.MergingDepth).FindMatches();
            if (mergeMatches <= 0)
            {
                return;
            }

            // matched? then update all stats.
            matchedInCurrentIteration += mergeMatches;
            matchedTotal += mergeMatches;
        }

        /// <summary>
        ///     Applies some context matching
        /// </summary>
        /// <param name="matchedTotal"></param>
        /// <param name="matchedInCurrentIteration"></param>
        private void ApplyContextMatchingStrategy(ref int matchedTotal, ref int matchedInCurrentIteration)
        {
            // Runs once, after the repeated rounds; only a positive count changes the totals.
            int contextMatches = new ContextMatchStrategy(OriginalContent, newContent, _settings.StrictDuplicateMatching).FindMatches();
            if (contextMatches <= 0)
            {
                return;
            }
            matchedInCurrentIteration += contextMatches;
            matchedTotal += contextMatches;
        }

        /// <summary>
        ///     Dumps storage data to files in a given directory
        /// </summary>
        /// <param name="label"></param>
        /// <param name="counter"></param>
        private void Log(string label, int counter)
        {
            if (string.IsNullOrEmpty(_logPath))
            {
                return;
            }

            // For example, counter 3 with label "merging" writes 3_merging_old.txt and
            // 3_merging_new.txt.
            var prefix = string.Format("{0}_{1}", counter, label);
            LogMatchables(OriginalContent.Matchables, _logPath, prefix + "_old");
            LogMatchables(newContent.Matchables, _logPath, prefix + "_new");
        }

        private static void LogMatchables(IReadOnlyList<Matchable> matchableList, string Logfolder, string LogFileName)
        {
            var path = Path.Combine(Logfolder, LogFileName + ".txt");
            var strBuilder = new StringBuilder();
            for (var i = 0; i < matchableList.Count; i++)
            {
                Matchable matchable = matchableList[i];
                // Each line is the list index, four spaces, then the matchable's ToString output.
                strBuilder.AppendLine(i + "    " + matchable);
            }

            // AppendAllText creates the file if needed; otherwise it appends to it.
            File.AppendAllText(path, strBuilder.ToString());
        }
    }
}
