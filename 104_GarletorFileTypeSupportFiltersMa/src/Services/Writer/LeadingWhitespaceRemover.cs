/*
 * Strips leading spaces and tabs from text written for a markup item, but only when the item opens
 * its paragraph and the indentation measures at least four columns.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer
{
    internal static class LeadingWhitespaceRemover
    {
        public static string RemoveIfNeeded(string input, IAbstractMarkupData markup)
        {
            if (!CheckIfItsFirstInParagraph(markup))
            {
                return input;
            }

            var whitespaceSequenceMeasure = 0;
            foreach (var character in input)
            {
                if (character == ' ')
                {
                    whitespaceSequenceMeasure++;
                }
                else if (character == '\t')
                {
                    // A tab counts as four columns, so a single tab reaches the threshold, and "
                    // \tx" measures 6.
                    whitespaceSequenceMeasure += 4;
                }
                else
                {
                    break;
                }
            }

            // For example, "   x" measures 3 and is returned unchanged.
            if (whitespaceSequenceMeasure < 4)
            {
                return input;
            }
            // All leading spaces and tabs are trimmed, not just the first four columns.
            return input.TrimStart(' ', '\t');
        }

        private static bool CheckIfItsFirstInParagraph(IAbstractMarkupData markup)
        {
            while (true)
            {
                // If the item or any ancestor below the paragraph has an earlier sibling, the text
                // is not first in the paragraph.
                if (markup.IndexInParent > 0)
                {
                    return false;
                }

                if (markup.Parent is IParagraph)
                {
                    return true;
                }

                // Moves up one level so the next loop pass checks the parent.
                markup = (IAbstractMarkupData)markup.Parent;
            }

        }
    }
}
