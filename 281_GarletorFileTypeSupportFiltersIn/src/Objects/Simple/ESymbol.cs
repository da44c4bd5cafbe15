/*
 * Holds the raw value of an E element. It emits a named char placeholder when SpecSymbolManager
 * maps that value to a symbol name, and a null or empty name means the parser gets nothing.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Simple
{
    // Symbol defined within <Ct> </Ct> tag
    // i.e. <E t="18"/> or <E t="1550"> or <E t="0xf061">
    // --> <char name="abbreviation"> in resulting XML
    internal class ESymbol : SimpleObject
    {
        public ESymbol(string value)
        {
            EValue = value;
        }

        public string EValue
        {
            get;
            private set;
        }

        internal override void Output(IInxParser parser)
        {
            string symbol = SpecSymbolManager.GetSymbolName(EValue);
            if (!string.IsNullOrEmpty(symbol))
            {
                string tagContent = string.Format(CultureInfo.InvariantCulture, "<char name=\"{0}\">", symbol);
                IPlaceholderTagProperties placeholderTagProps = parser.PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
                placeholderTagProps.DisplayText = symbol;
                parser.Output.InlinePlaceholderTag(placeholderTagProps, true, true);
            }
        }

        public override void Output(IInxWriter writer)
        {
            // The writer receives EValue unchanged, so the written result depends only on the
            // value stored at construction, never on the name looked up during parsing.
            writer.Write(EValue);
        }
    }
}
