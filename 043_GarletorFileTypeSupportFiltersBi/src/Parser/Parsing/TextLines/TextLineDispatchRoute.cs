/*
 * Groups everything that belongs to one MIF TextLine collection. It matches the collection's start
 * and end tags and passes the tag type to the active-routes provider. It registers the routes for
 * inner entities, inline fonts and font/paragraph-font dispatch. On the closing tag it stamps the
 * line's end location and clears the shared TextLineParsingContext, so the next line starts with
 * no content, flag or nesting.
 */
using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines
{
    internal class TextLineDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly TextLineParsingContext _textLineParsingContext;

        public TextLineDispatchRoute(IComponentContext diContainer) : base(diContainer)
        {
            _diContainer = diContainer;
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _textLineParsingContext = diContainer.Resolve<TextLineParsingContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            var isStartOfTextLine = message.Type == EntityType.CollectionStartTag && message.Name == "TextLine";
            // The end tag is matched through the current scope rather than its name, so only the
            // end tag that closes a TextLine scope is claimed.
            var isEndOfTextLine = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "TextLine";
            return isStartOfTextLine || isEndOfTextLine;
        }

        protected override void Handle(MifEntity message)
        {
            _activeRoutesConfigurationProvider.Process(message.Type, this);
            if (message.Type == EntityType.CollectionEndTag)
            {
                // This must run before Reset. Reset sets CurrentTextLine to null, and the end
                // location would then have nowhere to go.
                _textLineParsingContext.CurrentTextLine.EndLocation = message.Location;
                _textLineParsingContext.Reset();
            }
        }

        protected override void RegisterRoutes()
        {
            // The route registers itself alongside its children. TextLineInnerEntitiesRoute
            // accepts every entity not named Font, and the two font routes cover the Font case.
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<TextLineInnerEntitiesRoute>());
            this.AddRoute(_diContainer.Resolve<FontInTextLineRoute>());
            this.AddRoute(_diContainer.Resolve<Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font.FontAndPgfFontDispatchRoute>());
        }
    }
}
