/*
 * Turns a number field's stored value into the text the drawing shows. The value is parsed,
 * converted from its stored unit to the unit named on the field, and written through a .NET custom
 * number format built from the field's format picture. In that picture, unit masks become the
 * unit's texts and digit places pass through; the rest is copied as literal text by
 * FieldStringService.AppendLiteral. Both kinds of text are escaped so .NET does not read them as
 * format characters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser.FieldFormat
{
    /// <summary>
    /// Shows a number field in the unit it is shown in (the drawing keeps lengths in inches, durations in days and
    /// angles in radians) with its format picture: "#" and "0" are digits, "u", "uu" and "uuu" the unit's symbol,
    /// abbreviation and name (in capitals where the mask is), the rest literal text.
    /// </summary>
    internal class FieldNumberService
    {
        /// <summary>
        /// Keyed by the unit the field is shown in, ignoring case. A unit without an entry, such as
        /// "IN" or "ED", keeps the number as stored; for example 2 inches shown in "PT" become 144,
        /// and Math.PI radians shown in "DEG" become 180.
        /// </summary>
        private static readonly Dictionary<string, Func<double, double>> Conversions = new Dictionary<string, Func<double, double>>(StringComparer.OrdinalIgnoreCase)
        {
            { "FT", inches => inches / FieldConstants.SizeFeetsInchs },
            { "MM", inches => inches * FieldConstants.SizeMilimetersInInchs },
            { "CM", inches => inches * FieldConstants.SizeMilimetersInInchs / 10 },
            { "M", inches => inches * FieldConstants.SizeMilimetersInInchs / 1000 },
            { "PT", inches => inches * 72 },
            { "EW", days => days / FieldConstants.SizeWeeksInDays },
            { "EH", days => days * FieldConstants.SizeDaysInHours },
            { "EM", days => days * FieldConstants.SizeDaysInMinutes },
            { "ES", days => days * FieldConstants.SizeDaysInSeconds },
            { "DEG", radians => radians * 180 / Math.PI }
        };

        /// <summary>
        /// Each unit has three texts, indexed by mask length minus one: symbol, abbreviation, name.
        /// </summary>
        private static readonly Dictionary<string, string[]> UnitTexts = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "IN", new[] { "\"", "in.", "inches" } },
            { "FT", new[] { "'", "ft.", "feet" } },
            { "MM", new[] { "mm", "mm", "millimeters" } },
            { "CM", new[] { "cm", "cm", "centimeters" } },
            { "M", new[] { "m", "m", "meters" } },
            { "PT", new[] { "pt", "pt.", "points" } },
            { "ED", new[] { "ed.", "ed.", "elapsed days" } },
            { "EW", new[] { "ew.", "ew.", "elapsed weeks" } },
            { "EH", new[] { "eh.", "eh.", "elapsed hours" } },
            { "EM", new[] { "em.", "em.", "elapsed minutes" } },
            { "ES", new[] { "es.", "es.", "elapsed seconds" } },
            { "DEG", new[] { "°", "deg.", "degrees" } }
        };

        private readonly VisioParserContext _parserContext;

        public FieldNumberService(VisioParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        public string GetFormattedNumberContent(Field field)
        {
            if (!double.TryParse(field.Value.Val, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return field.Value.Val;
            }

            // A field without a unit gets the empty key, which no conversion has, so its number
            // stays as stored.
            var unit = field.Value.Ufev.Unit ?? string.Empty;
            if (Conversions.TryGetValue(unit, out var convert))
            {
                number = convert(number);
            }

            var culture = _parserContext.SourceLanguage?.CultureInfo ?? CultureInfo.InvariantCulture;
            var picture = field.Format.Value.GetFieldPicture();
            if (picture.Length == 0)
            {
                // Without a picture the converted number is written in the culture's general form,
                // e.g. 1.5 as "1,5" under a culture with a decimal comma.
                return number.ToString(culture);
            }

            // The picture becomes a .NET number format: its digit places stay, its literal text and unit texts are
            // escaped character by character.
            var numberPicture = new StringBuilder();
            var hasDigitPlaces = false;
            var index = 0;
            // Each pass consumes a unit mask, one digit place or one piece of literal text;
            // AppendLiteral always moves the index forward, so the loop ends. With unit "PT", 2
            // inches and picture "0.0 u", the format becomes 0.0\ \p\t and the result "144.0 pt"
            // in the invariant culture.
            while (index < picture.Length)
            {
                var maskLength = UnitMaskLength(picture, index);
                if (maskLength > 0)
                {
                    var text = GetUnitText(unit, maskLength);
                    // A mask starting with a capital gives the text in capitals, so "U" with unit
                    // "PT" gives "PT".
                    numberPicture.Append(Escape(char.IsUpper(picture[index]) ? text.ToUpper(culture) : text));
                    index += maskLength;
                }
                else if (IsDigitPlace(picture[index]))
                {
                    // Only '#' and '0' set this flag. Picture "u" with 144 points gives the format
                    // \p\t, which writes "pt" without the number, so the number is put in front:
                    // "144pt".
                    hasDigitPlaces |= picture[index] == FieldConstants.NumberSign[0] || picture[index] == FieldConstants.Zero[0];
                    numberPicture.Append(picture[index]);
                    index++;
                }
                else
                {
                    var literal = new StringBuilder();
                    index = FieldStringService.AppendLiteral(picture, index, literal);
                    numberPicture.Append(Escape(literal.ToString()));
                }
            }

            // A picture without digit places (a unit alone) follows the number.
            return hasDigitPlaces
                ? number.ToString(numberPicture.ToString(), culture)
                : number.ToString(culture) + number.ToString(numberPicture.ToString(), culture);
        }

        /// <summary>
        /// The length of the unit mask ("u", "uu" or "uuu", in either case) at the index, or 0.
        /// </summary>
        private static int UnitMaskLength(string picture, int index)
        {
            // The first mask in this order that matches at the index is taken, so the order
            // decides between masks that begin alike; a mask running past the end of the picture
            // does not match.
            foreach (var mask in new[] { FieldConstants.TextLowercaseMask, FieldConstants.TextUppercaseMask, FieldConstants.ValueLowercaseMask, FieldConstants.ValueUppercaseMask, FieldConstants.SymbolLowercaseMask, FieldConstants.SymbolUppercaseMask })
            {
                if (string.CompareOrdinal(picture, index, mask, 0, mask.Length) == 0)
                {
                    return mask.Length;
                }
            }

            return 0;
        }

        private static string GetUnitText(string unit, int maskLength)
        {
            // A unit without texts shows its own code in small letters for every mask length; an
            // empty unit shows nothing.
            return UnitTexts.TryGetValue(unit, out var texts) ? texts[maskLength - 1] : unit.ToLowerInvariant();
        }

        private static bool IsDigitPlace(char character)
        {
            // '.', ',', '%' and ';' are copied unescaped and keep their .NET meaning: decimal
            // point, grouping or scaling, multiply by 100, and section separator.
            return character == FieldConstants.NumberSign[0] || character == FieldConstants.Zero[0] || character == '.' || character == ',' || character == '%' || character == ';';
        }

        private static string Escape(string literal)
        {
            var escaped = new StringBuilder();
            foreach (var character in literal)
            {
                // Every character gets a backslash, so a unit text such as "ft." is printed rather
                // than read as a decimal point.
                escaped.Append('\\').Append(character);
            }

            return escaped.ToString();
        }
    }
}
