/*
 * Character data counts as run text only while the innermost open element is a w:t or, inside a
 * deletion, a w:delText. Such entities are marked handled in the parser context and then handed to
 * the text consumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    /// <summary>
    /// The text of a run (what w:t or, in a deletion, w:delText holds, spaces included) goes into the run's content.
    /// </summary>
    internal class TextRoute : IRoute<Entity>
    {
        private const string TextEntityName = "w:t";
        private const string DeletedTextEntityName = "w:delText";

        private readonly DocxParserContext _docxParserContext;
        private readonly EntityScopeContext _scope;
        private readonly TextConsumer _textConsumer;

        public TextRoute(DocxParserContext docxParserContext, EntityScopeContext scope, TextConsumer textConsumer)
        {
            _docxParserContext = docxParserContext;
            _scope = scope;
            _textConsumer = textConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Both conditions must hold, so markup, and character data outside those two elements,
            // fall through. The null-conditional access makes the check false when no scope is
            // open.
            return entity.IsTextOrWhitespace() && (_scope.CurrentScope?.Name == TextEntityName || _scope.CurrentScope?.Name == DeletedTextEntityName);
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            _textConsumer.Consume(entity);
        }
    }
}
