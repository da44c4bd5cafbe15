/*
 * Defines three style categories whose explicit integer values run from 0 to 2.
 */
namespace Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager
{
    public enum StyleTypes
    {
        Global = 0,
        AutomaticForStyle = 1,
        AutomaticForContent = 2
    }
}
