/*
 * Rewrites hyperlink relationship files when hyperlink extraction is enabled. The hyperlink
 * context lists the relationship files. Each file gets its own relationship writer, built by the
 * injected factory and initialised with the source archive and target folder. That writer
 * processes the file and is disposed before the next file starts.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class MultipleRelationshipsWriterService : IWriterService
    {
        private readonly DocxWriterContext _writerContext;
        private readonly HyperlinkWriterContext _hyperlinkWriterProcessingContext;
        private readonly Func<IRelationshipWriterService> _relationshipWriterServiceFactory;

        public MultipleRelationshipsWriterService(DocxWriterContext writerContext,
            HyperlinkWriterContext hyperlinkWriterProcessingContext,
            Func<IRelationshipWriterService> relationshipWriterServiceFactory)
        {
            _writerContext = writerContext;
            _hyperlinkWriterProcessingContext = hyperlinkWriterProcessingContext;
            _relationshipWriterServiceFactory = relationshipWriterServiceFactory;
        }

        /// <summary>
        /// The configuration is ignored: only the common hyperlink extraction setting decides
        /// whether this service runs.
        /// </summary>
        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            return _writerContext.CommonSettings.ExtractHyperlinks;
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            var relationshipFiles = GetRelationshipFiles();
            foreach (var relationshipFile in relationshipFiles)
            {
                // A fresh writer comes from the factory for each file, so one file's writer state
                // is never reused for another. The using block disposes it even if Process throws.
                using (var relationshipWriterService = _relationshipWriterServiceFactory())
                {
                    // Initialize must come before Process, because it tells the writer which file
                    // to read from the extracted archive and where to write it.
                    relationshipWriterService.Initialize(configuration.ExtractedArchivePath, configuration.TargetFolderPath, relationshipFile);
                    relationshipWriterService.Process();
                }
            }
        }

        private IEnumerable<string> GetRelationshipFiles()
        {
            return _hyperlinkWriterProcessingContext.GetRelationshipFiles();
        }
    }
}
