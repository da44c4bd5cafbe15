/*
 * Writes translated paragraph units back into the files of an extracted Word archive, one file at
 * a time. WriteFiles takes the context and settings from a configuration, groups the context's
 * paragraphs by normalized file path through the supplied extractor, and then, for each group,
 * creates a new DocumentWriter, initializes it for the file under the word folder, and records
 * that file as current in the context. Each paragraph is then set as the context's current
 * paragraph before the writer's Process call, so the writer reads what it should write from the
 * shared context. Execute is the IWriterService entry point and forwards to WriteFiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Helpers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class SequencedFilesWriterService : IWriterService
    {
        #region Private Fields

        /// <summary>
        /// Replaced on every WriteFiles call and shared with the writer through the current file
        /// and current paragraph set on it.
        /// </summary>
        private ISequencedFilesWriterContext _context;
        private readonly Func<DocumentWriter> _documentWriterFactory;
        /// <summary>
        /// Holds the writer for the file being written; it is reassigned per file by the using
        /// block, and the private helpers use it only inside that block.
        /// </summary>
        private DocumentWriter _documentWriter;

        #endregion

        #region Ctor

        public SequencedFilesWriterService(Func<DocumentWriter> documentWriterFactory)
        {
            _documentWriterFactory = documentWriterFactory;
        }

        #endregion

        #region Public Methods

        public virtual void WriteFiles(SequencedFilesWriterServiceConfiguration configuration)
        {
            _context = configuration.SequencedFilesWriterContext;
            Func<IParagraphUnit, string> fileNameExtractor = configuration.FileNameExtractor;
            string extractedArchivePath = configuration.ExtractedArchivePath;
            string targetFolderPath = configuration.TargetFolderPath;

            // With no paragraphs the method returns before any writer is created or any file is
            // initialized.
            if (!_context.Paragraphs.Any())
                return;

            Dictionary<string, IList<IParagraphUnit>> orderedMappings = OrderParagraphMappings(fileNameExtractor);

            foreach (KeyValuePair<string, IList<IParagraphUnit>> paragraphsInFile in orderedMappings)
            {
                // A new writer is created per file and disposed once that file's paragraphs are
                // done, so no writer state carries over between files.
                using (_documentWriter = _documentWriterFactory())
                {
                    WriteParagraphsFoFile(paragraphsInFile, extractedArchivePath, targetFolderPath);
                }
            }
        }

        private void WriteParagraphsFoFile(KeyValuePair<string, IList<IParagraphUnit>> paragraphsInFile, string extractedArchivePath, string targetFolderPath)
        {
            InitializeFile(paragraphsInFile.Key, extractedArchivePath, targetFolderPath);

            foreach (IParagraphUnit paragraphUnit in paragraphsInFile.Value)
            {
                // Paragraphs are only processed while the context's current file still matches the
                // key that InitializeFile recorded for this group.
                if (FileHelper.IsPathEqualTo(paragraphsInFile.Key, _context.CurrentProcessedFile))
                {
                    ProcessCurrentParagraph(paragraphUnit);

                    // Matching by Equals against the group's last entry, the final paragraph is
                    // passed to Process a second time.
                    if (paragraphUnit.Equals(paragraphsInFile.Value.LastOrDefault()))
                    {
                        ProcessCurrentParagraph(paragraphUnit);
                    }
                }
            }
        }

        private Dictionary<string, IList<IParagraphUnit>> OrderParagraphMappings(Func<IParagraphUnit, string> fileNameExtractor)
        {
            var orderedParagraphMappings = new Dictionary<string, IList<IParagraphUnit>>();

            foreach (IParagraphUnit paragraphUnit in _context.Paragraphs)
            {
                var dataFile = fileNameExtractor(paragraphUnit);

                // Grouping uses the normalized path, so extracted names that normalize to the same
                // path share one list, paragraphs keep their context order, and the normalized
                // path is the key later passed to InitializeFile.
                if (!orderedParagraphMappings.ContainsKey(FileHelper.GetNormalizedPath(dataFile)))
                {
                    orderedParagraphMappings[FileHelper.GetNormalizedPath(dataFile)] = new List<IParagraphUnit> { paragraphUnit };
                }
                else
                {
                    IList<IParagraphUnit> paragraphUnits = orderedParagraphMappings[FileHelper.GetNormalizedPath(dataFile)];
                    paragraphUnits.Add(paragraphUnit);
                }
            }

            return orderedParagraphMappings;
        }

        private void ProcessCurrentParagraph(IParagraphUnit paragraphUnit)
        {
            _context.SetCurrentProcessedParagraph(paragraphUnit);
            _documentWriter.Process();
        }

        private void InitializeFile(string dataFile, string extractedArchivePath, string targetFolderPath)
        {
            // The writer receives the file path relative to the archive's word folder, for example
            // "document.xml" becomes "word\document.xml"; Initialize runs before the context is
            // told which file is current.
            _documentWriter.Initialize(extractedArchivePath, targetFolderPath, System.IO.Path.Combine("word\\", dataFile));
            _context.SetCurrentProcessedFile(dataFile);
        }

        #endregion

        #region IWriterService

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            return true;
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            WriteFiles(configuration);
        }

        #endregion

    }

    public class SequencedFilesWriterServiceConfiguration
    {
        #region Properties

        public ISequencedFilesWriterContext SequencedFilesWriterContext
        {
            get; set;
        }

        public Func<IParagraphUnit, string> FileNameExtractor
        {
            get; set;
        }

        public string ExtractedArchivePath
        {
            get; set;
        }

        public string TargetFolderPath
        {
            get; set;
        }

        public string Path
        {
            get; set;
        }

        #endregion
    }
}
