/*
 * Holds ranges of entity positions whose entities are collected into buffers, and decides whether
 * an illustration can be written from one of them. GetBuffer finds the first buffer whose
 * inclusive range holds a position. UseBufferToWriteIllustration uses the buffer found for the
 * start position and then requires that buffer to already contain an entity at the end position.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// Keeps information about content blocks that should be ouutput to an illustration write buffer.
    /// </summary>
    internal class IllustrationWriterBufferContext
    {
        public List<EntitiesBufferInfo> EntityBuffers { get; private set;}

        public IllustrationWriterBufferContext()
        {
            EntityBuffers = new List<EntitiesBufferInfo>();
        }

        public EntitiesBufferInfo GetBuffer(int position)
        {
            // Both bounds are inclusive and the first match wins when ranges overlap; a buffer
            // spanning 10 to 20 matches 10 and 20 but not 21.
            return EntityBuffers.FirstOrDefault(b => b.StartPosition <= position && position <= b.EndsAtPosition);
        }

        public bool UseBufferToWriteIllustration(int startPosition, int endPosition)
        {
            EntitiesBufferInfo buffer = GetBuffer(startPosition);

            // Only the start position is checked against the range. The end counts only if an
            // entity with exactly that Position was collected; for example, start 12 and end 18
            // give true only when an entity at 18 is present.
            return buffer != null && ContentIsCollected(buffer, endPosition);
        }

        private bool ContentIsCollected(EntitiesBufferInfo buffer, int endPosition)
        {
            return buffer.Entities.Any(e => e.Position == endPosition);
        }
    }

    internal class EntitiesBufferInfo
    {
        /// <summary>
        /// Both StartPosition and EndsAtPosition are treated as inclusive by GetBuffer.
        /// </summary>
        public int StartPosition { get; set; }
        public int EndsAtPosition { get; set; }

        public List<Entity> Entities { get; private set; }

        public bool ContentIsBeingPublished { get; set; }

        public EntitiesBufferInfo()
        {
            Entities = new List<Entity>();
        }
    }
}
