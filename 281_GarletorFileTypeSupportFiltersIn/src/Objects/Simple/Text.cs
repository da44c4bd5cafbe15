/*
 * Stores a run of text. It converts XML tags to text when handing the value to the parser and
 * converts text back to XML tags when writing, while TextValue exposes the stored form unchanged.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Simple
{
    internal class Text : SimpleObject
    {
        private string text;

        internal Text(string text)
        {
            Helper.CheckArgumentNotNull(text, "text");

            this.text = text;
        }
        
        internal string TextValue
        {
            get
            {
                return text;
            }
        }

        internal override void Output(IInxParser parser)
        {
            string text = StringHelper.XmlTagsToText(this.text, false);
            ITextProperties textProps = parser.PropertiesFactory.CreateTextProperties(text);
            parser.Output.Text(textProps);
        }

        public override void Output(IInxWriter writer)
        {
            // Conversion happens only at output time, so TextValue and the stored field keep the
            // form given to the constructor.
            string text = StringHelper.TextToXmlTags(this.text);
            writer.Write(text);
        }
    }
}
