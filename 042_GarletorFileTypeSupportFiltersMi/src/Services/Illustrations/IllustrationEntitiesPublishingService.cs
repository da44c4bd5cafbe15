/*
 * Sends an illustration's entities to the dispatcher, either by replaying a buffer held in the
 * buffer context or by running the document parser over the source. Both paths read the
 * illustration's start and end positions from the shared writer context, so those must be set
 * before either public method is called. While a buffer is being replayed, its
 * ContentIsBeingPublished flag makes a pause request do nothing.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    internal class IllustrationEntitiesPublishingService
    {
        /// <summary>
        /// The parser is held as a factory and called on each use, so Pause and Parse act on
        /// whatever instance it returns at that moment.
        /// </summary>
        private readonly Func<DocumentParser> _documentParser;
        private readonly IllustrationWriterBufferContext _illustrationWriterBufferContext;
        private readonly IDispatcher _dispatcher;
        private readonly IllustrationWriterContext _illustrationWriterContext;

        public IllustrationEntitiesPublishingService(Func<DocumentParser> documentParser, 
            IllustrationWriterBufferContext illustrationWriterBufferContext, 
            IDispatcher dispatcher, 
            IllustrationWriterContext illustrationWriterContext)
        {
            _documentParser = documentParser;
            _illustrationWriterBufferContext = illustrationWriterBufferContext;
            _dispatcher = dispatcher;
            _illustrationWriterContext = illustrationWriterContext;
        }

        /// <summary>
        /// Pausing is skipped while the buffer at the illustration start is replaying, because the
        /// entities then come from the buffer rather than from the parser.
        /// </summary>
        public void PauseEntitiesPublishing()
        {
            if (IsUsingBufferToWriteIllustration())
            {
                return;
            }

            _documentParser().Pause();
        }

        public void StartPublishingEntities()
        {
            if (UseBufferToWriteIllustration())
            {
                PublishEntitiesFromBuffer();
                return;
            }

            PublishEntitiesFromSourceFile();
        }
        
        private void PublishEntitiesFromSourceFile()
        {
            _documentParser().Parse();
        }

        private bool IsUsingBufferToWriteIllustration()
        {
            var buffer = _illustrationWriterBufferContext.GetBuffer(_illustrationWriterContext.IllustrationStartPosition);
            return buffer != null && buffer.ContentIsBeingPublished;
        }

        private bool UseBufferToWriteIllustration()
        {
            return _illustrationWriterBufferContext.UseBufferToWriteIllustration(
                        _illustrationWriterContext.IllustrationStartPosition, 
                        _illustrationWriterContext.IllustrationEndPosition);
        }

        /// <summary>
        /// Entities are published in their stored order, and only those inside the illustration
        /// range are sent. When the buffer's start equals the illustration start, the flag is
        /// cleared and the buffer is removed from the context's list.
        /// </summary>
        private void PublishEntitiesFromBuffer()
        {
            var buffer = _illustrationWriterBufferContext.GetBuffer(_illustrationWriterContext.IllustrationStartPosition);
            buffer.ContentIsBeingPublished = true;

            for (int i = 0; i < buffer.Entities.Count; i++)
            {
                if (EntityIsPartOfIllustration(buffer.Entities[i]))
                {
                    _dispatcher.Publish(buffer.Entities[i]);
                }
            }

            if (AllEntitiesPublishedFromBuffer(buffer))
            {
                buffer.ContentIsBeingPublished = false;
                _illustrationWriterBufferContext.EntityBuffers.Remove(buffer);
            }
        }

        private bool AllEntitiesPublishedFromBuffer(EntitiesBufferInfo buffer)
        {
            return buffer.StartPosition == _illustrationWriterContext.IllustrationStartPosition;
        }

        /// <summary>
        /// Both bounds are inclusive: with start 10 and end 20, entities at 10 and 20 are
        /// published, while those at 9 and 21 are skipped.
        /// </summary>
        private bool EntityIsPartOfIllustration(Entity entity)
        {
            return _illustrationWriterContext.IllustrationStartPosition <= entity.Position &&
                   entity.Position <= _illustrationWriterContext.IllustrationEndPosition;
        }
    }
}
