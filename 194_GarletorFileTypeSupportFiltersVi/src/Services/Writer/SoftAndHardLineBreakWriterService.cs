/*
 * Adds Visio line breaks to shape text. Hard breaks are appended as CR LF text runs to the shape
 * held in the writer context. Soft breaks replace each bare line feed in a target string with the
 * U+2028 line separator and leave CR LF pairs intact.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Writer
{
    internal class SoftAndHardLineBreakWriterService
    {
        private readonly WriterContext _writerContext;

        public SoftAndHardLineBreakWriterService(WriterContext writerContext)
        {
            _writerContext = writerContext;
        }

        /// <summary>
        /// Zero returns early and a negative count adds nothing. A count of 2 appends the CR LF
        /// text object twice to the current shape's text.
        /// </summary>
        public void AddHardLineBreaks(int hardLineBreaks)
        {
            if (hardLineBreaks == 0)
            {
                return;
            }

            Txt microsoftVisioHardLineBreak = new Txt("\r\n");

            for (int hardLineBreakIterator = 0; hardLineBreakIterator < hardLineBreaks; hardLineBreakIterator++)
            {
                _writerContext.CurrentShape.Text.Value.Add(microsoftVisioHardLineBreak);
            }
        }

        public void ReplaceLineFeedWithSoftLineBreak(ref string targetText)
        {
            if (!targetText.Contains("\n"))
            {
                return;
            }

            string temporaryTargetText = targetText;

            for (int firstCharIterator = 0; firstCharIterator < temporaryTargetText.Length; firstCharIterator++)
            {
                char firstChar = temporaryTargetText[firstCharIterator];

                string firstCharString = firstChar.ToString();

                if (firstCharString != "\n")
                {
                    continue;
                }

                // Found a soft line break
                int positionInCurrentShapeText = targetText.IndexOf(firstCharString, firstCharIterator, System.StringComparison.InvariantCulture);

                if (positionInCurrentShapeText > 0)
                {
                    string preceedingString = targetText[positionInCurrentShapeText - 1].ToString();

                    // Not a first char hence check the preceeding char. If it matches CR then skip and move to the next CR if any
                    if (preceedingString == "\r")
                    {
                        continue;
                    }
                }

                Regex replaceRegEx = new Regex(Regex.Escape("\n"));

                // The replacement count is 1 and the start is the found index, so only this line
                // feed changes and the line feeds after it are handled on later passes.
                targetText = replaceRegEx.Replace(targetText, "\u2028", 1, positionInCurrentShapeText < 0 ? 0 : positionInCurrentShapeText);
            }
        }
    }
}
