using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    /// <summary>
    /// Text of the translation with characters that WordprocessingML writes as elements of a run
    /// (a tab, a line break, an optional or a non-breaking hyphen): the text around them is written
    /// as text runs, each of them as a run with its element, all with the formatting in effect.
    /// </summary>
    internal class BreakingWhitespaceConsumer
    {
        public static readonly IDictionary<char, string> BreakingWhitespaceToTagMap = new Dictionary<char, string>
        {
            { '\t', "<w:tab/>" },
            { '\n', "<w:br/>" },
            { '\u00AD', "<w:softHyphen/>" },
            { '\u2011', "<w:noBreakHyphen/>" }
        };

        private readonly Func<TextWriter> _writer;
        private readonly FormattingService _formattingService;
        private readonly TextRunConsumer _textRunConsumer;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public BreakingWhitespaceConsumer(Func<TextWriter> writer, FormattingService formattingService, TextRunConsumer textRunConsumer,
            GarletorFrameworkService garletorFrameworkService)
        {
            _writer = writer;
            _formattingService = formattingService;
            _textRunConsumer = textRunConsumer;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual void Consume(TextFound textFound)
        {
            var text = new StringBuilder();
            foreach (var character in textFound.Text.Properties.Text)
            {
                if (!BreakingWhitespaceToTagMap.TryGetValue(character, out var element))
                {
                    text.Append(character);
                    continue;
                }

                WriteText(text);
                var writer = _writer();
                writer.Write("<w:r>");
                writer.Write(_formattingService.GetFormattingIfExist(false));
                writer.Write(element);
                writer.Write("</w:r>");
            }

            WriteText(text);
        }

        private void WriteText(StringBuilder text)
        {
            if (text.Length == 0)
            {
                return;
            }

            _textRunConsumer.Consume(new TextFound(_garletorFrameworkService.CreateText(text.ToString())));
            text.Clear();
        }
    }
}
