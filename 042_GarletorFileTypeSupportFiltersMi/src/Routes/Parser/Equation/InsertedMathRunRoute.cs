/*
 * Routes w:ins and w:moveTo entities to MathRunRevisionMarkersConsumer. It hands the consumer
 * InsertedRevisionMarkerHandler's create and exit methods, so inserted or moved-in math content
 * gets its revision markers opened and closed.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    internal class InsertedMathRunRoute : IRoute<Entity>
    {
        private readonly InsertedRevisionMarkerHandler _insertedRevisionHandler;
        private readonly MathRunRevisionMarkersConsumer _mathRevisionMarkerConsumer;

        public InsertedMathRunRoute(
            InsertedRevisionMarkerHandler insertedRevisionHandler,
            MathRunRevisionMarkersConsumer mathRevisionMarkerConsumer)
        {
            _insertedRevisionHandler = insertedRevisionHandler;
            _mathRevisionMarkerConsumer = mathRevisionMarkerConsumer;
        }

        /// <summary>
        /// The tag type is not checked, so start and end tags of either element are passed on
        /// alike, and both callbacks are supplied on every call.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:ins" || entity.Name == "w:moveTo";
        }

        public void Handle(Entity entity)
        {
            _mathRevisionMarkerConsumer.Consume(entity, _insertedRevisionHandler.CreateRevisionMarker, 
                _insertedRevisionHandler.ExitRevisionMarker);
        }
    }
}
