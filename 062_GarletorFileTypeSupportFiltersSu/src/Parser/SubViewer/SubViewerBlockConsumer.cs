/*
 * Turns one SubViewer block into a subtitle paragraph unit. The first line that yields a timestamp
 * marks the start, and every line after it becomes the subtitle text. "[br]" markers become
 * newlines before speaker tags are converted, and a conversion metadata flag records that a "[br]"
 * was seen. A block with no timestamp line returns false and produces no output.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Filters.Subtitles.Common.SubView;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Parser.SubViewer
{
    internal class SubViewerBlockConsumer : IConsumer<Block>
    {
        private readonly GarletorOutputService _garletorOutputService;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public SubViewerBlockConsumer(GarletorOutputService garletorOutputService, GarletorFrameworkService garletorFrameworkService)
        {
            _garletorOutputService = garletorOutputService;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public bool CanConsume(Block message)
        {
            return true;
        }

        public bool Consume(Block message)
        {
            var lines = message.Lines;
            Tuple<string, string> timeStamp = null;
            var i = 0;
            for (; i < message.Lines.Count && timeStamp == null; i++)
            {
                timeStamp = SubViewerTimeStampUtils.ExtractTimeStampFromLine(lines[i]);
            }

            if (timeStamp == null) return false;

            // No id is passed for SubViewer units.
            var paragraphUnit = _garletorFrameworkService.CreateSubtitleParagraphUnit(message.StartLineNumber, null, timeStamp);
            var text = ReplaceBrTags(string.Concat(lines.Skip(i)), out var brTagFound);
            SpeakerTagsHelper.HandleTextAndConvertSpeakerTags(text, paragraphUnit.Source, _garletorFrameworkService);
            // The flag is only ever set to true here, so one block with "[br]" is enough to mark
            // it.
            if (brTagFound) _garletorOutputService.SetConversionMetadata("HasBrAsLineSeparator", bool.TrueString);
            _garletorOutputService.ProcessParagraphUnit(paragraphUnit);
            return true;
        }

        private string ReplaceBrTags(string input, out bool brTagFound)
        {
            var replaced = input.Replace("[br]", "\n");
            // A changed string means at least one "[br]" was replaced.
            brTagFound = replaced != input;
            return replaced;
        }
    }
}
