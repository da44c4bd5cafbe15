using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectAutomation.Core;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.WIPReport
{
    /// <summary>
    /// Counts the source segments of a file by the state of their translation: by confirmation level, machine
    /// translations (origin "mt", "nmt" or "amt") apart, and locked segments last; segments, words, characters,
    /// placeables and tags of each. A merged file's counts are also kept for each of its files.
    /// </summary>
    internal class WIPReportProcessor : AbstractBilingualContentHandler
    {
        /// <summary>
        /// The groups of segments the report counts, in the order of their counts: a confirmation level, an origin
        /// ("AT" for machine translation, else none) and their key ("level" or "level:origin"). Locked segments are
        /// the last group.
        /// </summary>
        public static readonly Tuple<ConfirmationLevel, string, string>[] ConfirmationAndMatchTypes =
        {
            Tuple.Create(ConfirmationLevel.Unspecified, string.Empty, "NotTranslated"),
            Tuple.Create(ConfirmationLevel.Draft, string.Empty, "Draft"),
            Tuple.Create(ConfirmationLevel.Translated, string.Empty, "Translated"),
            Tuple.Create(ConfirmationLevel.RejectedTranslation, string.Empty, "TranslationRejected"),
            Tuple.Create(ConfirmationLevel.ApprovedTranslation, string.Empty, "TranslationApproved"),
            Tuple.Create(ConfirmationLevel.RejectedSignOff, string.Empty, "SignOffRejected"),
            Tuple.Create(ConfirmationLevel.ApprovedSignOff, string.Empty, "SignedOff"),
            Tuple.Create(ConfirmationLevel.Draft, AutomatedTranslation, "Draft:AT"),
            Tuple.Create(ConfirmationLevel.Translated, AutomatedTranslation, "Translated:AT"),
            Tuple.Create(ConfirmationLevel.RejectedTranslation, AutomatedTranslation, "TranslationRejected:AT"),
            Tuple.Create(ConfirmationLevel.ApprovedTranslation, AutomatedTranslation, "TranslationApproved:AT"),
            Tuple.Create(ConfirmationLevel.RejectedSignOff, AutomatedTranslation, "SignOffRejected:AT"),
            Tuple.Create(ConfirmationLevel.ApprovedSignOff, AutomatedTranslation, "SignedOff:AT"),
            Tuple.Create(ConfirmationLevel.Unspecified, string.Empty, "Locked")
        };

        private const string AutomatedTranslation = "AT";
        private static readonly string[] MachineTranslationOrigins = { "mt", "nmt", "amt" };

        private readonly Tokenizer _wordCounter;
        private readonly bool _enableIcuTokenization;
        private readonly List<ChildFileCountData> _childFilesCountData = new List<ChildFileCountData>();
        private CountData[] _currentFileCountData;
        private volatile bool _cancelled;

        public WIPReportProcessor(ProjectFile projectFile, Tokenizer wordCounter, int taskFileIndex, SegmentCache segmentCache, bool enableIcuTokenization)
        {
            ProjectFile = projectFile;
            _wordCounter = wordCounter;
            TaskFileIndex = taskFileIndex;
            SegmentCache = segmentCache;
            _enableIcuTokenization = enableIcuTokenization;
            CountData = NewCounts();
        }

        public ProjectFile ProjectFile { get; }

        /// <summary>
        /// The cache the processors of the files of the same language share.
        /// </summary>
        public SegmentCache SegmentCache { get; }

        /// <summary>
        /// The place of the file among the files of the task.
        /// </summary>
        public int TaskFileIndex { get; }

        /// <summary>
        /// The counts of the file, a count for each group of <see cref="ConfirmationAndMatchTypes"/>.
        /// </summary>
        public CountData[] CountData { get; }

        /// <summary>
        /// The counts of each file of a merged file.
        /// </summary>
        public IEnumerable<ChildFileCountData> ChildFilesCountData => _childFilesCountData;

        public void Cancel()
        {
            _cancelled = true;
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            var originalPath = fileInfo?.FileConversionProperties?.OriginalFilePath;
            _currentFileCountData = NewCounts();
            _childFilesCountData.Add(new ChildFileCountData
            {
                FileName = string.IsNullOrEmpty(originalPath) ? ProjectFile.Name : Path.GetFileName(originalPath),
                CountData = _currentFileCountData
            });
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (_cancelled)
            {
                throw new CancelException();
            }
            if (paragraphUnit.IsStructure)
            {
                return;
            }
            var paragraphLocked = paragraphUnit.Properties != null && paragraphUnit.Properties.LockType != LockTypeFlags.Unlocked;
            foreach (var segmentPair in paragraphUnit.SegmentPairs)
            {
                var slot = GetSlot(segmentPair, paragraphLocked);
                var counter = new SourceCounter();
                segmentPair.Source.AcceptVisitor(counter);
                var counts = new WordCounts(_wordCounter.GetTokensAsync(counter.Text.ToString(), _enableIcuTokenization).GetAwaiter().GetResult());
                var segmentCounts = new CountData();
                segmentCounts.Increment(counts.Words, counts.Characters, counter.Placeables + counts.Placeables, counter.Tags + counts.Tags);
                CountData[slot].Increment(segmentCounts);
                _currentFileCountData?[slot].Increment(segmentCounts);
            }
        }

        private static CountData[] NewCounts()
        {
            return ConfirmationAndMatchTypes.Select(type => new CountData()).ToArray();
        }

        /// <summary>
        /// The group of a segment: locked, else its confirmation level (an empty target counting as not translated),
        /// machine translations apart.
        /// </summary>
        private static int GetSlot(ISegmentPair segmentPair, bool paragraphLocked)
        {
            var properties = segmentPair.Properties;
            if (paragraphLocked || properties != null && properties.IsLocked)
            {
                return ConfirmationAndMatchTypes.Length - 1;
            }
            var level = properties?.ConfirmationLevel ?? ConfirmationLevel.Unspecified;
            if (segmentPair.Target == null || segmentPair.Target.Count == 0)
            {
                level = ConfirmationLevel.Unspecified;
            }
            var originType = properties?.TranslationOrigin?.OriginType;
            var origin = originType != null && MachineTranslationOrigins.Contains(originType) ? AutomatedTranslation : string.Empty;
            for (var i = 0; i < ConfirmationAndMatchTypes.Length - 1; i++)
            {
                if (ConfirmationAndMatchTypes[i].Item1 == level && ConfirmationAndMatchTypes[i].Item2 == origin)
                {
                    return i;
                }
            }
            // An untranslated segment has no machine translation group of its own.
            return Array.FindIndex(ConfirmationAndMatchTypes, type => type.Item1 == level);
        }

        /// <summary>
        /// The text, tags and placeables (locked content among them) of a source segment.
        /// </summary>
        private class SourceCounter : IMarkupDataVisitor
        {
            public readonly StringBuilder Text = new StringBuilder();
            public int Tags;
            public int Placeables;

            public void VisitTagPair(ITagPair tagPair)
            {
                Tags++;
                VisitChildren(tagPair);
            }

            public void VisitPlaceholderTag(IPlaceholderTag tag)
            {
                Placeables++;
            }

            public void VisitText(IText text)
            {
                Text.Append(text.Properties.Text);
            }

            public void VisitSegment(ISegment segment)
            {
                VisitChildren(segment);
            }

            public void VisitLocationMarker(ILocationMarker location)
            {
            }

            public void VisitCommentMarker(ICommentMarker commentMarker)
            {
                VisitChildren(commentMarker);
            }

            public void VisitOtherMarker(IOtherMarker marker)
            {
                VisitChildren(marker);
            }

            public void VisitLockedContent(ILockedContent lockedContent)
            {
                Placeables++;
            }

            public void VisitRevisionMarker(IRevisionMarker revisionMarker)
            {
                if (revisionMarker.Properties == null || revisionMarker.Properties.RevisionType != RevisionType.Delete)
                {
                    VisitChildren(revisionMarker);
                }
            }

            private void VisitChildren(IAbstractMarkupDataContainer container)
            {
                foreach (var item in container)
                {
                    item.AcceptVisitor(this);
                }
            }
        }
    }
}
