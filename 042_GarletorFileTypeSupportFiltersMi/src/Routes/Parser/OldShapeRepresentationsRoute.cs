/*
 * Handles the elements named in IllustrationConstants.OldShapeRepresentations by running two
 * consumers on the same entity: OldShapeRepresentationsConsumer first, then ProcessStyleConsumer.
 * OldShapeRoute follows the same two-step pattern for "v:shape" and uses the same style consumer
 * type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class OldShapeRepresentationsRoute : IRoute<Entity>
    {
        private readonly OldShapeRepresentationsConsumer _oldShapeRepresentationsConsumer;
        private readonly ProcessStyleConsumer _processStyleConsumer;

        public OldShapeRepresentationsRoute(OldShapeRepresentationsConsumer oldShapeRepresentationsConsumer, ProcessStyleConsumer processStyleConsumer)
        {
            _oldShapeRepresentationsConsumer = oldShapeRepresentationsConsumer;
            _processStyleConsumer = processStyleConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return IllustrationConstants.OldShapeRepresentations.Contains(entity.Name);
        }

        /// <summary>
        /// The same entity goes to both consumers in a fixed order, representation first and style
        /// second, with no check between the two calls.
        /// </summary>
        public void Handle(Entity entity)
        {
            _oldShapeRepresentationsConsumer.Consume(entity);
            _processStyleConsumer.Consume(entity);
        }
    }
}
