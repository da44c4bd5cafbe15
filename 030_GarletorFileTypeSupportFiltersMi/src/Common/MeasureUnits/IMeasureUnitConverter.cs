/*
 * IsMatch says whether a converter handles a source unit; Convert returns the value in a target
 * unit, or null.
 */
using System;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.MeasureUnits
{
    internal interface IMeasureUnitConverter
    {
        bool IsMatch(MeasureUnit measureUnit);
        double? Convert(MeasureUnit from, GraphicMeasureUnits to);
    }
}
