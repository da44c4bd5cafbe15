/*
 * Turns one equation in the markup into a single placeholder. A start tag resets the shared
 * EquationContext and stores that tag. Any other entity passed to HandleEquation ends the
 * equation: the stored entities' tag content is attached as metadata to an "<equation/>"
 * placeholder, the placeholder is added to the drawing text, and the context is emptied.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Equations
{
    internal class EquationPlaceholderService
    {
        private readonly DrawingTextContext _drawingTextContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly EquationContext _equationContext;
        public EquationPlaceholderService(DrawingTextContext drawingTextContext, GarletorFrameworkService garletorFrameworkService, EquationContext equationContext)
        {
            _drawingTextContext = drawingTextContext;
            _garletorFrameworkService = garletorFrameworkService;
            _equationContext = equationContext;
        }

        public void HandleEquation(Entity entity)
        {
            if (entity.IsStartTag())
            {
                // Clearing first drops any entities left from an earlier equation, so they do not
                // leak into this equation's metadata.
                _equationContext.PrepareEquation();

                _equationContext.StoreEntity(entity);
            }
            else
            {
                CreateEquationPlaceholder();

                // This runs after the placeholder is built, because clearing earlier would leave
                // the metadata with no entity content.
                _equationContext.Clear();
            }
        }

        private void CreateEquationPlaceholder()
        {
            var placeholder = _garletorFrameworkService.CreatePlaceholder("<equation/>");

            placeholder.TagProperties.DisplayText = "equation";

            placeholder.Properties.SetMetaData(EquationConstants.EquationContentMetaKey, _equationContext.MathEntities.CollectTagContent());

            _drawingTextContext.Add(placeholder);
        }
    }
}
