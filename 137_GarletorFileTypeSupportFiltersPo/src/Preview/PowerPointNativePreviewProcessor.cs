/*
 * Splits preview text at bare line feeds and emits each one as an inline "<sr/>" placeholder tag
 * between the text pieces. Text with no such feed goes to the output with its original properties.
 */
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview
{
    internal class PowerPointNativePreviewProcessor : AbstractNativeGenerationContentProcessor
    {
        private const string SoftReturnTag = "<sr/>";

        public override void Text(ITextProperties textInfo)
        {
            // With no output attached, the text is dropped.
            if (null == Output)
            {
                return;
            }
            // The pattern matches a line feed that has no carriage return before it, so "\r\n"
            // pairs stay in the text.
            Match mcr = Regex.Match(textInfo.Text, @"(?<!\r)\n");
            if(!mcr.Success)
            {
                Output.Text(textInfo);
                return;
            }
            ProcessSoftReturnText(textInfo.Text);
        }

        private void ProcessSoftReturnText(string text)
        {
            // Each pass searches again in the shortened remainder. For "ab\n\ncd" it emits
            // Text("ab") and a tag, then a second tag, then Text("cd") after the loop.
            for (Match mcr = Regex.Match(text, @"(?<!\r)\n"); mcr.Success; mcr = Regex.Match(text, @"(?<!\r)\n"))
            {
                if(mcr.Index > 0)
                {
                    Output.Text(PropertiesFactory.CreateTextProperties(text.Substring(0, mcr.Index)));
                    Output.InlinePlaceholderTag(PropertiesFactory.CreatePlaceholderTagProperties(SoftReturnTag));
                }
                else
                {
                    Output.InlinePlaceholderTag(PropertiesFactory.CreatePlaceholderTagProperties(SoftReturnTag));
                }
                text = text.Substring(mcr.Index + mcr.Length);
            }
            // A trailing feed leaves an empty remainder, so no empty text is emitted.
            if(text.Length > 0)
            {
                Output.Text(PropertiesFactory.CreateTextProperties(text));
            }
        }
    }
}
