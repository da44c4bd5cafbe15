/*
 * Dispatches context-information entities to consumers looked up by element name in a dictionary
 * supplied at construction. Entities met while the parser context reports that it is inside a
 * paragraph-properties change are skipped entirely, so nothing is recorded for them.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class ContextInformationRoute
    {
        private readonly Dictionary<string, Action<Entity>> _contextInformationConsumers;
        private readonly DocxParserProcessingContext _docxParserContext;

        public ContextInformationRoute(Dictionary<string, Action<Entity>> contextInformationConsumers,
                                       DocxParserProcessingContext docxParserContext)
        {
            _contextInformationConsumers = contextInformationConsumers;
            _docxParserContext = docxParserContext;
        }

        public void Handle(Entity entity)
        {
            if (_docxParserContext.IsInsideParagraphPropertiesChange)
            {
                return;
            }

            Action<Entity> action;
            // Names with no entry in the dictionary are silently ignored, and the entity is not
            // marked handled here.
            if (_contextInformationConsumers.TryGetValue(entity.Name, out action))
            {
                action(entity);
            }
        }
    }
}
