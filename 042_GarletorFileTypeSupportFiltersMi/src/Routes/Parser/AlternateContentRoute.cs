using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.SymbolExtensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// The start of an alternate content in a run: what it will turn out to be (an illustration or
    /// a symbol extension) is known from its choice, so both take note of where it starts.
    /// </summary>
    internal class AlternateContentRoute : IRoute<Entity>
    {
        private readonly IllustrationsAlternateContentConsumer _illustrationsAlternateContentConsumer;
        private readonly SymbolsAlternateContentConsumer _symbolsAlternateContentConsumer;

        public AlternateContentRoute(IllustrationsAlternateContentConsumer illustrationsAlternateContentConsumer,
            SymbolsAlternateContentConsumer symbolsAlternateContentConsumer)
        {
            _illustrationsAlternateContentConsumer = illustrationsAlternateContentConsumer;
            _symbolsAlternateContentConsumer = symbolsAlternateContentConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "mc:AlternateContent" && entity.IsStartTag();
        }

        public void Handle(Entity entity)
        {
            _illustrationsAlternateContentConsumer.Consume(entity);
            _symbolsAlternateContentConsumer.Consume(entity);
        }
    }
}
