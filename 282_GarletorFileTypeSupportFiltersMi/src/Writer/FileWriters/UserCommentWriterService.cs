/*
 * Adds user comments to word/comments.xml in the target package, reusing the comment-writing logic
 * of CommentWriterService. The only behavior it adds is a gate on the setting that writes Studio
 * comments to the target, and a call from Execute to the inherited WriteUserCommentsInFile with
 * the source and target paths.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
    using System;

    /// <summary>
    /// Class that processes word/comments.xml and writes final file to TargetFolderPath
    /// The class will inject user comments in the word/comments.xml file
    /// </summary>
    internal class UserCommentWriterService : CommentWriterService
    {
        /// <summary>
        /// Kept here as well as passed to the base class, so CanExecute can read the common
        /// settings.
        /// </summary>
        private readonly DocxWriterProcessingContext _documentContext;

        public UserCommentWriterService(
            CommentWriterProcessingContext context,
            DocxWriterProcessingContext documentContext,
            Func<DocumentWriter> documentWriter,
            IFileService fileService)
            : base(context, documentContext, documentWriter, fileService)
        {
            _documentContext = documentContext;
        }

        public override bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            return _documentContext.CommonSettings.WriteStudioCommentsToTarget;
        }

        public override void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // Passes the extracted source path and the target folder path, in that order.
            WriteUserCommentsInFile(configuration.ExtractedArchivePath, configuration.TargetFolderPath);
        }
    }
}
