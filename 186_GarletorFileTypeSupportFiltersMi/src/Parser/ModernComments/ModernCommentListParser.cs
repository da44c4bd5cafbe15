/*
 * Subclasses the base comment list parser with no changes of its own. All parsing is done by
 * CommentListParser, using whichever dispatcher configuration is passed in.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentListParser : CommentListParser
    {
        public ModernCommentListParser(IFileService fileService, DispatchingParserService dispatchingParserService,
            IDispatcherConfiguration configuration, ProgressTracker progressTracker)
            : base(fileService, dispatchingParserService, configuration, progressTracker)
        {
        }
    }
}
