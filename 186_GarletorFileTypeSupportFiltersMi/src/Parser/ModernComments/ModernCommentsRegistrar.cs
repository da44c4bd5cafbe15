/*
 * Registers a factory for each type used to parse modern comments: the route that processes
 * comment parts, the comment list parser, the text and paragraph unit services, and, for each
 * element level, a dispatch configuration paired with its dispatch route and leaf routes.
 * Configurations receive the container itself, so they can resolve their routes when first asked.
 * Since each factory only resolves what it needs when it runs, registration order does not matter.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal static class ModernCommentsRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c => new ProcessModernCommentsRoute(c.Resolve<Core.Relationships.RelationshipsFileProcessor>(), c.Resolve<ModernCommentListParser>(), c.Resolve<Presentation.PresentationContext>()));
            container.Register(c => new ModernCommentListDispatcherConfiguration(container));
            container.Register(c => new ModernCommentListParser(c.Resolve<Core.Services.IFileService>(), c.Resolve<Core.Parser.DispatchingParserService>(), c.Resolve<ModernCommentListDispatcherConfiguration>(), c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>()));

            container.Register(c => new MentionsTextConverter(c.Resolve<Core.Infrastructure.ICommonSettingsProvider>(), c.Resolve<Core.Services.GarletorFrameworkService>()));
            // The content handler is passed as the method group
            // c.Resolve<IBilingualContentHandler>, not called, so the service resolves the handler
            // each time it outputs a unit.
            container.Register(c => new ModernCommentParagraphUnitService(c.Resolve<MentionsTextConverter>(), c.Resolve<Core.Services.GarletorFrameworkService>(), c.Resolve<Framework.BilingualApi.IBilingualContentHandler>));

            // This is the only registration here marked as a single instance, so every route that
            // resolves ModernCommentsContext shares one object holding the current comment, the
            // current reply and the author list.
            container.Register(c => new ModernCommentsContext()).AsSingleInstance();

            container.Register(c => new ModernCommentListDispatchConfiguration(container));
            container.Register(c => new ModernCommentListDispatchRoute(c.Resolve<ModernCommentListDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
            // Routes for cm elements, which start and output comments.
            container.Register(c => new ModernCommentRoute(c.Resolve<ModernCommentsContext>(), c.Resolve<ModernCommentParagraphUnitService>(), c.Resolve<Context.PowerPointParserContext>()));

            container.Register(c => new ModernCommentTextBodyDispatchConfiguration(container));
            // Text body, paragraph and text run levels form a chain of dispatch routes down to the
            // text route, which writes comment content into the shared context.
            container.Register(c => new ModernCommentTextBodyDispatchRoute(c.Resolve<ModernCommentTextBodyDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));

            container.Register(c => new ModernCommentParagraphDispatchConfiguration(container));
            container.Register(c => new ModernCommentParagraphDispatchRoute(c.Resolve<ModernCommentParagraphDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));

            container.Register(c => new ModernCommentTextRunDispatchConfiguration(container));
            container.Register(c => new ModernCommentTextRunDispatchRoute(c.Resolve<ModernCommentTextRunDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
            container.Register(c => new ModernCommentTextRoute(c.Resolve<Core.Context.EntityScopeContext>(), c.Resolve<ModernCommentsContext>(), c.Resolve<Common.Text.PptxTextConversionService>()));

            container.Register(c => new ModernCommentReplyListDispatchConfiguration(container));
            // Reply list routes; the reply-list configuration also lists the text body route, so
            // reply text reaches the same text chain.
            container.Register(c => new ModernCommentReplyListDispatchRoute(c.Resolve<ModernCommentReplyListDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
            container.Register(c => new ModernCommentReplyRoute(c.Resolve<ModernCommentsContext>(), c.Resolve<Context.PowerPointParserContext>()));

            // The authors parser has its own dispatch configuration chain; its author route gets
            // the shared context, which holds the author list that GetAuthorById searches.
            container.Register(c => new ModernCommentAuthorsParser(c.Resolve<Core.Services.IFileService>(), c.Resolve<Core.Parser.DispatchingParserService>(), c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>(), c.Resolve<ModernCommentAuthorListDispatcherConfiguration>(), c.Resolve<Context.PowerPointParserContext>(), c.Resolve<Core.Relationships.RelationshipsFileProcessor>()));
            container.Register(c => new ModernCommentAuthorListDispatcherConfiguration(container));
            container.Register(c => new ModernCommentAuthorListDispatchConfiguration(container));
            container.Register(c => new ModernCommentAuthorListDispatchRoute(c.Resolve<ModernCommentAuthorListDispatchConfiguration>(), c.Resolve<Core.Services.ActiveDispatchRoutesService>()));
            container.Register(c => new ModernCommentAuthorRoute(c.Resolve<ModernCommentsContext>(), c.Resolve<Common.Text.PptxTextConversionService>()));
        }
    }
}
