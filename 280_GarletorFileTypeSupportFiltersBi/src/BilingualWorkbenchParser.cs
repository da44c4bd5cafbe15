/*
 * Turns a workbench Word document into paragraph units sent to the content handler in Output. The
 * calls go in order. InitializeSettings and SetFileProperties come first; the latter records the
 * input as a dependency file and initializes Output. StartOfInput then opens the document
 * read-only, ParseNext sends every unit, and EndOfInput completes Output and closes the document.
 * The open document, the styles manager and the segment counter are shared by these steps and by
 * the paragraph parser, which is passed the parser itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench
{
    /// <summary>
    /// Reads a bilingual workbench document: each paragraph with segments becomes a paragraph unit whose segment
    /// pairs are the segments (the source, the target as its translation, the match value as the translation
    /// origin's match and its confirmation level), then those of the footnotes and endnotes as the settings say. The
    /// paragraph's place goes with the unit, and the document is kept as a dependency file, so the writer writes the
    /// translations into a copy of it.
    /// </summary>
    public class BilingualWorkbenchParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware, IBilingualWordParser
    {
        /// <summary>
        /// The input is recorded as a dependency file under this id. The writer looks for it to
        /// find the document to copy.
        /// </summary>
        internal const string DependencyFileId = "BilingualWorkbench.OriginalFile";

        private IFileProperties _fileProperties;
        private WordprocessingDocument _document;
        /// <summary>
        /// Last segment id given out. Ids run 1, 2, 3 over paragraphs, footnotes and endnotes in
        /// the order they are read; the pre-increment makes the first one 1.
        /// </summary>
        private long _lastSegmentId;

        public event EventHandler<ProgressEventArgs> Progress;

        public BilingualWordSettings Settings { get; private set; } = new BilingualWordSettings();

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public StylesManager StylesManager { get; private set; }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // Starts from a fresh object, so no value from an earlier configuration is kept.
            Settings = new BilingualWordSettings();
            Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public BookmarkStart GetBookmark(string bookmarkId)
        {
            // Searches only the main document part's bookmark starts by id. Returns null when no
            // document is open, that is, before StartOfInput or after EndOfInput.
            return _document?.MainDocumentPart?.Document.Descendants<BookmarkStart>().FirstOrDefault(bookmark => bookmark.Id?.Value == bookmarkId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            var conversionProperties = properties.FileConversionProperties;
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(conversionProperties.InputFilePath);
            dependencyFile.Id = DependencyFileId;
            // Without a recorded original path, the input path itself counts as the original.
            dependencyFile.OriginalFilePath = conversionProperties.OriginalFilePath ?? conversionProperties.InputFilePath;
            dependencyFile.OriginalLastChangeDate = File.GetLastWriteTimeUtc(conversionProperties.InputFilePath);
            dependencyFile.ExpectedUsage = DependencyFileUsage.Generation;
            dependencyFile.Description = StringConstants.ORIGINAL_FILE_DESCRIPTION;
            conversionProperties.DependencyFiles.Add(dependencyFile);
            // Output is initialized and gets the file properties here, before any unit is sent.
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(properties);
        }

        public void StartOfInput()
        {
            // Opened read-only. This needs SetFileProperties to have run, since the path comes
            // from the properties it stored.
            _document = WordprocessingDocument.Open(_fileProperties.FileConversionProperties.InputFilePath, false);
            var stylesPart = _document.MainDocumentPart.StyleDefinitionsPart;
            // Null when the document has no styles part, or that part has no styles.
            StylesManager = stylesPart?.Styles != null ? new StylesManager(stylesPart) : null;
        }

        /// <summary>
        /// Reads the whole document in one call.
        /// </summary>
        public bool ParseNext()
        {
            Progress?.Invoke(this, new ProgressEventArgs(0));
            var index = 0;
            // A paragraph's id is its ordinal among the body's translatable paragraphs, counting
            // from 0. The writer counts the same way in the copy, so the third such paragraph is
            // "2" on both sides.
            foreach (var paragraph in _document.MainDocumentPart.Document.Body.Descendants<Paragraph>().Where(ParagraphParser.IsTranslatableParagraph))
            {
                Output.ProcessParagraphUnit(ToParagraphUnit(paragraph, StringConstants.PARAGRAPH_ID, index++.ToString()));
            }
            if (Settings.ProcessFootnotesAndEndnotes)
            {
                // A missing footnotes or endnotes part gives no notes rather than an error.
                foreach (var footnote in _document.MainDocumentPart.FootnotesPart?.Footnotes.Elements<Footnote>() ?? Enumerable.Empty<Footnote>())
                {
                    // Every paragraph of a note gets that note's id, so one note can give several
                    // units.
                    OutputNote(footnote, StringConstants.FOOTNOTE_ID, footnote.Id?.Value.ToString());
                }
                foreach (var endnote in _document.MainDocumentPart.EndnotesPart?.Endnotes.Elements<Endnote>() ?? Enumerable.Empty<Endnote>())
                {
                    OutputNote(endnote, StringConstants.ENDNOTE_ID, endnote.Id?.Value.ToString());
                }
            }
            Progress?.Invoke(this, new ProgressEventArgs(100));
            return false;
        }

        public void EndOfInput()
        {
            // Output is told that the file and the whole input are done before the document here
            // is closed.
            Output.FileComplete();
            Output.Complete();
            _document?.Dispose();
            _document = null;
        }

        public void Dispose()
        {
            _document?.Dispose();
            _document = null;
        }

        private void OutputNote(DocumentFormat.OpenXml.OpenXmlElement note, string key, string noteId)
        {
            foreach (var paragraph in OpenXmHelper.GetAllElements<Paragraph>(note).Where(ParagraphParser.IsTranslatableParagraph))
            {
                Output.ProcessParagraphUnit(ToParagraphUnit(paragraph, key, noteId));
            }
        }

        private IParagraphUnit ToParagraphUnit(Paragraph paragraph, string key, string value)
        {
            var segmentedParagraph = ParagraphParser.Parse(paragraph, this);
            // The key (paragraph, footnote or endnote) and its id are what the writer uses to
            // place the unit again.
            segmentedParagraph.SetMetaData(key, value);
            var paragraphUnit = segmentedParagraph.ToParagraphUnit(this);
            foreach (var segmentPair in paragraphUnit.SegmentPairs)
            {
                segmentPair.Properties.Id = new SegmentId(++_lastSegmentId);
            }
            return paragraphUnit;
        }
    }
}
