/*
 * Builds the list of entity handlers used inside a header part, resolving each route from the
 * container and taking its Handle method as an Action<Entity>. The list covers paragraphs,
 * structured document tags, tables, comment ranges and bookmarks, and ends with a
 * MarkEntityAsHandledRoute given the element names held in _headerContent. Routes creates the list
 * on its first call and returns the same instance on each later call, so a change a caller makes
 * to that list is seen by every later caller.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class HeaderDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;
        /// <summary>
        /// WordprocessingML element names, such as w:tbl, w:sdt and w:ins, passed as one array to
        /// the MarkEntityAsHandledRoute placed last in the list. Adding or removing a name here
        /// changes only what that last route is given, not which other routes are in the list.
        /// </summary>
        private readonly string[] _headerContent = { "w:altChunk", 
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
                                                     "w:tbl"};

        public HeaderDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The Resolve calls run only here, on the call that finds _routes null, so the
                // route objects are fetched once per instance. The list keeps the order written,
                // with the specific routes first and the marking route after them.
                _routes = new List<Action<Entity>> { _container.Resolve<ParagraphDispatchRoute>().Handle,
           _container.Resolve<ParagraphRoute>().Handle,
           _container.Resolve<Parser.ContentControls.StructuredDocumentTagDispatchRoute>().Handle,
           _container.Resolve<Parser.ContentControls.StructuredDocumentTagRoute>().Handle,
           _container.Resolve<TableDispatchRoute>().Handle,
           _container.Resolve<CommentRangeRoute>().Handle,
           _container.Resolve<BookmarkRoute>().Handle,
           _container.Resolve<MarkEntityAsHandledRoute, string[]>(_headerContent).Handle
       };
            }

            return _routes;
        }
    }
}
