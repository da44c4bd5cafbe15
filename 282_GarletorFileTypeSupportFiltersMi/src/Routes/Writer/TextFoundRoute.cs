/*
 * Routes each non-empty text message to one of four consumers. Text whose parent paragraph sits
 * inside a diagram goes to the drawing consumers, and there each "\n" becomes a drawing break
 * between text runs. Other text goes to the breaking-whitespace consumer if any of its characters
 * is a key in that consumer's map; otherwise it goes to the plain text-run consumer. CanHandle
 * accepts every message, so any selection among routes must happen elsewhere.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.TextFoundRoutes
{
    internal class TextFoundRoute : IRoute<TextFound>
    {
        private readonly TextRunConsumer _textRunConsumer;
        private readonly BreakingWhitespaceConsumer _breakingWhitespaceConsumer;
        private readonly DrawingBreakConsumer _drawingBreakConsumer;
        private readonly DrawingTextRunConsumer _drawingTextRunConsumer;

        public TextFoundRoute(TextRunConsumer textRunConsumer, BreakingWhitespaceConsumer breakingWhitespaceConsumer, DrawingTextRunConsumer drawingTextRunConsumer, DrawingBreakConsumer drawingBreakConsumer)
        {
            _textRunConsumer = textRunConsumer;
            _breakingWhitespaceConsumer = breakingWhitespaceConsumer;
            _drawingTextRunConsumer = drawingTextRunConsumer;
            _drawingBreakConsumer = drawingBreakConsumer;
        }

        public bool CanHandle(TextFound textFound)
        {
            return true;
        }

        public void Handle(TextFound textFound)
        {
            // Null or empty text produces no output on either the diagram or the normal path.
            if (string.IsNullOrEmpty(textFound.Text.Properties.Text))
            {
                return;
            }

            if (IsDiagramText(textFound.Text))
            {
                HandleDiagramText(textFound);
                return;
            }

            HandleText(textFound);
        }

        private void HandleText(TextFound textFound)
        {
            // A single mapped character anywhere sends the whole text to the whitespace consumer,
            // which then handles the ordinary characters around it too.
            if (ContainsBreakingWhitespace(textFound))
            {
                _breakingWhitespaceConsumer.Consume(textFound);
                return;
            }
            _textRunConsumer.Consume(textFound);
        }

        private void HandleDiagramText(TextFound textFound)
        {
            if (ContainsSoftLineBreak(textFound))
            {
                var diagramText = textFound.Text.Properties.Text;
                var lineBreak = '\n'.ToString(CultureInfo.InvariantCulture);

                // The capture group makes Regex.Split keep each "\n" as its own element. "ab\ncd"
                // splits into "ab", "\n", "cd", which gives a run, a break and a run.
                var lineBreakPattern = $"({'\n'})";
                var lines =
                    Regex.Split(diagramText, lineBreakPattern)
                        .Where(x => !string.IsNullOrEmpty(x));
                foreach (var line in lines)
                {
                    if (line == lineBreak)
                    {
                        _drawingBreakConsumer.Consume();
                    }
                    else
                    {
                        _drawingTextRunConsumer.Consume(line);
                    }
                }
                return;
            }

            // Diagram text without a newline is passed on as the whole message rather than as a
            // plain string.
            _drawingTextRunConsumer.Consume(textFound);
        }

        private static bool ContainsBreakingWhitespace(TextFound textFound)
        {
            var textNugget = textFound.Text.Properties.Text;

            var specialCharactersInTextRun = BreakingWhitespaceConsumer.BreakingWhitespaceToTagMap;

            // Each character is tested against the map's keys, and the test stops at the first
            // match.
            return textNugget.Any(specialCharactersInTextRun.ContainsKey);
        }

        private static bool ContainsSoftLineBreak(TextFound textFound)
        {
            string textNugget = textFound.Text.Properties.Text;
            return textNugget.Contains('\n');
        }

        private static bool IsDiagramText(IAbstractMarkupData text)
        {
            var parentParagraph = text.ParentParagraph;
            return parentParagraph.HasDiagramParagraphParent();
        }
    }
}
