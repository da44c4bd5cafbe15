/*
 * Registers factories for the diagram parsing and processing types with the container, and must
 * run before any of them is resolved. Routes receive the services and contexts they read or fill.
 * Each dispatch configuration instead receives the container itself, so it can resolve its routes
 * later. DiagramParserContext is the state shared by the many routes that resolve it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal static class DiagramsRegistrar
	{
		public static void Register(Container container)
		{
			// Only these two contexts are marked AsSingleInstance. The routes that resolve
			// DiagramParserContext, such as the extent, offset, point, shape and transform group
			// routes, therefore work on one instance.
			container.Register(c => new DiagramParserContext()).AsSingleInstance();
			container.Register(c => new DiagramProcessorContext()).AsSingleInstance();
			container.Register(c => new DataModelExtensionRoute(
				c.Resolve<RelationshipsFileProcessor>(),
				c.Resolve<DispatchingParserService>(),
				c.Resolve<IFileService>(),
				c.Resolve<DiagramDrawingFileDispatcherConfiguration>(),
				c.Resolve<SlideContentLocator>()));

			container.Register(c => new DiagramContentProcessor(
				c.Resolve<DiagramPointBodyDispatcherConfiguration>(),
				c.Resolve<ISourceLanguageProvider>(),
				c.Resolve<PowerPointParserContext>(),
				c.Resolve<AltTextParagraphUnitOutputService>(),
				c.Resolve<IllustrationContentLocator>(),
				c.Resolve<IllustrationHyperlinkProcessor>(),
				c.Resolve<DiagramProcessorContext>()));

			// Configurations get the container rather than their routes because some of their
			// routes resolve the configuration back. For example,
			// DiagramShapeDispatchConfiguration and DiagramTextStoringDispatchConfiguration each
			// list the dispatch route built from them.
			container.Register(c => new DiagramDataDispatcherConfiguration(c));
			container.Register(c => new DiagramExtentRoute(c.Resolve<DiagramParserContext>()));
			container.Register(c => new DiagramOffsetRoute(c.Resolve<DiagramParserContext>()));
			container.Register(c => new DiagramPointBodyDispatcherConfiguration(c));
			container.Register(c => new DiagramPointRoute(c.Resolve<DiagramParserContext>()));
			// DiagramRelationIdsRoute depends on DiagramDataFileParser, which in turn resolves the
			// shared DiagramParserContext and DiagramDataDispatcherConfiguration.
			container.Register(c => new DiagramRelationIdsRoute(
				c.Resolve<RelationshipsFileProcessor>(),
				c.Resolve<DrawingContext>(),
				c.Resolve<DiagramDataFileParser>(),
				c.Resolve<SlideContentLocator>()));
			container.Register(c => new DiagramShapeRoute(c.Resolve<DiagramParserContext>()));
			container.Register(c => new DiagramTextStoringDispatchConfiguration(c));
			// Each dispatch route pairs ActiveDispatchRoutesService with the configuration of the
			// same family.
			container.Register(c => new DiagramTextStoringDispatchRoute(
				c.Resolve<ActiveDispatchRoutesService>(),
				c.Resolve<DiagramTextStoringDispatchConfiguration>()));
			container.Register(c => new StoreDiagramPointEntitiesRoute(c.Resolve<DiagramParserContext>()));
			container.Register(c => new DiagramDataFileParser(
				c.Resolve<DiagramParserContext>(),
				c.Resolve<DispatchingParserService>(),
				c.Resolve<IFileService>(),
				c.Resolve<DiagramDataDispatcherConfiguration>(), 
				c.Resolve<IllustrationHyperlinkLocator>()));
			
			container.Register(c => new DiagramDrawingFileDispatcherConfiguration(c));
			// Registration order does not follow dependency order. This route resolves
			// DiagramShapeDispatchConfiguration, which is registered just after it, and
			// DiagramDataModelDispatchRoute likewise comes before its configuration. The factory
			// bodies look up their dependencies only when they run.
			container.Register(c => new DiagramShapeDispatchRoute(
				c.Resolve<ActiveDispatchRoutesService>(),
				c.Resolve<DiagramShapeDispatchConfiguration>()));
			container.Register(c => new DiagramShapeDispatchConfiguration(c));
			container.Register(c => new TransformGroupRoute(c.Resolve<DiagramParserContext>()));
			container.Register(c => new DiagramPointConnectionRoute(c.Resolve<DiagramParserContext>()));
			container.Register(c => new DiagramTextRoute(
				c.Resolve<DrawingFormattingContext>(), 
				c.Resolve<SlideContentLocator>(), 
				c.Resolve<IllustrationProcessorContext>()));
			container.Register(c => new DiagramNonVisualPropertiesRoute(
				c.Resolve<DiagramParserContext>(), 
				c.Resolve<PptxTextConversionService>()));
			container.Register(c => new DiagramDataModelDispatchRoute(
			c.Resolve<ActiveDispatchRoutesService>(),
			c.Resolve<DiagramDataModelDispatchConfiguration>()));
			container.Register(c => new DiagramDataModelDispatchConfiguration(c));
			container.Register(c => new DrawingDispatchConfiguration(c));
			container.Register(c => new DrawingDispatchRoute(c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<DrawingDispatchConfiguration>()));
			container.Register(c => new DiagramTextStoringRoute(c.Resolve<DiagramParserContext>()));
			container.Register(c => new DiagramHyperlinkRoute(c.Resolve<HyperlinkExtractor>()));
			container.Register(c => new HyperlinkInsideDiagramTextRoute(
				c.Resolve<HyperlinkExtractor>(),
				c.Resolve<EntityScopeContext>()));
			container.Register(c => new DiagramPointDispatchConfiguration(c));
			// DiagramPointDispatchRoute takes its configuration first and the dispatch service
			// second, the reverse of the other dispatch routes here.
			container.Register(c => new DiagramPointDispatchRoute(
				c.Resolve<DiagramPointDispatchConfiguration>(),
				c.Resolve<ActiveDispatchRoutesService>()));
		}
	}
}
