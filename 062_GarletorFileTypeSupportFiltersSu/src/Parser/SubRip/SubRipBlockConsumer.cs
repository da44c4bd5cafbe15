/*
 * Turns one SubRip block (an id line, a timestamp line, then text lines) into a subtitle paragraph
 * unit whose source holds the converted text, and hands it to the output service. A block with
 * fewer than two lines, or whose second line yields no timestamp, returns false and produces no
 * output.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.SubRip;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubRip.Content;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubRip
{
    internal class SubRipBlockConsumer : IConsumer<Block>
    {
        private readonly GarletorOutputService _garletorOutputService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly SubRipContentProcessor _contentProcessor;

        public SubRipBlockConsumer(GarletorOutputService garletorOutputService, GarletorFrameworkService garletorFrameworkService)
        {
            _garletorOutputService = garletorOutputService;
            _garletorFrameworkService = garletorFrameworkService;
            _contentProcessor = new SubRipContentProcessor(_garletorFrameworkService);
        }

        public bool CanConsume(Block message)
        {
            // Every block is accepted here; rejection happens in Consume by returning false.
            return true;
        }


        public bool Consume(Block message)
        {
            if (message.Lines.Count < 2)
                return false;
            var timeStamp = SubRipTimeStampUtils.ExtractTimeStampFromLine(message.Lines[1]);
            if (timeStamp == null)
                return false;

            var id = message.Lines[0].Trim();

            var paragraphUnit = _garletorFrameworkService.CreateSubtitleParagraphUnit(
                message.StartLineNumber, id, timeStamp);
            // Every line after the timestamp is joined, with no separator added between lines.
            var text = string.Concat(message.Lines.Skip(2));

            // One content processor serves all blocks; its container stack is rebuilt on each
            // call.
            _contentProcessor.Process(text, paragraphUnit.Source);

            _garletorOutputService.ProcessParagraphUnit(paragraphUnit);
            return true;
        }
    }
}
