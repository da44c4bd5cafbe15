/*
 * Handles start and end tags of an Element collection met while a paragraph line is being built.
 * Unless the Element sits directly inside a RubiCompositeBegin, each of these tags is stored in
 * the line's contents as unsupported content. The tag type and this route then go to the
 * active-routes provider. Its only child route is itself.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements
{
    //Element in ParaLine
    internal class ElementInParaLineDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ParaLineCreationContext _paraLineCreationContext;

        public ElementInParaLineDispatchRoute(IComponentContext diContainer) : base(diContainer)
        {
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _paraLineCreationContext = diContainer.Resolve<ParaLineCreationContext>();
        }

        protected override bool CanHandle(MifEntity message)
        {
            // No cross-reference test is made here, while ElementInXrefDispatchRoute matches
            // Element scopes as well.
            return _entityScopeContext.CurrentScope.Name == "Element" &&
                   (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);
        }

        protected override void Handle(MifEntity message)
        {
            // ParentScope is the entry just below the Element on the scope stack. If the stack
            // ends in ParaLine then Element, the parent is ParaLine and the tag is kept; if it
            // ends in RubiCompositeBegin then Element, the tag is not stored.
            if (_entityScopeContext.ParentScope.Name != "RubiCompositeBegin")
            {
                var unsupportedContent = new UnsupportedContent(message, false);
                _paraLineCreationContext.ParaLineInProgress.Contents.Add(unsupportedContent);
            }
            
            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute<MifEntity>(this);//self reference to handle attribute cnt set
        }
    }
}
