using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.ProjectApi.Implementation.Statistics
{
    /// <summary>
    /// Counts the source segments of a translatable file by the confirmation level of their
    /// translation as the file's bilingual content goes by: for the whole file and, for a merged
    /// file, for each file merged into it (in the order of its file sections).
    /// </summary>
    public class ConfirmationStatisticsProcessor : AbstractBilingualContentHandler
    {
        private readonly Tokenizer _tokenizer;
        private int _fileIndex;
        private IFileProperties _fileProperties;

        public ConfirmationStatisticsProcessor(ITranslatableFile translatableFile, Tokenizer tokenizer)
        {
            MainTranslatableFile = translatableFile;
            _tokenizer = tokenizer;
            IMergedTranslatableFile mergedFile = translatableFile as IMergedTranslatableFile;
            TranslatableFiles = mergedFile != null && mergedFile.ChildFiles != null && mergedFile.ChildFiles.Length > 0
                ? mergedFile.ChildFiles
                : new[] { translatableFile };
            TotalConfirmationStatistics = new ConfirmationStatistics();
            FileConfirmationStatistics = TranslatableFiles.Select(f => new ConfirmationStatistics()).ToArray();
        }

        public ITranslatableFile MainTranslatableFile { get; private set; }

        /// <summary>
        /// The files whose content goes by: those merged into the main file, or the main file.
        /// </summary>
        public ITranslatableFile[] TranslatableFiles { get; private set; }

        public ConfirmationStatistics TotalConfirmationStatistics { get; private set; }

        /// <summary>
        /// The counts of each of <see cref="TranslatableFiles"/>.
        /// </summary>
        public ConfirmationStatistics[] FileConfirmationStatistics { get; private set; }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.IsStructure)
            {
                return;
            }
            ConfirmationStatistics fileStatistics = FileConfirmationStatistics[System.Math.Min(_fileIndex, FileConfirmationStatistics.Length - 1)];
            foreach (ISegmentPair segmentPair in paragraphUnit.SegmentPairs)
            {
                ConfirmationLevel level = segmentPair.Properties == null ? ConfirmationLevel.Unspecified : segmentPair.Properties.ConfirmationLevel;
                SourceCounter counter = new SourceCounter();
                segmentPair.Source.AcceptVisitor(counter);
                var counts = new Garletor.LanguagePlatform.TranslationMemory.WordCounts(_tokenizer.GetTokensAsync(counter.Text.ToString(), false).GetAwaiter().GetResult());
                int tags = counter.Tags + counts.Tags;
                int placeables = counter.Placeables + counts.Placeables;
                TotalConfirmationStatistics[level].Increment(counts.Characters, counts.Words, 1, placeables, tags);
                fileStatistics[level].Increment(counts.Characters, counts.Words, 1, placeables, tags);
            }
        }

        /// <summary>
        /// The end of a file section moves the counting on to the next merged file.
        /// </summary>
        public override void FileComplete()
        {
            if (_fileProperties != null && _fileProperties.IsEndOfFileSection())
            {
                _fileIndex++;
            }
        }

        /// <summary>
        /// Gathers the text of a segment and counts its tags and placeholders.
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
                VisitChildren(revisionMarker);
            }

            private void VisitChildren(IAbstractMarkupDataContainer container)
            {
                foreach (IAbstractMarkupData item in container)
                {
                    item.AcceptVisitor(this);
                }
            }
        }
    }
}
