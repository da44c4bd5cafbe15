/*
 * Registers the factories for threaded comment processing in the container: the worksheet
 * post-process route, the parser, the output service, the dispatch configurations and routes, and
 * the two contexts. Only ThreadedCommentsContext and ThreadedCommentTextContext are marked as
 * single instances, and they carry state between components. IPersistentFileConversionProperties
 * and IBilingualContentHandler are passed as method groups without parentheses, so the receivers
 * get delegates and resolve those services only when they invoke them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    internal static class ThreadedCommentsRegistrar
    {
        /// <summary>
        /// Registers all services used by ThreadedComment processing components .
        /// </summary>
        /// <param name="container">The container where services are registered.</param>
        public static void Register(Container container)
        {
            //Routes
            container.Register<ThreadedCommentsRoute>(c =>
                new ThreadedCommentsRoute(
                    c.Resolve<Framework.NativeApi.IPersistentFileConversionProperties>,
                    c.Resolve<Context.ExcelParserContext>(),
                    c.Resolve<Worksheet.WorksheetRelationshipsContext>(),
                    c.Resolve<ThreadedCommentTextContext>(),
                    c.Resolve<ThreadedCommentsParser>()
                )
            );

            // Uses ThreadedCommentsContext, not ThreadedCommentTextContext, so it shares state
            // with the store routes and the parser rather than with the text routes.
            container.Register<ThreadedCommentRoute>(c =>
                new ThreadedCommentRoute(
                    c.Resolve<ThreadedCommentsContext>(),
                    c.Resolve<Context.ExcelParserContext>()
                )
            );

            // Needs EntityScopeContext to know the enclosing element, and shares
            // ThreadedCommentTextContext with the element route registered next.
            container.Register<ThreadedCommentTextRoute>(c =>
                new ThreadedCommentTextRoute(
                    c.Resolve<Core.Context.EntityScopeContext>(),
                    c.Resolve<ThreadedCommentTextContext>(),
                    c.Resolve<Common.Text.XlsxTextConversionService>()
                )
            );

            // Receives the same ThreadedCommentTextContext, from which it reads the text stored by
            // ThreadedCommentTextRoute, and the parser context for the extraction setting.
            container.Register<ThreadedCommentTextElementRoute>(c =>
                new ThreadedCommentTextElementRoute(
                    c.Resolve<ThreadedCommentTextContext>(),
                    c.Resolve<Core.Services.GarletorFrameworkService>(),
                    c.Resolve<ThreadedCommentParagraphUnitOutputService>(),
                    c.Resolve<Context.ExcelParserContext>(),
                    c.Resolve<Common.Text.TextToAbstractMarkupDataConverter>()
                )
            );

            // The parser is the only component here given both ThreadedCommentsContext and
            // ThreadedCommentTextContext.
            container.Register<ThreadedCommentsParser>(c =>
                new ThreadedCommentsParser(
                    c.Resolve<Core.Services.IFileService>(),
                    c.Resolve<Core.Parser.DispatchingParserService>(),
                    c.Resolve<ThreadedCommentsDispatcherConfiguration>(),
                    c.Resolve<Core.Parser.ProgressTracking.ProgressTracker>(),
                    c.Resolve<ThreadedCommentsContext>(),
                    c.Resolve<ThreadedCommentTextContext>()
                )
            );

            // The content handler is passed as a method group, so the output service gets a
            // delegate and resolves the handler each time it invokes it rather than at
            // construction.
            container.Register<ThreadedCommentParagraphUnitOutputService>(c =>
                new ThreadedCommentParagraphUnitOutputService(
                    c.Resolve<Framework.BilingualApi.IBilingualContentHandler>,
                    c.Resolve<ThreadedCommentTextContext>(),
                    c.Resolve<Core.Context.ContextInfoContext>(),
                    c.Resolve<Core.Services.GarletorFrameworkService>()
                )
            );

            #region DispatchRoutesConfiguration

            // Each dispatch configuration receives the container itself rather than resolved
            // routes; ThreadedCommentTextBodyDispatchConfiguration resolves its routes on its
            // first Routes call.
            container.Register<ThreadedCommentsDispatcherConfiguration>(c =>
                new ThreadedCommentsDispatcherConfiguration(c)
            );

            container.Register<ThreadedCommentDispatcherConfiguration>(c =>
                new ThreadedCommentDispatcherConfiguration(c)
            );

            // Passing the container avoids a cycle: ThreadedCommentTextBodyDispatchRoute needs
            // this configuration, and the configuration lists that route.
            container.Register<ThreadedCommentTextBodyDispatchConfiguration>(c =>
                new ThreadedCommentTextBodyDispatchConfiguration(c)
            );            

            container.Register<ThreadedCommentsDispatchConfiguration>(c =>
                new ThreadedCommentsDispatchConfiguration(c)
            );

            container.Register<StoreThreadedCommentTextDispatchConfiguration>(c =>
                new StoreThreadedCommentTextDispatchConfiguration(c)
            );

            #endregion

            #region Context

            // A single instance shared by ThreadedCommentRoute, the store routes and the parser.
            container.Register(c =>
                new ThreadedCommentsContext()
            ).AsSingleInstance();

            #endregion

            #region DispatchRoutes

            container.Register<ThreadedCommentsDispatchRoute>(c =>
                new ThreadedCommentsDispatchRoute(
                    c.Resolve<Core.Context.DispatchContext>(),
                    c.Resolve<Core.Services.ActiveDispatchRoutesService>(),
                    c.Resolve<ThreadedCommentsDispatchConfiguration>()
                )
            );

            // Also takes ThreadedCommentTextContext, into which it writes the author and date of
            // each threadedComment element.
            container.Register<ThreadedCommentTextBodyDispatchRoute>(c =>
                new ThreadedCommentTextBodyDispatchRoute(
                    c.Resolve<Core.Context.DispatchContext>(),
                    c.Resolve<Core.Services.ActiveDispatchRoutesService>(),
                    c.Resolve<ThreadedCommentTextBodyDispatchConfiguration>(),
                    c.Resolve<ThreadedCommentTextContext>()
                )
            );

            container.Register<StoreThreadedCommentTextDispatchRoute>(c =>
                new StoreThreadedCommentTextDispatchRoute(
                    c.Resolve<Core.Context.DispatchContext>(),
                    c.Resolve<Core.Services.ActiveDispatchRoutesService>(),
                    c.Resolve<StoreThreadedCommentTextDispatchConfiguration>()
                )
            );

            container.Register<StoreThreadedCommentTextEntityRoute>(c =>
                new StoreThreadedCommentTextEntityRoute(c.Resolve<ThreadedCommentsContext>())
            );

            container.Register<StoreThreadedCommentTextRoute>(c =>
                new StoreThreadedCommentTextRoute(c.Resolve<ThreadedCommentsContext>())
            );

            // Single instance: every resolve returns the same context, which lets text stored by
            // ThreadedCommentTextRoute reach the element route and the output service.
            container.Register(c => new ThreadedCommentTextContext()).AsSingleInstance();

            #endregion
        }
    }
}
