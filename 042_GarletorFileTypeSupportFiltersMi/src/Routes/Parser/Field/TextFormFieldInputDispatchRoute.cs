/*
 * When a w:textInput element is met, marks it handled on the parser context. It then lets the
 * active dispatch routes service process the entity's own type against the text form field input
 * dispatch configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    internal class TextFormFieldInputDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly TextFormFieldInputDispatchConfiguration _textFormFieldInputDispatchConfiguration;

        public TextFormFieldInputDispatchRoute(
            DocxParserContext context,
            ActiveDispatchRoutesService activeDispatch,
            TextFormFieldInputDispatchConfiguration textFormFieldInputDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _textFormFieldInputDispatchConfiguration = textFormFieldInputDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Start and end tags both match. Because the entity's type is forwarded, the service
            // receives opening and closing events separately.
            return entity.Name == "w:textInput";
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before dispatch, so the entity is already marked when the
            // configuration is processed.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _textFormFieldInputDispatchConfiguration);
        }
    }
}
