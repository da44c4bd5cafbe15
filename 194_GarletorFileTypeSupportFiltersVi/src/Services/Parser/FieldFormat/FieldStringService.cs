/*
 * Expands a text field's format picture into what the drawing shows. It walks the picture from
 * left to right and puts the field's text, in the case its address asks for, wherever an address
 * stands. Everything else goes through AppendLiteral, which FieldNumberService also uses for the
 * literal parts of number pictures.
 */
using System.Globalization;
using System.Text;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser.FieldFormat
{
    /// <summary>
    /// Shows a text field as its format picture gives it: "@" is the field's text, "@+" the text in capitals and
    /// "@-" in small letters; quoted text, text in esc(...) and characters after a backslash are shown as they are.
    /// </summary>
    internal class FieldStringService
    {
        private readonly VisioParserContext _parserContext;

        public FieldStringService(VisioParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        public string GetStringFieldContent(Field field)
        {
            // A field without a value is shown as empty text under any address.
            var value = field.Value.Val ?? string.Empty;
            var picture = field.Format.Value.GetFieldPicture();
            if (picture.Length == 0)
            {
                return value;
            }

            var culture = _parserContext.SourceLanguage?.CultureInfo ?? CultureInfo.InvariantCulture;
            var result = new StringBuilder();
            var index = 0;
            while (index < picture.Length)
            {
                var rest = picture.Substring(index);
                // The longer addresses are tried before the plain one, since "@+" and "@-" begin
                // with "@". With value "Main", "@+ (@)" gives "MAIN (Main)".
                if (rest.StartsWith(FieldConstants.AddressToUpper))
                {
                    result.Append(value.ToUpper(culture));
                    index += FieldConstants.AddressToUpper.Length;
                }
                else if (rest.StartsWith(FieldConstants.AddressToLower))
                {
                    result.Append(value.ToLower(culture));
                    index += FieldConstants.AddressToLower.Length;
                }
                else if (rest.StartsWith(FieldConstants.Address))
                {
                    result.Append(value);
                    index += FieldConstants.Address.Length;
                }
                else
                {
                    index = AppendLiteral(picture, index, result);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Appends the literal text that starts at the index and gives the index after it.
        /// </summary>
        internal static int AppendLiteral(string picture, int index, StringBuilder result)
        {
            var rest = picture.Substring(index);
            if (rest.StartsWith(FieldConstants.StartEscape))
            {
                // An unclosed esc( takes the rest of the picture, and the returned index then lies
                // past its end, which ends the callers' loops. "esc(a@b)" gives "a@b" with no
                // address expanded.
                var end = picture.IndexOf(FieldConstants.EndEscape, index + FieldConstants.StartEscape.Length, System.StringComparison.Ordinal);
                end = end < 0 ? picture.Length : end;
                result.Append(picture, index + FieldConstants.StartEscape.Length, end - index - FieldConstants.StartEscape.Length);
                return end + FieldConstants.EndEscape.Length;
            }

            // A backslash at the very end has nothing to quote and is copied itself by the last
            // case.
            if (rest.StartsWith(FieldConstants.Backslash) && rest.Length > 1)
            {
                result.Append(rest[1]);
                return index + 2;
            }

            if (rest.StartsWith(FieldConstants.DoubleQuote) || rest.StartsWith(FieldConstants.SingleQuote))
            {
                // Text runs to the next quote of the same kind, so "'@'" gives "@"; an unclosed
                // quote takes the rest of the picture.
                var end = picture.IndexOf(rest[0], index + 1);
                end = end < 0 ? picture.Length : end;
                result.Append(picture, index + 1, end - index - 1);
                return end + 1;
            }

            result.Append(rest[0]);
            return index + 1;
        }
    }
}
