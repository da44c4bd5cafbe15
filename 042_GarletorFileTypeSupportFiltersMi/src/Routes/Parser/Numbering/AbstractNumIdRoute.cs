/*
 * Links the numbering definition being parsed to an abstract numbering already collected in
 * NumberingParserContext. When an abstractNumId element names a known abstract numbering, that
 * numbering's levels are copied into the current definition.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;
using StringExtensions = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions.StringExtensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class AbstractNumIdRoute: IRoute<Entity>
    {
        private readonly NumberingParserContext _numberingContext;

        public AbstractNumIdRoute(NumberingParserContext numberingContext)
        {
            _numberingContext = numberingContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("abstractNumId");
        }

        public void Handle(Entity entity)
        {
            ExtractValue(entity);
        }

        /// <summary>
        /// Reads w:val. Null, empty or whitespace values are ignored, so the current definition
        /// keeps whatever levels it already has.
        /// </summary>
        private void ExtractValue(Entity entity)
        {
            var value = entity.GetAttributeValue("w:val");
            if (!StringExtensions.IsNullOrWhiteSpace(value))
            {
                MapNumberToAbstractNumberDef(value);
            }
        }

        private void MapNumberToAbstractNumberDef(string value)
        {
            // The lookup takes the first entry whose Id equals the value exactly, so abstract
            // numberings must be added to the context before this element is reached. An unknown
            // id, such as "7" when only "0" and "1" exist, leaves the definition untouched.
            var definition = _numberingContext.AbstractNumberings.FirstOrDefault(n => n.Id == value);
            if (definition == null)
            {
                return;
            }
            
            // CurrentNumberDefinition is used without a null check, so a current definition must
            // already be set whenever a match is found.
            var currentDefinition = _numberingContext.CurrentNumberDefinition;
            currentDefinition.InheritLevelsFromAbstractNumbering(definition.Levels);
        }
    }
}
