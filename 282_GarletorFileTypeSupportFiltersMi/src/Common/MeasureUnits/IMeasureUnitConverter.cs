/*
 * Defines three target units and a converter contract: IsMatch tells whether a converter handles a
 * source unit, and Convert returns a nullable value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.MeasureUnits
{
    internal enum GraphicMeasureUnits
    {
        Inch,
        Pixel,
        Point
    }

    internal interface IMeasureUnitConverter
    {
        bool IsMatch(MeasureUnit measureUnit);

        double? Convert(MeasureUnit from, GraphicMeasureUnits to);
    }
}
