/*
 * Defines the handler list for footer content. It holds paragraph and content-control route pairs,
 * a table dispatch route, comment-range and bookmark routes, and last a route that is given the
 * footer element names to mark as handled. Routes are resolved from the container the first time
 * Routes runs, and the resulting list is kept so later calls return it unchanged.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class FooterDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        //WordprocessingML package defines a footer content element
        //in the following specification c* c* p*? (tbl p*)?
        private readonly string[] _footerContent = new[]
        {
            //block level elements
            "w:altChunk",
            "w:bookmarkStart",
            "w:bookmarkEnd",
            "w:commentRangeStart",
            "w:commentRangeEnd",
            "w:customXml",
            "w:customXmlDelRangeStart",
            "w:customXmlDelRangeEnd",
            "w:customXmlInsRangeStart",
            "w:customXmlInsRangeEnd",
            "w:customXmlMoveFromRangeStart",
            "w:customXmlMoveFromRangeEnd",
            "w:customXmlMoveToRangeStart",
            "w:customXmlMoveToRangeEnd",
            "w:del",
            "w:ins",
            "w:moveFrom",
            "w:moveFromRangeStart",
            "w:moveFromRangeEnd",
            "w:moveTo",
            "w:moveToRangeStart",
            "w:moveToRangeEnd",
            "w:oMath",
            "w:oMathPara",
            "w:permStart",
            "w:permEnd",
            "w:proofErr",
            "w:sdt",
            "w:tbl"
        };

        public FooterDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Caching keeps one resolved set of routes per configuration instance. Without this
            // check, each call would resolve new route objects from the container.
            if (_routes != null) return _routes;

            _routes = new List<Action<Entity>>
            {
                //Paragraph
                _container.Resolve<ParagraphDispatchRoute>().Handle,
                _container.Resolve<ParagraphRoute>().Handle,
                //Structured Document Tag (aka. Content control)
                _container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
                _container.Resolve<StructuredDocumentTagRoute>().Handle,
                // Table
                _container.Resolve<TableDispatchRoute>().Handle,
                //Comments and bookmark
                _container.Resolve<CommentRangeRoute>().Handle,
                _container.Resolve<BookmarkRoute>().Handle,
                //Ommit the footer content with body or table cell
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_footerContent).Handle
            };

            return _routes;
        }
    }
}
