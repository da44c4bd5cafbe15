/*
 * Dispatcher for a TextInset collection inside a paragraph line. On the TextInset start tag it
 * creates a TextInset holding the tag's location, makes it the inset in progress and appends it to
 * the contents of the paragraph line in progress. Start and end tags are then reported to the
 * active-route provider. Besides itself, the only registered route is TiSrcFileRoute, which fills
 * the inset through the shared TextInsetParsingContext.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextInset
{
    /// <summary>
    /// Dispatcher for handling TextInset mif entity
    /// </summary>
    internal class TextInsetDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _activeRouteProvider;
        private readonly ParaLineCreationContext _paraLineCreationContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly TextInsetParsingContext _textInsetParsingContext;

        public TextInsetDispatchRoute(IComponentContext diContainer,
            ActiveRoutesConfigurationProvider activeRouteProvider,
            EntityScopeContext entityScopeContext,
            ParaLineCreationContext paraLineCreationContext, TextInsetParsingContext textInsetParsingContext) : base(diContainer)
        {
            _diContainer = diContainer;
            _activeRouteProvider = activeRouteProvider;
            _entityScopeContext = entityScopeContext;
            _paraLineCreationContext = paraLineCreationContext;
            _textInsetParsingContext = textInsetParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            var handleTextInsetStart = message.Type == EntityType.CollectionStartTag && message.Name == "TextInset";
            // The end tag is recognised by the current scope being TextInset, not by the tag's own
            // name.
            var handleTextInsetEnd = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "TextInset";

            return handleTextInsetStart || handleTextInsetEnd;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                // Built before Process is called below, so by then the inset is already in
                // progress and placed in the line.
                var textInset =new  Parser.MifObjectModel.TextInset
                {
                    StartLocation = message.Location
                };
                _textInsetParsingContext.TextInsetInProgress= textInset;
                // Needs a paragraph line in progress; the inset keeps its place in line order
                // among the other contents.
                _paraLineCreationContext.ParaLineInProgress.Contents.Add(textInset);
            }

            // Runs for both start and end tags; on an end tag nothing is built and
            // TextInsetInProgress is left unchanged.
            _activeRouteProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);

            this.AddRoute(_diContainer.Resolve<TiSrcFileRoute>());
        }
    }
}
