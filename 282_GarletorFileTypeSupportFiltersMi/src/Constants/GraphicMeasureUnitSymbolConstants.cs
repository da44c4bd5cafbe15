/*
 * Unit suffixes for inches, pixels and points as they appear in measurement strings.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal static class GraphicMeasureUnitSymbolConstants
    {
        public const string Inch = "in";
        public const string Pixel = "px";
        public const string Point = "pt";
    }
}
