/*
 * Transfers content between two versions of a document by matching their pieces. The constructor
 * maps file ids to partial file serializers for the original and new versions and creates a
 * MatchingData for each. The first RunPerfectMatch loads every paragraph unit into them, then runs
 * strategies in rounds: anchor points (with LCS as fallback when anchors find nothing), expansion
 * and merging, repeated until a round adds nothing or the match count reaches the number of new
 * matchables; context matching and brute-force merging follow. When anything matched,
 * BcmData.Transfer applies the matches and the segment counters are updated. With a configured log
 * folder, matchable lists are dumped after each stage.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmData;
using Garletor.Core.Processing.Processors.PerfectMatch.BcmMatchTools;
namespace Garletor.Core.Processing.Processors.PerfectMatch
{
    public class PerfectMatcherBcm
    
    {
        /// <summary>
        /// Matchables of the new version; OriginalContent holds the original version's.
        /// </summary>
        private readonly MatchingData newContent;
        /// <summary>
        /// File id to serializer, filled once in the constructor and handed on to Transfer.
        /// </summary>
        private readonly Dictionary<string, IPartialFileSerializer> partialFileSerializerOriginal;
        private readonly Dictionary<string, IPartialFileSerializer> partialFileSerializerNew;
        private readonly PerfectMatchSettings _settings;
        private string _logPath;
        private MatchingData OriginalContent { get; }
        /// <summary>
        /// Subscribers present when RunPerfectMatch reaches the transfer are forwarded to that
        /// transfer.
        /// </summary>
        public event ValidateSegmentOverwriteDelegate2 OnValidateSegmentOverwrite;
        /// <summary>
        /// Added to on every run that transfers; never reset.
        /// </summary>
        public int TransferredSegments { get; private set; }
        /// <summary>
        /// Segment pairs across all new-version units, counted once when matchables are loaded.
        /// </summary>
        public int TotalSegments { get; private set; }

        /// <summary>
        /// First segment id for the next transfer; set to the transfer's NextSegmentIdToUse so
        /// later runs continue the numbering.
        /// </summary>
        private long _segmentIdToStartFrom = 1;

        /// <summary>
        /// Guards loading so a second RunPerfectMatch reuses the loaded matchables instead of
        /// adding each unit again.
        /// </summary>
        private bool _matchablesInitialized;
        
        public PerfectMatcherBcm(IPartialBcmSerializer partialBcmSerializerOriginal, IPartialBcmSerializer partialBcmSerializerNew, PerfectMatchSettings settings)
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            if (partialBcmSerializerOriginal == null)
            {
                throw new ArgumentNullException(nameof(partialBcmSerializerOriginal));
            }

            if (partialBcmSerializerNew == null)
            {
                throw new ArgumentNullException(nameof(partialBcmSerializerNew));
            }

            partialFileSerializerOriginal = new Dictionary<string, IPartialFileSerializer>();
            foreach (var fileId in partialBcmSerializerOriginal.GetFileIds())
            {
                var fileSerializer = partialBcmSerializerOriginal.GetFileSerializer(fileId);
                // Dictionary.Add throws if a file id is repeated.
                partialFileSerializerOriginal.Add(fileId, fileSerializer);
            }

            partialFileSerializerNew = new Dictionary<string, IPartialFileSerializer>();
            foreach (var fileId in partialBcmSerializerNew.GetFileIds())
            {
                var fileSerializer = partialBcmSerializerNew.GetFileSerializer(fileId);
                partialFileSerializerNew.Add(fileId, fileSerializer);
            }
            
            // Must run before GetLogFilePath, which reads _logPath, so both MatchingData instances
            // get their CSV paths.
            SetupMainLogFolder();
            
            OriginalContent = new MatchingData(_settings, GetLogFilePath("old"));
            newContent = new MatchingData(_settings, GetLogFilePath("new"));
        }

        /// <summary>
        /// Adds every paragraph unit of every file in dictionary order; the unit counter in
        /// MatchingData keeps running across files.
        /// </summary>
        private void InitializeMatchablesOld(MatchingData matchblesContent,
            Dictionary<string, IPartialFileSerializer> bcmFileSerializer)
        {
            foreach (var containerSerializer in bcmFileSerializer)
            {
                var paragraphUnits = containerSerializer.Value.GetAllParagraphUnits();
                foreach (var pu in paragraphUnits)
                {
                    matchblesContent.AddParagraphUnit(pu);
                }
            }
        }

        /// <summary>
        /// Same as InitializeMatchablesOld, but also totals the new version's segment pairs into
        /// TotalSegments.
        /// </summary>
        private void InitializeMatchablesNew(MatchingData matchblesContent, Dictionary<string, IPartialFileSerializer> bcmFileSerializer)
        {
            foreach (var containerSerializer in bcmFileSerializer)
            {
                var paragraphUnits = containerSerializer.Value.GetAllParagraphUnits();
                foreach (var pu in paragraphUnits)
                {
                    matchblesContent.AddParagraphUnit(pu);
                    TotalSegments += pu.SegmentPairs.Count();
                }
            }
        }

        private void SetupMainLogFolder()
        {
            // Logging is off when the PerfectMatchLogsPath app setting is missing or empty.
            _logPath = ConfigurationManager.AppSettings["PerfectMatchLogsPath"];
            if (string.IsNullOrEmpty(_logPath))
            {
                return;
            }

            if (Directory.Exists(_logPath))
            {
                // Any existing folder at the path is deleted with all its content before an empty
                // one is created; log files are then appended to.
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
            // E.g. label "old" gives Hashes_old.csv in the log folder; an empty string turns the
            // MatchingData log off.
            return Path.Combine(_logPath, "Hashes_" + label + ".csv");
        }

        public void RunPerfectMatch()
        {
            if (!_matchablesInitialized)
            {
                InitializeMatchablesOld(OriginalContent, partialFileSerializerOriginal);
                InitializeMatchablesNew(newContent, partialFileSerializerNew);
                _matchablesInitialized = true;
            }

            var matchedTotal = 0;
            var matchedAtCurrentIteration = 0;
            var log = 0;

            // Nothing to match when either side is empty, so no logs are written and nothing is
            // transferred.
            if (OriginalContent.Matchables.Count == 0 || newContent.Matchables.Count == 0)
            {
                return;
            }

            // Each stage writes files named with a running counter, e.g. 0_start_old.txt and
            // 0_start_new.txt, then 1_anchor_old.txt and so on.
            Log("start", log++);
            // Each strategy is built fresh over the same two MatchingData objects and returns how
            // many matches it added.
            var currentCount = new AnchorPointStrategy(OriginalContent, newContent).FindMatches();
            if (currentCount == 0)
            {
                currentCount = new LcsStrategy(OriginalContent, newContent).FindMatches();
            }
            matchedAtCurrentIteration += currentCount;
            matchedTotal += currentCount;
            Log("anchor", log++);
            // The first expansion does not cross old segment content; every later expansion does.
            ApplyExpansionStrategy(ref matchedTotal, ref matchedAtCurrentIteration, false);
            Log("expansion", log++);
            ApplyMergingStrategy(ref matchedTotal, ref matchedAtCurrentIteration);
            Log("merging", log++);

            // If the first round added nothing, the run ends without the later rounds or a
            // transfer.
            if (matchedAtCurrentIteration == 0)
            {
                return;
            }

            ApplyExpansionStrategy(ref matchedTotal, ref matchedAtCurrentIteration, true);
            Log("expansion", log++);

            // The loop also stops on the first round that adds nothing, so it ends even if some
            // new matchables stay unmatched.
            while (matchedTotal < newContent.Matchables.Count)
            {
                matchedAtCurrentIteration = 0;
                currentCount = new AnchorPointStrategy(OriginalContent, newContent).FindMatches();
                if (currentCount > 0)
                {
                    matchedAtCurrentIteration += currentCount;
                    matchedTotal += currentCount;
                }
                Log("anchor", log++);
                ApplyExpansionStrategy(ref matchedTotal, ref matchedAtCurrentIteration, true);
                Log("expansion", log++);
                ApplyMergingStrategy(ref matchedTotal, ref matchedAtCurrentIteration);
                Log("merging", log++);
                if (matchedAtCurrentIteration == 0)
                {
                    break;
                }
            }

            // Context matching and brute-force merging run once, after the rounds, however the
            // loop ended.
            ApplyContextMatchingStrategy(ref matchedTotal, ref matchedAtCurrentIteration);
            
            Log("contextMatching", log++);
            ApplyBruteForceMergingStrategy(ref matchedTotal, ref matchedAtCurrentIteration);
            Log("bruteForceMerging", log);

            // Transfer happens only when some match was counted.
            if (matchedTotal <= 0)
            {
                return;
            }

            var dataTransfer = new BcmData.Transfer(OriginalContent.Matchables, newContent.Matchables,
                partialFileSerializerOriginal, partialFileSerializerNew, _settings, _segmentIdToStartFrom);
            // Adds the current invocation list; a null event adds nothing.
            dataTransfer.OnValidateSegmentOverwrite += OnValidateSegmentOverwrite;
            dataTransfer.DoTransfer();
            
            TransferredSegments += dataTransfer.TransferredSegments;
            _segmentIdToStartFrom = dataTransfer.NextSegmentIdToUse;
        }

        private void ApplyMergingStrategy(ref int matchedTotal, ref int matchedInCurrentIteration)
        {
            // A MergingDepth of zero or less turns merging off, and brute-force merging below as
            // well.
            if (_settings.MergingDepth <= 0)
            {
                return;
            }

            var currentCount = new MergingStrategy(OriginalContent, newContent, _settings.MergingDepth).FindMatches();
            if (currentCount <= 0)
            {
                return;
            }

            matchedInCurrentIteration += currentCount;
            matchedTotal += currentCount;
        }

        private void ApplyExpansionStrategy(ref int matchedTotal, ref int matchedInCurrentIteration, bool expandAcrossOldSegmentContent)
        {
            // perform expansion, i.e. look at matchables before and after currently matched ones to match some more
            var currentCount = new ExpansionStrategy(OriginalContent, newContent, expandAcrossOldSegmentContent, _settings.StrictDuplicateMatching).FindMatches();
            // A count of zero or less leaves both totals unchanged.
            if (currentCount <= 0)
            {
                return;
            }

            matchedInCurrentIteration += currentCount;
            matchedTotal += currentCount;
        }

        private void ApplyBruteForceMergingStrategy(ref int matchedTotal, ref int matchedInCurrentIteration)
        {
            if (_settings.MergingDepth <= 0)
            {
                return;
            }

            var currentCount = new BruteForceMergingStrategy(OriginalContent, newContent, _settings.MergingDepth).FindMatches();
            if (currentCount <= 0)
            {
                return;
            }

            matchedInCurrentIteration += currentCount;
            matchedTotal += currentCount;
        }

        private void ApplyContextMatchingStrategy(ref int matchedTotal, ref int matchedInCurrentIteration)
        {
            var currentCount = new ContextMatchStrategy(OriginalContent, newContent, _settings.StrictDuplicateMatching).FindMatches();
            if (currentCount <= 0)
            {
                return;
            }

            matchedInCurrentIteration += currentCount;
            matchedTotal += currentCount;
        }

        private void Log(string label, int counter)
        {
            if (string.IsNullOrEmpty(_logPath))
            {
                return;
            }

            var logfilename = $"{counter}_{label}";
            LogMatchables(OriginalContent.Matchables, _logPath, logfilename + "_old");
            LogMatchables(newContent.Matchables, _logPath, logfilename + "_new");
        }

        /// <summary>
        /// Log the list of matchables.
        /// </summary>
        /// <param name="matchableList">Matchable list.</param>
        /// <param name="Logfolder">Log folder path</param>
        /// <param name="LogFileName">Log file name</param>
        private static void LogMatchables(IReadOnlyList<Matchable> matchableList, string Logfolder, string LogFileName)
        {
            // The .txt extension is added here. Each line is the list index, four spaces and the
            // matchable's ToString(), and the file is appended to.
            var filePath = Path.Combine(Logfolder, LogFileName + ".txt");
            var textToWrite = new System.Text.StringBuilder();
            for (var z = 0; z < matchableList.Count; z++)
            {
                var matchable = matchableList[z];
                textToWrite.AppendLine(z + "    " + matchable);
            }
            File.AppendAllText(filePath, textToWrite.ToString());
        }
    }
}
