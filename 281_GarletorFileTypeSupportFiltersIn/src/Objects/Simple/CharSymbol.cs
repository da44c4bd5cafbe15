/*
 * Wraps a single character from paragraph text. The parser receives it as a placeholder, while the
 * writer puts the raw character back. A Font makes it a font-specific symbol placeholder.
 * Otherwise only characters listed in SpecSymbolManager.SpecialSymbols get a named char
 * placeholder, and any other character produces no parser output.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Simple
{
    // Symbols defined within <p> ... </p>
    // i.e. <char name="greater-than"> --> > in resulting XML
    // i.e. <symbol font="Symbol" value="0122"> --> in resulting XML
    internal class CharSymbol : SimpleObject
    {
        public CharSymbol(char symbol)
        {
            Symbol = symbol;
        }

        public CharSymbol(char symbol, string font)
        {
            Symbol = symbol;
            Font = font;
        }

        public char Symbol
        {
            get;
            private set;
        }

        public string Font
        {
            get;
            set;
        }

        internal override void Output(IInxParser parser)
        {
            IPlaceholderTagProperties placeHolderTagProps = null;
            if (Font != null)
            {
                // Font takes precedence over the special-symbol table. The value is the decimal
                // code point, so 'A' with font F gives <symbol font="F" value="65">.
                string tagContent = string.Format(
                    CultureInfo.InvariantCulture,
                    "<symbol font=\"{0}\" value=\"{1}\">",
                    Font,
                    (int)Symbol);
                placeHolderTagProps = parser.PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
                placeHolderTagProps.DisplayText = "symbol";
            }
            else if (SpecSymbolManager.SpecialSymbols.ContainsKey(Symbol))
            {
                string charName = SpecSymbolManager.GetCharName(Symbol);
                string tagContent = string.Format(
                    CultureInfo.InvariantCulture,
                    "<char name=\"{0}\">",
                    charName);
                placeHolderTagProps = parser.PropertiesFactory.CreatePlaceholderTagProperties(tagContent);
                placeHolderTagProps.DisplayText = charName;
            }

            // This stays null when there is no font and the character is not special, and then
            // nothing is emitted.
            if (placeHolderTagProps != null)
            {
                parser.Output.InlinePlaceholderTag(placeHolderTagProps, true, true);
            }
        }

        public override void Output(IInxWriter writer)
        {
            // Font is not written back, only the character itself.
            writer.Write(Symbol.ToString());
        }
    }
}
