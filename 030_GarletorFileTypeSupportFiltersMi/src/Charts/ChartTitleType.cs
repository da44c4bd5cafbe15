/*
 * Tells whether a title belongs to the whole chart or to an axis.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Charts
{
    internal enum ChartTitleType
    {
        Chart,
        Axis
    }
}
