/*
 * Watches the markup for the opening tag of a "comments" element and, when it appears, reads the
 * namespace declarations from that tag. Those declarations are then stored as the comment writer
 * context's namespace map for later use.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments
{
    internal class CommentNamespacesRoute : IRoute<Entity>
    {
        private readonly CommentWriterContext _commentWriterContext;
        private readonly XmlNamespaceService _xmlNamespaceService;

        public CommentNamespacesRoute(CommentWriterContext commentWriterContext,
            XmlNamespaceService xmlNamespaceService)
        {
            _commentWriterContext = commentWriterContext;
            _xmlNamespaceService = xmlNamespaceService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags and any other element are ignored, so the map changes only at a comments
            // start tag.
            if (!entity.LocalNameIs("comments")
                || !entity.IsStartTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            var newMap = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);
            // Each match replaces the previous map outright rather than merging into it.
            _commentWriterContext.XmlNamespaceMap = new XmlNamespaceMap(newMap);
        }
    }
}
