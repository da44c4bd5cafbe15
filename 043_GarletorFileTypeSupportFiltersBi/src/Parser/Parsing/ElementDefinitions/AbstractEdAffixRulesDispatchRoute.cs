/*
 * Builds the prefix or suffix rule lists of the element definition being parsed. When a rule
 * collection whose scope name equals RuleEntityName starts, Handle pushes an appender that stores
 * each appended rule in the list SelectCorrespondingList picks from the element definition current
 * at that moment. The matching end tag pops that appender. Subclasses supply only the scope name
 * and the list, and nested ContextFormatRule collections go to the registered
 * ContextFormatRuleDispatchRoute. Nothing is handled when ProcessElementDefinitions is off.
 */
using System.Collections.Generic;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
    internal abstract class AbstractEdAffixRulesDispatchRoute: DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly ElementDefParsingContext _elementDefParsingContext;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;

        /// <summary>
        /// Scope name of the rule collection this route reacts to; CanHandle compares it with the
        /// current entity scope name.
        /// </summary>
        protected abstract string RuleEntityName { get; }

        /// <summary>
        /// Returns the list that appended rules go into; it is called once for each appended rule,
        /// not once for each collection.
        /// </summary>
        protected abstract List<ContextFormatRule> SelectCorrespondingList(ElementDef elementDef);

        protected AbstractEdAffixRulesDispatchRoute(IComponentContext diContainer): base(diContainer)
        {
            _diContainer = diContainer;
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _elementDefParsingContext = diContainer.Resolve<ElementDefParsingContext>();
            _frameMakerSettingsContext = diContainer.Resolve<FrameMakerSettingsContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Checked first, so with the setting off the scope is never read and both start and
            // end tags are left to other routes.
            if (!_frameMakerSettingsContext.CommonSettings.ProcessElementDefinitions)
            {
                return false;
            }

            bool handle = (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);

            if (handle)
            {
                handle = _entityScopeContext.CurrentScope.Name == RuleEntityName;
            }

            return handle;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                // Captured here, so the appender keeps writing to this element definition even if
                // CurrentElementDef changes before the rule collection ends.
                var elementDef = _elementDefParsingContext.CurrentElementDef;

                _elementDefParsingContext.PushRuleListAppender(new RuleListAppender((IFormattingStatementRule rule) =>
                                                               {
                                                                   List<ContextFormatRule> list = SelectCorrespondingList(elementDef);
                                                                   // Each appended rule is cast to ContextFormatRule
                                                                   // before it is stored.
                                                                   list.Add((ContextFormatRule)rule);
                                                               }));
            }
            else
            {
                // Pairs with the push made for this collection's start tag, so the appender does
                // not outlive its collection.
                _elementDefParsingContext.PopRuleListAppender();
            }

            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<ContextFormatRuleDispatchRoute>());
        }
    }
}
