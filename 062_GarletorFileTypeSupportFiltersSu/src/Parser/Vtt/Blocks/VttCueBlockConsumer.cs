/*
 * Turns a text block into a subtitle paragraph unit when the block is a cue, and returns false
 * otherwise. It finds the timing line, creates the unit from the block's start line number, an
 * optional identifier and the parsed timestamp, and then tokenises the rest of the lines. Start
 * and end tags are paired across the whole token list, and each token is then dispatched into the
 * unit's source container. The finished unit goes to the output service. A single set of content
 * consumers and one processing context serve every block this object consumes.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.Vtt;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.RubyText;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Unknown;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Consumers.Voice;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Content.Tags;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.Vtt.Blocks
{
    /// <summary>
    /// Turns one WebVTT cue into a paragraph unit: an optional identifier line, the timing line,
    /// then the cue text, split into tokens and dispatched to the content consumers. Blocks without
    /// a timing line (the WEBVTT header, STYLE, REGION) are not consumed.
    /// </summary>
    internal class VttCueBlockConsumer : IConsumer<Block>
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly GarletorOutputService _garletorOutputService;
        private readonly VttContentProcessingContext _processingContext;
        private readonly VttContentDispatchConfig _contentDispatchConfig;

        public VttCueBlockConsumer(GarletorFrameworkService garletorFrameworkService, GarletorOutputService garletorOutputService, VttContentProcessingContext processingContext)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _garletorOutputService = garletorOutputService;
            _processingContext = processingContext;
            // The consumers are built once, and all of them share this processing context. They
            // are reused for every cue, so Consume resets the context around each one.
            _contentDispatchConfig = new VttContentDispatchConfig(
                new UnknownVttPairedTagConsumer(garletorFrameworkService, processingContext),
                new VttFormattingPairedTagConsumer(garletorFrameworkService, processingContext),
                new UnknownVttPlaceholderConsumer(garletorFrameworkService, processingContext),
                new VttTextConsumer(processingContext, garletorFrameworkService),
                new VttVoicePlaceholderConsumer(garletorFrameworkService, processingContext),
                new VttVoicePairedTagConsumer(garletorFrameworkService, processingContext),
                new VttRubyPlaceholderConsumer(garletorFrameworkService, processingContext),
                new VttRubyTextPlaceholderConsumer(garletorFrameworkService, processingContext),
                new VttRubyPairedTagConsumer(garletorFrameworkService, processingContext),
                new VttRubyTextPairedTagConsumer(garletorFrameworkService, processingContext));
        }

        /// <summary>
        /// Any block that has at least one line is accepted here. Consume itself rejects blocks
        /// that are not cues by returning false.
        /// </summary>
        public bool CanConsume(Block message) => message.Lines.Count > 0;

        public bool Consume(Block message)
        {
            // FindIndex gives the first line containing "-->", or -1 when no line does.
            var timeStampLineIndex = message.Lines.FindIndex(line => line.Contains("-->"));
            // The timing line is the first or, after a cue identifier, the second line.
            if (timeStampLineIndex < 0 || timeStampLineIndex > 1)
            {
                return false;
            }

            // A block whose "-->" line yields no timestamp is also rejected, before anything is
            // created.
            var timeStamp = VttTimeStampUtils.ExtractTimeStampFromLine(message.Lines[timeStampLineIndex]);
            if (timeStamp == null)
            {
                return false;
            }

            // Example: the lines "intro", "00:00:01.000 --> 00:00:02.000", "Hello" give index 1,
            // so the identifier is "intro" and the text starts at the third line.
            var id = timeStampLineIndex == 1 ? message.Lines[0].Trim() : null;
            var paragraphUnit = _garletorFrameworkService.CreateSubtitleParagraphUnit(message.StartLineNumber, id, timeStamp);

            // The cue's text lines are concatenated with nothing inserted between them. Pairing
            // runs over the complete list so that start and end tags are matched before any token
            // is dispatched.
            var tokens = VttTagParser.Parse(string.Concat(message.Lines.Skip(timeStampLineIndex + 1))).ToList();
            VttTokenPairingHelper.MarkPairs(tokens);

            // Clearing the shared context first drops anything left from an earlier block. The
            // pushed source container is then where the dispatched content goes, and the second
            // CleanUp resets the context after the last token.
            _processingContext.CleanUp();
            _processingContext.PushContainer(paragraphUnit.Source);
            foreach (var token in tokens)
            {
                _contentDispatchConfig.Dispatch(token);
            }
            _processingContext.CleanUp();

            // Only a completed unit reaches the output service; rejected blocks return before any
            // unit is created.
            _garletorOutputService.ProcessParagraphUnit(paragraphUnit);
            return true;
        }
    }
}
