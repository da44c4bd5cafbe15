/*
 * Gathers the string forms of markup entities seen inside an embedded object into one buffer.
 * Callers append entities in order, read the joined text back, and clear the buffer before the
 * next object, because nothing else resets it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class EmbeddedObjectParserContext
    {
        private readonly StringBuilderWrapper _embeddedObjectInnerContent;
       
        public EmbeddedObjectParserContext()
        {
            _embeddedObjectInnerContent = new StringBuilderWrapper();
        }

        public virtual void SaveEmbeddedObjectEntity(Entity entity)
        {
            // Entities are joined in call order, and no separator is added here.
            _embeddedObjectInnerContent.Append(entity.ToString());
        }

        public virtual string GetEmbeddedObjectPreservedEntities()
        {
            return _embeddedObjectInnerContent.ToString();
        }

        public virtual void ClearEmbeddedObjectPreservedEntites()
        {
            _embeddedObjectInnerContent.Clear();
        }
    }
}
