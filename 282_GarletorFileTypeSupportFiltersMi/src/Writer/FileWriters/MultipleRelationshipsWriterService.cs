/*
 * Writes the relationship (.rels) files back to the target package so that the modified hyperlinks
 * are re-injected. It runs only when hyperlink extraction is enabled. The hyperlink context
 * supplies the list of relationship files, and each one is handled by a new writer from the
 * factory. Every writer is initialized with source path, target path and file before Process runs,
 * and is disposed afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class that processes .rels files matching the specific created name pattern and writes final files to TargetFolderPath
    /// </summary>
    internal class MultipleRelationshipsWriterService : IWriterService
    {
        private readonly DocxWriterProcessingContext _writerProcessingContext;
        private readonly HyperlinkWriterProcessingContext _hyperlinkWriterProcessingContext;
        /// <summary>
        /// Called once for each file, so no writer state carries over from one relationship file to
        /// the next.
        /// </summary>
        private readonly Func<IRelationshipWriterService> _relationshipWriterServiceFactory;

        public MultipleRelationshipsWriterService(
            DocxWriterProcessingContext writerProcessingContext,
            HyperlinkWriterProcessingContext hyperlinkWriterProcessingContext,
            Func<IRelationshipWriterService> relationshipWriterServiceFactory)
        {
            _writerProcessingContext = writerProcessingContext;
            _hyperlinkWriterProcessingContext = hyperlinkWriterProcessingContext;
            _relationshipWriterServiceFactory = relationshipWriterServiceFactory;
        }

        // For each relationship file (.rels is the file extension) we need to re-inject modified hyperlinks.
        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // Gated only on the hyperlink setting; an empty file list simply makes Execute do
            // nothing.
            return _writerProcessingContext.CommonSettings.ExtractHyperlinks;
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            var allRelationshipFiles = GetRelationshipFiles();
            foreach (var relationshipFile in allRelationshipFiles)
            {
                // The using block disposes the writer after Process, or when Initialize or Process
                // throws.
                using (var relationshipWriterService = _relationshipWriterServiceFactory())
                {
                    // Initialize must precede Process; it binds the writer to this file under both
                    // the extracted and the target folders.
                    relationshipWriterService.Initialize(configuration.ExtractedArchivePath, 
                                                        configuration.TargetFolderPath, 
                                                        relationshipFile);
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
