/*
 * Routes w:ins and w:del revision elements to the revised field instruction text consumer while
 * the current complex field's type section is still open.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
 internal class RevisedFieldInstructionTextRoute : IRoute<Entity>
    {
        private readonly ComplexFieldParserContext _complexFieldParserContext;
        private readonly RevisedFieldInstructionTextConsumer _revisedInstructionTextConsumer;

        public RevisedFieldInstructionTextRoute(ComplexFieldParserContext complexFieldParserContext, RevisedFieldInstructionTextConsumer revisedInstructionTextConsumer)
        {
            _complexFieldParserContext = complexFieldParserContext;
            _revisedInstructionTextConsumer = revisedInstructionTextConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // CurrentField is read before the name test, so a current field must exist whenever
            // this route is asked; once its type section is over, revisions are no longer taken
            // here.
            if (_complexFieldParserContext.CurrentField.IsTypeSectionOver)
            {
                return false;
            }

            if (entity.Name != "w:ins" && entity.Name != "w:del")
            {
                return false;
            }
                

            return true;
        }

        public void Handle(Entity entity)
        {
            // No handled flag is set; the consumer receives the entity as is.
            _revisedInstructionTextConsumer.Consume(entity);
        }
    }
}
