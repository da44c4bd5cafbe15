/*
 * Builds, on the first call to Routes, the ordered list of entity handlers for endnote content in
 * a Word document, and returns that same list on every later call. Each handler is the Handle
 * method of a route object taken from the shared container. The container is asked for these
 * routes when Routes first runs, not when this object is constructed, so it must be able to supply
 * every listed route type by then. The last handler is resolved with the array of WordprocessingML
 * element names below as its argument.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;
    using Routes.Parser.ContentControls;

    internal class EndnoteDispatchConfiguration:IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Stays null until Routes first runs. After that it holds the one list that every call
        /// returns, so any change a caller makes to that list is seen by all later callers.
        /// </summary>
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public EndnoteDispatchConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Element names carry the WordprocessingML w: prefix. The field initializer builds the
        /// array before the constructor body runs, so it is ready whenever Routes is called.
        /// </summary>
        private readonly string[] _endnoteContent = new string[] { "w:altChunk", 
                                          "w:bookmarkEnd",
                                          "w:bookmarkStart",
                                          "w:commentRangeEnd",
                                          "w:commentRangeStart",
                                          "w:customXml",
                                          "w:customXmlDelRangeEnd",
                                          "w:customXmlDelRangeStart",
                                          "w:customXmlInsRangeEnd",
                                          "w:customXmlInsRangeStart",
                                          "w:customXmlMoveFromRangeEnd",
                                          "w:customXmlMoveFromRangeStart",
                                          "w:customXmlMoveToRangeEnd",
                                          "w:customXmlMoveToRangeStart",
                                          "w:del",
                                          "w:ins",
                                          "w:moveFrom",
                                          "w:moveFromRangeEnd",
                                          "w:moveFromRangeStart",
                                          "w:moveTo",
                                          "w:moveToRangeEnd",
                                          "w:moveToRangeStart",
                                          "w:oMath",
                                          "w:oMathPara",
                                          "w:p",
                                          "w:permStart",
                                          "w:permEnd",
                                          "w:proofErr",
                                          "w:sdt",
                                          "w:tbl"};

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The list keeps the handlers in the order written here. The endnote dispatch
                // route comes first, followed by the structured document tag, paragraph, table,
                // endnote, comment range and bookmark routes. The name-list route is last.
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<EndnoteDispatchRoute>().Handle,
                                  _container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
                                  _container.Resolve<StructuredDocumentTagRoute>().Handle,

                                  _container.Resolve<ParagraphDispatchRoute>().Handle,
                                  _container.Resolve<ParagraphRoute>().Handle,

                                  _container.Resolve<TableDispatchRoute>().Handle,
                                  _container.Resolve<EndnoteRoute>().Handle,

                                  _container.Resolve<CommentRangeRoute>().Handle,
                                  _container.Resolve<BookmarkRoute>().Handle,

                                  _container.Resolve<MarkEntityAsHandledRoute, string[]>(_endnoteContent).Handle,
                              };
            }

            return _routes;
        }
    }
}
