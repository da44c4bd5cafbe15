/*
 * Builds the route list once and caches it for later calls. Six routes are resolved, then two
 * MarkEntityAsHandledRoute entries, each given one of the element-name arrays. These arrays differ
 * only by "w:tbl", which only the first array holds, so only the first of the two entries is built
 * with that name. The list keeps the written order, with the two marking routes at its end.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    /// <summary>
    /// The 'Concrete Product' class
    /// </summary>
    internal class CommentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// The constructor does not check this for null; a null container makes the first Routes
        /// call throw NullReferenceException.
        /// </summary>
        private readonly Container _container;
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;

        /// <summary>
        /// Element names that the first MarkEntityAsHandledRoute receives. It is the same as the
        /// footnote list plus "w:tbl".
        /// </summary>
        private readonly string[] _endnoteContent =
        {
            "w:altChunk",
            "w:bookmarkEnd",
            "w:bookmarkStart",
            "w:commentRangeEnd",
            "w:commentRangeStart",
            "w:customXml",
            "w:p",
            "w:permStart",
            "w:permEnd",
            "w:proofErr",
            "w:sdt",
            "w:tbl"
        };
        /// <summary>
        /// This array is passed to the second and last MarkEntityAsHandledRoute in the list.
        /// </summary>
        private readonly string[] _footnoteContent =
        {
            "w:altChunk",
            "w:bookmarkEnd",
            "w:bookmarkStart",
            "w:commentRangeEnd",
            "w:commentRangeStart",
            "w:customXml",
            "w:p",
            "w:permStart",
            "w:permEnd",
            "w:proofErr",
            "w:sdt"
        };

        public CommentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // The list is built on the first call only. Every later call returns the same cached
            // instance, including any changes a caller has made to it.
            if (_routes == null)
            {
                // Each marking route is resolved through the two-type-argument Resolve overload,
                // which receives its array as the argument.
                _routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>()
                {
                    _container.Resolve<CommentDispatchRoute>(),
                    _container.Resolve<ParagraphDispatchRoute>(),
                    _container.Resolve<ParagraphRoute>(),
                    _container.Resolve<TableDispatchRoute>(),
                    _container.Resolve<TableRoute>(),
                    _container.Resolve<CommentRoute>(),

                    _container.Resolve<MarkEntityAsHandledRoute,string[]>(_endnoteContent),
                    _container.Resolve<MarkEntityAsHandledRoute,string[]>(_footnoteContent)
                };
            }
            return _routes;
        }
    }
}
