/*
 * Handles tracked-change wrappers (w:del and w:moveFrom) met while parsing an equation by passing
 * them to the math run revision marker consumer. The deleted revision handler's
 * CreateRevisionMarker and ExitRevisionMarker are given as delegates. How deleted markers are
 * built therefore stays in that handler, while the consumer receives the entity together with both
 * callbacks.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    internal class DeletedMathRunRoute : IRoute<Entity>
    {
        private readonly DeletedRevisionMarkerHandler _deletedRevisionHandler;
        private readonly MathRunRevisionMarkersConsumer _mathRevisionMarkerConsumer;

        public DeletedMathRunRoute(
            DeletedRevisionMarkerHandler deletedRevisionHandler,
            MathRunRevisionMarkersConsumer mathRevisionMarkerConsumer)
        {
            _deletedRevisionHandler = deletedRevisionHandler;
            _mathRevisionMarkerConsumer = mathRevisionMarkerConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the name is compared, so the start and end tags of both elements match. A
            // w:moveFrom is handled exactly like a w:del.
            return entity.Name == "w:del" ||
                   entity.Name == "w:moveFrom";
        }

        public void Handle(Entity entity)
        {
            // These are method groups, not calls. The consumer receives delegates bound to the
            // injected handler instance and invokes them itself.
            _mathRevisionMarkerConsumer.Consume(entity, _deletedRevisionHandler.CreateRevisionMarker, _deletedRevisionHandler.ExitRevisionMarker);
        }
    }
}
