/*
 * Rewrites list-level paragraph property elements of the presentation part for text
 * directionality. It claims opening tags whose local name is a key of
 * DrawingConstants.ListLevelParagraphProperties and leaves end tags to other routes. Each claimed
 * entity is marked handled in the shared dispatch context, adjusted on a copy and written to the
 * presentation markup writer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class PresentationListLevelParagraphPropertiesRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly DrawingTextDirectionalitySetter _textDirectionalitySetter;
        private readonly PresentationWriterContext _presentationWriterContext;

        public PresentationListLevelParagraphPropertiesRoute(DispatchContext dispatchContext, DrawingTextDirectionalitySetter textDirectionalitySetter, PresentationWriterContext presentationWriterContext)
        {
            _dispatchContext = dispatchContext;
            _textDirectionalitySetter = textDirectionalitySetter;
            _presentationWriterContext = presentationWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!DrawingConstants.ListLevelParagraphProperties.ContainsKey(entity.LocalName) || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Marking the entity lets the defRPr font-mapping route decline it. It also stops the
            // fallback route from writing the original a second time.
            _dispatchContext.SetEntityHandled();

            // The directionality setter edits the clone rather than the entity that was passed in.
            var clonedEntity = entity.Clone();
            _textDirectionalitySetter.UpdateListLevelParagraphProperties(clonedEntity);
            _presentationWriterContext.MarkupWriter.Write(clonedEntity.ToString());
        }
    }
}
