/*
 * Reacts when a field character of type begin appears while a simple field's entities are being
 * buffered. It trims the current field's entity list at the last run start tag. It then asks the
 * active dispatch routes service to process a start-tag event against the text run dispatch
 * configuration. This switches handling to text run routing for what follows.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    internal class SimpleFieldExtraFieldContentRoute : IRoute<Entity>
    {
        private readonly SimpleFieldParserContext _simpleFieldParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TextRunDispatchConfiguration _textRunDispatchConfiguration;

        public SimpleFieldExtraFieldContentRoute(
            SimpleFieldParserContext simpleFieldParserContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            TextRunDispatchConfiguration textRunDispatchConfiguration)
        {
            _simpleFieldParserContext = simpleFieldParserContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _textRunDispatchConfiguration = textRunDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the begin field character matches. Separate and end field characters pass
            // through to other routes.
            return entity.GetFieldCharacterType() == "begin";
        }

        public void Handle(Entity entity)
        {
            // LastOrDefault returns null when no run start tag has been buffered yet. In that case
            // RemoveAfter is given null.
            var lastStartTagEntity = _simpleFieldParserContext.CurrentField.Value.LastOrDefault(x => x.IsStartOfRunTag());
            // The trim point is the run start tag found above.
            _simpleFieldParserContext.CurrentField.Value.RemoveAfter(lastStartTagEntity);
            // EntityType.StartTag is passed explicitly instead of the entity's own type, so the
            // text run configuration is processed as if for an opening tag.
            _activeDispatchRoutesService.Process(EntityType.StartTag, _textRunDispatchConfiguration);
        }
    }
}
