/*
 * Builds the routes that dispatch the inline content found inside a hyperlink: text runs, ruby
 * text, nested hyperlinks, bookmarks, comment ranges, Office math, tracked changes, content
 * controls, bidirectional overrides and permissions. Fourteen routes are resolved from the
 * container on the first Routes call and reused after that. One of them, MarkEntityAsHandledRoute,
 * is created with the sixty element names held in _knownEntities.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class HyperlinkDispatchConfiguration : Core.Routes.DispatchConfiguration.IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        /// <summary>
        /// Holds sixty qualified element names under three prefixes: w: for WordprocessingML
        /// elements, m: for Office math elements and w14: for the six conflict entries. w:r and m:r
        /// are listed as separate entries, as are w:oMath-style names and their m: counterparts, so
        /// each entry is its full prefixed form.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            @"m:acc",
            @"m:bar",
            @"w:dir",
            @"w:bdo",
            @"w:bookmarkEnd",
            @"w:bookmarkStart",
            @"w:borderBox",
            @"m:box",
            @"w:commentRangeEnd",
            @"w:commentRangeStart",
            @"w:contentPart",
            @"w14:customXmlConflictDelRangeEnd",
            @"w14:customXmlConflictDelRangeStart",
            @"w14:customXmlConflictInsRangeEnd",
            @"w14:customXmlConflictInsRangeStart",
            @"w:customXmlDelRangeEnd",
            @"w:customXmlDelRangeStart",
            @"w:customXmlInsRangeEnd",
            @"w:customXmlInsRangeStart",
            @"w:customXmlMoveFromRangeEnd",
            @"w:customXmlMoveFromRangeStart",
            @"w:customXmlMoveToRangeEnd",
            @"w:customXmlMoveToRangeStart",
            @"w:customXml",
            @"w:del",
            @"m:d",
            @"m:eqArr",
            @"m:f",
            @"m:groupChr",
            @"w:hyperlink",
            @"w:ins",
            @"m:limLow",
            @"m:limUpp",
            @"m:func",
            @"m:m",
            @"w:moveFromRangeEnd",
            @"w:moveFromRangeStart",
            @"w:moveFrom",
            @"w:moveToRangeEnd",
            @"w:moveToRangeStart",
            @"w:moveTo",
            @"m:nary",
            @"m:oMath",
            @"m:oMathPara",
            @"w:permEnd",
            @"w:permStart",
            @"m:phant",
            @"m:sPre",
            @"w:proofErr",
            @"m:rad",
            @"m:r",
            @"w:r",
            @"w14:conflictDel",
            @"w14:conflictIns",
            @"w:sdt",
            @"w:fldSimple",
            @"w:subDoc",
            @"w:sSub",
            @"w:sSubSup",
            @"w:sSup",
        };

        public HyperlinkDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list and the array handed into it are settled on the first call; later calls
            // skip this block and return what was stored.
            if (_routes == null)
            {
                // Of the fourteen entries, only MarkEntityAsHandledRoute, twelfth in the list, is
                // resolved with an argument, the _knownEntities array.
                // BidiOverrideAndEmbeddedRoute and PermissionRoute come after it.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<TextRunDispatchRoute>(),
                    _container.Resolve<RubyTagDispatchRoute>(),
                    _container.Resolve<HyperlinkDispatchRoute>(),
                    _container.Resolve<BookmarkRoute>(),
                    _container.Resolve<HyperlinkRoute>(),
                    _container.Resolve<CommentRangeRoute>(),
                    _container.Resolve<OfficeMathDispatchRoute>(),
                    _container.Resolve<OfficeMathRoute>(), 
                    _container.Resolve<CustomTrackChangesRoute>(),
                    _container.Resolve<StructuredDocumentTagRoute>(),
                    _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),
                    _container.Resolve<BidiOverrideAndEmbeddedRoute>(),
                    _container.Resolve<PermissionRoute>()
                };
            }

            // Returns the cached list object itself, so every caller shares the same instance.
            return _routes;
        }
    }
}
