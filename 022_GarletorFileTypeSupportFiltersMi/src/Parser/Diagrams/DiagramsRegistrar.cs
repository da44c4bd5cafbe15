/*
 * Registers, on a dependency container, factory lambdas for the objects that parse diagram parts
 * in Excel workbooks. DiagramReferenceRoute leads to DiagramParser, whose dispatcher configuration
 * reaches the data-model, point, text-body and hyperlink routes. DataModelExtensionRoute leads to
 * DiagramDrawingParser, whose configuration reaches the shape, transform, offset and extent
 * routes. Only DiagramContext and DiagramDrawingContext are marked single-instance, so each route
 * resolving one of them shares that object's state. Configuration objects receive the container
 * itself.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    /// <summary>
    /// Static holder with no state of its own; its one method only adds registrations.
    /// </summary>
    static class DiagramsRegistrar
    {
        /// <summary>
        /// Each lambda runs only when its type is resolved, so a factory may resolve a type
        /// registered further down, as DiagramReferenceRoute does with DiagramParser.
        /// </summary>
        public static void Register(Container container)
        {
            // Single instance, so every route resolving DiagramContext reads and writes the same
            // object while a diagram is parsed.
            container.Register(c => new DiagramContext()).AsSingleInstance();
            // Links relationship processing and the shared drawing and diagram contexts to
            // DiagramParser, from which the diagram part is parsed.
            container.Register(
                c => new DiagramReferenceRoute(
                        c.Resolve<EntityScopeContext>(),
                        c.Resolve<DrawingContext>(),
                        c.Resolve<DiagramContext>(),
                        c.Resolve<RelationshipsFileProcessor>(),
                        c.Resolve<DiagramParser>()));
            // Given the container rather than resolved objects, so this configuration can resolve
            // routes itself when DiagramParser uses it.
            container.Register(
                c => new DataModelDispatcherConfiguration(c));
            // Progress is reported through the resolved ProgressTracker, and file access goes
            // through IFileService.
            container.Register(
                c => new DiagramParser(
                        c.Resolve<IFileService>(),
                        c.Resolve<DispatchingParserService>(),
                        c.Resolve<DataModelDispatcherConfiguration>(),
                        c.Resolve<ProgressTracker>()));
            container.Register(
                c => new DataModelDispatchConfiguration(c));
            // Dispatch routes here follow one shape: DispatchContext, ActiveDispatchRoutesService
            // and a configuration that holds the container.
            container.Register(
                c => new DataModelDispatchRoute(
                        c.Resolve<DispatchContext>(),
                        c.Resolve<ActiveDispatchRoutesService>(),
                        c.Resolve<DataModelDispatchConfiguration>()));
            // Data-model routes write what they find into the shared DiagramContext; this one also
            // reads DrawingContext.
            container.Register(
                c => new DataModelRoute(
                        c.Resolve<DiagramContext>(),
                        c.Resolve<DrawingContext>()));
            container.Register(
                c => new DataModelNamespaceRoute(
                        c.Resolve<DiagramContext>(),
                        c.Resolve<XmlNamespaceService>()));
            container.Register(
                c => new DiagramPointRoute(
                        c.Resolve<DiagramContext>()));
            container.Register(
                c => new DiagramPointDispatchConfiguration(c));
            container.Register(
                c => new DiagramPointDispatchRoute(
                        c.Resolve<DispatchContext>(),
                        c.Resolve<ActiveDispatchRoutesService>(),
                        c.Resolve<DiagramPointDispatchConfiguration>()));
            container.Register(
                c => new StoreTextBodyDispatchConfiguration(c));
            // Unlike the other dispatch routes up to here, this one also takes DiagramContext.
            container.Register(
                c => new StoreTextBodyDispatchRoute(
                        c.Resolve<DispatchContext>(),
                        c.Resolve<DiagramContext>(),
                        c.Resolve<ActiveDispatchRoutesService>(),
                        c.Resolve<StoreTextBodyDispatchConfiguration>()));
            container.Register(
                c => new StoreTextBodyEntitiesRoute(
                        c.Resolve<DiagramContext>()));
            container.Register(
                c => new StoreTextBodyRoute(
                        c.Resolve<DiagramContext>()));
            // Both configurations below take the container; TextBodyDispatchRoute resolves the
            // first of them.
            container.Register(
                c => new TextBodyDispatchConfiguration(c));
            container.Register(
                c => new TextBodyDispatcherConfiguration(c));
            container.Register(
                c => new TextBodyDispatchRoute(
                        c.Resolve<DiagramContext>(),
                        c.Resolve<DispatchContext>(),
                        c.Resolve<ActiveDispatchRoutesService>(),
                        c.Resolve<TextBodyDispatchConfiguration>()));
            // Combines the diagram context with drawing text and formatting contexts, and passes
            // output through DiagramParagraphUnitOutputService.
            container.Register(
                c => new TextBodyRoute(
                        c.Resolve<DiagramContext>(),
                        c.Resolve<DrawingTextContext>(),
                        c.Resolve<DrawingFormattingContext>(),
                        c.Resolve<GarletorFrameworkService>(),
                        c.Resolve<DiagramParagraphUnitOutputService>()));
            // Resolve<IBilingualContentHandler> has no parentheses, so a delegate is passed and
            // the handler is resolved only when the service invokes it, not when the service is
            // built.
            container.Register(c =>
                new DiagramParagraphUnitOutputService(
                    c.Resolve<IBilingualContentHandler>,
                    c.Resolve<DiagramProcessorContext>(),
                    c.Resolve<ExcelParserContext>(),
                    c.Resolve<DrawingTextContext>(),
                    c.Resolve<ContextInfoContext>(),
                    c.Resolve<GarletorFrameworkService>(),
                    c.Resolve<DrawingTextParagraphFormattingService>()));
            // Converts point non-visual property text with XlsxTextConversionService and stores
            // results in the shared DiagramContext.
            container.Register(
                c => new DiagramPointNonVisualPropertiesRoute(
                        c.Resolve<ExcelParserContext>(),
                        c.Resolve<DiagramContext>(),
                        c.Resolve<XlsxTextConversionService>()));
            // Passes the same delegate form for the content handler as
            // DiagramParagraphUnitOutputService does.
            container.Register(c =>
                new DiagramPointAltTextParagraphUnitOutputService(
                    c.Resolve<IBilingualContentHandler>,
                    c.Resolve<DiagramProcessorContext>(),
                    c.Resolve<GarletorFrameworkService>()));
            // Also takes RelationshipsFileProcessor, alongside the same contexts and conversion
            // service as the non-visual properties route.
            container.Register(
                c => new DiagramPointHyperlinkRoute(
                        c.Resolve<ExcelParserContext>(),
                        c.Resolve<DiagramContext>(),
                        c.Resolve<XlsxTextConversionService>(),
                        c.Resolve<RelationshipsFileProcessor>()));
            container.Register(
                c => new DiagramPointConnectionRoute(
                        c.Resolve<DiagramContext>()));
            // Leads from the data model's extension into the drawing part, through
            // DiagramDrawingParser.
            container.Register(
                c => new DataModelExtensionRoute(
                        c.Resolve<DiagramContext>(),
                        c.Resolve<Drawing.DiagramDrawingParser>()));
            // Built with the same kinds of dependencies as DiagramParser, but with the drawing
            // dispatcher configuration.
            container.Register(
                c => new DiagramDrawingParser(
                        c.Resolve<IFileService>(),
                        c.Resolve<DispatchingParserService>(),
                        c.Resolve<DiagramDrawingDispatcherConfiguration>(),
                        c.Resolve<ProgressTracker>()));
            container.Register(
                c => new DiagramDrawingDispatcherConfiguration(c));
            // Second single-instance context; the shape, offset, extent and transform-group routes
            // all share it.
            container.Register(
                c => new DiagramDrawingContext()).AsSingleInstance();
            container.Register(
                c => new DiagramShapeRoute(
                        c.Resolve<DiagramDrawingContext>()));
            // Resolves DiagramDrawingDispatchConfiguration, registered just after it; the lambda
            // order allows this.
            container.Register(
                c => new DiagramDrawingDispatchRoute(
                        c.Resolve<DispatchContext>(),
                        c.Resolve<ActiveDispatchRoutesService>(),
                        c.Resolve<DiagramDrawingDispatchConfiguration>()));
            container.Register(
                c => new DiagramDrawingDispatchConfiguration(c));
            container.Register(
                c => new TransformGroupDispatchConfiguration(c));
            container.Register(
                c => new TransformGroupDispatchRoute(
                        c.Resolve<DispatchContext>(),
                        c.Resolve<ActiveDispatchRoutesService>(),
                        c.Resolve<TransformGroupDispatchConfiguration>()));
            // Offset and extent routes resolve only DiagramDrawingContext and write into it.
            container.Register(
                c => new DiagramPointOffsetRoute(
                        c.Resolve<DiagramDrawingContext>()));
            container.Register(
                c => new DiagramPointExtentRoute(
                        c.Resolve<DiagramDrawingContext>()));
            container.Register(
                c => new DiagramShapeDispatchRoute(
                        c.Resolve<DispatchContext>(),
                        c.Resolve<ActiveDispatchRoutesService>(),
                        c.Resolve<DiagramShapeDispatchConfiguration>()));
            container.Register(
                c => new DiagramShapeDispatchConfiguration(c));
            // Resolves both single-instance contexts, so it is where drawing-side and
            // data-model-side state meet.
            container.Register(
                c => new TransformGroupRoute(
                        c.Resolve<DiagramDrawingContext>(),
                        c.Resolve<DiagramContext>()));
        }
    }
}
