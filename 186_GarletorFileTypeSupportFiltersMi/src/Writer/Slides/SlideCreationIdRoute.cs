/*
 * Records the creationId value of the slide currently being written, keyed by that slide's
 * relationship id in the presentation context. The slide is found by matching the drawing
 * context's current relative file path against the targets of the presentation's slide
 * relationships. That path must therefore be set before creationId elements are dispatched.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
    /// <summary>
    /// </summary>
    internal class SlideCreationIdRoute : IRoute<Entity>
    {
        private readonly PowerPointWriterContext _presentationContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly DrawingTextWriterContext _drawingTextWriterContext;

        /// <summary>
        /// </summary>
        /// <param name="presentationContext"></param>
        /// <param name="entityScopeContext"></param>
        /// <param name="drawingTextWriterContext"></param>
        public SlideCreationIdRoute(PowerPointWriterContext presentationContext,
            EntityScopeContext entityScopeContext,
            DrawingTextWriterContext drawingTextWriterContext)
        {
            _presentationContext = presentationContext;
            _entityScopeContext = entityScopeContext;
            _drawingTextWriterContext = drawingTextWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Only creationId elements whose parent scope contains the sequence ext, extLst, cSld
            // qualify.
            var pathScope = new[] { "ext", "extLst", "cSld" };
            return entity.LocalNameIs("creationId")
                && _entityScopeContext.HasSequenceInParents(pathScope);
        }

        public void Handle(Entity entity)
        {
            var creationId = entity.GetAttributeValue("val");
            var relId = GetCurrentSlideRelId();

            // No slide relationship targets the current file, so there is no key to record under
            // and the value is dropped.
            if (relId == null)
            {
                return;
            }

            // Only values that parse as unsigned 32-bit integers are kept, and the original string
            // is stored: val="2481" is added as "2481", while "-5" or an empty value is skipped.
            if (uint.TryParse(creationId, out var result))
            {
                _presentationContext.SlideCreationIds.Add(relId, creationId);
            }
        }

        private string GetCurrentSlideRelId()
        {
            var currentSlideRelationship = _presentationContext.SlideRelationships
                .FirstOrDefault(s => s.Target == _drawingTextWriterContext.CurrentRelativeDrawingFilePath);

            return currentSlideRelationship?.Id;
        }
    }
}
