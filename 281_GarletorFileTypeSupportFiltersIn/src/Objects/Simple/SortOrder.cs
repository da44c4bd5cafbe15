/*
 * Emits sort-order text to the parser as an inline "so" start tag, the text with XML tags
 * converted, and the matching end tag. Null or empty text emits nothing, and the writer overload
 * writes nothing.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Simple
{
    internal class SortOrder : SimpleObject
    {
        private string text;

        internal SortOrder(string text)
        {
            this.text = text;
        }

        public override void Output(IInxWriter parser)
        {
        }

        internal override void Output(IInxParser parser)
        {
            if (!string.IsNullOrEmpty(text))
            {
                string textWithStyle = "so";
                // The tag content is built from the name, giving <so> here and </so> for the end
                // tag.
                IStartTagProperties startTag = parser.PropertiesFactory.CreateStartTagProperties(string.Format(CultureInfo.InvariantCulture, "<{0}>", textWithStyle));
                startTag.DisplayText = textWithStyle;
                parser.Output.InlineStartTag(startTag, false);

                // The local text shadows the field: this.text is the stored value, and text is the
                // converted copy passed on.
                string text = StringHelper.XmlTagsToText(this.text, false);
                ITextProperties textProps = parser.PropertiesFactory.CreateTextProperties(text);
                parser.Output.Text(textProps);

                var endTag = parser.PropertiesFactory.CreateEndTagProperties(string.Format(CultureInfo.InvariantCulture, "</{0}>", textWithStyle));
                endTag.DisplayText = textWithStyle;
                parser.Output.InlineEndTag(endTag, false);
            }
        }
    }
}
