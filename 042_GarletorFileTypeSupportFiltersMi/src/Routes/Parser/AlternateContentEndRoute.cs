/*
 * Finishes an mc:AlternateContent element when its end tag is read. The AlternateContentType held
 * in the shared context at that point decides which consumer gets the end tag: the symbols
 * consumer for Symbol, and the illustrations consumer otherwise. The type is then reset, so each
 * alternate content starts from the Illustration default.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.SymbolExtensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// The end of an alternate content: it is finished as what its choice made it.
    /// </summary>
    internal class AlternateContentEndRoute : IRoute<Entity>
    {
        private readonly AlternateContentContext _alternateContentContext;
        private readonly IllustrationsAlternateContentConsumer _illustrationsAlternateContentConsumer;
        private readonly SymbolsAlternateContentConsumer _symbolsAlternateContentConsumer;

        public AlternateContentEndRoute(AlternateContentContext alternateContentContext,
            IllustrationsAlternateContentConsumer illustrationsAlternateContentConsumer,
            SymbolsAlternateContentConsumer symbolsAlternateContentConsumer)
        {
            _alternateContentContext = alternateContentContext;
            _illustrationsAlternateContentConsumer = illustrationsAlternateContentConsumer;
            _symbolsAlternateContentConsumer = symbolsAlternateContentConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the end tag matches; AlternateContentRoute handles the start tag.
            return entity.Name == "mc:AlternateContent" && entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            // Any type other than Symbol is finished as an illustration.
            if (_alternateContentContext.AlternateContentType == AlternateContentType.Symbol)
            {
                _symbolsAlternateContentConsumer.Consume(entity);
            }
            else
            {
                _illustrationsAlternateContentConsumer.Consume(entity);
            }

            // The reset comes after consumption; without it, a Symbol would carry over to the next
            // alternate content and send its end to the wrong consumer.
            _alternateContentContext.AlternateContentType = AlternateContentType.Illustration;
        }
    }
}
