/*
 * Reads inline CSS-style declaration strings into property/value maps and turns length values into
 * whole-number pixel coordinates. Parse works on its own. GetCoordinatesForValue uses
 * GetMeasureUnit to split a value such as "12.5in" into its number and unit symbol. It then asks
 * the first matching converter in _measureUnitConverters for pixels. A unit that no converter
 * claims keeps its bare number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.MeasureUnits;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class Css2ProcessorService
    {
        private const char Colon = ':';
        private const char Semicolon = ';';
        private const string DoublePattern = @"^[-+]?\d*(\.{0,1})(\d+?)*";
        /// <summary>
        /// Converters are searched in list order and the first IsMatch wins; only inches are
        /// listed, so units such as pt are not converted.
        /// </summary>
        private readonly List<IMeasureUnitConverter> _measureUnitConverters = new List<IMeasureUnitConverter>
        {
            new InchConverter()
        };

        public virtual Dictionary<string, string> Parse(string input)
        {
            var formatting = new Dictionary<string, string>();

            if (string.IsNullOrWhiteSpace(input)) return formatting;

            var pairsArray = input.Split(Semicolon);

            Array.ForEach(pairsArray, (pairString) => {
                var pair = pairString.Split(Colon);

                // Entries with no colon or more than one colon (for example a value holding a URL)
                // are skipped, as are entries with a blank side; keys are not trimmed.
                if (pair.Length != 2) return;
                if (pair.Any(string.IsNullOrWhiteSpace)) return;

                // A repeated key keeps its last value, so "a:1;a:3" yields a=3.
                if (formatting.ContainsKey(pair[0]))
                    formatting[pair[0]] = pair[1];
                else
                    formatting.Add(pair[0], pair[1]);
            });

            return formatting;
        }
        public int GetCoordinatesForValue(string value)
        {
            var currentMeasureUnit = GetMeasureUnit(value);

            var mapper = _measureUnitConverters.FirstOrDefault(unitConverter => unitConverter.IsMatch(currentMeasureUnit));

            var converter = mapper;

            if (converter == null) return Convert.ToInt32(currentMeasureUnit.Value);

            var result = converter.Convert(currentMeasureUnit, GraphicMeasureUnits.Pixel) ?? currentMeasureUnit.Value;

            return Convert.ToInt32(result);
        }

        private MeasureUnit GetMeasureUnit(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return new MeasureUnit();

            value = value.Trim();

            var parseString = string.Empty;
            // The pattern can match an empty prefix, so "auto" gives an empty number string,
            // TryParse leaves 0, and the whole text becomes the symbol.
            var match = Regex.Match(value, DoublePattern);

            if (match.Success)
                parseString = match.Value;

            float.TryParse(parseString, NumberStyles.Any, CultureInfo.InvariantCulture, out var numericValue);

            var symbol = (string.IsNullOrWhiteSpace(parseString) ? value : value.Replace(parseString, string.Empty)).Trim();

            return new MeasureUnit
            {
                Symbol = symbol,
                Value = numericValue
            };
        }
    }
}
