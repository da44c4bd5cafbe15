/*
 * Writes paragraph units back into the Word archive, one part at a time. WriteFiles groups the
 * context's units by the normalized file path that the configured extractor returns. For each
 * group it gets a fresh DocumentWriter from the factory and initializes it with the part's path
 * under the archive's Word folder. Each unit is made current on the shared
 * ISequencedFilesWriterContext before the writer's Process call, and after the last unit one more
 * Process runs with no current unit. The DocxWriterContext's CurrentFilePath is set to the open
 * part before its writer is initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Helpers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class SequencedFilesWriterService : IWriterService
    {
        private readonly DocxWriterContext _docxWriterContext;
        /// <summary>
        /// Taken from the configuration on each WriteFiles call, so it is null until the first
        /// call; InitializeFile and ProcessCurrentParagraph depend on it being set.
        /// </summary>
        private ISequencedFilesWriterContext _context;
        private readonly Func<DocumentWriter> _documentWriterFactory;
        /// <summary>
        /// Writer for the part being written; it is replaced for each group and disposed when that
        /// group's using block ends.
        /// </summary>
        private DocumentWriter _documentWriter;

        public SequencedFilesWriterService(DocxWriterContext docxWriterContext, Func<DocumentWriter> documentWriterFactory)
        {
            _docxWriterContext = docxWriterContext;
            _documentWriterFactory = documentWriterFactory;
        }

        public virtual void WriteFiles(SequencedFilesWriterServiceConfiguration configuration)
        {
            _context = configuration.SequencedFilesWriterContext;
            var fileNameExtractor = configuration.FileNameExtractor;
            var extractedArchivePath = configuration.ExtractedArchivePath;
            var targetFolderPath = configuration.TargetFolderPath;

            // A context with no units writes nothing: no writer is created and no part is
            // initialized.
            if (!_context.ParagraphUnits.Any())
            {
                return;
            }

            // Units A (x.xml), B (y.xml) and C (x.xml) give {x.xml: [A, C], y.xml: [B]}, so two
            // writers are created and A and C go to the same part.
            var paragraphsMappings = OrderParagraphMappings(fileNameExtractor);

            foreach (var paragraphsInFile in paragraphsMappings)
            {
                // Each part gets its own writer from the factory, and the using block disposes it
                // after the part, also when writing throws.
                using (_documentWriter = _documentWriterFactory.Invoke())
                {
                    WriteParagraphsFoFile(paragraphsInFile, extractedArchivePath, targetFolderPath);
                }
            }
        }

        private void WriteParagraphsFoFile(KeyValuePair<string, IList<IParagraphUnit>> paragraphsInFile,
            string extractedArchivePath,
            string targetFolderPath)
        {
            // The part is initialized before any of its units is processed, which also records the
            // key as the context's current file.
            InitializeFile(paragraphsInFile.Key, extractedArchivePath, targetFolderPath);
            foreach (var paragraphUnit in paragraphsInFile.Value)
            {
                // Units are processed only while the context's current file still matches this
                // group's key, compared with FileHelper.IsPathEqualTo rather than plain string
                // equality.
                if (FileHelper.IsPathEqualTo(paragraphsInFile.Key, _context.CurrentProcessedFile))
                {
                    ProcessCurrentParagraph(paragraphUnit);
                    // The last unit is found by Equals against the list's final item, and the
                    // extra trailing Process call runs right after it.
                    if (paragraphUnit.Equals(paragraphsInFile.Value.LastOrDefault()))
                    {
                        // The rest of the part, after the last unit, is written with no unit
                        // current, so nothing of it is taken for the unit's content.
                        _context.SetCurrentProcessedParagraphUnit(null);
                        _documentWriter.Process();
                    }
                }
            }
        }

        /// <summary>
        /// Keys are paths normalized by FileHelper.GetNormalizedPath(path, false), so paths that
        /// normalize alike share one group; within a group, units keep the order they had in the
        /// context.
        /// </summary>
        private Dictionary<string, IList<IParagraphUnit>> OrderParagraphMappings(Func<IParagraphUnit, string> fileNameExtractor)
        {
            var orderedParagraphMappings = new Dictionary<string, IList<IParagraphUnit>>();
            foreach (var paragraphUnit in _context.ParagraphUnits)
            {
                var path = fileNameExtractor(paragraphUnit);
                if (!orderedParagraphMappings.ContainsKey(FileHelper.GetNormalizedPath(path, false)))
                {
                    orderedParagraphMappings[FileHelper.GetNormalizedPath(path,false)] = new List<IParagraphUnit> { paragraphUnit };
                }
                else
                {
                    var currentParagraphUnits = orderedParagraphMappings[FileHelper.GetNormalizedPath(path,false)];
                    currentParagraphUnits.Add(paragraphUnit);
                }
            }
            return orderedParagraphMappings;
        }
        private void ProcessCurrentParagraph(IParagraphUnit paragraphUnit)
        {
            _context.SetCurrentProcessedParagraphUnit(paragraphUnit);
            _documentWriter.Process();
        }

        private void InitializeFile(string dataFile, string extractedArchivePath, string targetFolderPath)
        {
            // The key is relative to the archive's Word folder: combined with
            // ArchiveStructureConstants.WordPath, it gives the path handed to both
            // DocxWriterContext and the writer.
            var currentFilePath = System.IO.Path.Combine(ArchiveStructureConstants.WordPath, dataFile);
            _docxWriterContext.CurrentFilePath = currentFilePath;
            _documentWriter.Initialize(extractedArchivePath, targetFolderPath, currentFilePath);
            // Set last, after the writer is initialized; WriteParagraphsFoFile compares the
            // group's key against this value.
            _context.SetCurrentProcessedFile(dataFile);
        }

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // No check is made, so every configuration is accepted.
            return true;
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            WriteFiles(configuration);
        }
    }

    /// <summary>
    /// Input for WriteFiles: the context holding the units, the function mapping a unit to its file
    /// name, and the extracted archive and target folder paths passed to each writer's Initialize.
    /// </summary>
    public class SequencedFilesWriterServiceConfiguration
    {
        public ISequencedFilesWriterContext SequencedFilesWriterContext { get; set; }
        public Func<IParagraphUnit, string> FileNameExtractor { get; set; }
        public string ExtractedArchivePath { get; set; }
        public string TargetFolderPath { get; set; }
        public string Path { get; set; }
    }
}
