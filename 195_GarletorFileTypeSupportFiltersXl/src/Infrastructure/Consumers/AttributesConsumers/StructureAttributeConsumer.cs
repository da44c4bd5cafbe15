using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.AttributesConsumers
{
    /// <summary>
    /// Turns the resource type, resource name and menu attributes of a trans-unit into document
    /// structure: the first one opens a context of the unit's own under the current one, which the
    /// end of the unit closes again.
    /// </summary>
    internal class StructureAttributeConsumer : IConsume<XmlNodeAttributeParsed>
    {
        private static readonly Dictionary<string, StructureAttribute> StructureAttributes = new Dictionary<string, StructureAttribute>
        {
            { "restype", StructureAttribute.ResourceType },
            { "resname", StructureAttribute.ResourceName },
            { "menu", StructureAttribute.Menu },
            { "menu-option", StructureAttribute.MenuOption },
            { "menu-name", StructureAttribute.MenuName }
        };

        private readonly ParserProcessingContext _context;
        private readonly ContextBuilder _contextBuilder;

        public StructureAttributeConsumer(ParserProcessingContext context, ContextBuilder contextBuilder)
        {
            _context = context;
            _contextBuilder = contextBuilder;
        }

        public void Consume(XmlNodeAttributeParsed message)
        {
            if (!StructureAttributes.TryGetValue(message.Name, out var structureAttribute) || string.IsNullOrEmpty(message.Value))
            {
                return;
            }

            if (_context.StructureAttributeProcessed == StructureAttribute.None)
            {
                _contextBuilder.AddChildContext();
            }

            _contextBuilder.InsertContextInfo(message.Value, message.Name);
            _context.StructureAttributeProcessed = structureAttribute;
        }
    }
}
