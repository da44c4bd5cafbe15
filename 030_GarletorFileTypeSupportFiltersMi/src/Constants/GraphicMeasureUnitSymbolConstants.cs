/*
 * Unit suffixes for inches, pixels and points, the same three units as GraphicMeasureUnits.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    internal static class GraphicMeasureUnitSymbolConstants
    {
        public const string Inch = "in";
        public const string Pixel = "px";
        public const string Point = "pt";
    }
}
