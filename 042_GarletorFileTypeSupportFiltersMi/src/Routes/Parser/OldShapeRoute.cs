/*
 * Handles "v:shape" elements by passing each one to OldShapeConsumer and then to
 * ProcessStyleConsumer. The name test is the same one OldShapeDispatchRoute uses.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class OldShapeRoute : IRoute<Entity>
    {
        private readonly OldShapeConsumer _oldShapeConsumer;
        private readonly ProcessStyleConsumer _processStyleConsumer;

        public OldShapeRoute(OldShapeConsumer oldShapeConsumer, ProcessStyleConsumer processStyleConsumer)
        {
            _oldShapeConsumer = oldShapeConsumer;
            _processStyleConsumer = processStyleConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "v:shape";
        }

        /// <summary>
        /// The shape consumer runs before the style consumer on the same entity.
        /// OldShapeRepresentationsRoute uses the same order for its elements.
        /// </summary>
        public void Handle(Entity entity)
        {
            _oldShapeConsumer.Consume(entity);
            _processStyleConsumer.Consume(entity);
        }
    }
}
