/*
 * Splits incoming text at line feeds that lack a preceding carriage return, sending each piece on
 * as text and each such line feed as an inline "<sr/>" placeholder tag. Text without one passes
 * through unchanged.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.PowerPoint2003
{
    public class PowerPointNativePreviewProcessor : AbstractNativeGenerationContentProcessor
    {
		private const string SoftReturnTag = "<sr/>";

        public override void Text(ITextProperties textInfo)
		{
			if (Output == null) return;

			// The lookbehind leaves "\r\n" pairs unsplit.
			var match = Regex.Match(textInfo.Text, @"(?<!\r)\n");
			if (!match.Success)
			{
				Output.Text(textInfo);
				return;
			}

			ProcessSoftReturnText(textInfo.Text);
		}
		
		private void ProcessSoftReturnText(string text)
		{
			var match = Regex.Match(text, @"(?<!\r)\n");
			while (match.Success)
			{
				// For "a\nb", emits text "a" then the tag; a leading line feed emits only the tag.
				if (match.Index > 0)
				{
					Output.Text(PropertiesFactory.CreateTextProperties(text.Substring(0, match.Index)));
					Output.InlinePlaceholderTag(PropertiesFactory.CreatePlaceholderTagProperties(SoftReturnTag));
				}
                else
                {
                    Output.InlinePlaceholderTag(PropertiesFactory.CreatePlaceholderTagProperties(SoftReturnTag));
                }
				text = text.Substring(match.Index + match.Length);
				match = Regex.Match(text, @"(?<!\r)\n");
			}

			// A text ending in a line feed leaves nothing here, so no empty text is emitted.
			if (text.Length > 0)
			{
				Output.Text(PropertiesFactory.CreateTextProperties(text));
			}
		}
	}
}
