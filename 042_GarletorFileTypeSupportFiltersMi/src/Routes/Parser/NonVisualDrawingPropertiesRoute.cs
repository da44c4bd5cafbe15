/*
 * Passes the non-visual drawing property entities of pictures, shapes and shape groups to the
 * NonVisualDrawingPropertiesConsumer. It sets no handled flag and does no dispatch of its own.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class NonVisualDrawingPropertiesRoute : IRoute<Entity>
    {
        private readonly NonVisualDrawingPropertiesConsumer _nonVisualDrawingPropertiesConsumer;

        public NonVisualDrawingPropertiesRoute(NonVisualDrawingPropertiesConsumer nonVisualDrawingPropertiesConsumer)
        {
            _nonVisualDrawingPropertiesConsumer = nonVisualDrawingPropertiesConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            return IsNonVisualDrawingProperties(entity.Name);
        }

        public void Handle(Entity entity)
        {
            _nonVisualDrawingPropertiesConsumer.Consume(entity);
        }

        /// <summary>
        /// Same three-name test as NonVisualDrawingPropertiesDispatchRoute. Changing the accepted
        /// names in one without the other makes the two routes accept different entities.
        /// </summary>
        private bool IsNonVisualDrawingProperties(string tagName)
        {
            return tagName == EntityName.Picture.CNVPr ||
                   tagName == EntityName.ShapeRelated.CNVPr ||
                   tagName == EntityName.ShapeGroup.CNVPr;
        }
    }
}
