/*
 * Builds CrossReferenceFormat entries from the contents of an "XRefFormat" collection. The
 * dispatch route claims collection start and end tags whenever the current scope is named
 * "XRefFormat". On a start tag it creates a format, stores it as FormatInProgress in the shared
 * context and appends it to the object model's CrossReferenceFormats. The inner route fills that
 * format from the "XRefName" and "XRefDef" leaf tags. Nothing clears FormatInProgress at the end
 * tag.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference
{
    internal class XrefFormatDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly ActiveRoutesConfigurationProvider _activeRoutesProvider;
        private readonly CrossReferenceFormatParserContext _crossReferenceParserContext;
        /// <summary>
        /// Used only by RegisterRoutes to resolve the inner route.
        /// </summary>
        private readonly IComponentContext _diContainer;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly MifObjectModelContext _mifObjModelContext;

        public XrefFormatDispatchRoute(IComponentContext diContainer, EntityScopeContext entityScopeContext,
            ActiveRoutesConfigurationProvider activeRoutesProvider, CrossReferenceFormatParserContext crossReferenceParserContext,
            MifObjectModelContext mifObjModelContext) : base(diContainer)
        {
            _entityScopeContext = entityScopeContext;
            _activeRoutesProvider = activeRoutesProvider;
            _crossReferenceParserContext = crossReferenceParserContext;
            _mifObjModelContext = mifObjModelContext;
            _diContainer = diContainer;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // The entity's name is not checked, so any collection start or end tag is claimed
            // while the scope is "XRefFormat".
            return _entityScopeContext.CurrentScope.Name == "XRefFormat" && 
                (message.Type == EntityType.CollectionStartTag || message.Type == EntityType.CollectionEndTag);
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                // Each start tag replaces FormatInProgress; the earlier format stays in
                // CrossReferenceFormats.
                _crossReferenceParserContext.FormatInProgress = new CrossReferenceFormat();
                _mifObjModelContext.CrossReferenceFormats.Add(_crossReferenceParserContext.FormatInProgress);
            }

            // Called for end tags too, even though no state changes for them.
            _activeRoutesProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<XRefFormatInnerEntitiesRoute>());             
        }
    }

    internal class XRefFormatInnerEntitiesRoute : FilterRoute<MifEntity>
    {
        private readonly CrossReferenceFormatParserContext _parserContext;

        public XRefFormatInnerEntitiesRoute(CrossReferenceFormatParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Every leaf tag is accepted, and names other than the two below are ignored.
            return message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            switch (message.Name)
            {
                case "XRefName":
                    // FormatInProgress must already exist; if no start tag was handled, this
                    // throws NullReferenceException.
                    _parserContext.FormatInProgress.Name = message.Value;
                    break;
                case "XRefDef":
                    _parserContext.FormatInProgress.Definition = message.Value;
                    // Location comes from the XRefDef entity rather than the start tag, so a
                    // format without an XRefDef keeps its default Location.
                    _parserContext.FormatInProgress.Location = message.Location;
                    break;
            }
        }
    }
}
