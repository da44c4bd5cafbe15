using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// An illustration given in alternate content (a drawing in the choice, its VML picture in the
    /// fallback) is offered once, from the choice: the fallback gets no placeholder and no
    /// paragraphs of its own (see IllustrationPlaceholderFactory), and the choice's placeholder
    /// stands for the whole alternate content, so the writer puts both back.
    /// </summary>
    internal class IllustrationsAlternateContentConsumer
    {
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly IllustrationPlaceholderFactory _illustrationPlaceholderFactory;

        public IllustrationsAlternateContentConsumer(IllustrationParserContext illustrationParserContext,
            IllustrationPlaceholderFactory illustrationPlaceholderFactory)
        {
            _illustrationParserContext = illustrationParserContext;
            _illustrationPlaceholderFactory = illustrationPlaceholderFactory;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _illustrationParserContext.AlternateContentStartEntityPosition = entity.Position;
                return;
            }

            var startPosition = _illustrationParserContext.AlternateContentStartEntityPosition;
            var choiceIllustration = _illustrationParserContext.ProcessedIllustrations
                .FirstOrDefault(illustration => illustration.StartEntityPosition > startPosition && illustration.Placehoder != null);
            if (choiceIllustration != null)
            {
                _illustrationPlaceholderFactory.ExtendToAlternateContent(choiceIllustration, startPosition, entity.Position);
            }

            _illustrationParserContext.AlternateContentFallbackEntityProcessed = false;
        }
    }
}
