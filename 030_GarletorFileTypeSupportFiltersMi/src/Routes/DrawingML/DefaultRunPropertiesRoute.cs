/*
 * Collects a defRPr element and everything inside it into a run properties builder and, once the
 * builder reports completion, stores the result as the default run properties of the paragraph
 * properties open in the formatting context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Reads the default run properties (a:defRPr) of the paragraph properties being read, with
    /// all the child elements they hold.
    /// </summary>
    internal class DefaultRunPropertiesRoute : IRoute<Entity>
    {
        private readonly DrawingFormattingContext _drawingFormattingContext;
        private DrawingRunPropertiesBuilder _runPropertiesBuilder;

        public DefaultRunPropertiesRoute(DrawingFormattingContext drawingFormattingContext)
        {
            _drawingFormattingContext = drawingFormattingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // A non-null builder means a defRPr is still open, so every entity is claimed until
            // the builder completes.
            return entity.LocalNameIs("defRPr") || _runPropertiesBuilder != null;
        }

        public void Handle(Entity entity)
        {
            if (_runPropertiesBuilder == null)
            {
                _runPropertiesBuilder = new DrawingRunPropertiesBuilder();
            }

            _runPropertiesBuilder.Add(entity);
            if (!_runPropertiesBuilder.IsComplete)
            {
                return;
            }

            var paragraphProperties = _drawingFormattingContext.CurrentListLevelParagraphProperties;
            // With no paragraph properties open the result is dropped, but the builder is still
            // reset.
            if (paragraphProperties != null)
            {
                paragraphProperties.DefaultRunProperties = _runPropertiesBuilder.Build();
            }

            // Resetting ends the claim in CanHandle and lets the next defRPr start with a new
            // builder.
            _runPropertiesBuilder = null;
        }
    }
}
