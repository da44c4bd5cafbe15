/*
 * Builds an ElementBegin object for each ElementBegin collection and appends it to the contents of
 * the paragraph line being created. It publishes the object through ElementBeginParsingContext so
 * the ETag and attribute routes can fill it, and the end tag resets that shared reference to null.
 * Start and end tags are then passed with this route to the active-routes provider. Its child
 * routes are itself, the ETag route and both attribute routes.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements
{
    //EntityScope/cElement/cElementBegin
    internal class ElementBeginDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly ElementBeginParsingContext _elementBeginParsingContext;
        private readonly ParaLineCreationContext _paraLineCreationContext;

        public ElementBeginDispatchRoute(IComponentContext diContainer) : base(diContainer)
        {
            _diContainer = diContainer;
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _elementBeginParsingContext = diContainer.Resolve<ElementBeginParsingContext>();
            _paraLineCreationContext = diContainer.Resolve<ParaLineCreationContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Unlike the attribute routes, this test ignores the attribute-processing setting.
            // ElementBegin objects are therefore created even when attribute values are not
            // processed.
            return (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag) &&
                   _entityScopeContext.CurrentScope.Name == "ElementBegin";
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                // Only the start location is taken from the tag; the ETag and attributes stay
                // empty until the child routes fill them.
                var elementBegin = new ElementBegin { StartLocation = message.Location };
                _elementBeginParsingContext.CurrentElementBegin = elementBegin;
                _paraLineCreationContext.ParaLineInProgress.Contents.Add(elementBegin);
            }
            else
            {
                // From here until the next ElementBegin start tag, CurrentElementBegin is null.
                // The child routes that write into it therefore depend on an open ElementBegin.
                _elementBeginParsingContext.CurrentElementBegin = null;
            }

            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute<MifEntity>(this);//self reference to handle attribute cnt set
            this.AddRoute(_diContainer.Resolve<ElementBeginETagRoute>());
            this.AddRoute(_diContainer.Resolve<AttributeInElementBeginRoute>());
            this.AddRoute(_diContainer.Resolve<AttributeDispatchRoute>());
        }
    }
}
