/*
 * Gives the handler list for the content of a text box, built lazily from routes resolved out of
 * the shared container. Routes() fills _routes on its first call and returns the same list
 * afterwards, so every consumer shares one set of route instances. The _knownEntities array is
 * passed to MarkEntityAsHandledRoute through the container's resolve overload that takes a string
 * array, and TextBoxContentDispatchRoute closes the list.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Readers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class TextBoxContentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// The container every route is resolved from; it is read only in Routes(), and only on the
        /// first call.
        /// </summary>
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// Element names given to the marker route, in the w and w14 prefixes. Besides bookmark,
        /// comment, revision, move, permission and custom XML range markers, it holds w:altChunk,
        /// w:p, w:sdt and w:tbl.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            //w namespace
            "w:altChunk",

            //w namespace
            "w:bookmarkEnd",

            //w namespace
            "w:bookmarkStart",

            //w namespace
            "w:commentRangeEnd",

            //w namespace
            "w:commentRangeStart",

            //w namespace
            "w:contentPart",

            //w namespace
            "w:customXml",

            //w14 namespace
            "w14:customXmlConflictDelRangeEnd",

            //w14 namespace
            "w14:customXmlConflictDelRangeStart",

            //w14 namespace
            "w14:customXmlConflictInsRangeEnd",

            //w14 namespace
            "w14:customXmlConflictInsRangeStart",

            //w namespace
            "w:customXmlDelRangeEnd",

            //w namespace
            "w:customXmlDelRangeStart",

            //w namespace
            "w:customXmlInsRangeEnd",

            //w namespace
            "w:customXmlInsRangeStart",

            //w namespace
            "w:customXmlMoveFromRangeEnd",

            //w namespace
            "w:customXmlMoveFromRangeStart",

            //w namespace
            "w:customXmlMoveToRangeEnd",

            //w namespace
            "w:customXmlMoveToRangeStart",

            //w namespace
            "w:del",

            //w namespace
            "w:ins",

            //w namespace
            "w:moveFromRangeEnd",

            //w namespace
            "w:moveFromRangeStart",

            //w namespace
            "w:moveFrom",

            //w namespace
            "w:moveToRangeEnd",

            //w namespace
            "w:moveToRangeStart",

            //w namespace
            "w:moveTo",

            //w namespace
            "w:p",

            //w namespace
            "w:permEnd",

            //w namespace
            "w:permStart",

            //w namespace
            "w:proofErr",

            //w14 namespace
            "w14:conflictDel",

            //w14 namespace
            "w14:conflictIns",

            //w namespace
            "w:sdt",

            //w namespace
            "w:tbl"
        };

        public TextBoxContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The null check makes the build happen once. Each Resolve call and each delegate is
            // created only on the first call, and nothing is resolved again on later calls, so the
            // list keeps the route instances it got at that time.
            if (_routes == null)
            {
                // Here TableDispatchRoute follows the paragraph routes directly, before the
                // content control routes, while the table cell list places it last. The marker
                // route sits after CommentRangeRoute and before BookmarkRoute.
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<ParagraphDispatchRoute>().Handle,
                    _container.Resolve<ParagraphRoute>().Handle,
                    _container.Resolve<TableDispatchRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagRoute>().Handle,
                    _container.Resolve<CommentRangeRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                    _container.Resolve<BookmarkRoute>().Handle,
                    _container.Resolve<TextBoxContentDispatchRoute>().Handle
                };
            }
            return _routes;
        }
    }
}
