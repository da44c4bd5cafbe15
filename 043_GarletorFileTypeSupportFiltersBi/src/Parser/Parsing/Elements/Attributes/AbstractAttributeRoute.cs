/*
 * Starts a new attribute when an Attribute collection opens and stores it as the attribute in
 * progress in the shared attributes context. Each subclass then attaches the attribute to its own
 * parent object. The route acts only when the common settings ask for element attribute values to
 * be processed.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements.Attributes
{
    internal abstract class AbstractAttributeRoute : FilterRoute<MifEntity>
    {
        private readonly AttributesParserContext _attrParserContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;

        /// <summary>
        /// Each subclass chooses which parent list receives the attribute. The call comes after the
        /// attribute becomes the one in progress, so every later route that fills the attribute
        /// works on the same object.
        /// </summary>
        protected abstract void AddToParent(Attribute attr);

        protected AbstractAttributeRoute(EntityScopeContext entityScopeContext,
            FrameMakerSettingsContext frameMakerSettingsContext,
            AttributesParserContext attrParserContext)
        {
            _entityScopeContext = entityScopeContext;
            _frameMakerSettingsContext = frameMakerSettingsContext;
            _attrParserContext = attrParserContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // The scope test reads CurrentScope rather than message.Name. It can therefore match
            // only if this Attribute start tag is already on the scope stack when the route runs.
            return _frameMakerSettingsContext.CommonSettings.ProcessElementAttributeValues && 
                message.Type == EntityType.CollectionStartTag &&
                   _entityScopeContext.CurrentScope.Name == "Attribute";
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                _attrParserContext.AttributeInProgress = new Attribute();
                AddToParent(_attrParserContext.AttributeInProgress);
            }
        }
    }
}
