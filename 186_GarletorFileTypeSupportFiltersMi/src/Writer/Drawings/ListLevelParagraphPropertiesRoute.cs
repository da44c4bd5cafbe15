/*
 * Writes list-level paragraph-property start tags into the drawing text output with directionality
 * applied. CanHandle selects start tags whose local name is a key of
 * DrawingConstants.ListLevelParagraphProperties. Handle marks the entity as handled in the
 * dispatch context, updates a copy through DrawingTextDirectionalitySetter, and writes that copy
 * with the shared markup writer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
    internal class ListLevelParagraphPropertiesRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly DrawingTextDirectionalitySetter _textDirectionalitySetter;
        private readonly DrawingTextWriterContext _drawingTextWriterContext;

        public ListLevelParagraphPropertiesRoute(DispatchContext dispatchContext, DrawingTextDirectionalitySetter textDirectionalitySetter, DrawingTextWriterContext drawingTextWriterContext)
        {
            _dispatchContext = dispatchContext;
            _textDirectionalitySetter = textDirectionalitySetter;
            _drawingTextWriterContext = drawingTextWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected here, so matching closing tags are left to whatever other
            // route accepts them.
            if (!DrawingConstants.ListLevelParagraphProperties.ContainsKey(entity.LocalName) ||
                entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _dispatchContext.SetEntityHandled();

            // The update is applied to a clone, so the entity being dispatched keeps its original
            // attributes.
            Entity targetEntity = entity.Clone();
            _textDirectionalitySetter.UpdateListLevelParagraphProperties(targetEntity);

            _drawingTextWriterContext.MarkupWriter.Write(targetEntity.ToString());
        }
    }
}
