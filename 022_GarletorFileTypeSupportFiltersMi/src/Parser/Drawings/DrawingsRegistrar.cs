/*
 * Registers the Excel drawing parser's types in the dependency container.
 * DrawingsRegistrar.Register adds one factory lambda per type, and each lambda resolves that
 * type's dependencies from the container passed to it. DrawingReferenceRoute is built with
 * DrawingParser. The drawing's nested elements (anchors, shapes, groups, pictures, graphic frames,
 * text bodies and alternate content) are handled by pairs of dispatch routes and dispatch
 * configurations, with leaf routes built from shared contexts. Text box and alt-text output
 * services are handed a delegate that resolves the bilingual content handler. Three
 * single-instance contexts are the state these routes have in common.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	/// <summary>
	/// Holds no state; its one member adds registrations to the container it is given.
	/// </summary>
	internal static class DrawingsRegistrar
	{
		/// <summary>
		/// Has to run before any of these types is resolved, because every factory depends on
		/// Resolve. The lambdas are not executed by this method, so registration order need not
		/// follow dependency order. For example, UserShapesParser names
		/// UserShapesDispatcherConfiguration one line before that type is registered.
		/// </summary>
		public static void Register(Container container)
		{
			// DrawingReferenceRoute is the only registration here given DrawingParser, which
			// connects worksheet relationships to parsing a drawing part. Timeline references are
			// built from TimelineParserContext instead.
			container.Register(c => new DrawingToTimelineReferenceRoute(c.Resolve<TimelineParserContext>(), c.Resolve<DrawingContext>()));
			container.Register(c => new DrawingReferenceRoute(c.Resolve<ExcelParserContext>(), c.Resolve<WorksheetRelationshipsContext>(), c.Resolve<DrawingContext>(), c.Resolve<DrawingParser>()));

			// Dispatch configurations receive the container itself instead of resolved
			// dependencies, so they look up what they need from it. Their dispatch routes take
			// DispatchContext, ActiveDispatchRoutesService and the matching configuration.
			// ChoiceTagDispatchRoute also takes DrawingContext.
			container.Register(c => new DrawingDispatcherConfiguration(c));
			// DrawingParser and UserShapesParser take the same four kinds of dependency and differ
			// only in the dispatcher configuration they are handed.
			container.Register(c => new DrawingParser(c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(), c.Resolve<DrawingDispatcherConfiguration>(), c.Resolve<ProgressTracker>()));
			container.Register(c => new DrawingDispatchConfiguration(c));
			container.Register(c => new DrawingDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingDispatchConfiguration>()));
			container.Register(c => new DrawingAnchorDispatchConfiguration(c));
			container.Register(c => new DrawingAnchorRoute(c.Resolve<DrawingContext>(), c.Resolve<ExcelParserContext>(), c.Resolve<CellRangeVisibilityChecker>()));
			container.Register(c => new DrawingAnchorDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingAnchorDispatchConfiguration>()));
			container.Register(c => new AnchorStartDispatchConfiguration(c));
			container.Register(c => new AnchorStartDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<AnchorStartDispatchConfiguration>()));
			// Only this registration, IllustrationReferencesContext and
			// FormControlAlternativeTextContext are marked AsSingleInstance. Most routes in this
			// method resolve DrawingContext, so whether anchor, shape, group, picture and text
			// routes see the same data depends on how this registration is shared.
			container.Register(c => new DrawingContext()).AsSingleInstance();
			container.Register(c => new IllustrationReferencesContext()).AsSingleInstance();
			// The start and end anchor routes for columns and rows are built alike, each pairing
			// EntityScopeContext with DrawingContext.
			container.Register(c => new AnchorStartColumnRoute(c.Resolve<EntityScopeContext>(), c.Resolve<DrawingContext>()));
			container.Register(c => new AnchorStartRowRoute(c.Resolve<EntityScopeContext>(), c.Resolve<DrawingContext>()));
			container.Register(c => new AnchorEndDispatchConfiguration(c));
			container.Register(c => new AnchorEndDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<AnchorEndDispatchConfiguration>()));
			container.Register(c => new AnchorEndColumnRoute(c.Resolve<EntityScopeContext>(), c.Resolve<DrawingContext>()));
			container.Register(c => new AnchorEndRowRoute(c.Resolve<EntityScopeContext>(), c.Resolve<DrawingContext>()));
			// The store-text-body routes take only DrawingContext, unlike the text body and
			// paragraph routes below, which use DrawingTextContext.
			container.Register(c => new StoreTextBodyDispatchConfiguration(c));
			container.Register(c => new StoreTextBodyDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<StoreTextBodyDispatchConfiguration>()));
			container.Register(c => new StoreTextBodyRoute(c.Resolve<DrawingContext>()));
			container.Register(c => new StoreTextBodyEntityRoute(c.Resolve<DrawingContext>()));
			container.Register(c => new TextBoxDispatcherConfiguration(c));
			container.Register(c => new TextBodyDispatchConfiguration(c));
			container.Register(c => new TextBodyDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TextBodyDispatchConfiguration>()));
			// TextBodyRoute is given TextBoxParagraphUnitOutputService, registered a few lines
			// below. DrawingParagraphRoute gets a DrawingRunPropertiesTagPairMerger instead.
			container.Register(c => new TextBodyRoute(c.Resolve<DrawingTextContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<TextBoxParagraphUnitOutputService>()));
			container.Register(c => new DrawingParagraphRoute(c.Resolve<DrawingTextContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<DrawingRunPropertiesTagPairMerger>()));
			container.Register(c => new DrawingParagraphDispatchConfiguration(c));
			container.Register(c => new DrawingParagraphDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingParagraphDispatchConfiguration>()));
			// The bilingual content handler is passed as a lambda, so it is resolved each time the
			// service calls the delegate, not when the service is constructed. The alt-text output
			// service on the next line does the same.
			container.Register(c => new TextBoxParagraphUnitOutputService(() => c.Resolve<Garletor.FileTypeSupport.Framework.BilingualApi.IBilingualContentHandler>(), c.Resolve<ISourceLanguageProvider>(), c.Resolve<IllustrationProcessorContext>(), c.Resolve<DrawingTextContext>(), c.Resolve<ContextInfoContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<DrawingTextParagraphFormattingService>()));
			// Shares FormControlAlternativeTextContext with ControlRoute and
			// ControlPropertiesRoute, registered at the end of this method.
			container.Register(c => new IllustrationAltTextParagraphUnitOutputService(c.Resolve<ExcelParserContext>(), c.Resolve<FormControlAlternativeTextContext>(), () => c.Resolve<Garletor.FileTypeSupport.Framework.BilingualApi.IBilingualContentHandler>(), c.Resolve<GarletorFrameworkService>()));
			// XlsxTextConversionService is resolved by this route, the hyperlink route and both
			// control routes, and by no other registration here.
			container.Register(c => new DrawingNonVisualPropertiesRoute(c.Resolve<DrawingContext>(), c.Resolve<ExcelParserContext>(), c.Resolve<XlsxTextConversionService>()));
			container.Register(c => new AlternateContentDispatchConfiguration(c));
			container.Register(c => new AlternateContentDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<AlternateContentDispatchConfiguration>()));
			// Registered before its own configuration, which works because neither lambda runs
			// until the route is resolved.
			container.Register(c => new ChoiceTagDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ChoiceTagDispatchConfiguration>(), c.Resolve<DrawingContext>()));
			container.Register(c => new ChoiceTagDispatchConfiguration(c));
			container.Register(c => new ShapeDispatchConfiguration(c));
			container.Register(c => new ShapeDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ShapeDispatchConfiguration>()));
			// ShapeRoute is the only registration that resolves IllustrationReferencesContext, one
			// of the three single-instance contexts.
			container.Register(c => new ShapeRoute(c.Resolve<DrawingContext>(), c.Resolve<IllustrationReferencesContext>()));
			container.Register(c => new GroupDispatchConfiguration(c));
			container.Register(c => new GroupDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<GroupDispatchConfiguration>()));
			// GroupRoute and its dispatch route follow the same pair pattern as shapes. Group
			// properties and group non-visual properties each get their own dispatch route.
			container.Register(c => new GroupRoute(c.Resolve<DrawingContext>()));
			container.Register(c => new ShapePropertiesDispatchConfiguration(c));
			container.Register(c => new ShapePropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ShapePropertiesDispatchConfiguration>()));
			// Offset and extent routes take only DrawingContext, the same context the anchor
			// routes are built with.
			container.Register(c => new OffsetRoute(c.Resolve<DrawingContext>()));
			container.Register(c => new ExtentRoute(c.Resolve<DrawingContext>()));
			container.Register(c => new GroupPropertiesDispatchConfiguration(c));
			container.Register(c => new GroupPropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<GroupPropertiesDispatchConfiguration>()));
			container.Register(c => new GroupNonVisualPropertiesDispatchConfiguration(c));
			container.Register(c => new ShapeNonVisualPropertiesDispatchConfiguration(c));
			container.Register(c => new ShapeNonVisualPropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<ShapeNonVisualPropertiesDispatchConfiguration>()));
			container.Register(c => new ShapeNonVisualPropertiesDispatchConfiguration(c));
			container.Register(c => new DrawingNonVisualPropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingNonVisualPropertiesDispatchConfiguration>()));
			container.Register(c => new DrawingNonVisualPropertiesDispatchConfiguration(c));
			container.Register(c => new GroupNonVisualPropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<GroupNonVisualPropertiesDispatchConfiguration>()));
			// DrawingHyperlinkRoute is the only route given RelationshipsFileProcessor, alongside
			// ExcelParserContext, DrawingContext and the text conversion service.
			container.Register(c => new DrawingHyperlinkRoute(c.Resolve<ExcelParserContext>(), c.Resolve<DrawingContext>(), c.Resolve<XlsxTextConversionService>(), c.Resolve<RelationshipsFileProcessor>()));
			// CompatExtensionRoute takes only DrawingContext.
			container.Register(c => new CompatExtensionRoute(c.Resolve<DrawingContext>()));

			// Pictures and graphic frames repeat the shape pattern: a leaf route taking
			// DrawingContext, a dispatch route with its configuration, and a separate dispatch
			// route for their non-visual properties.
			container.Register(c => new PictureRoute(c.Resolve<DrawingContext>()));
			container.Register(c => new PictureDispatchConfiguration(c));
			container.Register(c => new PictureDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<PictureDispatchConfiguration>()));
			container.Register(c => new PictureNonVisualPropertiesDispatchConfiguration(c));
			container.Register(c => new PictureNonVisualPropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<PictureNonVisualPropertiesDispatchConfiguration>()));
			container.Register(c => new GraphicFrameRoute(c.Resolve<DrawingContext>()));
			container.Register(c => new GraphicFrameDispatchConfiguration(c));
			container.Register(c => new GraphicFrameDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<GraphicFrameDispatchConfiguration>()));
			container.Register(c => new GraphicFrameNonVisualPropertiesDispatchConfiguration(c));
			container.Register(c => new GraphicFrameNonVisualPropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<GraphicFrameNonVisualPropertiesDispatchConfiguration>()));
			// DrawingNonVisualShapePropertiesRoute takes only DrawingContext, unlike
			// DrawingNonVisualPropertiesRoute, which also needs ExcelParserContext and text
			// conversion.
			container.Register(c => new DrawingNonVisualShapePropertiesRoute(c.Resolve<DrawingContext>()));

			// User shapes get their own parser and top-level dispatch route, built the same way as
			// DrawingParser and DrawingDispatchRoute.
			container.Register(c => new UserShapesParser(c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(), c.Resolve<UserShapesDispatcherConfiguration>(), c.Resolve<ProgressTracker>()));
			container.Register(c => new UserShapesDispatcherConfiguration(c));
			container.Register(c => new UserShapesDispatchConfiguration(c));
			container.Register(c => new UserShapesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<UserShapesDispatchConfiguration>()));

			// Single-instance context resolved by ControlRoute, ControlPropertiesRoute and
			// IllustrationAltTextParagraphUnitOutputService. Sharing it is what lets data held by
			// one of them be visible to the others.
			container.Register(c => new FormControlAlternativeTextContext()).AsSingleInstance();
			// ControlRoute also takes ExcelParserContext. ControlPropertiesRoute, on the next
			// line, takes only the shared context and the text conversion service.
			container.Register(c => new ControlRoute(c.Resolve<FormControlAlternativeTextContext>(), c.Resolve<ExcelParserContext>(), c.Resolve<XlsxTextConversionService>()));
			container.Register(c => new ControlPropertiesRoute(c.Resolve<FormControlAlternativeTextContext>(), c.Resolve<XlsxTextConversionService>()));
		}
	}
}
