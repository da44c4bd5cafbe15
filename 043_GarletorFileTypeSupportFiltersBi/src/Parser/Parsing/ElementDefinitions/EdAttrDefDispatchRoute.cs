/*
 * Collects one attribute definition for each EDAttrDef collection and indexes the string-valued
 * ones on the element definition being parsed. The start tag creates an empty EdAttrDef and stores
 * it as the context's current attribute definition. EdAttrDefInnerEntitiesRoute then fills its
 * name and type from the leaf tags in between. The end tag files it on CurrentElementDef and then
 * clears it; filing has to come first, because AddAttributeToCurrentElement reads the definition
 * back from the context.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ElementDefinitions
{
    internal class EdAttrDefDispatchRoute: DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly ElementDefParsingContext _elementDefParsingContext;

        public EdAttrDefDispatchRoute(IComponentContext diContainer): base(diContainer)
        {
            _diContainer = diContainer;
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _elementDefParsingContext = diContainer.Resolve<ElementDefParsingContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            bool handle = (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);

            handle &= _entityScopeContext.CurrentScope.Name == "EDAttrDef";

            return handle;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                //we are starting parsing of a new attribute definition
                var attributeDef = new EdAttrDef();

                _elementDefParsingContext.CurrentAttributeDef = attributeDef;
            }
            else
            {
                AddAttributeToCurrentElement();

                _elementDefParsingContext.CurrentAttributeDef = null;
            }

            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<EdAttrDefInnerEntitiesRoute>());
        }

        /// <summary>
        /// Files the finished definition under its name; a later definition with the same name
        /// replaces the earlier one, because the dictionary indexer overwrites. Example: name Id
        /// with type FAttrString is stored under Id, while the same name with type FAttrInteger is
        /// skipped.
        /// </summary>
        private void AddAttributeToCurrentElement()
        {
            var currentElement = _elementDefParsingContext.CurrentElementDef;
            var attrDef = _elementDefParsingContext.CurrentAttributeDef;

            // A definition with no EDAttrName leaf, or an empty one, is dropped.
            if (string.IsNullOrEmpty(attrDef.EdAttrName))
            {
                return;
            }

            //go on indexing of string-like attributes only:
            if (attrDef.EdAttrType == "FAttrString" || attrDef.EdAttrType == "FAttrStrings")
            {
                currentElement.StringAttributeDefinitionsByName[attrDef.EdAttrName] = attrDef;
            }
        }
    }
}
