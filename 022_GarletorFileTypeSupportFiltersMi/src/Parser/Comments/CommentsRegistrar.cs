/*
 * Wires up the services that parse worksheet comments by registering a factory lambda for each
 * route, dispatch route, dispatch configuration, parser and context with the container. The routes
 * handle the parts of a comment, such as the author, the text body, runs and run properties. They
 * share state through CommentsContext and CommentTextContext. A dispatch configuration receives
 * the container itself, and each dispatch route is built from DispatchContext,
 * ActiveDispatchRoutesService and its own configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    /// <summary>
    /// Registers the services used to parse comments.
    /// </summary>
    internal static class CommentsRegistrar
    {
        #region Public methods

        /// <summary>
        /// Registers the dependency injection services.
        /// </summary>
        /// <param name="container">The container.</param>
        public static void Register(Container container)
        {
            // Routes

            container.Register(c => new RunPropertiesVertAlignRoute(c.Resolve<CommentTextContext>(), c.Resolve<RunPropertiesExtractor>()));
            // Each run-property route is built from the CommentTextContext, which holds the
            // comment text being assembled, and from the RunPropertiesExtractor registered further
            // down.
            container.Register(c => new RunPropertiesFamilyRoute(c.Resolve<CommentTextContext>(), c.Resolve<RunPropertiesExtractor>()));

            // Comments

            container.Register(c => new CommentsRoute(c.Resolve<IPersistentFileConversionProperties>, c.Resolve<ExcelParserContext>(), c.Resolve<WorksheetRelationshipsContext>(), c.Resolve<CommentTextContext>(), c.Resolve<CommentsParser>()));
            // CommentRoute reads CommentsContext, while CommentsRoute above also needs the
            // worksheet relationships and the parser that follows.
            container.Register(c => new CommentRoute(c.Resolve<CommentsContext>(), c.Resolve<ExcelParserContext>()));
            // Each lambda resolves its dependencies only when it runs, so CommentsParser can name
            // CommentsDispatcherConfiguration even though that configuration is registered a few
            // lines further down.
            container.Register(c => new CommentsParser(c.Resolve<IFileService>(), c.Resolve<DispatchingParserService>(), c.Resolve<CommentsDispatcherConfiguration>(), c.Resolve<ProgressTracker>(), c.Resolve<CommentsContext>(), c.Resolve<CommentTextContext>()));
            
            container.Register(c => new StoreCommentTextRoute(c.Resolve<CommentsContext>()));

            // The configuration objects are handed the container itself rather than resolved
            // services, so they can resolve the routes they dispatch to themselves.
            container.Register(c => new CommentsDispatcherConfiguration(c));
            container.Register(c => new CommentsDispatchConfiguration(c));

            // CommentsContext and CommentTextContext are the only registrations marked
            // AsSingleInstance, because the parser, the routes and the output service that resolve
            // them exchange comment data through them.
            container.Register(c => new CommentsContext()).AsSingleInstance();
            // Every dispatch route follows the same shape: the shared DispatchContext, the
            // ActiveDispatchRoutesService and the configuration of matching type.
            container.Register(c => new CommentsDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<CommentsDispatchConfiguration>()));

            container.Register(c => new CommentDispatcherConfiguration(c));
            container.Register(c => new TextBodyDispatchConfiguration(c));
            container.Register(c => new TextBodyDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<TextBodyDispatchConfiguration>()));
            
            container.Register(c => new CommentTextContext()).AsSingleInstance();
            // IBilingualContentHandler is passed as the method group c.Resolve rather than as a
            // resolved instance, so the constructor gets a delegate and the handler is resolved
            // only when that delegate is invoked; CommentsRoute treats
            // IPersistentFileConversionProperties the same way.
            container.Register(c => new CommentParagraphUnitOutputService(c.Resolve<IBilingualContentHandler>, c.Resolve<CommentTextContext>(), c.Resolve<ContextInfoContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<CommentsContext>(), c.Resolve<FormattingMapper>()));
            
            // Configurations and Routes
            container.Register(c => new RunPropertiesExtractor());
            // RunRoute and the run-property routes share the one RunPropertiesExtractor
            // registration.
            container.Register(c => new RunRoute(c.Resolve<CommentTextContext>(), c.Resolve<RunPropertiesExtractor>()));

            container.Register(c => new RunDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<RunDispatchConfiguration>()));

            container.Register(c => new RunPropertiesDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<RunPropertiesDispatchConfiguration>()));
            container.Register(c => new RunPropertiesBoldRoute(c.Resolve<CommentTextContext>(), c.Resolve<RunPropertiesExtractor>()));
            container.Register(c => new RunPropertiesUnderlineRoute(c.Resolve<CommentTextContext>(), c.Resolve<RunPropertiesExtractor>()));
            container.Register(c => new RunPropertiesStrikeRoute(c.Resolve<CommentTextContext>(), c.Resolve<RunPropertiesExtractor>()));
            // Unlike its siblings, the colour route takes StylesContext instead of the extractor,
            // and the italic route takes only the comment text context.
            container.Register(c => new RunPropertiesColorRoute(c.Resolve<CommentTextContext>(), c.Resolve<StylesContext>()));
            container.Register(c => new RunPropertiesItalicRoute(c.Resolve<CommentTextContext>()));
            container.Register(c => new RunPropertiesSizeRoute(c.Resolve<CommentTextContext>(), c.Resolve<RunPropertiesExtractor>()));
            container.Register(c => new RunPropertiesFontRoute(c.Resolve<CommentTextContext>(), c.Resolve<RunPropertiesExtractor>()));

            container.Register(c => new RunPropertiesDispatchConfiguration(c));
            container.Register(c => new RunDispatchConfiguration(c));
            container.Register(c => new TextBodyDispatchConfiguration(c));

            // The text-storing dispatch route depends on StoreCommentTextDispatchConfiguration,
            // which is registered on the next line.
            container.Register(c => new StoreCommentTextDispatchRoute(c.Resolve<DispatchContext>(), c.Resolve<ActiveDispatchRoutesService>(), c.Resolve<StoreCommentTextDispatchConfiguration>()));
            container.Register(c => new StoreCommentTextDispatchConfiguration(c));

            // Both StoreCommentTextEntityRoute and StoreCommentTextRoute write into
            // CommentsContext.
            container.Register(c => new StoreCommentTextEntityRoute(c.Resolve<CommentsContext>()));

            // TextRoute converts text with XlsxTextConversionService and tracks entity scope,
            // adding to the shared comment text.
            container.Register(c => new TextRoute(c.Resolve<EntityScopeContext>(), c.Resolve<CommentTextContext>(), c.Resolve<XlsxTextConversionService>()));

            // TextBodyRoute brings together the accumulated comment text, the paragraph output
            // service and the container builder from the next registration to emit a finished
            // comment.
            container.Register(c => new TextBodyRoute(c.Resolve<CommentTextContext>(), c.Resolve<GarletorFrameworkService>(), c.Resolve<CommentParagraphUnitOutputService>(), c.Resolve<ExcelParserContext>(), c.Resolve<CommentContainerBuilder>()));

            // AuthorRoute records the author into CommentsContext using the current entity scope.
            container.Register(c => new AuthorRoute(c.Resolve<CommentsContext>(), c.Resolve<EntityScopeContext>()));

            // The builder turns comment text into abstract markup and formatting tag pairs,
            // merging run-property tag pairs along the way.
            container.Register(c => new CommentContainerBuilder(c.Resolve<GarletorFrameworkService>(), c.Resolve<CfTagPairBuilder>(),
                c.Resolve<RunPropertiesTagPairMerger>(), c.Resolve<TextToAbstractMarkupDataConverter>()));
        }

        #endregion
    }
}
