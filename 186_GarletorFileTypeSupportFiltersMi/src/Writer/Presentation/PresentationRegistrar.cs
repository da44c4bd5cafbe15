/*
 * Binds the presentation writer, its routes and its relationship writing to the container as
 * factory lambdas. Each lambda builds its object from dependencies resolved through the container
 * it is given. Only PresentationWriterContext is marked AsSingleInstance. That context is passed
 * to most objects built here, and several of them write their output through its MarkupWriter.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.FontMapping;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal static class PresentationRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new PresentationWriterContext()).AsSingleInstance();
            // The configuration receives the container itself and resolves its routes only when
            // Configure runs.
            container.Register(c => new PresentationDispatcherConfiguration(c));
            container.Register(c => new PresentationWriter(c.Resolve<PowerPointWriterContext>(), c.Resolve<PresentationWriterContext>(), c.Resolve<Drawings.DrawingTextDirectionalitySetter>(), c.Resolve<TargetFileWriter>(), c.Resolve<PresentationDispatcherConfiguration>(), c.Resolve<Comments.CommentsWriterContext>(), c.Resolve<ModernComments.ModernCommentsWriterContext>(), c.Resolve<Core.Services.FontMappingRulesInterpreter>()));
            container.Register(c => new SectionParagraphUnitRoute(c.Resolve<PresentationWriterContext>()));
            container.Register(c => new PresentationFallbackWriterRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<PresentationWriterContext>()));
            // The message reporter is passed as a factory, so it is resolved when the route calls
            // it rather than when the route is built.
            container.Register(c => new SectionWriterRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<PresentationWriterContext>(), () => c.Resolve<Core.Services.MessageReporterService>(), c.Resolve<Core.Services.ParagraphUnitTextExtractor>()));
            container.Register(c => new PresentationListLevelParagraphPropertiesRoute(c.Resolve<Core.Context.DispatchContext>(), c.Resolve<Drawings.DrawingTextDirectionalitySetter>(), c.Resolve<PresentationWriterContext>()));
            container.Register(c => new PresentationRelationshipWriter(c.Resolve<PowerPointWriterContext>(), c.Resolve<PresentationRelationshipWriterService>()));
            container.Register(c => new PresentationRelationshipWriterService(c.Resolve<PresentationWriterContext>(), c.Resolve<PowerPointWriterContext>(), c.Resolve<Core.Services.IFileService>(), c.Resolve<Core.Services.IXmlDocumentService>()));
            container.Register(c => new PresentationSlideIdRoute(c.Resolve<PresentationWriterContext>(), c.Resolve<PowerPointWriterContext>()));
            container.Register(c => new PresentationFontMappingConsumer(c.Resolve<Core.Context.DrawingML.FontMappingContext>(), c.Resolve<PresentationWriterContext>(), c.Resolve<PowerPointWriterContext>(), c.Resolve<Core.Services.FontMappingService>()));
            // This route reaches the font mapping context only through the consumer registered
            // above.
            container.Register(c => new FontMappingDefaultRunPropertiesRoute(c.Resolve<PresentationFontMappingConsumer>(), c.Resolve<Core.Context.DispatchContext>()));
        }
    }
}
