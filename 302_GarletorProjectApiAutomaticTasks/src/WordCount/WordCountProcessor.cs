/*
 * Counts the source-side characters, words, segments, placeables and tags of one translatable file
 * as its bilingual content streams through, keeping a separate total for each child of a merged
 * file. The constructor takes word-breaking flags from the first translation memory in the project
 * cascade and builds the list of files to count. SetFileProperties opens a new per-file total at
 * the start of each file section, and ProcessParagraphUnit adds every segment pair to it.
 * FileComplete folds that total into TotalCountData at the end of the section and moves on to the
 * next file. Cancel sets a flag that stops processing at the next paragraph unit.
 */
using System;
using System.Linq;

using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.WordCount
{
    public class WordCountProcessor : AbstractBilingualContentHandler
    {
        /// <summary>
        /// Sum over every closed file section; FileComplete adds each child total here once that
        /// child's section ends.
        /// </summary>
        public ICountData TotalCountData { get; } = new CountData();

        private readonly Tokenizer _tokenizer;
        private readonly ITranslatableFile[] _translatableFiles;
        /// <summary>
        /// Default that the constructor replaces with the result of CreateWordCountFlags.
        /// </summary>
        private readonly WordCountFlags _wordCountFlags = WordCountFlags.CountPlaceables;
        private IFileProperties _fileInfo;
        /// <summary>
        /// Position in both _translatableFiles and FileCountData of the file section now being
        /// read; it is advanced only in FileComplete.
        /// </summary>
        private int _fileIndex;

        /// <summary>
        /// Declared volatile so that a Cancel call from another thread is seen by the thread
        /// running ProcessParagraphUnit.
        /// </summary>
        private volatile bool _cancelRequested;

        public WordCountProcessor(ITranslatableFile translatableFile, Tokenizer tokenizer)
        {
            TranslatableFile = translatableFile;
            _tokenizer = tokenizer;
            // The order matters: both helpers read TranslatableFile, and FileCountData is sized
            // from _translatableFiles, so it has to come last.
            _wordCountFlags = CreateWordCountFlags();
            _translatableFiles = CreateTranslatableFiles();
            FileCountData = CreateChildFileWordCount();
        }

        private WordCountFlags CreateWordCountFlags()
        {
            // Without a language direction there is no cascade to consult, so the default flags
            // apply.
            if (TranslatableFile.LanguageDirection == null)
            {
                return WordCountFlags.CountPlaceables;
            }

            ProjectCascade cascade = LanguageDirectionHelper.CreateCascade(TranslatableFile.LanguageDirection, false);

            foreach (ProjectCascadeEntry entry in cascade.CascadeEntries)
            {
                // find the first language direction from the project cascade
                if (!(entry.TranslationProviderLanguageDirection is ITranslationMemoryLanguageDirection languageDirection))
                {
                    continue;
                }

                // now find the first TM in the project cascade with the appropriate
                // language direction and use its WordCountFlags
                if (!(languageDirection.TranslationProvider is Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationMemory memory))
                {
                    continue;
                }

                return memory.WordCountFlags;
            }

            // Reached when no cascade entry is a translation memory language direction whose
            // provider is a translation memory.
            return WordCountFlags.CountPlaceables;
        }

        private ITranslatableFile[] CreateTranslatableFiles()
        {
            if (TranslatableFile is IMergedTranslatableFile mergedFile)
            {
                // A merged file that is not yet in the Merged state is rejected before any
                // counting starts.
                if (mergedFile.MergeState != MergeState.Merged)
                {
                    throw new ArgumentException("Cannot calculate statistics " +
                        "for a merged file that has not been merged yet.");
                }

                // Child files are counted in this order, and FileCountData and _fileIndex follow
                // the same positions.
                return mergedFile.ChildFiles;
            }

            // return a one item array for convenience
            return new[] { TranslatableFile };
        }

        private ChildFileWordCount[] CreateChildFileWordCount()
        {
            // Every slot starts out null and is filled in SetFileProperties as each file section
            // begins.
            return new ChildFileWordCount[_translatableFiles.Length];
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            CheckCancel();

            // Computed once for the whole unit, because the stored SourceCount is used only when
            // the unit has exactly one pair.
            bool singleSegment = paragraphUnit.SegmentPairs.Count() == 1;

            foreach (ISegmentPair sp in paragraphUnit.SegmentPairs)
            {
                // Relies on SetFileProperties having already filled the slot for the current file
                // section.
                ICountData fileCountData = FileCountData[_fileIndex].Total;

                SourceContentSettings srcContentSettings =
                    TranslatableFile.Settings.GetSettingsGroup<SourceContentSettings>();
                // Source files carry their own language, while target files take the source
                // language from their direction, because only the source text is counted.
                Language language = TranslatableFile.IsSource ? TranslatableFile.Language : TranslatableFile.LanguageDirection.SourceLanguage;
                Segment seg = TUConverter.BuildLinguaSegment(language.CultureInfo, sp.Source, false, false, false);

                var wc = new WordCounts(
                    _tokenizer.GetTokens(seg, srcContentSettings.EnableIcuTokenization), // Get tokens
                    _wordCountFlags.HasFlag(WordCountFlags.BreakOnHyphen),
                    _wordCountFlags.HasFlag(WordCountFlags.BreakOnDash),
                    _wordCountFlags.HasFlag(WordCountFlags.BreakOnTag),
                    _wordCountFlags.HasFlag(WordCountFlags.BreakOnApostrophe));
                // Example: take a one-pair unit whose SourceCount has Unit NumberOfWords and Value
                // 12, where the tokenizer counted 60 characters. It adds 60 characters, 12 words,
                // 1 segment and no placeables or tags, so the stored count replaces only the
                // matching measure.
                if (singleSegment && null != paragraphUnit.Properties.SourceCount)
                {
                    // If the paragraph unit contains only one segment, it is possible to look for the wordcounts
                    // from the paragraph unit's properties. If it is found, it will overwrite the wordcounts
                    // calculated above.
                    SourceCount sc = paragraphUnit.Properties.SourceCount;
                    fileCountData.Increment(
                        sc.Unit == SourceCount.CountUnit.NumberOfCharacters ? Convert.ToInt32(sc.Value) : wc.Characters,
                        sc.Unit == SourceCount.CountUnit.NumberOfWords ? Convert.ToInt32(sc.Value) : wc.Words,
                        1,
                        0,
                        0);
                }
                else
                {
                    // Units with several pairs, or without a stored count, add the tokenizer's
                    // figures for all five measures.
                    fileCountData.Increment(wc.Characters, wc.Words, wc.Segments, wc.Placeables, wc.Tags);
                }
            }
        }

        public override void FileComplete()
        {
            // Only a FileComplete that ends a file section closes the current child total and
            // moves the index, so each child is added to TotalCountData once.
            if (_fileInfo.IsEndOfFileSection())
            {
                TotalCountData.Increment(FileCountData[_fileIndex].Total);
                _fileIndex++;
            }
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            _fileInfo = fileInfo;
            // File properties that do not open a new section leave the current child total
            // accumulating.
            if (!_fileInfo.IsStartOfFileSection())
            {
                return;
            }

            try
            {
                // A section past the last entry of _translatableFiles throws here. Any such
                // failure is rethrown as a plain Exception with a localized message, and the
                // original exception is dropped.
                FileCountData[_fileIndex] = new ChildFileWordCount(_translatableFiles[_fileIndex].FilenameInProject);
            }
            catch (Exception)
            {
                throw new Exception(StringResources.WordCountReport_IndexOutOfBoundError);
            }
        }

        public ChildFileWordCount[] FileCountData { get; }

        public ITranslatableFile TranslatableFile { get; }

        public string Filename => TranslatableFile.FilenameInProject;

        public Guid FileGuid => TranslatableFile.Guid;

        /// <summary>
        /// Only raises the flag; the actual stop happens when the next paragraph unit calls
        /// CheckCancel and throws CancelException.
        /// </summary>
        public void Cancel()
        {
            _cancelRequested = true;
        }

        private void CheckCancel()
        {
            if (_cancelRequested)
            {
                throw new CancelException();
            }
        }
    }
}
