/*
 * Holds the number of an automatic character instruction. The parser receives a named char
 * placeholder when the numbered tag is a known symbol, and a generic ace placeholder otherwise.
 * The writer rebuilds the instruction from Value, so any change made to Value during parsing is
 * what gets written. A null Value suppresses both outputs, which Footnote.UpdateMetadata relies on
 * after moving the value into footnote metadata.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Writer;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Simple
{
    // Automatic character tags
    // i.e. <?ACE 7?>
    public class Ace : SimpleObject
    {
        public Ace()
        {
        }

        public Ace(string tagContent)
        {
            Value = StringHelper.GetAceValue(tagContent);
        }

        internal string Value
        {
            get;
            set;
        }

        internal override void Output(IInxParser parser)
        {
            if (Value != null)
            {
                // Trimming leading zeros changes Value itself, so the symbol lookup and the writer
                // both use the short form. For example, "07" becomes "7" and the tag checked is
                // <?ACE 7?>.
                Value = Value.TrimStart('0');
                string aceTag = string.Format(
                    CultureInfo.InvariantCulture,
                    "<?ACE {0}?>",
                    Value);
                if (SpecSymbolManager.IsAceSymbol(aceTag))
                {
                    string symbol = SpecSymbolManager.GetSymbolName(aceTag);
                    // A symbol ACE whose name cannot be found emits nothing.
                    if (symbol != null)
                    {
                        string tagContent = string.Format(
                            CultureInfo.InvariantCulture,
                            "<char name=\"{0}\">",
                            symbol);
                        var placeholderTagProps = parser.PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
                        placeholderTagProps.DisplayText = symbol;
                        parser.Output.InlinePlaceholderTag(placeholderTagProps, true, true);
                    }
                }
                else
                {
                    // Non-symbol values keep their number in the tag content, for example <ace
                    // value="7">, with "ace" as display text.
                    string tagContent = string.Format(
                        CultureInfo.InvariantCulture,
                        "<ace value=\"{0}\">",
                        Value);
                    var placeholderTagProps = parser.PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
                    placeholderTagProps.DisplayText = "ace";
                    parser.Output.InlinePlaceholderTag(placeholderTagProps, true, true);
                }
            }
        }

        public override void Output(IInxWriter writer)
        {
            if (Value != null)
            {
                string aceTag = string.Format(CultureInfo.InvariantCulture, "<?ACE {0}?>", Value);
                writer.Write(aceTag);
            }
        }
    }
}
