/*
 * The three target units a measure converter can produce: inch, pixel and point.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.MeasureUnits
{
    internal enum GraphicMeasureUnits
    {
        Inch,
        Pixel,
        Point
    }
}
