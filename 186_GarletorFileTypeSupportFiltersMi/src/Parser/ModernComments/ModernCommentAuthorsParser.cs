/*
 * Reuses the base comment authors parser and changes only how the authors part is found. From the
 * relationships, it picks the first one whose type is the modern authors relationship. Reading the
 * part is left to CommentAuthorsParser with the injected dispatcher configuration.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentAuthorsParser : CommentAuthorsParser
    {
        public ModernCommentAuthorsParser(IFileService fileService, DispatchingParserService dispatchingParserService,
            ProgressTracker progressTracker, IDispatcherConfiguration commentAuthorListDispatcherConfiguration,
            PowerPointParserContext powerPointParserContext, RelationshipsFileProcessor relationshipsFileProcessor)
            : base(fileService, dispatchingParserService, progressTracker, commentAuthorListDispatcherConfiguration,
                powerPointParserContext, relationshipsFileProcessor)
        {
        }

        protected override Relationship GetCommentAuthorRelationship(Relationships relationships)
        {
            // FirstOrDefault gives null when no relationship of this type exists. If several
            // exist, only the first is used and the rest are ignored.
            return relationships.OfTypes(new[] { "http://schemas.microsoft.com/office/2018/10/relationships/authors" }).FirstOrDefault();
        }
    }
}
