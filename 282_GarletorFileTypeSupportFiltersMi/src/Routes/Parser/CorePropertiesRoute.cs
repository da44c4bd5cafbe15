/*
 * Extracts document core properties. Each entity is first marked handled, and only text whose
 * current scope is a listed property element directly under cp:coreProperties is passed on. That
 * text goes to CorePropertiesConsumer, tagged with the element's name. EntityScopeContext must
 * already reflect the current entity, because the property name is read from the current scope and
 * the enclosing element from the parent scope.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    class CorePropertiesRoute
    {
        private readonly EntityScopeContext _scope;
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly CorePropertiesConsumer _corePropertiesConsumer;

        public CorePropertiesRoute(EntityScopeContext scope, DocxParserProcessingContext docxParserContext, CorePropertiesConsumer corePropertiesConsumer)
        {
            _scope = scope;
            _docxParserContext = docxParserContext;
            _corePropertiesConsumer = corePropertiesConsumer;
        }

        public virtual void Handle(Entity entity)
        {
            // Runs before the filter, so entities that are skipped below are still marked handled.
            _docxParserContext.SetEntityHandled();

            if (!IsCoreProperty(entity))
            {
                 return;                
            }

            _corePropertiesConsumer.Consume(entity, GetCorePropertyType());
        }

        private bool IsCoreProperty(Entity entity)
        {
            string entityName = _scope.CurrentScope.Name;
            // With no parent scope the comparison below simply fails instead of dereferencing
            // null.
            string parentEntityName = _scope.ParentScope != null ?  _scope.ParentScope.Name : string.Empty ;
            // Example: text inside an element directly under cp:coreProperties passes only if that
            // element's name is in CorePropertiesList; the same text one level deeper fails
            // because its parent scope is no longer cp:coreProperties.
            return entity.EntityType == EntityType.Text && 
                parentEntityName == "cp:coreProperties" && 
                CorePropertiesConstants.CorePropertiesList.Contains(entityName);
        }

        /// <summary>
        /// Same value IsCoreProperty checked against the list, so the consumer always receives a
        /// listed name.
        /// </summary>
        private string GetCorePropertyType()
        {
            return _scope.CurrentScope.Name;
        }
    }
}
