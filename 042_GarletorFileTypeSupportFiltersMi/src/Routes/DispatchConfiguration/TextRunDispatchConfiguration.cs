/*
 * Assembles the largest route list here, the one for a text run, with routes for text, tabs,
 * fields, drawings, alternate content, symbols, breaks, notes, comments, pictures, embedded
 * objects, ruby and bookmarks. The list is resolved from the container on the first Routes call
 * and cached. A fixed array of WordprocessingML element names is passed into one route so that
 * those elements can be marked handled before the run-level routes that follow it.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;

using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
	internal class TextRunDispatchConfiguration:IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<MarkupReader.Entity>> _routes;
        /// <summary>
        /// Element names under the w: prefix that the run can contain. The array is handed to
        /// MarkEntityAsHandledRoute through the container, so adding a name here extends what that
        /// route receives.
        /// </summary>
        private readonly string[] _knownEntities = 
        {
            "w:br", "w:t", "w:delText", "w:instrText", "w:delInstrText", 
            "w:noBreakHyphen", "w:softHyphen","w:dayShort", "w:monthShort", "w:yearShort", "w:dayLong",
            "w:monthLong","w:yearLong", "w:annotationRef", "w:footnoteRef", "w:endnoteRef", "w:separator",
            "w:continuationSeparator", "w:sym", "w:pgNum", "w:cr", "w:tab", "w:object", "w:pict", "w:fldChar",
            "w:ruby", "w:footnoteReference", "w:endnoteReference", "w:footnoteReference",
            "w:commentReference", "w:drawing", "w:ptab", "w:lastRenderedPageBreak",  "w:bookmarkStart", "w:bookmarkEnd"          };
		
        /// <summary>
        /// Only keeps the container; no route, including the one that takes _knownEntities, is
        /// created before the first Routes call.
        /// </summary>
        public TextRunDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<MarkupReader.Entity>> Routes()
		{
			// The list is built once. Its order places the element-specific routes ahead of
			// MarkEntityAsHandledRoute, then the whole-run routes, with the ruby, positional-tab
			// and bookmark routes at the end.
			return _routes ?? 
				   (
						_routes = new List<IRoute<MarkupReader.Entity>>
						{
						    _container.Resolve<TextRoute>(), _container.Resolve<TabRoute>(), _container.Resolve<FieldCodeTextRoute>(),
                            _container.Resolve<ComplexFieldBatchRoute>(), _container.Resolve<TableRunPropertiesEndRoute>(),
						    _container.Resolve<TableRunStatusCollectorRoute>(), _container.Resolve<RunPropertiesDispatchRoute>(),
						    _container.Resolve<DrawingRoute>(),_container.Resolve<DrawingDispatchRoute>(), _container.Resolve<AlternateContentRoute>(),
						    _container.Resolve<AlternateContentDispatchRoute>(),_container.Resolve<SymbolRoute>(),_container.Resolve<BreakRoute>(),
                            _container.Resolve<CarriageReturnRoute>(),_container.Resolve<ComplexFieldDispatchRoute>(),_container.Resolve<HyphenRoute>(), 
                            _container.Resolve<EndnoteReferenceRoute>(), _container.Resolve<FootnoteReferenceRoute>(), 
                            _container.Resolve<FootnoteAndEndnoteRefRoute>(),  _container.Resolve<CommentReferenceRoute>(), _container.Resolve<OldPictureRoute>(),
                            _container.Resolve<OldPictureDispatchRoute>(), _container.Resolve<EmbeddedObjectRoute>(), _container.Resolve<EmbeddedObjectDispatchRoute>(), 
                            _container.Resolve<MarkEntityAsHandledRoute,string[]>(_knownEntities), // Must run before we process the run as a whole as it ignores all open tags called by the inherited routes
						    _container.Resolve<TextRunRoute>(), _container.Resolve<TextRunDispatchRoute>(),
                            _container.Resolve<RubyTagDispatchRoute>(), _container.Resolve<PositionalTabRoute>(),_container.Resolve<BookmarkRoute>()			
						}
				   );
		}
	}
}
