/*
 * Creates a ContextFormatRule for each ContextFormatRule collection. On the start tag the new rule
 * is first appended through the context's current rule list and then pushed as the current context
 * format rule while its nested content is parsed through IfElseStatementDispatchRoute. The end tag
 * pops it. Unlike the affix and attribute-definition routes, this route makes no settings check.
 */
using System;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
    internal class ContextFormatRuleDispatchRoute: DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly ElementDefParsingContext _elementDefParsingContext;

        public ContextFormatRuleDispatchRoute(IComponentContext diContainer): base(diContainer)
        {
            _diContainer = diContainer;
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _elementDefParsingContext = diContainer.Resolve<ElementDefParsingContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            bool handle = (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);

            // With &=, the scope name is read for every message, leaf tags included, not only for
            // collection start and end tags.
            handle &= _entityScopeContext.CurrentScope.Name == "ContextFormatRule";

            return handle;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                var contextFormatRule = new ContextFormatRule();

                // The rule is added at its start tag, so it is already in place before any of its
                // nested content is parsed.
                _elementDefParsingContext.AppendToCurrentRuleList(contextFormatRule);
                _elementDefParsingContext.PushContextFormatRule(contextFormatRule);
            }
            else
            {
                // Matches the push made for this collection's start tag.
                _elementDefParsingContext.PopContextFormatRule();
            }

            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<IfElseStatementDispatchRoute>());
        }
    }
}
