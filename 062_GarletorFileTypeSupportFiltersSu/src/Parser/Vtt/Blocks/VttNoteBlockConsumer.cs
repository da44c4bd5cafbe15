using System.Linq;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Blocks
{
    /// <summary>
    /// A NOTE block becomes a comment; the output service attaches it to the next paragraph unit,
    /// or to the last one when the note ends the file.
    /// </summary>
    internal class VttNoteBlockConsumer : IConsumer<Block>
    {
        private readonly GarletorOutputService _garletorOutputService;

        public VttNoteBlockConsumer(GarletorOutputService garletorOutputService)
        {
            _garletorOutputService = garletorOutputService;
        }

        /// <summary>
        /// "NOTE" must stand alone or be followed by whitespace, so "NOTES" is not a note.
        /// </summary>
        public bool CanConsume(Block message)
        {
            if (message.Lines.Count == 0)
            {
                return false;
            }

            var firstLine = message.Lines[0];
            return firstLine.StartsWith(VttConstants.StartOfNoteBlock, System.StringComparison.Ordinal)
                && (firstLine.Length == VttConstants.StartOfNoteBlock.Length
                    || char.IsWhiteSpace(firstLine[VttConstants.StartOfNoteBlock.Length]));
        }

        public bool Consume(Block message)
        {
            var text = string.Concat(message.Lines).Substring(VttConstants.StartOfNoteBlock.Length).Trim();
            if (text.Length > 0)
            {
                _garletorOutputService.AddComment(text);
            }

            return true;
        }
    }
}
