/*
 * Turns Word bidi markup into Unicode directional control characters and adds them as plain text
 * to the parser's current container. A start tag gets one opening character, found by its w:val
 * value in one of two tables in BidiConstants: the override table for w:bdo and the embedding
 * table for any other element name. Every entity that is not a start tag adds U+202C (pop
 * directional formatting), which closes the most recent opening character.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    class BidiOverrideAndEmbeddedConsumer
    {
        private readonly DocxParserContext _parserContext;
        private readonly GarletorFrameworkService _framework;

        public BidiOverrideAndEmbeddedConsumer(DocxParserContext parserContext, GarletorFrameworkService framework)
        {
            _parserContext = parserContext;
            _framework = framework;
        }

        /// <summary>
        /// Any entity type other than StartTag counts as a closing tag, so empty or end entities
        /// also add the pop character.
        /// </summary>
        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                AddBidiForStartEntity(entity);
                return;
            }

            // add end bidi character for both w:bidi and w:bdo
            AddTextToCurrentContainer('\u202C');
        }

        private void AddBidiForStartEntity(Entity entity)
        {
            // Only the w:val attribute picks the character; other attributes on the element are
            // ignored.
            Attribute bidiTagPropertyValue = entity.Attributes.FirstOrDefault(a => a.Name == "w:val");
            // Without a usable w:val, the start tag adds no character at all.
            if (bidiTagPropertyValue.IsEmpty())
            {
                return;
            }

            if (entity.Name == "w:bdo")
            {
                AddTextToCurrentContainer(BidiConstants.BidiOverride[bidiTagPropertyValue.Value]);
            }
            else
            {
                AddTextToCurrentContainer(BidiConstants.BidiEmbedded[bidiTagPropertyValue.Value]);
            }

        }

        /// <summary>
        /// Wraps a single character in a framework text element, so directional markers sit in the
        /// container in document order between ordinary text.
        /// </summary>
        private void AddTextToCurrentContainer(char value)
        {
            IText docxPart = _framework.CreateText(value.ToString(CultureInfo.InvariantCulture));
            _parserContext.AddElementInCurrentContainer(docxPart);
        }
    }
}
