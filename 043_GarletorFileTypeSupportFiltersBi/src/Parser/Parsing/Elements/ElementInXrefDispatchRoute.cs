/*
 * Creates the Element object for an Element collection nested in a cross-reference that is marked
 * as external, and attaches it to that cross-reference. The new element is also published through
 * ElementParserContext, so the ETag and attribute child routes registered here write into it.
 * Start and end tags are then passed with this route to the active-routes provider.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements
{
    //EntityScope/cElement/cXRef/cElement
    internal class ElementInXrefDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfiguration;
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly CrossReferenceParserContext _parserContext;
        private readonly ElementParserContext _elementParserContext;

        /// <summary>
        /// Dependencies arrive through constructor parameters instead of being resolved here. The
        /// container is kept only so RegisterRoutes can resolve the child routes.
        /// </summary>
        public ElementInXrefDispatchRoute(IComponentContext diContainer,  EntityScopeContext entityScopeContext,
            ActiveRoutesConfigurationProvider activeRoutesConfiguration, CrossReferenceParserContext parserContext, ElementParserContext elementParserContext)
            : base(diContainer)
        {
            _entityScopeContext = entityScopeContext;
            _activeRoutesConfiguration = activeRoutesConfiguration;
            _parserContext = parserContext;
            _elementParserContext = elementParserContext;
            _diContainer = diContainer;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Element scopes inside cross-references that are not external fail this test, so no
            // Element object is created for them here. The test also reads CrossReference, which
            // must already be set.
            return _entityScopeContext.CurrentScope.Name == "Element" &&
                   _parserContext.CrossReference.IsExternalReference &&
                   (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                // Each start tag replaces the previous element. The end tag leaves
                // ElementInProgress pointing at the finished element.
                _elementParserContext.ElementInProgress = new Element();
                _parserContext.CrossReference.Element = _elementParserContext.ElementInProgress;
            }

            _activeRoutesConfiguration.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute<MifEntity>(this);//self reference to handle attribute cnt set
            this.AddRoute(_diContainer.Resolve<ElementEtagRoute>());
            this.AddRoute(_diContainer.Resolve<AttributeInElementRoute>());
            this.AddRoute(_diContainer.Resolve<AttributeDispatchRoute>());
        }
    }
}
