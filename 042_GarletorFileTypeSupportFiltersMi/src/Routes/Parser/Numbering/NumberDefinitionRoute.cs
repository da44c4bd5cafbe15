/*
 * Starts a new numbering definition, keyed by w:numId, for each num tag that is not an end tag.
 * The level override routes then read and change that definition through CurrentNumberDefinition.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class NumberDefinitionRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _numberingContext;

        public NumberDefinitionRoute(NumberingParserContext numberingContext)
        {
            _numberingContext = numberingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // The closing num tag is excluded so that each element creates only one definition.
            return entity.LocalNameIs("num") && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            ExtractNumberId(entity);
        }

        private void ExtractNumberId(Entity entity)
        {
            var numberId = entity.GetAttributeValue("w:numId");
            // Without a w:numId no definition is added, and the following overrides work on
            // whichever definition was current before.
            if (!numberId.IsNullOrWhiteSpace())
            {
                _numberingContext.Add(new NumberingDefinition(numberId));
            }
        }
    }
}
