using System;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PowerPoint2003
{
    /// <summary>
    /// Content processor used by binary PowerPoint filters.
    /// </summary>
    public class BinaryPowerPointNativeGenerationContentProcessor : AbstractNativeGenerationContentProcessor
    {
        /// <summary>
        /// Overload that processes text handling <sr/> tag.
        /// </summary>
        public override void Text(ITextProperties textInfo)
        {
            // With no output attached, the text is dropped rather than forwarded.
            if (Output != null)
            {
                Match match = Regex.Match(textInfo.Text, SoftReturnRegex);

                // no soft return found, just return the text as is
                if (!match.Success)
                {
                    Output.Text(textInfo);
                    return;
                }
                // Only the string is passed on, so the pieces are rebuilt as new text properties
                // from PropertiesFactory.
                ProcessSoftReturnText(textInfo.Text);
            }
        }

        private const string SoftReturnTag = "<sr/>";

        /// <summary>
        /// Matches a bare "\n" not preceded by "\r", so "\r\n" paragraph breaks stay as text and
        /// only lone line feeds become soft returns.
        /// </summary>
        private const string SoftReturnRegex = "(?<!\\r)\\n";

        /// <summary>
        /// Processes text and generates soft line break in native file. Called from Text(ITextProperties textInfo)
        /// method in case text contains soft return tags.
        /// </summary>
        /// <param name="text">Full original text</param>
        private void ProcessSoftReturnText(string text)
        {
            // Each match consumes the "\n", so "a\nb\n" yields text "a", tag, text "b", tag, and
            // nothing after.
            Match match = Regex.Match(text, SoftReturnRegex);
            while (match.Success)
            {
                // if soft return is not at position 0 send the text that preceeds it
                if (match.Index > 0)
                {
                    Output.Text(PropertiesFactory.CreateTextProperties(text.Substring(0, match.Index)));
                    Output.InlinePlaceholderTag(PropertiesFactory.CreatePlaceholderTagProperties(SoftReturnTag));
                }
                else
                {
                    Output.InlinePlaceholderTag(
                        PropertiesFactory.CreatePlaceholderTagProperties(SoftReturnTag));
                }

                // remove processed characters so we can process next occurance of soft return characters
                text = text.Substring(match.Index + match.Length);
                match = Regex.Match(text, SoftReturnRegex);
            }

            // in case text is left over after trimming soft return characters, send it
            if (text.Length > 0)
            {
                Output.Text(PropertiesFactory.CreateTextProperties(text));
            }
        }
    }
}
