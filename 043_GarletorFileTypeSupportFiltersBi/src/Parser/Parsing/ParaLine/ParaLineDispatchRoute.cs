/*
 * Routes the entities that make up a paragraph line: the ParaLine start tag, the end tag that
 * closes it, and the content found inside it. CanHandle works on tag type and the current entity
 * scope. It claims the ParaLine opening, and any collection end tag while the scope is ParaLine.
 * Handle passes only the entity type and this dispatcher to the active-routes provider.
 * RegisterRoutes puts the dispatcher first, then the child routes for fonts, markers, variables,
 * rubi text, conditions, elements, text insets and cross-references. All of these are taken from
 * the container.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Markers;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Rubi;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextInset;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine
{
    /// <summary>
    /// Thirteen routes are registered, counting this dispatcher itself. The list order is kept as
    /// written.
    /// </summary>
    internal class ParaLineDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesProvider;
        private readonly EntityScopeContext _scopeContext;

        public ParaLineDispatchRoute(IComponentContext diContainer, 
            ActiveRoutesConfigurationProvider activeRoutesProvider,
            EntityScopeContext scopeContext) : base(diContainer)
        {
            _diContainer = diContainer;
            _activeRoutesProvider = activeRoutesProvider;
            _scopeContext = scopeContext;
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<FontInParaLineRoute>());
            this.AddRoute(_diContainer.Resolve<FontAndPgfFontDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<MarkerDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<VariableDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<RubiTextDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<ConditionalDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<ParaLineInnerEntitiesRoute>());
            this.AddRoute(_diContainer.Resolve<ElementBeginDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<ElementInParaLineDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<TextInsetDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<XRefDispatchRoute>());
            this.AddRoute(_diContainer.Resolve<TextInsetEndRoute>());
        }

        protected override bool CanHandle(MifEntity message)
        {
            // A start tag counts only when it is named ParaLine. An end tag counts by scope,
            // whatever its name. For example, an end tag read while CurrentScope.Name is
            // "ParaLine" matches here, but one read while a nested Font scope is current does not.
            bool paraBeginPart = message.Name == "ParaLine" && message.Type == EntityType.CollectionStartTag;
            bool paraLinePart = message.Type == EntityType.CollectionEndTag && _scopeContext.CurrentScope.Name == "ParaLine";

            return paraBeginPart || paraLinePart;
        }

        protected override void Handle(MifEntity message)
        {
            // The whole entity is not forwarded. Only its type (start or end tag) goes to the
            // provider, together with this dispatcher.
            _activeRoutesProvider.Process(message.Type, this);
        }
    }
}
