/*
 * Builds and caches a long route list on the first call. The routes are written in
 * blank-line-separated groups: field and text runs, ruby tags through comment ranges, smart tags,
 * structured document tags with custom track changes, four Office Math routes, and finally simple
 * fields, element marking, deleted run content and permissions. One MarkEntityAsHandledRoute
 * receives a mixed list of "w:" and "m:" element names. Every later call returns the same list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    /// <summary>
    /// The 'Concrete Product' class
    /// </summary>
    internal class DeletedRunContentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// The constructor does not check this for null; a null container only fails on the first
        /// Routes call.
        /// </summary>
        private readonly Container _container;
        public DeletedRunContentDispatchConfiguration(Container container)
        {
            _container = container;
        }
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;

        /// <summary>
        /// Mixes "w:" and "m:" prefixed names. The field initializer runs before the constructor
        /// body, so the array is always set before Routes can read it. It is handed to the single
        /// MarkEntityAsHandledRoute in the list, which sits after SimpleFieldDispatchRoute and
        /// before DeletedRunContentDispatchRoute.
        /// </summary>
        private readonly string[] _paragraphUnitContent = new string[]{
            "m:acc",
            "m:bar",
            "w:dir",
            "w:bdo",
            "w:bookmarkEnd",
            "w:bookmarkStart",
            "m:borderBox",
            "m:box",
            "w:commentRangeEnd",
            "w:commentRangeStart",
            "w:contentPart",
            "w:customXmlDelRangeEnd",
            "w:customXmlDelRangeStart",
            "w:customXmlInsRangeEnd",
            "w:customXmlInsRangeStart",
            "w:customXmlMoveFromRangeEnd",
            "w:customXmlMoveFromRangeStart",
            "w:customXmlMoveToRangeEnd",
            "w:customXmlMoveToRangeStart",
            "w:del",
            "m:d",
            "m:eqArr",
            "m:f",
            "m:groupChr",
            "w:ins",
            "m:limLow",
            "m:limUpp",
            "m:func",
            "m:m",
            "w:moveFromRangeEnd",
            "w:moveFromRangeStart",
            "w:moveFrom",
            "w:moveToRangeEnd",
            "w:moveToRangeStart",
            "w:moveTo",
            "m:nary",
            "m:oMath",
            "m:oMathPara",
            "w:permEnd",
            "w:permStart",
            "m:phant",
            "m:sPre",
            "w:proofErr",
            "m:rad",
            "m:r",
            "w:r",
            "w:sdt",
            "m:sSub",
            "m:sSubSup",
            "m:sSup"
        };

        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // The list is built only while the field is null. After that, the same list comes back
            // on every call, along with any changes made to it.
            if (_routes == null)
            {
                // ComplexFieldBatchRoute is first and PermissionRoute is last. Moving an entry
                // changes the order in which anything walking the list meets it.
                _routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>()
                {
                    _container.Resolve<ComplexFieldBatchRoute>(),
                    _container.Resolve<TextRunDispatchRoute>(),
                    _container.Resolve<TextRunRoute>(),

                    _container.Resolve<RubyTagDispatchRoute>(),
                    _container.Resolve<TableRunStatusCollectorRoute>(),
                    _container.Resolve<CommentRangeRoute>(),

                    _container.Resolve<SmartTagDispatchRoute>(),

                    _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                    _container.Resolve<StructuredDocumentTagRoute>(),
                    _container.Resolve<CustomTrackChangesRoute>(),

                    _container.Resolve<OfficeMathParagraphDispatchRoute>(),
                    _container.Resolve<OfficeMathParagraphRoute>(),
                    _container.Resolve<OfficeMathDispatchRoute>(),
                    _container.Resolve<OfficeMathRoute>(),

                    _container.Resolve<SimpleFieldDispatchRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute,string[]>(_paragraphUnitContent),
                    _container.Resolve<DeletedRunContentDispatchRoute>(),
                    _container.Resolve<DeletedRunContentRoute>(),
                    _container.Resolve<PermissionRoute>()
                };
            }
            // This is the cached instance, not a copy.
            return _routes;
        }
    }
}
