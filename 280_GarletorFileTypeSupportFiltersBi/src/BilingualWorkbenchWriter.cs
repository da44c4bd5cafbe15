/*
 * Collects the paragraph units it is sent, sorted by the metadata the parser set on them. Body
 * paragraphs are kept by their ordinal id, and footnote and endnote units in lists per note id.
 * Nothing is written until FileComplete. It copies the original, found through the parser's
 * dependency file, to the output path and opens the copy for writing. It then replaces the
 * segments of the matching paragraphs and notes, saves the parts, and empties the collections. The
 * setter methods only store what FileComplete needs later.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench
{
    /// <summary>
    /// Writes a bilingual workbench document again: a copy of the original in which each paragraph with segments
    /// gets the segments of its paragraph unit, the source hidden before the translation, and the match value and
    /// confirmation the unit has; the footnotes and endnotes likewise (<see cref="FootnoteWriter"/>).
    /// </summary>
    public class BilingualWorkbenchWriter : AbstractBilingualFileTypeComponent, IBilingualWriter
    {
        /// <summary>
        /// Body paragraph units by ordinal id. A repeated id keeps the last unit.
        /// </summary>
        private readonly Dictionary<string, IParagraphUnit> _paragraphs = new Dictionary<string, IParagraphUnit>();
        /// <summary>
        /// Note units by note id, in the order received. One note may have several paragraphs.
        /// </summary>
        private readonly Dictionary<string, IList<IParagraphUnit>> _footnotes = new Dictionary<string, IList<IParagraphUnit>>();
        private readonly Dictionary<string, IList<IParagraphUnit>> _endnotes = new Dictionary<string, IList<IParagraphUnit>>();
        private INativeOutputFileProperties _outputProperties;
        private IFileProperties _fileProperties;
        private IDocumentProperties _documentProperties;

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
            _documentProperties = documentInfo;
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var context = SegmentedParagraph.GetParagraphContext(paragraphUnit);
            // A unit without paragraph context carries none of the ids, so it cannot be placed and
            // is dropped.
            if (context == null)
            {
                return;
            }
            var paragraphId = context.GetMetaData(StringConstants.PARAGRAPH_ID);
            if (paragraphId != null)
            {
                _paragraphs[paragraphId] = paragraphUnit;
            }
            // Each key is checked on its own; a unit lacking a key is simply not added for it.
            Add(_footnotes, context.GetMetaData(StringConstants.FOOTNOTE_ID), paragraphUnit);
            Add(_endnotes, context.GetMetaData(StringConstants.ENDNOTE_ID), paragraphUnit);
        }

        public void FileComplete()
        {
            var outputFilePath = _outputProperties.OutputFilePath;
            // The output folder is created first, because the copy below needs it to exist.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outputFilePath)));
            // Overwrites any file already at the output path.
            File.Copy(GetOriginalFilePath(_fileProperties.FileConversionProperties), outputFilePath, true);
            // The conversion's target language wins over the document's. The ISO abbreviation is
            // null when neither is set.
            var targetLanguage = (_fileProperties.FileConversionProperties.TargetLanguage ?? _documentProperties?.TargetLanguage)?.IsoAbbreviation;
            using (var document = WordprocessingDocument.Open(outputFilePath, true))
            {
                var index = 0;
                // The list is taken before any update, so the set of paragraphs is fixed while
                // they change. Paragraphs whose id has no unit stay as copied.
                foreach (var paragraph in document.MainDocumentPart.Document.Body.Descendants<Paragraph>().Where(ParagraphParser.IsTranslatableParagraph).ToList())
                {
                    // Counts the same way as the parser, so the ids match only while the copy is
                    // the document that was parsed.
                    if (_paragraphs.TryGetValue(index++.ToString(), out var paragraphUnit))
                    {
                        SegmentedParagraph.CreateFrom(paragraphUnit, targetLanguage).UpdateParagraph(paragraph);
                    }
                }
                FootnoteWriter.UpdateFootnotes(document.MainDocumentPart.FootnotesPart, _footnotes, targetLanguage);
                FootnoteWriter.UpdateEndnotes(document.MainDocumentPart.EndnotesPart, _endnotes, targetLanguage);
                // Each changed part is saved on its own before the package is closed.
                document.MainDocumentPart.Document.Save();
                document.MainDocumentPart.FootnotesPart?.Footnotes.Save();
                document.MainDocumentPart.EndnotesPart?.Endnotes.Save();
            }
            // Emptied so that a later file does not receive these units.
            _paragraphs.Clear();
            _footnotes.Clear();
            _endnotes.Clear();
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
        }

        private static void Add(Dictionary<string, IList<IParagraphUnit>> notes, string noteId, IParagraphUnit paragraphUnit)
        {
            // Units from a note without an id are not kept.
            if (noteId == null)
            {
                return;
            }
            if (!notes.TryGetValue(noteId, out var units))
            {
                notes[noteId] = units = new List<IParagraphUnit>();
            }
            units.Add(paragraphUnit);
        }

        /// <summary>
        /// The original the parser read, kept as its dependency file; else the original path.
        /// </summary>
        private static string GetOriginalFilePath(IPersistentFileConversionProperties fileProperties)
        {
            foreach (var dependencyFile in fileProperties.DependencyFiles.Where(file => file.Id == BilingualWorkbenchParser.DependencyFileId))
            {
                // A dependency file's current copy comes before its recorded original path; the
                // first candidate that exists wins.
                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }
                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }
            if (File.Exists(fileProperties.OriginalFilePath))
            {
                return fileProperties.OriginalFilePath;
            }
            // Reached only when no candidate exists, which stops this file's generation.
            throw new FileTypeSupportException("The original document was not found: " + fileProperties.OriginalFilePath);
        }
    }
}
