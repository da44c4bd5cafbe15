using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.MeasureUnits
{
    /// <summary>
    /// Converts inch values to pixels (96 per inch), points or inches by multiplying by a fixed factor per target unit;
    /// for example 2 in becomes 144 points.
    /// </summary>
    internal class InchConverter: IMeasureUnitConverter
    {
        private readonly Dictionary<GraphicMeasureUnits, double> _equivalences = new Dictionary<GraphicMeasureUnits, double>
        {
            {GraphicMeasureUnits.Pixel, 96},
            {GraphicMeasureUnits.Point, 72},
            {GraphicMeasureUnits.Inch, 1}
        };

        public bool IsMatch(MeasureUnit measureUnit)
        {
            if (measureUnit == null)
            {
                return false;
            }

            // Matches only the symbol "in", ignoring case; a null unit never matches.
            return "in".Equals(measureUnit.Symbol, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns null when the target unit has no factor in the table. A null from argument
        /// throws, since IsMatch is the only place that checks for null.
        /// </summary>
        public double? Convert(MeasureUnit from, GraphicMeasureUnits to)
        {
            double result = from.Value;
            var equivalenceUnit = _equivalences.FirstOrDefault(e => e.Key == to);
            // FirstOrDefault gives a default pair when no key matches, so comparing with a new
            // default pair detects a missing target unit.
            if(equivalenceUnit.Equals(new KeyValuePair<GraphicMeasureUnits, double>()))
            {
                return null;
            }

            result *= equivalenceUnit.Value;

            return result;
        }
    }
}
