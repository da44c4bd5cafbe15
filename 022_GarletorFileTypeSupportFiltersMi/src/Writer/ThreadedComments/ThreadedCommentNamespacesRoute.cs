/*
 * Captures the namespace declarations on the threaded comments root start tag and stores them as
 * an XmlNamespaceMap in the shared writer context. The comment text visitor builds its writers
 * from that map, so this route has to see the root before any comment text is written.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments
{
    internal class ThreadedCommentNamespacesRoute : IRoute<Entity>
    {
        private readonly ThreadedCommentWriterContext _threadedCommentWriterContext;
        private readonly XmlNamespaceService _xmlNamespaceService;

        public ThreadedCommentNamespacesRoute(ThreadedCommentWriterContext threadedCommentWriterContext, XmlNamespaceService xmlNamespaceService)
        {
            _threadedCommentWriterContext = threadedCommentWriterContext;
            _xmlNamespaceService = xmlNamespaceService;
        }
        
        public bool CanHandle(Entity entity)
        {
            // Only the root's start tag qualifies; its end tag and every other element are
            // declined, so the map is set from the declaring element.
            if (!entity.LocalNameIs("ThreadedComments") || !entity.IsStartTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            IDictionary<string, string> namespaces = _xmlNamespaceService.ExtractNamespacesAndPrefixes(entity);
            // Replaces any earlier map in the context rather than merging with it.
            _threadedCommentWriterContext.XmlNamespaceMap = new XmlNamespaceMap(namespaces);
        }
    }
}
