/*
 * Declares three settings enumerations: whether a tag is inline or structural, four directions for
 * reading cells, and how much of the document properties to extract.
 */
using Garletor.FileTypeSupport.Filters.Odf.Writer.FeatureHandlers;

namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    public enum TagProperty
    {
        Inline,
        Structure
    }

    public enum CellReadingDirections
    {
        TopLeftToBottomRightByRow,
        TopLeftToBottomRightByColumn,
        TopRightToBottomLeftByRow,
        TopRightToBottomLeftByColumn
    }

    public enum DocumentPropertiesExtractMode
    {
        DoNotExtract,
        ExtractStandard,
        ExtractAll
    }
}
