/*
 * Routes each WebVTT block first to the note consumer and, if that does not take it, to the cue
 * consumer. It accepts every block and returns false when neither consumer took it. One processing
 * context is created here and passed only to the cue consumer, which uses it for all cues.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Blocks;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt
{
    internal class VttBlockConsumer : IConsumer<Block>
    {
        private readonly VttNoteBlockConsumer _noteBlockConsumer;
        private readonly VttCueBlockConsumer _cueBlockConsumer;

        public VttBlockConsumer(GarletorFrameworkService garletorFrameworkService, GarletorOutputService garletorOutputService)
        {
            var processingContext = new VttContentProcessingContext();

            _noteBlockConsumer = new VttNoteBlockConsumer(garletorOutputService);
            _cueBlockConsumer = new VttCueBlockConsumer(garletorFrameworkService, garletorOutputService, processingContext);
        }

        public bool CanConsume(Block message) => true;

        public bool Consume(Block message)
        {
            var isConsumed = false;

            if (_noteBlockConsumer.CanConsume(message))
            {
                isConsumed = _noteBlockConsumer.Consume(message);
            }

            // The cue consumer is tried only when the note consumer declined the block or returned
            // false.
            if (!isConsumed && _cueBlockConsumer.CanConsume(message))
            {
                isConsumed = _cueBlockConsumer.Consume(message);
            }

            return isConsumed;
        }
    }
}
